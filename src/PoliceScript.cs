/*
 * Drives a character controller from the joystick's vertical axis to walk, run or back up. It
 * turns on strong sideways deflection and adds a downward push while airborne before each Move.
 */
using UnityEngine;
public class PoliceScript : MonoBehaviour {

	public Joystick joyStickLeft;
     RaycastHit hit;
	CharacterController cc;
	Vector3 movement ;
	public float speed;
	float RunningSpeed;

	void Start () {
		cc = transform.GetComponent<CharacterController>();
		RunningSpeed = speed*2;
		Invoke("ResetJoystick",1);
	}

	void ResetJoystick(){
		joyStickLeft.ResetJoystick();
		}

	void Update () {

		// Up to 0.7 walks, above 0.7 runs at double speed, and below 0 backs up at walking speed.
		if (joyStickLeft.position.y > 0.0f && joyStickLeft.position.y <0.7f) 
		{
			movement = transform.forward * speed * Time.deltaTime;
				transform.animation["walk"].speed=1f;
		   transform.animation.Play ();
		}
		if(joyStickLeft.position.y > 0.7f)
		{
			movement = transform.forward * RunningSpeed * Time.deltaTime;
			transform.animation.Play("Run");
		}
		if (joyStickLeft.position.y <0.0f)
		{	movement = transform.forward * -speed * Time.deltaTime; 
		   transform.animation.Play ();
		}
		else if(joyStickLeft.position.y == 0.0f)
		{
			transform.animation.Stop ();
		}
		//Rotation Controller
		if(joyStickLeft.position.x > 0.7f)
			{ transform.Rotate(0,2.5f,0); }
		if (joyStickLeft.position.x < -0.7f) 
			{ transform.Rotate(0,-2.5f,0); }
		
		Addgravity ();
		
		cc.Move(movement);
		// Cleared after each Move, so gravity is a per-frame drop, about 0.17 units at 60 fps, not
		// an accumulating fall speed.
		movement=Vector3.zero;
	}
	
	void Addgravity (){
		if (! cc.isGrounded) { 
				movement.y-= Time.deltaTime*10;
		}
	}



}
