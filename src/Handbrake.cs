/*
 * Draws a handbrake button texture at a screen-scaled spot and calls BrakeCar on the scene's
 * VehicleControl when a touch begins or ends inside it.
 */
using UnityEngine;

public class Handbrake : MonoBehaviour {
	
	/* Script that get input from handbrake GUI button */ 
	
	public Texture2D Handbrakes;
	
	private Rect BrakeRect;
	private VehicleControl Vc;
		
	void Start() {
		Destroy(this);
		
		BrakeRect = new Rect (Screen.width - Utils.getX(130), Utils.getY(240), Handbrakes.width, Handbrakes.height);	
		Vc = FindObjectOfType(typeof(VehicleControl)) as VehicleControl;
	}	

	void OnGUI (){
		GUI.DrawTexture(BrakeRect, Handbrakes);
	}
		
	void Update(){
		
	  for (int i = 0; i < Input.touchCount; i++){
	      Touch t = Input.GetTouch(i);
	      // GUI rectangles measure y from the top of the screen and touch positions from the
	      // bottom, so y is flipped before the Contains test.
	      Vector3 fingerPos = new Vector3(t.position.x, Screen.height - t.position.y);
			  
			if(t.phase == TouchPhase.Began)
			{
  		  if (BrakeRect.Contains(fingerPos)){
  			  Vc.BrakeCar();
  				}
			}
			
			// A touch that starts and lifts inside the button calls BrakeCar twice, once for each
			// phase.
			if ( t.phase == TouchPhase.Ended){
  				if (BrakeRect.Contains(fingerPos)){
  				  Vc.BrakeCar();
  				} 
			}
	  }
  }
}
