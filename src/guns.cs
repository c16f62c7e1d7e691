/*
 * Shows either a locked or an unlocked object for one weapon slot, based on a PlayerPrefs flag
 * named "weapons_unlocked_" plus the slot number. Awake builds that key suffix and seeds the flag,
 * and each later OnEnable reads the flag to pick which object is visible.
 */
using UnityEngine;

public class guns : MonoBehaviour 
{
	public GameObject locked_obj;
	public GameObject unlocked_obj;

	private string weapon_string;
	public int this_weapon_no=1;

	private int max_upgrade_limit=5;

	void Awake()
	{			
		weapon_string = this_weapon_no.ToString ();
		set_player_prefs ();
	}


	void Start()
	{
		
	}
	
	void OnEnable()
	{
		activate_lock_unlock ();			
	}
	
	public void set_player_prefs()
	{
		if (!PlayerPrefs.HasKey ("weapons_unlocked_" + weapon_string)) 
		{
			if(this_weapon_no==1)
			{
				PlayerPrefs.SetInt("weapons_unlocked_"+weapon_string ,1);
			}
			else
			{
				PlayerPrefs.SetInt ("weapons_unlocked_" + weapon_string, 0);
			}
		}
		
		if( ! PlayerPrefs.HasKey ("weapons_unlocked_" + weapon_string) )
		{
			PlayerPrefs.SetInt ("weapons_unlocked_" + weapon_string, 0);
		}
		
		// Weapon 1 is forced unlocked on every Awake, even if its stored flag was 0.
		if (this_weapon_no == 1) 
		{
			PlayerPrefs.SetInt ("weapons_unlocked_" + weapon_string, 1);
		}
	}

	public void activate_lock_unlock()
	{

		if(PlayerPrefs.GetInt("weapons_unlocked_"+  weapon_string)==0)
		{
			locked_obj.SetActive(true);
			unlocked_obj.SetActive(false);

		}
		else
		{
			locked_obj.SetActive(false);
			unlocked_obj.SetActive(true);

		}
	}
	
}
