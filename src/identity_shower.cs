/*
 * Counts down from 1.5 seconds after start_visibility_timer and sends the remaining time to the
 * object tagged identifying_controller each frame. When time runs out, it tells any gun-tagged
 * object to reset, hides the bar, and shows one of two textures chosen by target_is_high.
 * discard_timer cancels a running countdown unless identification has already finished.
 */
using UnityEngine;

public class identity_shower : MonoBehaviour {
	public GameObject tex_for_high;
	public GameObject tex_for_low;
	public bool target_is_high = false;
	bool bool_for_high = false;
	bool bool_for_low = false;
	private Camera scope_cam_active;
	private enemy_damage enemy_damage_script;
	bool identifying = false;
	float end_time;
	float time_change_at;
	float init_time;
	float local_total_time;
	private GameObject identifying_bar_GO;
	float total_time_per;
	/// <summary>
	/// Overwritten with the remaining seconds during a countdown; local_total_time keeps the
	/// starting duration.
	/// </summary>
	float total_time = 1.5f;
	void Start () {
		enemy_damage_script=this.gameObject.GetComponentInParent<enemy_damage>();
		identifying_bar_GO = GameObject.FindGameObjectWithTag("identifying_controller");
		local_total_time=total_time;
	}
	void Update(){
		if(!identifying)return;
		// Once the countdown reaches zero, Update does nothing until start_visibility_timer
		// restores total_time.
		if(total_time<=0)return;
		// If the countdown starts at Time.time 10, end_time is 11.5, so at 11.0 the remaining time
		// is 0.5.
		total_time =end_time-Time.time;
		if (total_time >=time_change_at) {
			time_change_at+=1.0f;	
		}
		identifying_bar_GO.SendMessage("fill_the_bar",total_time);
		if(total_time<=0){
			if(GameObject.FindGameObjectWithTag("gun")!=null){
				GameObject.FindGameObjectWithTag("gun").SendMessage("reset_identifying_values");
			}
			identifying_bar_GO.SendMessage("disable_it");
			if(target_is_high){
				bool_for_high=true;
			}
			else{
				bool_for_low=true;
			}
			show_arrow();
		}
	}

	public void show_arrow(){
		if(bool_for_high){
			tex_for_high.SetActive(true);
		}
		else if(bool_for_low){
			tex_for_low.SetActive(true);
		}
	}
	public void scope_cam(GameObject obj){
		scope_cam_active=obj.GetComponent<Camera>();
	}
	public bool identifying_or_not(){
		return identifying;
	}
	public bool identified_or_not(){
		if(bool_for_low||bool_for_high){
			return true;
		}
		return false;

	}
	public void start_visibility_timer(){
		total_time =local_total_time;
		init_time = Time.time;
		end_time = init_time + total_time;
		time_change_at = total_time - 1;
		identifying = true;
		total_time_per = Time.time + local_total_time;
	}
	public void discard_timer(){
		identifying_bar_GO.SendMessage("disable_it");
		// A finished identification is kept and is not cancelled.
		if(bool_for_high||bool_for_low){
			return;
		}
		identifying = false;
		end_time = init_time + total_time;
		time_change_at = total_time - 1;
	}
	public void show_bar(){
	}
}
