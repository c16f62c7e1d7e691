/*
 * Cycles the attached camera's field of view through four widths, one step per call to zoom,
 * starting at 80 degrees.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class Camera_Zoom : MonoBehaviour
{	
	private int zoom_step;
	Camera camera;
	// Use this for initialization
	void Start () 
	{ 	
		camera = gameObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	} 

public void zoom() {
		zoom_step++;
		if (zoom_step == 0) {
			camera.fieldOfView =   60 ;
	
	} else if(zoom_step ==1){
		   camera.fieldOfView =  80 ;
	
	} else if(zoom_step ==2){
		   camera.fieldOfView = 100 ;
	
	} else {
		   camera.fieldOfView =    125 ;
		// Resetting to -1 makes the next call reach 0, giving the cycle 80, 100, 125, 60, then
		// repeating.
		zoom_step = -1;
	}
	
}
}
