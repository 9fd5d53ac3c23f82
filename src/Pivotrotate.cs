/*
 * Offers two calls that snap the object's local rotation to face backward (180° about Y) or
 * forward (0°).
 */
using UnityEngine;

public class Pivotrotate : MonoBehaviour {

	bool CameraMove;
	bool CameraMovefront;

	void Start(){	
	}

	void Update () {

		if (CameraMove) {

		}

		if (CameraMovefront) {
			CameraMovefront=false;
		}
	}
	
	public void SetcameraFlag (){
	transform. localRotation = Quaternion.Euler(0,180,0);
	}
	
	public void SetCameraFlagfront (){
		transform. localRotation = Quaternion.Euler(0,0,0);
	}

}
