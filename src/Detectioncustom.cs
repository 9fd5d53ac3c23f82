/*
 * Casts a ray straight down from this object each frame. While the ray hits target's collider, the
 * side camera replaces the main one, and Passengers play their walking animation at speed 3.8
 * while moving forward 0.2 units per second. They walk until 8 seconds of such frames have built
 * up, and time is never reset, so later visits skip the walk. When the walking animation stops,
 * Passengers are hidden and the main camera returns. target must be set, and a ray that hits
 * nothing leaves the cameras as they are.
 */
using UnityEngine;
public class Detectioncustom : MonoBehaviour {

	RaycastHit hit;
	public GameObject target = null;  
	public Camera maincam;
	public Camera sidecam;
	public GameObject Passengers;
float time = 8.0f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Physics.Raycast(transform.position, -transform.up, out hit)) {
			
			if (hit.collider == target.collider){
				maincam.enabled = false;
				sidecam.enabled = true;
				if(time > 0)
						{time -= Time.deltaTime;
						Passengers.transform.animation.Play();
						Passengers.transform.animation["walking animation"].speed = 3.8f;
						Passengers.transform.Translate(0,0,0.2f* Time.deltaTime);
							}
				if(!Passengers.transform.animation.IsPlaying("walking animation")){
					Passengers.SetActive(false);
					maincam.enabled = true;
					sidecam.enabled = false;
				}
				}
			else
			
				{
				maincam.enabled = true;
				sidecam.enabled = false;
			}
		}
}
}
