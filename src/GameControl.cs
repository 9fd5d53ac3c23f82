using UnityEngine;

/// <summary>
/// Holds only a PoliceMan reference; its Start and Update are empty.
/// </summary>
public class GameControl : MonoBehaviour {

	public GameObject PoliceMan;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
