/*
 * Drives a car toward a looping list of waypoint transforms. Each frame a short forward ray checks
 * for anything ahead; a hit makes that frame brake, otherwise motor torque is applied to four
 * wheel colliders, the tyre meshes spin, and the body turns toward the current target. Entering a
 * trigger switches the active waypoint to the next one, wrapping to the first. The wheels and tyre
 * arrays need at least four entries, and target must not be empty.
 */
using UnityEngine;

public class AutoCarController : MonoBehaviour
{
	public float maxSteer = 30f;
	public float divider = 30f;

	public  Transform[] wheels ;
	public  Transform[] frdisks ;
	public  Transform[] tyre ;

	public float enginePower;
	public float power;
	public float brake;
	public float steer;
	public bool  isForwardGear;
	bool  apply_gas;
	bool  apply_brakes;

	public Vector3 CenterOfMAss;

	[HideInInspector]
	public int waypoint=0;
	
	public Transform[] target ;
	public Quaternion rotation;
	public Transform temp;

	RaycastHit hit;
	
	void  Start (){
		apply_gas = true;
		apply_brakes = false;

		// With the default steer setting of 15, divider is 270 / 15 = 18.
		divider = 270f / PlayerPrefs.GetInt("steer", 15);
		rigidbody.centerOfMass = CenterOfMAss;

	}
	
	void  Update(){

		// The ray starts 1.5 units above the pivot along the car's up axis, so low ground is not
		// hit, and it reaches 5 units forward.
		if (Physics.Raycast (transform.position + transform.up * 1.5f, transform.forward, out hit, 5)) {
			Debug.DrawLine (transform.position + transform.up * 1.5f, hit.point, Color.red);
				if (hit.collider.gameObject) {
						apply_gas=false;
				}
		}

			
			if (!apply_gas) {
					BrakeTheCar ();
			}
			
			if (apply_gas) {
						power = 0.6f;
						CollidersPower ();
						WheelRotation ();
						// temp is taken before move so the turn aims at the waypoint that is
						// active now.
						temp=target[waypoint];

				move(true);
	
			}
		// Resetting here means braking lasts only for frames in which the ray hits something.
		apply_gas = true;
	}
	
	WheelCollider GetCollider(int n){
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	
	void  OnTriggerEnter ( Collider other  ){
		target [waypoint].gameObject.SetActive (false);
		waypoint++;
		// With three targets the index runs 0, 1, 2, 0.
		if (waypoint == target.Length) {
			waypoint = 0;
			}
		target [waypoint].gameObject.SetActive (true);
	}

	void move(bool move){
		if (move) {
						rotation = Quaternion.LookRotation (temp.position - transform.position);
						// The blend factor is a fraction of the remaining angle each frame, about
						// 0.033 at 60 fps, so the turn eases in.
						transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 2);
				}
		}


	void  CollidersPower (){
		
		// Torque is 0.6 × enginePower, so an enginePower of 100 gives 60 on each wheel.
		power = power * enginePower;
		
		GetCollider(0).brakeTorque = 0 ;
		GetCollider(1).brakeTorque = 0 ;
		GetCollider(2).brakeTorque = 0 ;
		GetCollider(3).brakeTorque = 0 ;
		
		GetCollider(0).motorTorque = power ;
		GetCollider(1).motorTorque = power ;
		GetCollider(2).motorTorque = power ;
		GetCollider(3).motorTorque = power ;

	}
	
	void  BrakeTheCar() {
		
		GetCollider(0).motorTorque = 0 ;
		GetCollider(1).motorTorque = 0 ;
		GetCollider(2).motorTorque = 0 ;
		GetCollider(3).motorTorque = 0 ;
		
		// Brake torque scales with mass, so a mass of 1000 gives 500 on each wheel.
		GetCollider(0).brakeTorque = rigidbody.mass * 0.5f  ;
		GetCollider(1).brakeTorque = rigidbody.mass * 0.5f  ;
		GetCollider(2).brakeTorque = rigidbody.mass * 0.5f  ;
		GetCollider(3).brakeTorque = rigidbody.mass * 0.5f  ;
		
	}
	
	void  WheelRotation (){
		// rpm × 6 turns revolutions per minute into degrees per second (360 / 60), and deltaTime
		// scales that to this frame.
		tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime,0,0);
		tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime,0,0);
		tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime,0,0);
		tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime,0,0);
		
	}
}
