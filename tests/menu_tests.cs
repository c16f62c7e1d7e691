/*
 * Checks the menu scene: browsing, buying and upgrading weapons against the coins in PlayerPrefs,
 * the tutorial step kept under tut_main_menu, which buttons the platform and purchase flags show,
 * and the store links. Most tests drive the scene with command strings given to run; the links
 * tests build a one-object scene with scene_host.load_scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menu_tests : scene_test
{
	[Fact]
	public void browse_weapons_from_the_saved_one_wrapping_both_ways ()
	{
		// The saved weapon is shown first: 2, then next gives 3, next wraps to 1, and prev wraps
		// back to 3.
		PlayerPrefs.SetInt ("ist_weapon_no", 2);
		run ("load menu");
		Assert.True (shown ("gun_2"));
		Assert.False (shown ("gun_1"));
		run ("call weapon_selection next_weapon_btn_click");
		Assert.True (shown ("gun_3"));
		run ("call weapon_selection next_weapon_btn_click");
		Assert.True (shown ("gun_1"));
		Assert.False (shown ("gun_3"));
		run ("call weapon_selection prev_weapon_btn_click");
		Assert.True (shown ("gun_3"));
		run ("call weapon_selection open_weapon 2");
		Assert.True (shown ("gun_2"));
		Assert.False (shown ("gun_3"));
		run ("call weapon_selection back_pressed");
		Assert.False (shown ("weapon_selection"));
		Assert.True (shown ("level_selection"));
	}

	[Fact]
	public void buying_a_weapon_unlocks_and_chooses_it_and_too_few_coins_warn ()
	{
		// 300 coins less the purchase leave 100, so the second weapon costs 200; it is unlocked,
		// saved as chosen and shown unlocked.
		run ("load menu", "prefs total_coins 300", "call weapon_selection next_weapon_btn_click", "call weapon_selection buy_weapon price_2");
		Assert.Equal (1, pref ("weapons_unlocked_2"));
		Assert.Equal (2, pref ("ist_weapon_no"));
		Assert.True (shown ("gun_2_unlocked"));
		Assert.Equal ("100", text ("coins"));
		Assert.False (shown ("not_enough_coins"));
		// The 100 left are too few for the third: the warning shows, it stays locked and the coins
		// stay at 100.
		run ("call weapon_selection next_weapon_btn_click", "call weapon_selection buy_weapon price_3");
		Assert.True (shown ("not_enough_coins"));
		Assert.Equal (0, pref ("weapons_unlocked_3"));
		Assert.Equal ("100", text ("coins"));
	}

	[Fact]
	public void next_finishes_the_tutorial_at_12_and_loads_the_chosen_weapons_stats ()
	{
		// Weapon 1 is chosen here, so its saved clip size 2, damage 3 and zoom 1 go into
		// game_data; step 12 moves to 13.
		run ("load menu", "prefs weapon_1_clipsize 2", "prefs weapon_1_damage 3", "prefs weapon_1_zoom 1", "prefs tut_main_menu 12", "call weapon_selection next_pressed");
		Assert.Equal (13, pref ("tut_main_menu"));
		Assert.False (shown ("tutorial"));
		Assert.Equal (2, game_data.Instance.ist_clip_size);
		Assert.Equal (3, game_data.Instance.ist_damage);
		Assert.Equal (1, game_data.Instance.zoom);
		Assert.True (shown ("loading_panel"));
		Assert.False (shown ("weapon_selection"));
	}

	[Fact]
	public void next_away_from_step_12_leaves_the_tutorial ()
	{
		// At any step but 12, next still opens loading and leaves the step as it was.
		run ("load menu", "prefs tut_main_menu 11", "call weapon_selection next_pressed");
		Assert.Equal (11, pref ("tut_main_menu"));
		Assert.True (shown ("loading_panel"));
	}

	[Fact]
	public void weapon_slots_show_locked_or_unlocked_and_weapon_1_is_always_unlocked ()
	{
		// Weapon 1 shows unlocked even with its flag saved as 0; weapon 2, with no flag, is
		// locked.
		PlayerPrefs.SetInt ("weapons_unlocked_1", 0);
		PlayerPrefs.SetInt ("weapons_unlocked_3", 1);
		run ("load menu");
		Assert.True (shown ("gun_1_unlocked"));
		Assert.False (shown ("gun_1_locked"));
		run ("call weapon_selection open_weapon 2");
		Assert.True (shown ("gun_2_locked"));
		Assert.False (shown ("gun_2_unlocked"));
		run ("call weapon_selection open_weapon 3");
		Assert.True (shown ("gun_3_unlocked"));
		Assert.False (shown ("gun_3_locked"));
	}

	[Fact]
	public void the_upgrade_screen_opens_on_the_weapon_and_comes_back ()
	{
		run ("load menu", "call weapon_selection upgrade_btn_pressed 2");
		Assert.Equal (2, GameManager.weapon_upgrade_no);
		Assert.False (shown ("weapon_selection"));
		Assert.True (shown ("Weapon_Upgrade_panel"));
		Assert.True (shown ("upgrade_gun_2"));
		Assert.False (shown ("upgrade_gun_0"));
		Assert.False (shown ("upgrade_gun_3"));
		Assert.False (shown ("sparks"));
		run ("call Weapon_Upgrade_panel back_pressed");
		Assert.False (shown ("Weapon_Upgrade_panel"));
		Assert.True (shown ("weapon_selection"));
		Assert.True (shown ("sparks"));
	}

	[Fact]
	public void upgrading_a_stat_fills_the_bar_charges_the_price_and_stops_at_the_cap ()
	{
		// The price climbs 100, 200, 300, so 1000 minus 100, 200 and 300 leaves 400. At that third
		// level the price reads UPGRADED and only that stat's button turns off.
		run ("load menu", "prefs total_coins 1000", "call weapon_selection upgrade_btn_pressed 2");
		Assert.Equal ("100", text ("damage_2_price"));
		run ("call damage_2 upgrade_pressed");
		Assert.Equal (1, pref ("weapon_2_damage"));
		Assert.Equal (0.2f, part<Image> ("damage_2_bar").fillAmount, 3);
		Assert.Equal ("200", text ("damage_2_price"));
		Assert.Equal ("900", text ("coins"));
		run ("call damage_2 upgrade_pressed", "call damage_2 upgrade_pressed");
		Assert.Equal (3, pref ("weapon_2_damage"));
		Assert.Equal (400, pref ("total_coins"));
		Assert.Equal ("UPGRADED", text ("damage_2_price"));
		Assert.False (part<Button> ("damage_2").enabled);
		Assert.True (part<Button> ("zoom_2").enabled);
	}

	[Fact]
	public void an_upgrade_with_too_few_coins_warns_and_changes_nothing ()
	{
		// Fifty coins are too few for the first clip size level: the warning shows and neither the
		// level nor the coins change.
		run ("load menu", "prefs total_coins 50", "call weapon_selection upgrade_btn_pressed 1", "call clipsize_1 upgrade_pressed");
		Assert.True (shown ("not_enough_coins"));
		Assert.Equal (0, pref ("weapon_1_clipsize"));
		Assert.Equal (50, pref ("total_coins"));
	}

	[Fact]
	public void the_menu_tutorial_runs_its_steps_through_the_upgrade_screen_to_13 ()
	{
		run ("load menu");
		Assert.Equal (0, pref ("tut_main_menu"));
		Assert.True (tutorial_main_menu.is_tut_main_menu_running);
		// These eight calls take the step from 0 to 9 and lock level scrolling.
		run ("call tutorial settings_tut", "call tutorial seetings_back", "call tutorial store_tut", "call tutorial store_back", "call tutorial in_app_", "call tutorial in_app_back_bt", "call tutorial open_play_btn_tut", "call tutorial play_btn_pressed");
		Assert.Equal (9, pref ("tut_main_menu"));
		Assert.False (part<ScrollRect> ("level_selection").enabled);
		// Each later step adds one: upgrades open (10), the upgrade button (11), back (12), next
		// (13), which stops the tutorial.
		run ("call tutorial upgrade_open");
		Assert.Equal (10, pref ("tut_main_menu"));
		Assert.True (part<ScrollRect> ("level_selection").enabled);
		run ("call weapon_selection upgrade_btn_pressed 1");
		Assert.Equal (11, pref ("tut_main_menu"));
		Assert.True (shown ("weapon_back_btn"));
		Assert.False (part<ScrollRect> ("weapon_scroll").enabled);
		run ("call Weapon_Upgrade_panel back_pressed");
		Assert.Equal (12, pref ("tut_main_menu"));
		Assert.True (shown ("mission_panel"));
		Assert.False (shown ("weapon_back_btn"));
		run ("call weapon_selection next_pressed");
		Assert.Equal (13, pref ("tut_main_menu"));
		Assert.False (tutorial_main_menu.is_tut_main_menu_running);
	}

	[Fact]
	public void a_restart_resets_an_unfinished_tutorial_resumes_at_13_and_hides_it_from_14 ()
	{
		// A saved step below 13 goes back to 0 on load.
		PlayerPrefs.SetInt ("tut_main_menu", 12);
		run ("load menu");
		Assert.Equal (0, pref ("tut_main_menu"));
		// The static flag set by the first load is cleared, so the check below sees only what the
		// load at step 13 sets.
		tutorial_main_menu.is_tut_main_menu_running = false;
		run ("prefs tut_main_menu 13", "load menu");
		Assert.True (shown ("tutorial"));
		Assert.False (tutorial_main_menu.is_tut_main_menu_running);
		// At 13 the tutorial shows but runs only from level_2; completing level two saves 14, and
		// at 15 it is hidden.
		run ("call tutorial level_2");
		Assert.True (tutorial_main_menu.is_tut_main_menu_running);
		Assert.True (shown ("level_two_panel"));
		run ("call tutorial level_two_complete");
		Assert.Equal (14, pref ("tut_main_menu"));
		run ("prefs tut_main_menu 15", "load menu");
		Assert.False (shown ("tutorial"));
		Assert.False (tutorial_main_menu.is_tut_main_menu_running);
	}

	[Fact]
	public void android_hides_more_games_and_a_purchase_hides_remove_ads ()
	{
		// Application.platform is static, so it is set back to LinuxPlayer before the second load.
		Application.platform = RuntimePlatform.Android;
		run ("load menu");
		Assert.False (shown ("more_games_button"));
		Assert.True (shown ("remove_ads_button"));
		Application.platform = RuntimePlatform.LinuxPlayer;
		run ("load menu");
		Assert.True (shown ("more_games_button"));
		// With ads_removed saved as 1, disable_obj hides remove ads and leaves more games shown.
		run ("prefs ads_removed 1", "call remove_ads_button disable_obj", "call more_games_button disable_obj");
		Assert.False (shown ("remove_ads_button"));
		Assert.True (shown ("more_games_button"));
	}

	[Fact]
	public void a_dev_release_keeps_more_games_and_the_purchase_flag_hides_remove_ads ()
	{
		Application.platform = RuntimePlatform.Android;
		// A dev release keeps more games on Android, and the static ads_removed flag hides remove
		// ads with no saved value.
		read_date.dev_release = true;
		ads_calling.ads_removed = true;
		run ("load menu");
		Assert.True (shown ("more_games_button"));
		Assert.False (shown ("remove_ads_button"));
	}

	static void load_links (links.game_for store)
	{
		// The store is set inside build, so it is in place before load_scene runs Awake and
		// OnEnable.
		scene_host.load_scene (() => new GameObject ("links").AddComponent<links> ().plate_form = store);
	}

	[Fact]
	public void store_links_follow_the_store ()
	{
		load_links (links.game_for.android);
		Assert.StartsWith ("https://play.google.com/store/apps/details", links.rate_us_link);
		Assert.StartsWith ("https://play.google.com/store/apps/developer", links.more_games_link1);
		load_links (links.game_for.amazon);
		Assert.StartsWith ("amzn://", links.rate_us_link);
		Assert.StartsWith ("amzn://", links.more_games_link);
		Assert.Equal (links.more_games_link, links.more_games_link1);
	}

	[Fact]
	public void on_iphone_the_app_store_links_win_over_either_store ()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		load_links (links.game_for.amazon);
		// This frame runs Start and Update too, after which the App Store links win even with
		// amazon chosen.
		scene_host.run_frame (0.1f);
		Assert.Equal ("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID", links.rate_us_link);
		Assert.Equal (links.more_games_link, links.more_games_link1);
		Assert.StartsWith ("itms-apps://", links.more_games_link);
	}
}
