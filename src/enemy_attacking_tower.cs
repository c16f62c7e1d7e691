/*
 * Drives a tower soldier's attack phase: it runs the soldier to a point, then loops through
 * shooting, crouching and moving, all paced by the animator. start_attack sets animator flags and
 * names the state to wait for. Update waits until the animator enters that state and fires while
 * it lasts. It then calls check_end_state each frame until the state ends, and that method picks
 * the next state or a run. Other scripts hand control in through start_attack or next_pos_is, and
 * hits arrive through play_hit_2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemy_attacking_tower : MonoBehaviour
{

	private bool get_pos_bool;
	private int route_index;
	private int attack_count;
	public float speed = 5.0f;
	private int mover_pos_number = -1;
	public Animator anim_controller;
	/// <summary>
	/// Matched by index: 0 is the shooting pass, 1 the crouch after shooting, 2 the hit reaction;
	/// check_end_state branches on which one current_state_name holds.
	/// </summary>
	private string[] states = { "shooting_state", "crouch_state", "hit_state" };
	public GameObject bullet_prefab;
	public Transform bullet_fire_pos;
	public Transform muzzle;
	private string current_state_name = string.Empty;
	private Transform cam_transform;
	private int my_spawn_id_is = -1;
	/// <summary>
	/// start_attack sets this to 1 or 2. It bounds the frames spent per shooting pass and the
	/// number of extra passes, and it sets the aim spread.
	/// </summary>
	private int max_shooting_allowed = 5;
	private int bullet_count;
	private int bullet_count_extra;
	private bool locked_on_player;
	private Transform shoot_target;
	private bool pos_bool = true;
	/// <summary>
	/// Points the soldier runs between after crouching, taken in turn through shoot_pos_int; a null
	/// entry keeps the soldier attacking where it stands.
	/// </summary>
	public Transform[] shoot_point = new Transform[2];
	private position_distributor pos_distributor;
	private Transform target_transform;
	private bool waiting_end_state, wait_for_anim_start;
	private int counter;
	private dest_positions attacking_pos_class;
	private bool is_running;
	private int shoot_counter;
	private int temp_int;
	private Transform player_transform;
	private bool golden_bullet_start;
	private Vector3 aim_point;
	private int pos_int_count;
	private int frames_in_state;
	private bool shot_ready;
	private int shoot_pos_int;
	private Transform target_to_shoot;

	void Awake ()
	{
	}

	void Start ()
	{
		// Objects with both tags must exist when Start runs; the camera sets the aim point and the
		// player becomes the target from the third attack on.
		player_transform = GameObject.FindGameObjectWithTag ("first_person").transform;
		cam_transform = GameObject.FindGameObjectWithTag ("first_person_cam").transform;
	}

	// Update is called once per frame
	void Update ()
	{
		// While the golden-bullet effect runs, running, firing and state waiting all pause and
		// resume where they stopped once the flag clears.
		if (golden_effect_controller.is_golden_bullet) {
			return;
		}
		if (golden_bullet_start) {
			golden_bullet_start = false;
			start_movement ();
		}
		if (gameObject.tag == "dead_soldier") {
			return;
		}
		if(game_data.is_game_end){
			return;
		}
			
		if (is_running) {
			float step_is = speed * Time.deltaTime;
			// MoveTowards never overshoots, so the soldier ends exactly on the target; arrival is
			// only tested every fifth frame, so the attack can start up to four frames later.
			transform.position = Vector3.MoveTowards (transform.position, target_transform.position, step_is);
			transform.LookAt (target_transform);
			counter++;
			if (counter >= 5) {
				counter = 0;
				float temp_distance = Vector3.Distance (transform.position, target_transform.position);
				if (temp_distance <= 0.2f) {
					is_running = false;
					start_attack (); 
				}
			}
		}

		if (waiting_end_state) {
			if (wait_for_anim_start) {
			
				if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name)) {
					// frames_in_state counts frames spent in the shooting state. With
					// max_shooting_allowed 2, it goes 0→1→2→3, and the fourth matching frame re-rolls
					// the aim point and switches to the leave phase.
					if (frames_in_state <= max_shooting_allowed) {
						frames_in_state++;
					} else {
						// The spread uses the int overload of Random.Range, which excludes the
						// upper bound: with max_shooting_allowed 2, x and y offsets are picked
						// from -2 to 1, and z stays on the camera.
						aim_point = new Vector3 (cam_transform.position.x + UnityEngine.Random.Range (-max_shooting_allowed, max_shooting_allowed), cam_transform.position.y + UnityEngine.Random.Range (-max_shooting_allowed, max_shooting_allowed), cam_transform.position.z);
						wait_for_anim_start = false;
						frames_in_state = 0;
					}
					if (pos_bool) {
						aim_point = new Vector3 (cam_transform.position.x + UnityEngine.Random.Range (-max_shooting_allowed, max_shooting_allowed), cam_transform.position.y + UnityEngine.Random.Range (-max_shooting_allowed, max_shooting_allowed), cam_transform.position.z);
						pos_bool = false;
					}

					// shot_ready starts false, so the first shot comes only after ready_next_shot has
					// run. The Invoke below is queued on every frame spent in the state.
					if (shot_ready) {
						shot_ready = false;
						anim_controller.speed = 0.7f;
						GameObject bullet = Instantiate (bullet_prefab, bullet_fire_pos.position, Quaternion.identity);
						enemy_bullet_mover bullet_controller = bullet.GetComponent<enemy_bullet_mover> ();
						StartCoroutine (flash_the_muzzel ());
						if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
							GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_fire_sound");
						}
						bullet_count_extra++;
						// Before the third start_attack, the target comes from target_manager,
						// fetched once per attack. On the third it becomes the player, and
						// locked_on_player then keeps it there.
						if (!locked_on_player && attack_count != 3 && !get_pos_bool) {
							
								shoot_target = GameObject.FindGameObjectWithTag ("target_manager_for_enemy").GetComponent<target_manager> ().give_me_pos_to_shoot ();
							get_pos_bool = true;
						} else if (attack_count == 3) {
							shoot_target = player_transform;
						}
						if (shoot_target == player_transform) {
							if (!locked_on_player) {
								locked_on_player = true;
							
							}
							transform.LookAt (player_transform.position);
							bullet_controller.target = aim_point;
							bullet_count++;
							// Every fifth bullet at the player, such as bullets 5, 10 and 15, aims
							// at a random pos_to_shoot_heli point instead of the camera-based aim
							// point.
							if (bullet_count % 5 == 0) {
								bullet_controller.target = player_transform.GetComponent<player_damage_controller> ().pos_to_shoot_heli [UnityEngine.Random.Range (0, player_transform.GetComponent<player_damage_controller> ().pos_to_shoot_heli.Length)].transform.position;
							}
						} else {
							transform.LookAt (shoot_target.transform.position);
							bullet_controller.target = shoot_target.transform.position;

						}


					}

					// ready_next_shot re-arms firing only while "attack" is set, so clearing
					// "attack" stops further shots even if calls are still queued.
					Invoke ("ready_next_shot", 0.005f);
				}
			} else {
				check_end_state ();
			}
		}
	}

	void ready_next_shot ()
	{
		if (!anim_controller.GetBool ("attack"))
			return;
		shot_ready = true;
	}

	/// <summary>
	/// Shows the muzzle object for 0.05 seconds per shot.
	/// </summary>
	IEnumerator flash_the_muzzel ()
	{
		muzzle.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.05f);
		muzzle.gameObject.SetActive (false);
	}


	public void start_attack ()
	{
		// Stops the walking script's Update from moving or redirecting the soldier while it
		// attacks.
		if (GetComponent<enemy_movement_tower> () != null && GetComponent<enemy_movement_tower> ().enabled) {
			GetComponent<enemy_movement_tower> ().enabled = false;
		}
		get_pos_bool = false;
		attack_count++;
		is_running = false;
		// Random.Range with ints excludes 3, so the result is 1 or 2.
		max_shooting_allowed = UnityEngine.Random.Range (1, 3);
		anim_controller.SetBool ("hide", true);
		anim_controller.SetBool ("attack", true);
		anim_controller.SetBool ("shoot", true);
		waiting_end_state = true;
		wait_for_anim_start = true;
		current_state_name = states [0];
	}

	public void check_end_state ()
	{
		// Reached only after the awaited state was entered; while it stays current, nothing
		// changes.
		if (!anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name)) {
			waiting_end_state = false;
			if (current_state_name == states [0]) {
				shoot_counter++;
				// With max_shooting_allowed 2, shoot_counter reaches 1 and 2 and re-arms the
				// shooting wait. So three passes run, and the third exit stops shooting and resets
				// the counter.
				if (shoot_counter <= max_shooting_allowed) {
					waiting_end_state = true;
					wait_for_anim_start = true;
					current_state_name = states [0];
				} else {
					shoot_counter = 0;
					anim_controller.SetBool ("shoot", false);
					// With a point to go to, hide is cleared so the soldier can run next; without
					// one, one_farme is set and the soldier stays put.
					if (shoot_point[shoot_pos_int] != null) {
						
						anim_controller.SetBool ("hide", false);
					} else {
						anim_controller.SetBool ("one_farme", true);
					}
					shot_ready = false;
					anim_controller.SetBool ("attack", false);
					waiting_end_state = true;
					wait_for_anim_start = true;
					current_state_name=states [1];
				}

			} else if(current_state_name==states [1]) {
				// With no next point, the soldier attacks again from the same spot. Otherwise it
				// runs to the next point, where Update calls start_attack on arrival.
				if(shoot_point[shoot_pos_int] == null){
					start_attack ();
					anim_controller.SetBool ("one_farme", true);
				}else{
					request_for_next_attacking_pos ();
				
				}

			} else if (current_state_name == states [2]) {
				// After a hit taken while running, the run resumes toward the same target.
				is_running = true;
				anim_controller.SetBool ("being_hit", false);
			}
		}
	}

	public void move_to_next_pos ()
	{
		is_running = true;
		anim_controller.SetBool ("running", true);
		anim_controller.SetBool ("hide", false);
		anim_controller.SetFloat ("rand_running", 0.0f);
	}

	public void request_for_next_attacking_pos ()
	{
		// Takes the current point, then advances the index with wrap-around: with two points the
		// order is 0, 1, 0, 1.
		Transform next_point = shoot_point[shoot_pos_int];
		shoot_pos_int++;
		if (shoot_pos_int >= shoot_point.Length) {
			shoot_pos_int = 0;
		}

 

		next_pos_is (next_point, 1);
	}
		
	public void next_pos_is(Transform target_transform_is,int next_pos_number)
	{
		target_transform = target_transform_is;
		move_to_next_pos ();
	}

	public void play_hit_2 ()
	{
		// A hit while running stops the run until hit_state ends. Otherwise being_hit is only
		// pulsed for 0.2 seconds, so the attack cycle continues.
		if (is_running) {
			is_running = false;
			anim_controller.SetBool ("being_hit", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states [2];

		} else {
			anim_controller.SetBool ("being_hit", true);
			Invoke ("make_hit_false", 0.2f);
		}
	}

	public void make_hit_false ()
	{
		anim_controller.SetBool ("being_hit", false);
	}
	// return clip by name
	internal static AnimationClip GetAnimationClipFromAnimatorByName (Animator animator, string name)
	{
		// Searches the controller's clips in order and returns the first whose name matches. When
		// nothing matches, it logs an error and returns null.
		if (animator == null)
			return null;
		for (int i = 0; i < animator.runtimeAnimatorController.animationClips.Length; ++i) {
			if (animator.runtimeAnimatorController.animationClips [i].name == name) {
				return animator.runtimeAnimatorController.animationClips [i];
			}
		}
		Debug.LogError ("Animation clip: " + name + " not found");
		return null;
	}

	public void stop_movement ()
	{
		// Only pauses the run without touching animator flags; next_pos_is or the end of hit_state
		// sets it running again.
		is_running = false;

	}

	public void start_movement ()
	{


	}

	public void release_position ()
	{
	}


	public void my_spawn_id (int id)
	{
		my_spawn_id_is = id;
	}
}
