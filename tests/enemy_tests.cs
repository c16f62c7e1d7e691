/*
 * Checks the mission scene's enemies: enemy bullets and the damage they do, soldiers dying from
 * hits, the paratrooper's landing, and the patrol, attack and cover steps of the roaming, active
 * and tower soldiers. Each test drives the scene with command strings given to run, and with pass
 * and burst. It then reads tags, positions, animator flags, enabled scripts and static counters.
 */
using UnityEngine;
using Xunit;

public class enemy_tests : scene_test
{
	/// <summary>
	/// Copies the scene's enemy_bullet to (0, 1, 1) and sets its target; the caller runs frames to
	/// let it fly.
	/// </summary>
	static enemy_bullet_mover fire (Vector3 target)
	{
		enemy_bullet_mover b = Object.Instantiate (obj ("enemy_bullet"), new Vector3 (0, 1, 1), Quaternion.identity).GetComponent<enemy_bullet_mover> ();
		b.target = target;
		return b;
	}

	[Fact]
	public void a_shooting_soldiers_bullets_fly_hit_the_player_for_2_and_vanish ()
	{
		// Sixty frames of fire must land a hit, and the loss must be a whole multiple of 2 to 3
		// decimals, so 100 to 94 passes and 100 to 95 fails.
		run ("load mission", "call soldier start_shooting", "frames 60");
		Assert.True (health () < 100);
		Assert.Equal (0, (100 - health ()) % 2, 3);
		// Two bullet hits kill the soldier; sixty more frames must leave no enemy bullet in
		// flight.
		run ("call soldier OnTriggerEnter bullet", "call soldier OnTriggerEnter bullet", "frames 60");
		Assert.Empty (bullets ());
	}

	[Fact]
	public void bullets_without_a_target_vanish_the_empty_one_does_0_001_and_a_rocket_10 ()
	{
		run ("load mission");
		fire (Vector3.zero);
		run ("frames 2");
		Assert.Empty (bullets ());
		Assert.Equal (100, health ());
		// Renamed to enemy_bullet_empty_GO, a bullet aimed at (0, 1, 0) costs 0.001, so 100
		// becomes 99.999, compared to 4 decimals.
		fire (new Vector3 (0, 1, 0)).gameObject.name = "enemy_bullet_empty_GO";
		run ("frames 2");
		Assert.Equal (99.999f, health (), 4);
		// As a rocket it costs 10 more: 99.999 minus 10 is 89.999.
		fire (new Vector3 (0, 1, 0)).is_rocket = true;
		run ("frames 2");
		Assert.Equal (89.999f, health (), 4);
		Assert.Empty (bullets ());
	}

	[Fact]
	public void the_player_at_no_health_ends_the_game_and_the_enemies_stop ()
	{
		// Damage of 100 from full health ends the game, so the tower guard's alert and its forced
		// shooting state must then fire nothing.
		run ("load mission", "call player make_damage 100");
		Assert.True (game_data.is_game_end);
		run ("call tower_guard start_action", "play tower_guard shooting_state", "frames 10");
		Assert.Empty (bullets ());
	}

	[Fact]
	public void soldiers_die_after_two_hits_counting_the_kill_and_the_paratrooper_lands_and_shoots ()
	{
		run ("load mission", "call soldier OnTriggerEnter bullet");
		Assert.Equal ("enemy_soldier", obj ("soldier").tag);
		run ("call soldier OnTriggerEnter bullet");
		Assert.Equal ("dead_soldier", obj ("soldier").tag);
		Assert.Equal (1, GameManager.soldier_killed);
		Assert.Equal ("1", text ("ingamegui"));
		// The paratrooper starts above 40; 480 frames later the dead soldier's object is gone, the
		// paratrooper stands at 0.7 with its parachute hidden, and the player has lost health.
		Assert.True (at ("paratrooper").y > 40);
		run ("frames 480");
		Assert.Null (obj ("soldier"));
		Assert.Equal (0.7f, at ("paratrooper").y, 3);
		Assert.False (shown ("parachute"));
		Assert.True (health () < 100);
	}

	[Fact]
	public void a_plain_bullet_takes_50_and_a_dead_soldier_counts_once ()
	{
		run ("load mission");
		// A hand-made object tagged Bullet, with a collider and no Damage component; one hit from
		// it must not kill.
		GameObject plain = new GameObject ("plain_bullet");
		plain.tag = "Bullet";
		plain.AddComponent<SphereCollider> ();
		run ("call soldier OnTriggerEnter plain_bullet");
		Assert.Equal ("enemy_soldier", obj ("soldier").tag);
		run ("call soldier OnTriggerEnter plain_bullet", "call soldier OnTriggerEnter plain_bullet", "call soldier damage");
		Assert.Equal (1, GameManager.soldier_killed);
	}

	[Fact]
	public void a_hit_above_80_costs_soldiers_within_15_units_100_and_spares_far_ones ()
	{
		run ("load mission");
		// Damage of 100 is above 80: the hit paratrooper dies and falls under gravity, and the
		// soldier, farther than 15 units off, lives.
		part<Damage> ("bullet").Damage = 100;
		run ("call paratrooper OnTriggerEnter bullet", "frames 1");
		Assert.Equal ("enemy_soldier", obj ("soldier").tag);
		Assert.Equal ("dead_soldier", obj ("paratrooper").tag);
		Assert.True (part<Rigidbody> ("paratrooper").useGravity && !part<Rigidbody> ("paratrooper").isKinematic);
		Assert.False (shown ("parachute"));
		run ("load mission");
		part<Damage> ("bullet").Damage = 100;
		// At (3, 1, 12) the paratrooper is within 15 units of the soldier, so one hit kills both;
		// after both loads the count stands at 3.
		obj ("paratrooper").transform.position = new Vector3 (3, 1, 12);
		run ("call paratrooper OnTriggerEnter bullet");
		Assert.Equal ("dead_soldier", obj ("soldier").tag);
		Assert.Equal (3, GameManager.soldier_killed);
	}

	/// <summary>
	/// A hit on the walking island patrol stops it where it was hit, and its hit and reaction
	/// states hand the roamer to enemy_attacking_1.
	/// </summary>
	static void hit_roamer ()
	{
		run ("load mission", "frames 3", "call roamer hit_play_2");
		// Taken right after the hit, then compared with Vector3 ==, which means closer than 1e-5.
		Vector3 hit_at = at ("roamer");
		pass ("roamer", "hit_state");
		pass ("roamer", "walk");
		Assert.True (at ("roamer") == hit_at);
		pass ("roamer", "first_reaction_state");
		pass ("roamer", "walk");
	}

	[Fact]
	public void the_roaming_soldier_runs_its_points_fires_bursts_crouches_and_reacts_to_hits ()
	{
		hit_roamer ();
		run ("frames 120");
		Assert.True (Vector3.Distance (at ("roamer"), at ("run_point_1")) <= 0.2f);
		Assert.True (part<Animator> ("roamer").GetBool ("shoot"));
		pass ("roamer", "shooting_state");
		Assert.True (enemy_alarm_manager.bullets_count_enemy > 0);
		Assert.Contains (bullets () [0].target, new Vector3[] { at ("shoot_at_1"), at ("shoot_at_2") });
		burst ("roamer");
		pass ("roamer", "crouch_state");
		pass ("roamer", "idle");
		Assert.True (part<Animator> ("roamer").GetBool ("running"));
		// A second hit holds the roamer in place with no bullet fired during hit_state; the walk
		// state after it clears being_hit, and 90 frames reach run_point_2.
		run ("call roamer play_hit_2");
		Vector3 hit_at = at ("roamer");
		int fired = enemy_alarm_manager.bullets_count_enemy;
		pass ("roamer", "hit_state");
		Assert.True (at ("roamer") == hit_at);
		Assert.Equal (fired, enemy_alarm_manager.bullets_count_enemy);
		pass ("roamer", "walk");
		Assert.False (part<Animator> ("roamer").GetBool ("being_hit"));
		run ("frames 90");
		Assert.True (Vector3.Distance (at ("roamer"), at ("run_point_2")) <= 0.2f);
	}

	[Fact]
	public void the_active_soldier_runs_to_its_point_then_shoots_and_crouches_in_place ()
	{
		run ("load mission", "frames 90");
		Vector3 post = at ("active_soldier");
		Assert.True (Vector3.Distance (post, at ("active_point")) <= 0.2f);
		Assert.True (part<Animator> ("active_soldier").GetBool ("shoot"));
		// After a burst, attack is cleared; crouch and idle set shoot again without moving the
		// soldier off its post.
		burst ("active_soldier");
		Assert.False (part<Animator> ("active_soldier").GetBool ("attack"));
		pass ("active_soldier", "crouch_state");
		pass ("active_soldier", "idle");
		Assert.True (part<Animator> ("active_soldier").GetBool ("shoot"));
		Assert.True (at ("active_soldier") == post);
	}

	[Fact]
	public void the_tower_soldier_fires_bursts_and_takes_its_cover_points_in_turn ()
	{
		// Each pass of the loop is a burst, crouch and idle, then 90 frames to reach the next
		// cover point in order.
		run ("load mission", "call tower_guard start_action");
		pass ("tower_guard", "shooting_state");
		Assert.NotEmpty (bullets ());
		Assert.Contains (bullets () [0].target, new Vector3[] { at ("shoot_at_1"), at ("shoot_at_2") });
		foreach (string cover in new string[] { "tower_guard_cover_1", "tower_guard_cover_2" }) {
			burst ("tower_guard");
			pass ("tower_guard", "crouch_state");
			pass ("tower_guard", "idle");
			run ("frames 90");
			Assert.True (Vector3.Distance (at ("tower_guard"), at (cover)) <= 0.2f);
			Assert.True (part<Animator> ("tower_guard").GetBool ("shoot"));
		}
	}

	[Fact]
	public void the_third_attack_aims_at_the_player ()
	{
		// One alert and two start_attack calls make the third attack, so every bullet must carry
		// player_cam's z.
		run ("load mission", "call tower_guard start_action", "call tower_guard start_attack", "call tower_guard start_attack");
		pass ("tower_guard", "shooting_state");
		Assert.NotEmpty (bullets ());
		Assert.All (bullets (), b => Assert.Equal (at ("player_cam").z, b.target.z));
	}

	[Fact]
	public void the_tower_patrol_walks_its_waypoints_idles_and_a_hit_hands_it_to_the_attack ()
	{
		run ("load mission", "frames 90");
		Assert.True (Vector3.Distance (at ("tower_guard"), at ("tower_point_1")) <= 0.2f);
		pass ("tower_guard", "idle_state");
		pass ("tower_guard", "walk");
		// The movement script stays on through hit_state and gives way to enemy_attacking_tower
		// only after first_reaction_state.
		run ("call tower_guard hit_play_2");
		pass ("tower_guard", "hit_state");
		pass ("tower_guard", "walk");
		Assert.True (part<enemy_movement_tower> ("tower_guard").enabled);
		pass ("tower_guard", "first_reaction_state");
		pass ("tower_guard", "walk");
		Assert.False (part<enemy_movement_tower> ("tower_guard").enabled);
		Assert.True (part<enemy_attacking_tower> ("tower_guard").enabled);
		Assert.True (part<Animator> ("tower_guard").GetBool ("attack"));
	}

	[Fact]
	public void a_hit_while_idle_hands_over_at_once_an_alert_after_a_hit_is_ignored_and_one_with_a_post_runs_there ()
	{
		// An alert right after a hit changes nothing; hit_state_2 and idle then turn the attack
		// script on.
		run ("load mission", "frames 90", "call tower_guard hit_play_2", "call tower_guard start_action");
		Assert.False (part<enemy_attacking_tower> ("tower_guard").enabled);
		pass ("tower_guard", "hit_state_2");
		pass ("tower_guard", "idle");
		Assert.True (part<enemy_attacking_tower> ("tower_guard").enabled);
		Assert.True (part<Animator> ("tower_guard").GetBool ("attack"));
		run ("load mission", "call tower_guard start_action");
		Assert.True (part<Animator> ("tower_guard").GetBool ("attack"));
		// With pos_to_shoot set, the alert sends the guard to tower_guard_cover_1, reached within
		// 60 frames, before it attacks.
		run ("load mission", "frames 90");
		part<enemy_movement_tower> ("tower_guard").pos_to_shoot = obj ("tower_guard_cover_1");
		run ("call tower_guard start_action");
		pass ("tower_guard", "idle_state");
		pass ("tower_guard", "walk");
		Assert.False (part<enemy_movement_tower> ("tower_guard").enabled);
		run ("frames 60");
		Assert.True (Vector3.Distance (at ("tower_guard"), at ("tower_guard_cover_1")) <= 0.2f);
		Assert.True (part<Animator> ("tower_guard").GetBool ("attack"));
	}

	[Fact]
	public void the_island_patrol_walks_its_route_and_a_hit_or_an_alert_hands_it_over ()
	{
		run ("load mission", "frames 150");
		Assert.True (Vector3.Distance (at ("roamer"), at ("walk_point_1")) <= 0.2f);
		pass ("roamer", "idle_state");
		pass ("roamer", "walk");
		Assert.True (at ("roamer").x > at ("walk_point_1").x);
		// A hit during the stop at walk_point_1 goes through hit_state_2 and idle to
		// enemy_attacking_1; a hit while walking, via hit_roamer, ends the same with running set.
		run ("load mission", "frames 150", "call roamer hit_play_2");
		pass ("roamer", "hit_state_2");
		pass ("roamer", "idle");
		Assert.False (part<enemy_movement_tower_island> ("roamer").enabled);
		Assert.True (part<enemy_attacking_1> ("roamer").enabled);
		hit_roamer ();
		Assert.False (part<enemy_movement_tower_island> ("roamer").enabled);
		Assert.True (part<enemy_attacking_1> ("roamer").enabled);
		Assert.True (part<Animator> ("roamer").GetBool ("running"));
		// An alert instead hands the roamer to enemy_attacking_tower and sets attack.
		run ("load mission", "call roamer start_action");
		Assert.False (part<enemy_movement_tower_island> ("roamer").enabled);
		Assert.True (part<enemy_attacking_tower> ("roamer").enabled);
		Assert.True (part<Animator> ("roamer").GetBool ("attack"));
	}
}
