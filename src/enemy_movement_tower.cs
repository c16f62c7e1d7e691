/*
 * Walks a tower soldier round a loop of waypoints and hands it to enemy_attacking_tower when it is
 * hit or alerted. Update moves toward the current target and plays a random idle on arrival. It
 * then waits for the animator to enter and leave the named state before check_end_state picks the
 * next step. That step is the next waypoint after an idle, a one-time reaction after a hit, or the
 * attack after the reaction or an idle hit. start_action is the alert path and can send the
 * soldier to pos_to_shoot through the attack script instead.
 */
using System;
using UnityEngine;

public class enemy_movement_tower : MonoBehaviour
{
	public Transform[] pos_to_move;
	private int next_pos_index=0;
	public float speed = 2.0f;
	private int mover_pos_number = -1;
	public Animator anim_controller;
	/// <summary>
	/// Indices used by check_end_state: 0 idle at a waypoint, 1 hit while walking, 2 the reaction,
	/// 3 hit while idle.
	/// </summary>
	private string[] states = { "idle_state", "hit_state", "first_reaction_state","hit_state_2" };
	private string current_state_name = string.Empty;
	private int my_spawn_id_is = -1;                                   
	private position_distributor normal_pos_distributor;
	private Transform target_transform;
	private bool is_normal_moving;
	private array_class_of_trans wandering_class_trans;
	private int route_index = -1;
	private bool waiting_end_state, wait_for_anim_start;
	private bool has_reacted;
	private bool is_hitted;
	private int counter;
	private bool golden_bullet_start;
	public GameObject pos_to_shoot;
	private bool move;
	public bool is_para;
	private float step;

	void Awake ()
	{
		// Detaching keeps the world position, so movement from here on is not carried along by a
		// former parent.
		gameObject.transform.parent = null;
	}

	void Start ()
	{
		if (pos_to_move.Length>0) {
			// A random 0.01 to 0.3 second delay staggers when soldiers start walking. With no
			// waypoints, the attack script is enabled here but no attack is started.
			Invoke ("request_for_next_pos", UnityEngine.Random.Range (0.01f, 0.3f));
			anim_controller.SetBool ("idle_walk_bool", true);
		} else {
			anim_controller.SetFloat ("mover_speed", 0.1f);
			GetComponent<enemy_attacking_tower> ().enabled = true;
			enabled = false;
		}
	}

	void Update ()
	{

		if (golden_effect_controller.is_golden_bullet) {
			return;
		}
		if (golden_bullet_start) {
			golden_bullet_start = false;
			start_movement ();
		}
		if (is_normal_moving) {
			step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target_transform.position, step);
			transform.LookAt (target_transform);
			counter++;
			if (counter >= 5) {
				counter = 0;
				float temp_distance = Vector3.Distance (transform.position, target_transform.position);
				// Arrival counts within 0.2 units and is checked every fifth frame; the end of the
				// idle that follows triggers the next waypoint.
				if (temp_distance <= 0.2f) {
					is_normal_moving = false;
					play_idle_anim ();
				}
			}
		}
		if (waiting_end_state) {
			if (wait_for_anim_start) {
				// Two-step wait: first the animator must enter current_state_name, then
				// check_end_state runs each frame until it leaves.
				if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name)) {
					wait_for_anim_start = false;
				}
			} else {
				check_end_state ();
			}
		}
	}


	public void check_end_state ()
	{
		if (!anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name)) {
			waiting_end_state = false;
			if (current_state_name == states [0]) {
				anim_controller.SetFloat ("mover_speed", 0.2f);
				request_for_next_pos ();
			} else if (current_state_name == states [1]) {
				anim_controller.SetBool ("being_hit", false);
				// has_reacted lets the reaction after a hit play only once.
				if (!has_reacted) {
					has_reacted = true;
					anim_controller.SetBool ("being_react", true);
					// Range(0,3) yields 0, 1 or 2, so reaction variant 1.0 plays one time in
					// three.
					if (UnityEngine.Random.Range (0, 3) == 1) {
						anim_controller.SetFloat ("rand_reaction", 1.0f);
					} else {
						anim_controller.SetFloat ("rand_reaction", 0.0f);
					}
					waiting_end_state = true;
					wait_for_anim_start = true;
					current_state_name = states [2];
				}
			} else if (current_state_name == states [2]) {
				anim_controller.SetBool ("being_react", false);
				// After the reaction, the attack script is enabled, given this soldier's spawn id
				// and started.
				if (GetComponent<enemy_attacking_tower>() != null) {
					GetComponent<enemy_attacking_tower> ().enabled = true;
					GetComponent<enemy_attacking_tower> ().my_spawn_id (my_spawn_id_is);
					GetComponent<enemy_attacking_tower> ().start_attack ();
				}

			} else if (current_state_name == states [3]) {
				// A hit while idle skips the reaction and goes straight to attacking.
				anim_controller.SetFloat ("mover_speed", 0.2f);
				anim_controller.SetBool ("being_hit", false);
				if (GetComponent<enemy_attacking_tower>() != null) {
					GetComponent<enemy_attacking_tower> ().enabled = true;
					GetComponent<enemy_attacking_tower> ().my_spawn_id (my_spawn_id_is);
					GetComponent<enemy_attacking_tower> ().start_attack ();
				}
			}
		}
	}


	public void play_idle_anim ()
	{
		// rand_idle is a whole number from 0 to 2; mover_speed 0.1 marks idling, which hit_play_2
		// tests with < 0.11.
		anim_controller.SetFloat ("rand_idle", UnityEngine.Random.Range (0, 3));
		anim_controller.SetFloat ("mover_speed", 0.1f);
		waiting_end_state = true;
		wait_for_anim_start = true;
		current_state_name = states [0];
	}

	public void move_to_next_pos ()
	{
		anim_controller.SetFloat ("mover_speed", 0.2f);
		is_normal_moving = true;
	}

	public void request_for_next_pos ()
	{
		// Wraps before use and stores the index already advanced, so with three waypoints the
		// order is 0, 1, 2, 0.
		if (next_pos_index >= pos_to_move.Length) {
			next_pos_index = 0;
		}
		next_pos_is (pos_to_move[next_pos_index], next_pos_index);
		next_pos_index++;
	}

	public void next_pos_is (Transform target_transform_is,int next_pos_number)
	{
		target_transform = target_transform_is;
		anim_controller.SetFloat ("mover_speed", 0.2f);
		is_normal_moving = true;
	}


	public void hit_play_2 ()
	{
		if (!is_hitted) {
			is_hitted = true;
		}
		if (is_normal_moving) {
			is_normal_moving = false;
			anim_controller.SetBool ("being_hit", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states [1];

		}
		else if (anim_controller.GetFloat ("mover_speed") < 0.11f) {
			anim_controller.SetBool ("being_hit", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states [3];
		}
	}

	public void start_action ()
	{
		// A soldier that was hit is already headed for attacking, so an alert does nothing.
		if (is_hitted) {
			return;
		}
		if (is_normal_moving) {
			is_normal_moving = false;

			if (!has_reacted) {
				has_reacted = true;
				anim_controller.SetBool ("being_react", true);
				// being_react is a 0.3 second pulse that make_false clears.
				Invoke ("make_false", 0.3f);
				if (UnityEngine.Random.Range (0, 3) == 1) {
					anim_controller.SetFloat ("rand_reaction", 1.0f);
				} else {
					anim_controller.SetFloat ("rand_reaction", 0.0f);
				}
				waiting_end_state = true;
				wait_for_anim_start = true;
				current_state_name = states [2];
			}
		} else {
			anim_controller.SetBool ("being_react", true);
			Invoke ("make_false", 0.3f);
			if (UnityEngine.Random.Range (0, 3) == 1) {
				anim_controller.SetFloat ("rand_reaction", 1.0f);
			} else {
				anim_controller.SetFloat ("rand_reaction", 0.0f);
			}
		}

		// start_attack on the attack script disables this component, and the else branch disables
		// it directly, so either way this Update stops.
		if (GetComponent<enemy_attacking_tower>()!= null) {
			if(pos_to_shoot == null){
				GetComponent<enemy_attacking_tower >().enabled = true;
				GetComponent<enemy_attacking_tower> ().start_attack ();
				anim_controller.SetBool("running",true);
			}else{
				anim_controller.SetBool("running",true);
				move = true;
				// The attack script runs the soldier to pos_to_shoot and attacks on arrival; this
				// script stops, as start_attack would stop it.
				GetComponent<enemy_attacking_tower >().enabled = true;
				GetComponent<enemy_attacking_tower> ().next_pos_is (pos_to_shoot.transform, 1);
				enabled = false;
			}
			GetComponent<enemy_attacking_tower>().my_spawn_id (my_spawn_id_is);
		} 
	}

	public void make_false ()
	{
		anim_controller.SetBool ("being_react", false);
	}

	public void stop_movement ()
	{
		is_normal_moving = false;
		// Marks the pause so that Update turns walking back on through start_movement once the
		// golden-bullet flag clears.
		golden_bullet_start = true;
	}

	public void start_movement ()
	{
		is_normal_moving = true;
	}

	public void release_position ()
	{
	}

	public void my_spawn_id (int id)
	{
		my_spawn_id_is = id;
	}
}
