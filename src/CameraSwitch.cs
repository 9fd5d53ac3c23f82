/*
 * Casts a ray from hcamera through the mouse each frame. A click on an object named cameraSwitch1
 * or cameraSwitch2 toggles insidecamera on or off.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {
	public Camera outsidecamera;
	public GameObject insidecamera;
	public Camera hcamera;

	private bool cameraflag = true;
	RaycastHit hit ;
	public static bool wasInner = false;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		
		Ray  ray = hcamera.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast (ray,out hit)){
			
			if(hit.collider.gameObject.name =="cameraSwitch1" || hit.collider.gameObject.name =="cameraSwitch2"){
				
				if(Input.GetMouseButtonDown(0)){
					
					// cameraflag true means the inside camera is currently off.
					if(cameraflag){
						insidecamera.SetActive(true);
						cameraflag = false;
						// wasInner is set only here, when switching inside.
						wasInner = true;
					}else{
						insidecamera.SetActive(false);
						cameraflag = true;		

					}
				}
			}
			
		}
		
		
	}
}
