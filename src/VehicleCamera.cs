/*
 * Drives a camera that either chases the target vehicle or snaps to one of several fixed view
 * transforms, cycled with C. It widens the field of view with speed and adds motion blur while the
 * vehicle's torque equals its shift power. OnGUI draws key help and scene-switch buttons. R
 * reloads the current scene.
 */
using UnityEngine;

public class VehicleCamera : MonoBehaviour {
	
	/* Camera follow control */ 

	public Transform target;
	public Transform[] cameraSwitchView; 
	public GUISkin GUISkin;
	public float smooth = 0.3f;
	public float distance = 5.0f;
	public float height = 1.0f;
	public float Angle = 20.0f;
	public LayerMask lineOfSightMask = 0;

	float yVelocity = 0.0f;
	float xVelocity = 0.0f;
	int Switch;
			
	void Update () {

		VehicleControl control = target.GetComponent<VehicleControl>();
		
		// The field of view is 60 at rest and grows 1 per 10 speed units. For example, speed 150
		// gives 75, and anything from 300 up is capped at 90.
		camera.fieldOfView = Mathf.Clamp((control.speed / 10) + 60, 60, 90);	
		
		if(control.curTorque == control.carSetting.shiftPower){
			// Blur rises toward 1 quickly (rate 5) while shifting and fades back toward 0 five
			// times slower.
			transform.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(transform.GetComponent<MotionBlur>().blurAmount, 1, Time.deltaTime * 5);
		}else {
			transform.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(transform.GetComponent<MotionBlur>().blurAmount, 0, Time.deltaTime );
		}
		
		if(Input.GetKeyDown (KeyCode.C)){
			Switch ++;
			
			// Switch runs from 0 to Length. With two views it goes 0, 1, 2, then back to 0, where
			// 0 means chase view.
			if (Switch > cameraSwitchView.Length){
				Switch = 0;
			}
		}
		
		if (Switch == 0){
		      float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
			  
		      float xAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);
				
			  Vector3 position = target.position;
		      position += Quaternion.Euler(Angle, yAngle, 0) * new Vector3(0, 0, -distance);

			  transform.eulerAngles = new Vector3(Angle, yAngle, 0);
			  
			  // This direction points back from the car. The raycast below pulls the camera in
			  // front of any obstacle in lineOfSightMask.
			  Vector3 direction = transform.rotation * -Vector3.forward;
		      float targetDistance = AdjustLineOfSight(target.position + new Vector3(0, height, 0), direction);
			
		      transform.position = target.position + new Vector3(0, height,0) + direction * targetDistance;		
		}else {
			
		      // View k uses array entry k-1. Position snaps at once while rotation eases in.
		      Vector3 newPosition = cameraSwitchView[Switch-1].position;
		      transform.position = newPosition;
		
		      Quaternion rotation  = cameraSwitchView[Switch-1].rotation;
		      transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 5);
		} 	
	}
	
   float AdjustLineOfSight(Vector3 target, Vector3 direction) {
      RaycastHit hit;

      // A LayerMask of 0 matches no layer, so by default this always returns the full distance.
      if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value)){
         return hit.distance;
      } else {
         return distance;
      }
   }

   public void OnGUI () {
	   
		GUI.skin = GUISkin; 
	   
        // These load build scene indices 0 and 1.
        if( GUI.Button(new Rect(20,356,100,20), "Police Car") ){
			Application.LoadLevel (0); 
		}
	   
		if( GUI.Button(new Rect(120,356,100,20), "Old Car") ){
			Application.LoadLevel (1); 
		}
	   
       GUI.Box (new Rect (5,5,300,350), string.Empty);
       GUI.Label (new Rect (10,10,200,50), "RCK (keys to control the car)");
       GUI.Label (new Rect (10,50,200,50), "'C' key to change view (camera)");
       GUI.Label (new Rect (10,100,200,50), "'SPACE' key to handbrake");
       GUI.Label (new Rect (10,150,250,50), "'ARROWS' keys or 'WASD' keys to drive the car");
       GUI.Label (new Rect (10,200,250,50), "'H' key to trun on police lights");
       GUI.Label (new Rect (10,250,250,50), "'Shift' key to shift car");
       GUI.Label (new Rect (10,300,200,50), "'R' key to rest scene");
	   
	    if(Input.GetKeyDown(KeyCode.R)){
		  Application.LoadLevel (Application.loadedLevel);
	    }
     }

}
