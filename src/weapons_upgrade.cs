/*
 * Shows the weapon being upgraded: on enable it hides the sparks and activates only the guns entry
 * numbered GameManager.weapon_upgrade_no, and on disable it shows the sparks again. back_pressed
 * hides every weapon and returns to the selection panel.
 */
using UnityEngine;

public class weapons_upgrade : MonoBehaviour {

	public GameObject main_script_obj;
	public GameObject sparks_particles;
	public static bool is_weapon_selection=false;
	int current_weapon;

	public GameObject back_btn;
	public GameObject[] guns;

	public GameObject weapons_selection_panel;

	void OnEnable()
	{
		sparks_particles.SetActive (false);
		activate_weapon (GameManager.weapon_upgrade_no);
	}
	
	void OnDisable()
	{
		sparks_particles.SetActive (true);
	}
	
	public void activate_weapon(int num)
	{
		// Unlike disable_all, this loop includes index 0, so slot 0 is turned off whenever another
		// number is chosen.
		for(int i=0;i<guns.Length;i++)
		{
			if(i == num)
			{
				if(num < guns.Length)
				{
						guns[num].SetActive(true);
				}
				else
				{
					num = 1;
					guns[num].SetActive(true);
					Debug.Log("guns number is wrongly selected");
				}
			}
			else
			{
				guns[i].SetActive(false);
			}
		}
		
		
		current_weapon = num;
	}

	public void show_total_coins()
	{
		show_values[] all_objects = FindObjectsOfType(typeof(show_values)) as show_values[] ;
		foreach(show_values s in all_objects)
		{
			s.show();
		}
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


	public void back_pressed()
	{
		disable_all ();
		
		// Only at menu step 11 is the menu tutorial moved on to its next step, 12.
		if(tutorial_main_menu.is_tut_main_menu_running && 
		   PlayerPrefs.GetInt ("tut_main_menu") == 11) 
		{
				main_script_obj.SendMessage("select_weapon");
		}


		// Hiding this panel runs OnDisable, which turns the sparks back on.
		this.gameObject.SetActive(false);
			weapons_selection_panel.SetActive(true);
		
		Camera.main.SendMessage("Click");
	}


}
