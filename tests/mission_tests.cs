/*
 * Plays the mission scene through the text commands of scene_test and checks the results in
 * camera, tutorial, target and car state. Each test starts with "load mission" on the cleared
 * scene that the base constructor sets up. The tutorial test depends on its order of steps,
 * because the saved "tut" pref carries progress across reloads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class mission_tests : scene_test
{
	[Fact]
	public void zoom_cycles_80_100_125_then_60 ()
	{
		run ("load mission");
		// One field of view is recorded after each of four zoom calls, so the expected values show
		// the cycle wrapping from 125 back to 60.
		float[] seen = new float[4];
		for (int i = 0; i < 4; i++) {
			run ("call main_camera zoom");
			seen [i] = part<Camera> ("main_camera").fieldOfView;
		}
		Assert.Equal (new float[] { 80, 100, 125, 60 }, seen);
	}

	[Fact]
	public void the_mission_tutorial_aims_at_the_soldier_and_resumes_at_7_up_to_9 ()
	{
		run ("load mission");
		Assert.Equal (1, pref ("tut"));
		run ("call tutorial camera_move_tut");
		Assert.True (shown ("camera_move"));
		run ("call tutorial camera_move_tut_complete", "call tutorial zoom_btn_tut_complete", "call tutorial zoom_slider_tut_complete");
		Assert.Equal (4, pref ("tut"));
		Assert.True (shown ("aim_to_soldier"));
		// A single frame is enough to move from step 4 to step 5 and freeze the soldier.
		run ("frames 1");
		Assert.Equal (5, pref ("tut"));
		Assert.False (part<enemy_movement2> ("soldier").enabled);
		Assert.True (shown ("shoot_btn_tut"));
		Assert.True (part<MouseLook> ("main_camera").enabled);
		// Mouse look is still on right after step 5 and must be off 15 frames later.
		run ("frames 15");
		Assert.False (part<MouseLook> ("main_camera").enabled);
		run ("call tutorial shoot_btn_complte");
		Assert.Equal (6, pref ("tut"));
		Assert.False (shown ("tutorial"));
		// A reload at step 6 must resume the tutorial at 7, not restart it.
		run ("load mission");
		Assert.Equal (7, pref ("tut"));
		Assert.True (tutorial.is_tut_running);
		run ("call tutorial airstirke_tut", "call tutorial airstrike_tut_complete", "call tutorial medic_tut_", "call tutorial medic_btn_complte");
		Assert.Equal (9, pref ("tut"));
		Assert.True (shown ("tank"));
		run ("load mission");
		Assert.False (shown ("tutorial"));
		Assert.False (tutorial.is_tut_running);
	}

	[Fact]
	public void the_aim_step_waits_while_the_ray_misses_or_hits_no_soldier_and_stops_the_soldier_hit ()
	{
		run ("load mission", "prefs tut 4");
		// Turning the camera 90 degrees aims its ray away from the soldier, so step 4 must hold.
		obj ("main_camera").transform.rotation = Quaternion.Euler (0, 90, 0);
		run ("frames 5");
		Assert.Equal (4, pref ("tut"));
		// The bullet at (0, 1, 3) sits on the camera's forward line, so the ray hits something
		// that is not a soldier.
		obj ("bullet").transform.position = new Vector3 (0, 1, 3);
		obj ("main_camera").transform.rotation = Quaternion.identity;
		run ("frames 5");
		Assert.Equal (4, pref ("tut"));
		Assert.True (part<enemy_movement2> ("soldier").enabled);
		// The tagged soldier at z 5 is hit first once the bullet moves below the line, so only it
		// is stopped.
		GameObject nearer = new GameObject ("nearer");
		nearer.tag = "enemy_soldier";
		nearer.transform.position = new Vector3 (0, 1, 5);
		nearer.AddComponent<SphereCollider> ();
		nearer.AddComponent<enemy_movement2> ();
		obj ("bullet").transform.position = new Vector3 (0, -5, 2);
		run ("frames 1");
		Assert.Equal (5, pref ("tut"));
		Assert.False (nearer.GetComponent<enemy_movement2> ().enabled);
		Assert.True (part<enemy_movement2> ("soldier").enabled);
	}

	[Fact]
	public void identifying_a_target_takes_1_5_seconds_then_shows_its_arrow ()
	{
		// After 80 frames the arrow must still be hidden, and 20 more frames must show it.
		run ("load mission", "call target start_visibility_timer", "frames 80");
		Assert.False (shown ("arrow_high"));
		run ("frames 20");
		Assert.True (shown ("arrow_high"));
		Assert.False (shown ("arrow_low"));
		Assert.True (part<identity_shower> ("target").identified_or_not ());
	}

	[Fact]
	public void a_discarded_timer_shows_nothing_and_a_low_target_shows_the_low_arrow ()
	{
		run ("load mission", "call target start_visibility_timer", "frames 30", "call target discard_timer", "frames 120");
		Assert.False (shown ("arrow_high"));
		Assert.False (part<identity_shower> ("target").identifying_or_not ());
		part<identity_shower> ("target").target_is_high = false;
		// A discard that comes after identification has finished leaves the low arrow shown and
		// identifying still true.
		run ("call target start_visibility_timer", "frames 100", "call target discard_timer");
		Assert.True (shown ("arrow_low"));
		Assert.False (shown ("arrow_high"));
		Assert.True (part<identity_shower> ("target").identifying_or_not ());
	}

	[Fact]
	public void the_car_stops_at_its_point_and_lets_both_passengers_out ()
	{
		run ("load mission", "frames 90");
		Vector3 stop = at ("car");
		Assert.True (Vector3.Distance (stop, at ("car_stop")) <= 0.2f);
		Assert.True (InGameGUI.agent_arrive_or_not);
		run ("frames 60");
		// Passengers are found by their clone name, and they must stand at door 1 then door 2 in
		// that order.
		Vector3[] passengers = ((Transform[])Object.FindObjectsOfType (typeof(Transform))).Where (t => t.name == "passenger(Clone)").Select (t => t.position).ToArray ();
		Assert.Equal (new Vector3[] { at ("car_door_1"), at ("car_door_2") }, passengers);
		Assert.True (at ("car") == stop);
	}
}
