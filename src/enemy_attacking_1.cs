/*
 * Drives one route-following enemy. It walks to a destination taken from a shared dest_positions
 * list by its spawn id, runs a shoot-and-crouch cycle through Animator bools, and then walks to
 * the next destination. waiting_end_state, wait_for_anim_start and current_state_name together
 * form a small state machine. Update waits until the Animator enters the named state and fires
 * while it is there; check_end_state then picks the next state once the Animator leaves it.
 * my_spawn_id must be called before Start, because Start already indexes the destination list by
 * the spawn id, and the default of -1 is not a valid index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemy_attacking_1 : MonoBehaviour
{
		public bool simple_gangster;
		/// <summary>
		/// Marks that the first target of the current attack has been fetched; start_attack clears
		/// it.
		/// </summary>
		bool get_pos_bool;
		int route_index;
		int attack_count;
		/// <summary>
		/// Makes this enemy add to enemy_alarm_manager.enemy_alarmed at most once; alarmed_me sets
		/// it without adding to the count.
		/// </summary>
		public bool i_am_alarmed;
		bool once;
		public Animator anim_controller;
		public GameObject bullet_prefab;
		public Transform bullet_fire_pos;
		public Transform muzzle;
		Transform cam_transform;
		int bullet_count;
		/// <summary>
		/// Counts shots since the last crouch; the crouch branch of check_end_state resets it to
		/// -1.
		/// </summary>
		int bullet_count_extra;
		public float speed = 5;
		int mover_pos_number = -1;
		/// <summary>
		/// Animator state names matched with IsName: index 0 is shooting, 1 is crouching and 2 is
		/// being hit.
		/// </summary>
		string[] states = {"shooting_state","crouch_state","hit_state","idle_1"};
		string current_state_name = string.Empty;
		int my_spawn_id_is = -1;
		int max_shooting_allowed = 5;
		GameObject enemy_alarm_manager_obj;
		array_start_pos env_script;
		[HideInInspector]
		public bool player_is_near = true;
		position_distributor pos_distributor;
		Transform target_transform;
		bool waiting_end_state;
		bool wait_for_anim_start;
		/// <summary>
		/// Starts true so the very first shooting frame rolls an aim point; nothing in this class
		/// sets it true again.
		/// </summary>
		bool pos_bool = true;
		/// <summary>
		/// Frame counter that limits the arrival check to every fifth frame.
		/// </summary>
		int counter;
		dest_positions attacking_pos_class;
		bool is_running;
		bool locked_on_player;
		int shoot_counter;
		int temp_int;
		Transform player_transform;
		bool golden_bullet_start;
		Vector3 aim_point;
		int pos_int_count;
		int frames_in_state;
		bool shot_ready;
		Transform shoot_target;
		RaycastHit hit;
		int hit_bullet_count;

    void Awake () 
	{
			// Resolved in Awake so the list is ready when Start calls
			// request_for_next_attacking_pos.
			attacking_pos_class = GameObject.FindGameObjectWithTag ("dest_pos").GetComponent<dest_positions> ();
	}
    void Start () 
	{
			player_transform = GameObject.FindGameObjectWithTag("first_person").transform;
			cam_transform = GameObject.FindGameObjectWithTag ("first_person_cam").transform;
			request_for_next_attacking_pos ();
			env_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ();
			enemy_alarm_manager_obj = GameObject.FindGameObjectWithTag ("alarm_manager");
	}
    void Update () 
	{
		// dead_soldier is the tag that died_actions in enemy_controller assigns; an object with it
		// does nothing further here.
		if (this.gameObject.tag == "dead_soldier")
			return;
		
		// While the static golden bullet flag is up, each frame only calls StopPlayback on the
		// Animator and returns.
		if (golden_effect_controller.is_golden_bullet)
		{
			this.GetComponent<Animator> ().StopPlayback();
			return;
		}
		if (game_data.is_game_end)
			return;
		if (golden_bullet_start) 
		{
				golden_bullet_start = false;
				this.GetComponent<Animator> ().StartPlayback ();
				start_movement ();
		}
			if (is_running) 
			{
					// At speed 5 and 60 fps each frame moves about 0.083 units, and MoveTowards
					// never overshoots, so a check made a few frames late still finds the enemy
					// within 0.2 units.
					float step = speed * Time.deltaTime;
					transform.position = Vector3.MoveTowards (transform.position, target_transform.position, step);
					transform.LookAt (target_transform);
					counter++;
					if (counter >= 5) 
					{
							counter = 0;
							float distance = Vector3.Distance (transform.position, target_transform.position);
							if (distance <= 0.2f) 
							{
									is_running = false;
									start_attack ();
							}
					}
			}
			if (waiting_end_state) 
			{
					// Waits for the Animator to actually enter current_state_name; until it does,
					// player_find is sent every frame.
					if (wait_for_anim_start) 
					{
							if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name)) 
							{
									{
											if(player_transform == null)
											{
												player_transform = GameObject.FindGameObjectWithTag("first_person").transform;
											}
											if(cam_transform == null)
											{
												cam_transform = GameObject.FindGameObjectWithTag ("first_person_cam").transform;
											}
											// Returning here also skips the ready_next_shot
											// schedule further down, so no shot gate reopens while
											// the player is away.
											if(player_is_near == false)
											{
													anim_controller.SetBool("Idle",true);
													return;
											}
											else
											{
													anim_controller.SetBool("Idle",false);
											}
											// Once frames_in_state passes max_shooting_allowed,
											// the aim point is re-rolled and the wait for the
											// state ends, so check_end_state runs
											// from the next frame. With max 3, that happens on the
											// fifth frame.
											if (frames_in_state <= max_shooting_allowed)
											{
													frames_in_state++;
											}
											else
											{
													// Random.Range with int bounds excludes the upper
													// bound, so with max_shooting_allowed 2 the camera
													// position is offset by -2 to 1 on x and y, with z
													// unchanged.
													aim_point = new Vector3 (cam_transform.position.x + Random.Range (-max_shooting_allowed, max_shooting_allowed), cam_transform.position.y + Random.Range (-max_shooting_allowed, max_shooting_allowed), cam_transform.position.z);
													wait_for_anim_start = false;
													frames_in_state = 0;
													if(no_player)
													{
														gameObject.SendMessage("player_find");
													}
											}
											if(pos_bool)
											{
												aim_point = new Vector3 (cam_transform.position.x + Random.Range (-max_shooting_allowed, max_shooting_allowed), cam_transform.position.y + Random.Range (-max_shooting_allowed, max_shooting_allowed), cam_transform.position.z);
												pos_bool = false;
											}

											// shot_ready is set again only by ready_next_shot, and
											// only while "attack" is true. Each shot closes the gate,
											// and shots leave only in the shooting state.
											if (shot_ready == true && current_state_name == states [0]) 
											{
													shot_ready = false;
													anim_controller.speed = 0.7f;
													if(!i_am_alarmed)
													{
														i_am_alarmed = true;
														enemy_alarm_manager.enemy_alarmed++;
													}
													// The bullet's target is assigned below, before its
													// Start runs, and enemy_bullet_mover aims at it in
													// Start.
													GameObject temp_bullet = Instantiate (bullet_prefab, bullet_fire_pos.position, Quaternion.identity);
													enemy_alarm_manager.bullets_count_enemy++;
													enemy_alarm_manager_obj.SendMessage("check_for_sound");
													enemy_bullet_mover temp_script = temp_bullet.GetComponent<enemy_bullet_mover> ();
													
													// Shows the muzzle object for 0.01 s.
													StartCoroutine (flash_the_muzzel ());
													if(GameObject.FindGameObjectWithTag("interactive_sound") != null)
													{
														GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_fire_sound");
													}
													bullet_count_extra++;
													// Target choice: the first shot of an attack
													// (get_pos_bool is reset in start_attack) uses
													// target_manager until locked_on_player is set, except
													// on the third attack. simple_gangster always uses
													// target_manager. Otherwise the third attack aims at
													// the player, and every other shot keeps the
													// previous target.
													if(!locked_on_player && attack_count != 3 && get_pos_bool == false)
													{
														shoot_target = GameObject.FindGameObjectWithTag("target_manager_for_enemy").GetComponent<target_manager>().give_me_pos_to_shoot();
														get_pos_bool = true;
													}
													else if(simple_gangster == true)
													{
														shoot_target = GameObject.FindGameObjectWithTag("target_manager_for_enemy").GetComponent<target_manager>().give_me_pos_to_shoot();
													}
													else if(attack_count == 3 && simple_gangster == false)
													{
														shoot_target = player_transform;
													}
													// A shot at the player sets locked_on_player for
													// good, so the first shot of later attacks no longer
													// asks target_manager. Player shots go to the
													// jittered aim_point, and every fifth one
													// (bullet_count 5, 10, 15) goes to a random
													// pos_to_shoot_heli point of the player instead.
													if(shoot_target == player_transform)
													{
															if(locked_on_player == false)
															{
																locked_on_player = true;
															}
															transform.LookAt (player_transform.position);
															temp_script.target = aim_point;
															bullet_count++;
															if (bullet_count % 5 == 0) 
															{
																temp_script.target = player_transform.GetComponent<player_damage_controller>().pos_to_shoot_heli[Random.Range(0, player_transform.GetComponent<player_damage_controller>().pos_to_shoot_heli.Length)].transform.position;
															}
													}
													else
													{
														// Any other target gets its exact position, with no
														// spread.
														transform.LookAt (shoot_target.transform.position);
														temp_script.target = shoot_target.transform.position;
													}
											}	
									}

									// Scheduled on every frame spent in the state.
									// ready_next_shot reopens the shot gate about 0.005 s later.
									Invoke ("ready_next_shot", 0.005f);
								
							} 
							else 
							{
									gameObject.SendMessage("player_find");

							}
					} 
					else 
					{
							// After the state's frames are done, check_end_state is polled every
							// frame until the Animator leaves the state.
							check_end_state ();
					}
			}

	}

		/// <summary>
		/// Returning early keeps shot_ready false once check_end_state has cleared attack at the
		/// end of a shooting run, so nothing is fired while crouching.
		/// </summary>
		void ready_next_shot()
		{
					if (anim_controller.GetBool ("attack") == false)
							return;
					shot_ready = true;
		}
		bool no_player;


		IEnumerator flash_the_muzzel ()
		{
				muzzle.gameObject.SetActive (true);
				yield return new WaitForSeconds (0.01f);
				muzzle.gameObject.SetActive (false);
		}

	/// <summary>
	/// attack_count counts attacks, and the third one changes the target choice above.
	/// max_shooting_allowed is 1 to 4. It sets both the number of shooting loops and the aim
	/// spread.
	/// </summary>
	public void start_attack ()
	{
			get_pos_bool = false;
			attack_count = attack_count + 1;
			is_running = false;
			max_shooting_allowed = Random.Range (1, 5);		
			// With hide, attack and shoot all true, the Animator is sent toward shooting_state,
			// which Update then waits for.
			anim_controller.SetBool ("hide", true);
			anim_controller.SetBool ("attack", true);
			anim_controller.SetBool ("shoot", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states [0];
			// temp_int flips between 0 and 1 on each attack.
			if (temp_int == 0) 
			{
					temp_int = 1;
			} 
			else if (temp_int == 1)
			{
					temp_int= 0;
			}
		}
	/// <summary>
	/// Acts only once the Animator has left current_state_name. Each shooting pass increments
	/// shoot_counter. With max_shooting_allowed 2, passes 1 and 2 wait for shooting_state again and
	/// pass 3 ends the run, so the state is entered three times before the crouch.
	/// </summary>
	public void check_end_state ()
	{
			if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name) == false) 
			{
					waiting_end_state = false;
					if (current_state_name == states [0]) 
					{
							shoot_counter = shoot_counter + 1;
							if (shoot_counter <= max_shooting_allowed) 
							{
									waiting_end_state = true;
									wait_for_anim_start = true;
									current_state_name = states [0];
							} 
							else
							{
								
									shoot_counter = 0;
									anim_controller.SetBool ("shoot", false);
									shot_ready = false;
								
									{
											anim_controller.SetBool ("attack", false);
									}
								waiting_end_state = true;
								wait_for_anim_start = true;
								current_state_name = states[1];
				
							}
					} 
					else if (current_state_name == states [1]) 
					{

							// After the crouch, attack is set true but shoot is cleared, and the
							// enemy heads for its next route position.
							anim_controller.SetBool ("running", false);
							if (bullet_count_extra % 1 == 0) 
							{
								anim_controller.SetBool ("hide", false);
								anim_controller.SetBool ("attack", true);
								anim_controller.SetBool ("shoot", false);
								request_for_next_attacking_pos ();
								bullet_count_extra = -1;
							} 
							else 
							{
								anim_controller.SetBool ("hide", true);
								start_attack ();
							}	
					} 
					else if (current_state_name == states [2]) 
					{
							// When the hit reaction ends, running resumes toward the same
							// target_transform.
							is_running = true;
							anim_controller.SetBool ("being_hit", false);

					}
			}
	}

	/// <summary>
	/// Only sets flags and Animator values; the actual motion happens in Update while is_running is
	/// set.
	/// </summary>
	public void move_to_next_pos()
	{
					is_running = true;
					anim_controller.SetBool ("running", true);
					anim_controller.SetBool ("hide", false);
					{
							anim_controller.SetFloat ("rand_running", 0f);
					}
	}
		/// <summary>
		/// route_index cycles through this spawn id's positions and wraps to 0. With 3 positions
		/// the order is 0, 1, 2, 0. An empty list fails on index 0.
		/// </summary>
		public void request_for_next_attacking_pos ()
		{
				if (route_index >= attacking_pos_class.array_class_of_trans [my_spawn_id_is].trasn.Length) 
				{
						route_index = 0;
				}
				Transform target_transform_is = attacking_pos_class.array_class_of_trans [my_spawn_id_is].trasn [route_index];
				 this.route_index = this.route_index + 1;
				next_pos_is (target_transform_is, 1);
		}

	

	/// <summary>
	/// Stores the destination and starts running toward it.
	/// </summary>
	public void next_pos_is(Transform target_transform_is, int next_pos_number)
	{
			 target_transform = target_transform_is;

			move_to_next_pos ();
	}



		/// <summary>
		/// A hit while running interrupts the run and waits through hit_state, after which
		/// check_end_state resumes running. A hit while standing only raises being_hit for 0.2 s
		/// through make_hit_false and leaves the attack cycle alone.
		/// </summary>
		public void play_hit_2()
		{
					if(is_running == true)
					{
						is_running = false;
						anim_controller.SetBool ("being_hit", true);
						waiting_end_state = true;
						wait_for_anim_start = true;
						current_state_name = states [2];
					}
					else
					{
							anim_controller.SetBool ("being_hit", true);
							Invoke ("make_hit_false", 0.2f);
					}
				
		}
		#region hit on enemy

		public void make_hit_false ()
		{

				anim_controller.SetBool ("being_hit", false);
		}
	
		#endregion

		#region make enemy moving or not
		/// <summary>
		/// Searches the controller's clips in order and returns the first name match; when none
		/// matches it logs an error and returns null. A null animator returns null without logging.
		/// </summary>
		internal static AnimationClip GetAnimationClipFromAnimatorByName(Animator animator, string name) 
		{ 
				if (animator == null) 
				{ 
						return null; 
				} 
				for (int i = 0; i < animator.runtimeAnimatorController.animationClips.Length; i++) 
				{ 
						if (animator.runtimeAnimatorController.animationClips[i].name == name) 
						{ 
								return animator.runtimeAnimatorController.animationClips[i]; 
						} 
				} 
				Debug.LogError("Animation clip: " + name + " not found"); 
				return null; 
		}
		/// <summary>
		/// Only clears is_running; the Animator bools keep their values.
		/// </summary>
		public void stop_movement ()
		{
				is_running = false;
		}
		public void start_movement ()
		{

		}
		public void release_position ()
		{
		}
		/// <summary>
		/// Sets the index into the destination list that request_for_next_attacking_pos reads.
		/// </summary>
		public void my_spawn_id(int id)
		{
					my_spawn_id_is = id;
		}

		public void make_shoot_true()
		{
				player_is_near = false;
		}
		public void make_shoot_false()
		{
				player_is_near = true;
		}
		public void alarmed_me()
		{
				i_am_alarmed = true;		
		}

		#endregion

}
