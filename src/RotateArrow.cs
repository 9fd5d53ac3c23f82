/*
 * Turns touches on two on-screen arrow buttons into a steering value from -1 to 1, published
 * through the static SteeringEular. OnGUI rebuilds the button rectangles each frame, and Update
 * tests touches against them. A touch that begins on a button records its finger and sets one
 * direction. Lifting that finger, or lifting any finger over either button, snaps steering back to
 * zero.
 */
using UnityEngine;

public class RotateArrow : MonoBehaviour {

	/* Script that get input from left and right steering GUI button */ 
	
	public Texture2D lefttex, Right;

	private Rect LeftRect, RightRect;
	private float Steeringtemp;
	private bool left, right;
	/// <summary>
	/// Static, so any code can read the current steering without holding a reference to this
	/// component.
	/// </summary>
	public static float SteeringEular;
	private bool draw;
	private int steerFinger;
	
	void Start () {
		SteeringEular = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameController.isPaused && !GameController.isGameover && GameManager.isplayerActive ){
			draw = true;
		}else {
			draw = false;
		}
		
		for (int i = 0; i < Input.touchCount; i++){
	     Touch t = Input.GetTouch(i);
	     Vector3 fingerPos = new Vector3(t.position.x, Screen.height - t.position.y);
			   
		  if(t.phase == TouchPhase.Began)
		  {
				if (LeftRect.Contains(fingerPos)){
  			  left = true;
  			  right = false;
  			  // Storing fingerId lets the steering finger be recognised when it lifts, even if it
  			  // has moved off both buttons.
  			  steerFinger = t.fingerId;
  				}

  				if (RightRect.Contains(fingerPos)){
  			  right = true;
  			  left = false;
  			  steerFinger = t.fingerId;
  			   }
		  }
			
		  if(t.phase == TouchPhase.Ended)
		  {
  			// The steering finger may have slid off its button, so it also clears wherever it lifts.
  			if (LeftRect.Contains(fingerPos) || t.fingerId == steerFinger){
  			  left = false;
  			  Steeringtemp = 0;
  			  // Release jumps steering straight back to centre instead of ramping down.
  			  SteeringEular = 0;
  			 }
 
 				if (RightRect.Contains(fingerPos) || t.fingerId == steerFinger){
  			  right = false;
  				Steeringtemp = 0;
  				SteeringEular = 0;
  				}
		  }
	 }
		
		// Steering moves 0.1 per frame, so full lock takes about ten frames. The limit is checked
		// before adding, so the value can end just past ±1.
		if(right && Steeringtemp <= 1.0f){
			Steeringtemp +=0.1f;
			SteeringEular = Steeringtemp;
		}
	 	if (left && Steeringtemp > -1.0f){
			Steeringtemp -= 0.1f;
			SteeringEular = Steeringtemp;
		}			
	}	
		void OnGUI (){
			
			if(!GameController.isPaused && !GameController.isGameover){
		    // Rectangles change only with pause and game-over state, while draw also needs an
		    // active player. When the player is inactive, the buttons are hidden but their last
		    // rectangles still catch touches.
		    LeftRect =  new Rect (Screen.width - Utils.getX(780), Screen.height - Utils.getY(150), Utils.getX(lefttex.width), Utils.getY(lefttex.height));
			
			  if(draw)	{
			      GUI.DrawTexture(LeftRect, lefttex);
			  }

		    RightRect = new Rect (Screen.width - Utils.getX(650), Screen.height - Utils.getY(150), Utils.getX(Right.width), Utils.getY(Right.height));	
			 
		      if(draw)	{
			      GUI.DrawTexture(RightRect, Right);
		      }
		   }
		}
}
