using UnityEngine;

/// <summary>
/// Start and Update are both empty, so this component does nothing.
/// </summary>
public class MainmenuFadeText : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
