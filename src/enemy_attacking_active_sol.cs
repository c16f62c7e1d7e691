/*
 * Drives a simpler enemy that walks to one fixed destination, the first entry for its spawn id in
 * the dest_pos_active list, and then stays there looping between a shooting run and a crouch. The
 * same waiting_end_state, wait_for_anim_start and current_state_name fields gate the loop. Update
 * waits for the Animator to enter the named state, turning to face the player when that is the
 * shooting state, and check_end_state then picks the next state once the Animator leaves it.
 * my_spawn_id_is must hold a valid index before Start, because Start uses it at once.
 */
using UnityEngine;

public class enemy_attacking_active_sol : MonoBehaviour
{
	public Animator anim_controller;
	public GameObject bullet_prefab;
	public Transform bullet_fire_pos;
	Transform cam_transform;
	int bullet_count;
	public float speed = 5;
	int mover_pos_number = -1;
	string[] states = {"shooting_state","crouch_state","hit_state"};
	string current_state_name = string.Empty;
    public int my_spawn_id_is = -1;
		int max_shooting_allowed = 5;
	position_distributor pos_distributor;
	Transform target_transform;
	bool waiting_end_state;
	bool wait_for_anim_start;
	int counter;
    dest_positions attacking_pos_class;
	bool is_running;
		int shoot_counter;
	Transform player_transform;
		bool golden_bullet_start;
	void Awake ()
	{
     attacking_pos_class = GameObject.FindGameObjectWithTag("dest_pos_active").GetComponent<dest_positions>();
	}

	public void start_action()
	{
	}
	void Start ()
	{
			request_for_next_attacking_pos();
			player_transform = GameObject.FindGameObjectWithTag("Player").transform;
			cam_transform = Camera.main.transform;
	}
	
	void Update ()
	{
		{
			// Runs every frame: golden_bullet_start is cleared and start_movement, which has an
			// empty body, is called before the movement logic.
			golden_bullet_start = false;
			start_movement();
			if (is_running) 
			{
					float step = speed * Time.deltaTime;
					transform.position = Vector3.MoveTowards (transform.position, target_transform.position, step);
					transform.LookAt (target_transform);
					counter++;
					// Arrival within 0.2 units is tested every fifth frame; MoveTowards never
					// overshoots, so a late check still succeeds.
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
					if (wait_for_anim_start) 
					{
							if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name)) {
									wait_for_anim_start = false;
									if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName (states [0])) {
											transform.LookAt (player_transform.position);
									}
									
							}
					} else {
							check_end_state ();
					}
			}
		}
	}

	public void start_attack ()
	{
			is_running = false;
			// The int overload gives 5 to 14, the number of extra shooting passes before the
			// crouch.
			max_shooting_allowed = Random.Range(5,15);
			anim_controller.SetBool ("hide", true);
			anim_controller.SetBool ("attack", true);
			anim_controller.SetBool ("shoot", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states [0];
			// Faces the player when the attack starts; Update turns again each time the shooting
			// state begins.
			transform.LookAt (player_transform.position);
	}
	public void check_end_state ()
	{
			if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName (current_state_name) == false) 
			{
					waiting_end_state = false;
					if (current_state_name == states [0]) 
					{
							shoot_counter = shoot_counter +1;
							// With max_shooting_allowed 5, passes 1 to 5 re-enter the shooting
							// state and pass 6 moves on to the crouch.
							if(shoot_counter <= max_shooting_allowed)
							{
								waiting_end_state = true;
								wait_for_anim_start = true;
							current_state_name = states[0];
							}
							else
							{
								shoot_counter = 0;
						anim_controller.SetBool ("shoot", false);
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
						// A crouch leads straight into another attack in place, so after arrival
						// the enemy does not walk again.
						start_attack();
					} 
					else if (current_state_name == states [2]) 
					{
							is_running = true;
							anim_controller.SetBool ("being_hit", false);

					}
			}
	}

	public void move_to_next_pos()
	{
					is_running = true;
					anim_controller.SetBool ("running", true);
					anim_controller.SetFloat ("rand_running", 0f);
	}
	void OnEnable()
	{
		// Setting parent to null keeps the world position, so the enemy no longer moves with its
		// former parent.
		this.transform.parent = null;
	}
	public void request_for_next_attacking_pos ()
	{
		// Always the first position for this spawn id; an empty list fails here.
		Transform target_transform_is = attacking_pos_class.array_class_of_trans[my_spawn_id_is].trasn[0];
		
		next_pos_is (target_transform_is,1);
	}

	public void next_pos_is(Transform target_transform_is, int next_pos_number)
	{
			target_transform = target_transform_is;

		move_to_next_pos ();
	}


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
#endregion

}
