using UnityEngine;

public class moving_car_script : MonoBehaviour {

	public float speed = 10.0f;
	public GameObject[] gentleman_prefab;
	public Transform[] pos_to_gen_gentle_man;
	public Transform target_transform;
	private int counter = 0;
	private bool stop_for_seconds = false;
	private bool yes_spawn = false;
	public int spwan_gentle_man_agent_info = 0;
	private int temp_var = 0;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!stop_for_seconds){
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target_transform.transform.position, step);
			counter++;
			// Distance is checked only every fifth frame.
			if(counter>=5){
				counter =0;
				float distance=Vector3.Distance(transform.position, target_transform.position);
				if(distance<=0.2f){
					spawn_gentle_man();
					// Once stopped, the car never moves again.
					stop_for_seconds=true;
					
				}
			}
			
		}
		if(yes_spawn){
			// One passenger per frame, indexed by temp_var, until spwan_gentle_man_agent_info have
			// spawned; both arrays need at least that many entries.
			if(temp_var==spwan_gentle_man_agent_info){
				yes_spawn = false;
			}
			else{
				GameObject clone= Instantiate(gentleman_prefab[temp_var],pos_to_gen_gentle_man[temp_var].position,Quaternion.identity);
				clone.SendMessage("my_spawn_is_gentleman_is",temp_var);
				temp_var = temp_var+1;

			}
		}
	}

	public void spawn_gentle_man(){
		InGameGUI.agent_arrive_or_not=true;
		yes_spawn = true;

	}
}
