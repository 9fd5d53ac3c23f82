using UnityEngine;

public class Lightcontrol : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		transform.light .intensity = 0.0f;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.light .intensity<0.9f)
				{
			// Adds 0.001 per frame up to 0.9, so the fade depends on frame rate: about 15 s at 60
			// fps.
			transform.light .intensity =    transform.light .intensity + 0.001f;
		}
		
		
	}



}
