/*
 * Runs a standing or parachuting enemy soldier on the legacy Animation component, whose animations
 * array is used by index: 7 at spawn, 5 for shooting, 4 for a normal death and 6 for an explosion
 * death. Update replays current_animation whenever it stops, and each replay of the shooting clip
 * fires one enemy_bullet_mover. Health starts at 100 and is lowered by trigger hits, damage,
 * damage_is, explode and die_with_air_strike. Each of these checks is_soldier_dead, so
 * died_actions runs once: it marks the soldier dead, counts the kill and destroys the object after
 * 4 s.
 */
using UnityEngine;
using System.Collections;

public class enemy_controller : MonoBehaviour
{
		GameObject player;
		Vector3 player_pos;
		public Transform cam_transform;
		dest_positions dest_script;
		UnityEngine.AI.NavMeshAgent agent;
		bool is_running;
		string current_animation;
		[HeaderAttribute("For Paratrooper Only")]
		[HeaderAttribute("*************")]
		public bool is_paratrooper;
		bool is_dead;
		Vector3 target_point;
		int counter;
		bool is_soldier_dead;
		int bullet_count;
		public string[] animations;
		public Animation anim;
		public GameObject bullet_prefab;
		public Transform bullet_fire_pos;
		public GameObject blood_prefab;
		public Transform blood_ins_pos;
		public GameObject air_strike_explosion;
		public GameObject arrow_ptr;
		public GameObject parachute_obj;
		public GameObject health_dis_contrl;
		Rigidbody gameobject_rigid;

		[HideInInspector]
		public int my_pos_id = -1;
		InGameGUI gui_script;
		int health_value = 100;

		void Awake ()
		{
				// A paratrooper is placed 50 units above its placed position and will land 0.3
				// units below it.
				if (is_paratrooper) 
				{
						target_point = new Vector3 (transform.position.x, transform.position.y - 0.3f, transform.position.z);
						transform.position = new Vector3 (transform.position.x, transform.position.y + 50f, transform.position.z);
				}
		}

		void Start ()
		{
				player = GameObject.FindGameObjectWithTag ("Player");
				player_pos = player.transform.position;
				cam_transform = Camera.main.transform;
				dest_script = GameObject.FindGameObjectWithTag ("dest_pos").GetComponent<dest_positions> ();
				// An id that is -1 or above dest_pos.Length is replaced by a random index.
				if (my_pos_id == -1 || my_pos_id >dest_script.dest_pos.Length) {
						my_pos_id = Random.Range (0, dest_script.dest_pos.Length);
				}
				is_running = true;
				if (is_paratrooper == false) {
						target_point = Vector3.zero;
				}
				anim.CrossFade (animations [7], 0.01f);
				current_animation = animations [7];
				gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
				// arrow_ptr is shown only on levels up to 9.
				if(GameManager.level_no <= 9 && arrow_ptr != null)
				{
					arrow_ptr.SetActive(true);
				}
				transform.rotation = Quaternion.Euler(0f,Random.Range(0,360),0f);
				gameobject_rigid = GetComponent<Rigidbody>();
		}

		// Update is called once per frame
		void Update ()
		{

				// While dead, or while the GUI Mode is not 0, nothing moves; a dead paratrooper
				// loses its parachute and falls under gravity.
				if (is_dead || gui_script.Mode != 0) {
						if (is_paratrooper && is_dead) {
								if (parachute_obj != null && parachute_obj.activeSelf) {
										parachute_obj.SetActive (false);
								}
								if (gameobject_rigid.useGravity == false) {
										gameobject_rigid.isKinematic = false;
										gameobject_rigid.useGravity = true;
								}
						}
			
						return;
				}
				if (is_running == true) {
						counter++;
						// The paratrooper moves only on every fifth frame, by 45 * deltaTime each
						// time. At 60 fps that is 0.75 units twelve times a second, about 9 units
						// per second, so the 50.3-unit drop takes about 5.6 s.
						if (counter >= 5) {
								counter = 0;
								if (is_paratrooper == true) {
										transform.position = Vector3.MoveTowards (transform.position, target_point, (45f * Time.deltaTime));
										float distance = Vector3.Distance (target_point, transform.position);
										transform.LookAt (player_pos);
										if (distance <= 0.2f) {
												// Started again on each check within 0.2 units until
												// the first coroutine ends the run after 0.5 s and
												// switches to the shooting clip.
												StartCoroutine ("start_shooting_paraTrooper");
												if (parachute_obj != null) {
														parachute_obj.SetActive (false);
												}
										}
								}
						}
				} else {
						transform.LookAt (player_pos);
				}

				// Clips are replayed with a short CrossFade whenever they stop, so the shooting
				// clip fires once per play.
				if (anim.IsPlaying (current_animation) == false) {
						anim.CrossFade (current_animation, 0.01f);
						if (current_animation == animations [5]) {
								GameObject temp_bullet = Instantiate (bullet_prefab, bullet_fire_pos.position, Quaternion.identity);
								
								enemy_bullet_mover temp_script = temp_bullet.GetComponent<enemy_bullet_mover> ();
								// The int Random.Range(-2, 2) gives an x offset of -2 to 1, and
								// the float range gives -1.5 to 0.5 on y around the camera. Every
								// fifth bullet aims at player_pos, the position cached in Start.
								temp_script.target = new Vector3 (cam_transform.position.x + Random.Range (-2, 2), cam_transform.position.y + Random.Range (-1.5f, 0.5f), cam_transform.position.z);
								bullet_count++;
								if (bullet_count % 5 == 0) {
										temp_script.target = player_pos;
								}
						}
				}
		}

		IEnumerator start_shooting_paraTrooper ()
		{
				yield return new WaitForSeconds (0.5f);
				is_running = false;
				current_animation = animations [5];
		}

		/// <summary>
		/// Ground soldiers start shooting when told to; paratroopers ignore this and start after
		/// landing.
		/// </summary>
		public void start_shooting ()
		{
				if (is_paratrooper == true) {
						return;
				}
				is_running = false;
				current_animation = animations [5];
		}

		void OnTriggerEnter (Collider other)
		{
				// Hits with a Damage component subtract its value and others subtract 50, so two
				// such hits kill from 100. A hit above 80 also sends explode with this position to
				// every other enemy_soldier, and any of them within 15 units loses 100.
				if (other.CompareTag ("Bullet")) {
						Damage tempDamageClass = other.gameObject.GetComponent<Damage> ();
						if (tempDamageClass != null) {
								health_value -= tempDamageClass.Damage;
								health_dis_contrl.SendMessage ("change_health", health_value);
								if (tempDamageClass.Damage > 80) {
										GameObject[] my_enemy = GameObject.FindGameObjectsWithTag ("enemy_soldier");
										if (my_enemy.Length > 0) {
												for (int i = 0; i < my_enemy.Length; i++) {
														if (my_enemy [i] != null && my_enemy [i] != this.gameObject) {
																my_enemy [i].SendMessage ("explode", transform.position);
														}
												}
										}
								}
						} else {
								health_value -= 50;
								health_dis_contrl.SendMessage ("change_health", health_value);
						}
				
						Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			
						if (health_value <= 0 && is_soldier_dead == false) {
				
								is_dead = true;
								anim.Stop ();
								anim.CrossFade (animations [4], 0.1f);
								current_animation = animations [4];
								died_actions ();
								// The bullet that killed the soldier receives Active.
								other.gameObject.SendMessage ("Active");
						}
				}
		}

		public void damage ()
		{
				if (is_soldier_dead == false) {
						// 200 is enough to kill from full health in one call.
						health_value -= 200;
						health_dis_contrl.SendMessage ("change_health", health_value);
						Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			
						if (health_value <= 0) {
					
								is_dead = true;
								anim.CrossFade (animations [4], 0.01f);
								current_animation = animations [4];
								died_actions ();
						}
				}
		}
		public void damage_is (float damage_done)
		{
				if (is_soldier_dead == false) {
						// The cast truncates, so 30.9 removes 30.
						health_value -= (int)damage_done;
						health_dis_contrl.SendMessage ("change_health", health_value);
						Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			
						if (health_value <= 0) {
					
								is_dead = true;
								anim.CrossFade (animations [4], 0.01f);
								current_animation = animations [4];
								died_actions ();
						}
				}
		}
		public void explode (Vector3 point)
		{
				if (is_soldier_dead == false) {
						float distance = Vector3.Distance (transform.position, point);
						if (distance <= 15f) {
								// Being in range turns on physics for this body even when the
								// soldier survives.
								GetComponent<Rigidbody> ().isKinematic = false;
								GetComponent<Rigidbody> ().useGravity = true;
								health_value -= 100;
								health_dis_contrl.SendMessage ("change_health", health_value);
								Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
					
								if (health_value <= 0) {
						
										is_dead = true;
										anim.GetComponent<Animation> () [animations [6]].speed = 0.8f;
										anim.CrossFade (animations [6], 0.01f);
										current_animation = animations [6];
										died_actions ();
								}
						}
				}
		}
		public void die_with_air_strike ()
		{
				if (is_soldier_dead == false) {
						// 1000 always kills; air_strike_explosion is spawned only on death.
						health_value -= 1000;
						health_dis_contrl.SendMessage ("change_health", health_value);
						Instantiate (blood_prefab, blood_ins_pos.position, Quaternion.identity);
			
						if (health_value <= 0) {
					
								is_dead = true;
								anim.CrossFade (animations [4], 0.01f);
								current_animation = animations [4];
								if (air_strike_explosion != null) {
										Instantiate (air_strike_explosion, transform.position, Quaternion.identity);
								}
								died_actions ();
						}
				}
		}

		public void died_actions ()
		{
				is_soldier_dead = true;
				// Sets the dead_soldier tag and schedules destruction 4 s later; the kill counter
				// and the GUI are updated once per soldier.
				gameObject.tag = "dead_soldier";
				GameManager.soldier_killed++;
				GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ().update_soldier_killed ();
				Destroy (gameObject, 4f);
		}
		/// <summary>
		/// Sets my_pos_id; Start replaces it only when it is -1 or above dest_pos.Length.
		/// </summary>
		public void my_spawn_id(int id)
		{
				my_pos_id = id;
		}
}
