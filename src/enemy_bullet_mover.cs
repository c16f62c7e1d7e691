/*
 * Moves one enemy projectile straight toward target at 150 units per second. Within 2 units it
 * sends damage to the first_person object by message and destroys itself. Spawners assign target
 * after Instantiate, so Start aims the projectile again once the value is in place.
 */
using UnityEngine;
using System.Collections;
public class enemy_bullet_mover : MonoBehaviour
{
    [HideInInspector]
	public Vector3 target;
	public bool is_rocket;
	GameObject player;
		public bool on_boat;

	public float damage = 2;
	void Awake()
	{
					// Awake runs inside Instantiate, before the spawner assigns target, so at this
					// point it still faces the zero vector.
					transform.LookAt (target);
	}
	void Start ()
	{
      if (GameObject.FindGameObjectWithTag("first_person") != null)
          player = GameObject.FindGameObjectWithTag("first_person");
		if (is_rocket == false) 
		{
				define_damage ();
		}
			transform.LookAt (target);
		if (on_boat == true && player != null) 
		{
				// on_boat bullets ignore the target they were given and pick a random
				// pos_to_shoot_heli point of the player.
				target = player.GetComponent<player_damage_controller>().pos_to_shoot_heli[Random.Range(0, player.GetComponent<player_damage_controller>().pos_to_shoot_heli.Length)].transform.position;
		}
	}

	void Update ()
	{
			// A target still at Vector3.zero counts as unset, and the bullet is removed at once.
			if (target != Vector3.zero) 
			{
					float distance = Vector3.Distance (transform.position, target);
					if (distance < 2f) 
					{
							if (is_rocket == true) 
							{
									gameObject.SendMessage ("show_explosion");
									if (GameObject.FindGameObjectWithTag ("first_person") != null) 
									{
											player.SendMessage ("make_damage", 10f);
									}
							} 
							else 
							{
									if (GameObject.FindGameObjectWithTag ("first_person") != null) 
									{
											// Damage depends on the object's name: 0.001 for
											// enemy_bullet_empty_GO and 2 otherwise, while rockets
											// deal 10.
											if (gameObject.name == "enemy_bullet_empty_GO") {
													player.SendMessage ("make_damage", 0.001f);
											} else {
													player.SendMessage ("make_damage", 2f);
											}
									}
							}
							Destroy (gameObject);
							return;
					} 
					else 
					{
							transform.position = Vector3.MoveTowards (transform.position, target, (150f * Time.deltaTime));
							transform.LookAt (target);
					}

			}
			else
			{
					Destroy (gameObject);
					return;
			}
			// A new 5 s timer starts every frame, so the bullet is gone at most 5 s after its
			// first Update.
			StartCoroutine (destroy_after ());

	}
	public void define_damage()
	{
	}
	IEnumerator destroy_after()
	{
			yield return new WaitForSeconds (5f);
			Destroy (gameObject);
	}
}
