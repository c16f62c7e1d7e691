/*
 * Walks the main-menu tutorial through its panels, storing the step in PlayerPrefs key
 * "tut_main_menu": each handler writes a step number, hides the current hint and shows the next.
 * Other panels move it on by calling these handlers by name through SendMessage when the stored
 * step matches: step 10 leads to upgrade_kthm, 11 to select_weapon and 12 to level_one_complete.
 * Those panels check the static is_tut_main_menu_running.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial_main_menu : MonoBehaviour 
{	
	public GameObject level_selection_obj;
	public GameObject weapon_scroll;
	public GameObject level_selection_panel;
	public GameObject setting_panel_tut;
	public GameObject settings_back_tut;
	public GameObject store_panel;
	public GameObject store_back_btn;
	public GameObject in_app_panel;
	public GameObject in_app_back_btn;
	public GameObject play_btn_tut;
	public GameObject weapon_back_btn;

	public GameObject upgrade;
	public GameObject mission_panel;

	public GameObject level_one_panel;
	public GameObject level_two_panel;

	public static bool is_tut_main_menu_running=false;

	void Start()
	{
		// Any step below 13 restarts the first part from 0, so leaving midway replays it in full.
		// Step 13 keeps the object active for the level-two part, and 14 or more hides it.
		if(PlayerPrefs.GetInt("tut_main_menu")<13)
		{
			PlayerPrefs.SetInt("tut_main_menu", 0);
			is_tut_main_menu_running=true;
		}
		else if(PlayerPrefs.GetInt("tut_main_menu") >=14)
		{
			is_tut_main_menu_running=false;
			this.gameObject.SetActive(false);
		}
	}

	public void level_2()
	{
		// Scrolling of the level list is turned off while this hint panel is up, and upgrade_open
		// turns it back on.
		level_selection_obj.GetComponent<ScrollRect>().enabled=false;
		level_selection_panel.SetActive(true);
		is_tut_main_menu_running=true;
		level_two_panel.SetActive(true);
	}

	public void settings_tut()
	{
		setting_panel_tut.SetActive(true);
		PlayerPrefs.SetInt("tut_main_menu",1);

	}

	public void seetings_back()
	{
		PlayerPrefs.SetInt("tut_main_menu",2);
		setting_panel_tut.SetActive(false);
		settings_back_tut.SetActive(true);
	}

	public void store_tut()
	{
		PlayerPrefs.SetInt("tut_main_menu",4);
		settings_back_tut.SetActive(false);
		store_panel.SetActive(true);
	}

	public void store_back()
	{
		PlayerPrefs.SetInt("tut_main_menu",5);
		store_panel.SetActive(false);
		store_back_btn.SetActive(true);
	}

	public void in_app_()
	{
		PlayerPrefs.SetInt("tut_main_menu",6);
		store_back_btn.SetActive(false);
		in_app_panel.SetActive(true);
	}

	public void in_app_back_bt()
	{
		PlayerPrefs.SetInt("tut_main_menu",7);
		in_app_panel.SetActive(false);
		in_app_back_btn.SetActive(true);
	}

	public void open_play_btn_tut()
	{

		PlayerPrefs.SetInt("tut_main_menu",8);
		in_app_back_btn.SetActive(false);
		// Both back-button hints are hidden here, whichever of them is still showing.
		store_back_btn.SetActive(false);
		play_btn_tut.SetActive(true);
	}

	public void play_btn_pressed()
	{
		PlayerPrefs.SetInt("tut_main_menu",9);
		play_btn_tut.SetActive(false);

		level_one_panel.SetActive(true);
		level_selection_obj.GetComponent<ScrollRect>().enabled=false;

	}

	public void upgrade_open()
	{
		level_selection_obj.GetComponent<ScrollRect>().enabled=true;
		PlayerPrefs.SetInt("tut_main_menu",10);
		level_one_panel.SetActive(false);
		upgrade.SetActive(true);
	}

	public void upgrade_kthm()
	{
		PlayerPrefs.SetInt("tut_main_menu",11);
		upgrade.SetActive(false);
		weapon_back_btn.SetActive(true);
		weapon_scroll.GetComponent<ScrollRect>().enabled=false;
	}

	public void select_weapon()
	{
		PlayerPrefs.SetInt("tut_main_menu",12);
		level_one_panel.SetActive(false);
		weapon_back_btn.SetActive(false);
		mission_panel.SetActive(true);
	}

	public void level_one_complete()
	{
		level_one_panel.SetActive(false);
		// 13 marks the first part done, and on the next Start the object stays active without its
		// step being reset.
		PlayerPrefs.SetInt("tut_main_menu",13);
		this.gameObject.SetActive(false);
		is_tut_main_menu_running=false;
	}

	public void level_two_complete()
	{
		level_two_panel.SetActive(true);
		PlayerPrefs.SetInt("tut_main_menu",14);
		this.gameObject.SetActive(false);
		is_tut_main_menu_running=false;
	}


}
