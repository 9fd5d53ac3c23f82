/*
 * Tells whether the mouse points at a given object by raycasting from the mouse position through a
 * camera and comparing the first collider hit. The static HitChecker overloads use the instance
 * stored in Start, so one Mybutton must have started first.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {
	RaycastHit hit;
	Ray ray;
	public static Mybutton mybutton;

	void Start () {
		mybutton = this;
	}
	
	public static bool HitChecker(GameObject button) {
		return mybutton.Basichit(button);
	}
	
	public static bool HitChecker(GameObject button, Camera hcamera){
		return mybutton.Basichit(button, hcamera);
	}
	
	public bool Basichit(GameObject button) {
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit)){
			// Only the collider's own object matches, not its parent.
			if(hit.collider.gameObject == button)
				return true;
			else
				return false;
		}else {
			return false;
		}
		
	}
	
	public bool Basichit(GameObject button, Camera camera) {
		ray = camera.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit)){
			
			if(hit.collider.gameObject == button)
				return true;
			else
				return false;
		}else {
			return false;
		}
	}
	
}
