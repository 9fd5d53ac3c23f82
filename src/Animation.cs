using UnityEngine;

public class Animation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame, so a new looping scale tween starts on every Update.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(.19f,.19f,.19f),"looptype",iTween.LoopType.loop , "time",1));
	}
}
