using UnityEngine;

public class moving_car_script : MonoBehaviour {

	public float speed = 10.0f;
	public GameObject[] gentleman_prefab;
	public Transform[] pos_to_gen_gentle_man;
	public Transform target_transform;
	private int counter = 0;
	private bool is_stopped = false;
	private bool yes_spawn = false;
	public int spwan_gentle_man_agent_info = 0;
	private int passenger_index = 0;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!is_stopped){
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
					is_stopped=true;
					
				}
			}
			
		}
		if(yes_spawn){
			// One passenger per frame, indexed by passenger_index, until spwan_gentle_man_agent_info
			// have spawned; both arrays need at least that many entries.
			if(passenger_index==spwan_gentle_man_agent_info){
				yes_spawn = false;
			}
			else{
				GameObject clone= Instantiate(gentleman_prefab[passenger_index],pos_to_gen_gentle_man[passenger_index].position,Quaternion.identity);
				clone.SendMessage("my_spawn_is_gentleman_is",passenger_index);
				passenger_index = passenger_index+1;

			}
		}
	}

	public void spawn_gentle_man(){
		InGameGUI.agent_arrive_or_not=true;
		yes_spawn = true;

	}
}
