/*
 * Runs the in-game tutorial as steps stored in PlayerPrefs key "tut": each *_complete method
 * writes the next step, hides its hint and shows the next one. Start resumes from the stored step
 * after a scene load, and the static is_tut_running tells other code a tutorial is showing. Update
 * waits at step 4 for the player to aim at an enemy soldier.
 */
using UnityEngine;

public class tutorial : MonoBehaviour
{
	public GameObject destroy_tank;
	
	public Camera main_camera; public MouseLook mouse_look_script;
	public GameObject camera_move;
	
	public GameObject zoom_btn_tut;
	public GameObject zoom_slider_tut;
	
	public GameObject aim_to_soldier;
	public GameObject shoot_btn_tut;
	public GameObject airstrike_tut;
	public GameObject medic_tut;
	public static bool is_tut_running=false;
	
	public bool testing;
        
           void Start()
        {
				
		// 0 starts the first part (steps 1 to 6), 6 starts the second part (7 to 9), and 9 or more
		// means the tutorial is done, so the object hides itself. Other values leave
		// is_tut_running as it last was, since the static outlives this object.
		if(PlayerPrefs.GetInt("tut") == 0) // initial tut
		{
			PlayerPrefs.SetInt("tut", 1);
			is_tut_running=true;
		}
		 
		else if(PlayerPrefs.GetInt("tut") == 6) // tut after shoot btn
		{
			is_tut_running=true;
			PlayerPrefs.SetInt("tut", 7);
		}
		
		else if(PlayerPrefs.GetInt("tut") >= 9 ) // end of tut 
		{
			is_tut_running=false;
			this.gameObject.SetActive(false);
		}
        }
		
        void Update()
        {
		
		if(testing)
		{
			testing=false;
			// A one-shot inspector switch that jumps straight to step 4, the aiming step.
			zoom_slider_tut_complete();
		}
		
		if(PlayerPrefs.GetInt("tut")==4)
		{
			float x = Screen.width/2; float y= Screen.height/2;
			// Casts from the screen center against every layer except layer 8, up to 1500 units.
			int layerMask  = 1 << 8;
		    layerMask = ~layerMask;
			Ray ray = main_camera.ScreenPointToRay(new Vector3(x, y, 0));
			RaycastHit hit;	
			
			GameObject hit_object;
			if (Physics.Raycast(ray.origin, ray.direction * 1000, out hit, 1500,layerMask)) 
			{
				hit_object =hit.transform.gameObject;
				// The root object is tested, so a hit on any child collider of a soldier counts.
				hit_object = hit_object.transform.root.gameObject;
			}
			else
				hit_object=null;
			
			if(hit_object != null && hit_object.tag == "enemy_soldier")
			{
				hit_object.GetComponent<enemy_movement2>().enabled = false;
				
				Invoke("off_mouse_look_script",0.2f);
				
				// Setting step 5 stops this block on the next frame, so the soldier is caught only
				// once.
				aim_tut_complete();	
			}
		}
        }
       
       public void  off_mouse_look_script()
       {
	mouse_look_script.enabled = false;
       }
      
       
       
       public void camera_move_tut()
       {
	camera_move.SetActive(true);
       }
      
       public void camera_move_tut_complete()
       {
		PlayerPrefs.SetInt("tut", 2);
		camera_move.SetActive(false);
		zoom_btn_tut.SetActive(true);
       }
       
       
       public void zoom_btn_tut_complete()
       {
		zoom_btn_tut.SetActive(false);
		PlayerPrefs.SetInt("tut", 3);
		zoom_slider_tut.SetActive(true);
       }
       
	public void zoom_slider_tut_complete()
	{
		PlayerPrefs.SetInt("tut", 4);
		zoom_slider_tut.SetActive(false);
		aim_to_soldier.SetActive(true);
	}
	
	
	public void aim_tut_complete()
	{
		PlayerPrefs.SetInt("tut", 5);
		aim_to_soldier.SetActive(false);
		shoot_btn_tut.SetActive(true);
	}
	
	public void shoot_btn_complte()
	{
		PlayerPrefs.SetInt("tut", 6);
		shoot_btn_tut.SetActive(false);
		


		is_tut_running=false;
		this.gameObject.SetActive(false);
	}
	
	
	
	
	public void airstirke_tut()
	{
		airstrike_tut.SetActive(true);
	}
	
	public void airstrike_tut_complete()
	{
		PlayerPrefs.SetInt("tut", 8);
		airstrike_tut.SetActive(false);
	}
	
	
	
	public void medic_tut_()
	{
		
		medic_tut.SetActive(true);
	}
	
	public void medic_btn_complte()
	{
		PlayerPrefs.SetInt("tut", 9);
		medic_tut.SetActive(false);
		
		is_tut_running=false;
		destroy_tank.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	
	public void make_mouse_look_true()
	{
		mouse_look_script.enabled = true;
	}
}
