using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, clock and save, and drives the example's scenes with the
/// example's commands.
/// </summary>
public class scene_test
{
	protected scene_test ()
	{
		scene_host.clear ();
		UnityEngine.Random.InitState (1);
		Application.platform = RuntimePlatform.LinuxPlayer;
		GameManager.soldier_killed = 0;
		game_data.is_game_end = false;
		ads_calling.ads_removed = false;
		read_date.dev_release = false;
		InGameGUI.agent_arrive_or_not = false;
		enemy_alarm_manager.bullets_count_enemy = 0;
	}

	protected static void run (params string[] lines)
	{
		foreach (string line in lines)
			commands.run (line);
	}

	protected static GameObject obj (string name)
	{
		return scene_host.find (name);
	}

	protected static T part<T> (string name)
	{
		return obj (name).GetComponent<T> ();
	}

	protected static bool shown (string name)
	{
		return obj (name).activeSelf;
	}

	protected static int pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	protected static string text (string name)
	{
		return part<Text> (name).text;
	}

	protected static Vector3 at (string name)
	{
		return obj (name).transform.position;
	}

	/// <summary>
	/// The object's Animator enters the state and stays in it for ten frames.
	/// </summary>
	protected static void pass (string name, string state)
	{
		run ("play " + name + " " + state, "frames 10");
	}

	/// <summary>
	/// Shooting states, each followed by another, until the soldier stops shooting.
	/// </summary>
	protected static void burst (string name)
	{
		for (int i = 0; i < 20 && part<Animator> (name).GetBool ("shoot"); i++) {
			pass (name, "shooting_state");
			pass (name, "idle");
		}
	}

	protected static enemy_bullet_mover[] bullets ()
	{
		return (enemy_bullet_mover[])Object.FindObjectsOfType (typeof(enemy_bullet_mover));
	}

	protected static float health ()
	{
		return part<player_damage_controller> ("player").health;
	}
}
