/*
 * Moves a soldier along its own waypoint route, which it looks up from the wandering_pos object by
 * spawn id, and switches it to attacking when hit or alerted. Walking, idling, hits and reactions
 * follow the same state-waiting flow as enemy_movement_tower. After a reaction or an idle hit, it
 * disables itself and enables enemy_attacking_1, passing on the spawn id. start_action instead
 * hands off at once to enemy_attacking_tower and starts its attack.
 */
using System;
using UnityEngine;

public class enemy_movement_tower_island : MonoBehaviour
{
	public float speed = 15.0f;
	private int mover_pos_number = -1;
	public Animator anim_controller;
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

	void Awake ()
	{
	}

	void Start ()
	{
		// my_spawn_id must run before Start, because request_for_next_pos indexes the route array
		// with it; the first waypoint is requested at once, with no delay.
		wandering_class_trans = GameObject.FindGameObjectWithTag ("wandering_pos").GetComponent<array_class_of_trans> ();
		request_for_next_pos ();
	}

	// Update is called once per frame
	void Update ()
	{
		// This Update has no golden-bullet check, so a pause from stop_movement ends on the next
		// frame.
		if (golden_bullet_start) {
			golden_bullet_start = false;
			start_movement ();
		}
		if (is_normal_moving) {
			float step_is = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target_transform.position, step_is);
			transform.LookAt (target_transform);
			counter++;
			if (counter >= 5) {
				counter = 0;
				float temp_distance = Vector3.Distance (transform.position, target_transform.position);
				// Arrival counts within 0.2 units and is checked every fifth frame; the soldier
				// moves at 15 units per second by default.
				if (temp_distance <= 0.2f) {
					is_normal_moving = false;
					play_idle_anim ();
				}
			}
		}
		if (waiting_end_state) {
			if (wait_for_anim_start) {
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
				// The reaction after a hit plays at most once per soldier.
				if (!has_reacted) {
					has_reacted = true;
					anim_controller.SetBool ("being_react", true);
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
				// Disabling stops this Update before the other script takes over; only the spawn
				// id is passed along.
				enabled = false;
				if (GetComponent<enemy_attacking_1> () != null) {
					GetComponent<enemy_attacking_1> ().enabled = true;
					GetComponent<enemy_attacking_1> ().my_spawn_id (my_spawn_id_is);
				} 
			} else if (current_state_name == states [3]) {
				anim_controller.SetFloat ("mover_speed", 0.2f);
				anim_controller.SetBool ("being_hit", false);
				enabled = false;
				if (GetComponent<enemy_attacking_1> () != null) {
					GetComponent<enemy_attacking_1> ().enabled = true;
					GetComponent<enemy_attacking_1> ().my_spawn_id (my_spawn_id_is);
				} 
			}
		}
	}


	public void play_idle_anim ()
	{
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
		// route_index starts at -1, so the first call picks index 0. After that the index cycles:
		// with three points, 0, 1, 2, 0.
		int last_index = wandering_class_trans.class_of_trans_array [my_spawn_id_is].trasn.Length - 1;
		if (route_index == last_index) {
			route_index = 0;
		} else {
			route_index++;
		}
		Transform next_point = wandering_class_trans.class_of_trans_array [my_spawn_id_is].trasn [route_index];
		next_pos_is (next_point, route_index);
	}

	public void next_pos_is (Transform target_transform_is, int next_pos_number)
	{
		target_transform = target_transform_is;
		anim_controller.SetFloat ("mover_speed", 0.2f);
		is_normal_moving = true;
	}


	public void hit_play_2 ()
	{
		// is_hitted only makes later start_action calls return early.
		if (!is_hitted) {
			is_hitted = true;
	
		}

		if (is_normal_moving) {
			is_normal_moving = false;
			anim_controller.SetBool ("being_hit", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states [1];
	
		} else if (anim_controller.GetFloat ("mover_speed") < 0.11f) {
			anim_controller.SetBool ("being_hit", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states [3];
		}
	}

	public void start_action ()
	{
		if (is_hitted) {
			return;
		}
		if (is_normal_moving) {
			is_normal_moving = false;
			if (!has_reacted) {
				has_reacted = true;
				anim_controller.SetBool ("being_react", true);
				if (UnityEngine.Random.Range (0, 3) == 1) {
					anim_controller.SetFloat ("rand_reaction", 1.0f);
				} else {
					anim_controller.SetFloat ("rand_reaction", 0.0f);
				}
				waiting_end_state = true;
				wait_for_anim_start = true;
				current_state_name = states [2];
			}
		}
		// The handoff happens whether or not the reaction branch ran; with this component
		// disabled, the reaction wait set above is not followed here.
		anim_controller.SetBool ("being_hit", false);
		enabled = false;

		if (GetComponent<enemy_attacking_tower> () != null) {
			GetComponent<enemy_attacking_tower> ().enabled = true;
			GetComponent<enemy_attacking_tower> ().my_spawn_id (my_spawn_id_is);
			GetComponent<enemy_attacking_tower> ().start_attack ();
		} 
	}

	public void stop_movement ()
	{
		is_normal_moving = false;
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
