/*
 * Runs the weapon selection screen, where guns entries from index 1 are the selectable weapons and
 * current_weapon tracks the one that is active. Enabling the screen refreshes the coin labels,
 * shows the weapon stored in game_data and copies that weapon's stored stats into game_data.
 * Buying, browsing, upgrading and starting the level go through the public handlers, which also
 * move the main-menu tutorial on at its matching steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_selection : MonoBehaviour {

	public GameObject tut_obj;
	public GameObject main_script_obj;
	public GameObject level_sel_panel;
	int current_weapon;
	public GameObject[] guns;
	public static bool is_weapon_selection=false;
	public GameObject not_enough_coinobj;

	public GameObject weapons_upgrade_panel;
	public GameObject loading_panel;

	int total_weapons=3;

	void Awake()
	{
		// With four entries, total_weapons is 3, and weapons 1 to 3 can be browsed.
		total_weapons = guns.Length-1;
	}

	void OnEnable()
	{

		show_total_coins ();
		activate_weapon ();
		// Runs after activate_weapon, so current_weapon is already set.
		set_game_data_values ();
	}

	public void activate_weapon()
	{			
		int ist_weapon_no = game_data.Instance.get_ist_weapon_no();
	
		for(int i=1;i<guns.Length;i++)
		{
			if(i == ist_weapon_no)
			{
				if(ist_weapon_no < guns.Length)
				{
					guns[ist_weapon_no].SetActive(true);
				}
				else
				{
					ist_weapon_no = 1;
					guns[ist_weapon_no].SetActive(true);
					Debug.Log("guns number is wrongly selected");
				}
			}
			else
			{
					guns[i].SetActive(false);
			}
			
		}


		current_weapon = ist_weapon_no;
	}
	
	public void disable_all()
	{

		for(int i=1;i<guns.Length;i++)
		{
			if(guns[i] != null)
			{
				guns[i].SetActive(false);
			}
		}
	}
	
	public void next_weapon_btn_click()
	{
		guns[current_weapon].SetActive(false);

		current_weapon++;
		if(current_weapon > total_weapons)
		{
			// Wraps past the last weapon: with total_weapons 3, going next from 3 gives 1, and
			// prev_weapon_btn_click wraps 1 back to 3.
			current_weapon = 1;
		}

		guns[current_weapon].SetActive(true);
		
		
		Camera.main.SendMessage("Click");
	}
	
	public void prev_weapon_btn_click()
	{
		guns[current_weapon].SetActive(false);

		current_weapon--;
		if(current_weapon <= 0)
		{
			current_weapon = total_weapons;
		}

		guns[current_weapon].SetActive(true);
		
		Camera.main.SendMessage("Click");
	}
	
	public void show_total_coins()
	{
		show_values[] all_objects = FindObjectsOfType(typeof(show_values)) as show_values[] ;
		foreach(show_values s in all_objects)
		{
			s.show();
		}
	}
	
	public void buy_weapon(Text coins_req)
	{
		int total_coins = PlayerPrefs.GetInt ("total_coins", 0);
		
		// int.Parse throws on a label that is not a whole number.
		int coins_to_spend = int.Parse (coins_req.text);
		
		if (total_coins >= coins_to_spend) 
		{
			PlayerPrefs.SetInt("weapons_unlocked_" + current_weapon.ToString (), 1);
			
			game_data.Instance.set_ist_weapon_no(current_weapon);

			// Turning every slot off and the chosen one back on makes its OnEnable handlers run
			// again.
			disable_all ();
			activate_weapon ();


			
			total_coins = total_coins - coins_to_spend;
			PlayerPrefs.SetInt ("total_coins", total_coins);	


			show_total_coins();
			
			
		
		}
		
		else
		{
			if(not_enough_coinobj!=null)
				not_enough_coinobj.SetActive(true);
		}
		
		Camera.main.SendMessage("Click");
	}
	

	public void set_game_data_values()
	{
		game_data.Instance.set_ist_weapon_no (current_weapon);
		// These keys have the same "weapon_<n>_<name>" form that the upgrade rows write, so
		// upgraded levels reach game_data, and an absent key gives 0.
		game_data.Instance.ist_clip_size = PlayerPrefs.GetInt ("weapon_" + current_weapon.ToString () + "_clipsize");
		game_data.Instance.ist_damage = PlayerPrefs.GetInt ("weapon_" + current_weapon.ToString () + "_damage");
		game_data.Instance.zoom = PlayerPrefs.GetInt ("weapon_" + current_weapon.ToString () + "_zoom");
	}
	
	public void next_pressed()
	{
		if (tutorial_main_menu.is_tut_main_menu_running &&
		    PlayerPrefs.GetInt ("tut_main_menu") == 12) {
			tut_obj.SendMessage ("level_one_complete");
		}
		
		
		set_game_data_values ();
		
		this.gameObject.SetActive (false);

		loading_panel.SetActive(true);
		loading_panel.SendMessage ("start_loading","1");
		
		Camera.main.SendMessage("Click");
	}
	
	public void back_pressed()
	{
		this.gameObject.SetActive (false);
		level_sel_panel.SetActive (true);
		
		Camera.main.SendMessage("Click");
	}
	
	public void rate_us_pressed()
	{
		
		Camera.main.SendMessage("Click");
	}
	
	public void upgrade_btn_pressed(int weapon_num)
	{
		
		if (tutorial_main_menu.is_tut_main_menu_running &&
		    PlayerPrefs.GetInt ("tut_main_menu") == 10) {
			tut_obj.SendMessage ("upgrade_kthm");
		}
		
		// Set before the upgrade panel is enabled, because that panel's OnEnable reads it to
		// choose which weapon to show.
		GameManager.weapon_upgrade_no = weapon_num;

		this.gameObject.SetActive (false);
		weapons_upgrade_panel.SetActive (true);
		
		Camera.main.SendMessage("Click");
	}
	
	public void on_the_weapon()
	{
		foreach(GameObject g in guns)
		{
			g.SetActive(true);
		}
	}
	
	public void off_the_weapon()
	{
		foreach(GameObject g in guns)
		{
			g.SetActive(false);
		}
	}
	
	public void open_weapon(int weapon_no)
	{
		guns [current_weapon].SetActive (false);
		guns [weapon_no].SetActive (true);
		
		current_weapon = weapon_no;
	}
}
