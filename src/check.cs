/*
 * At Start, hooks a debug log onto the Touch_down_click event of the Dailogesbutton component on
 * the object named Mainmenu.
 */
using UnityEngine;

public class check : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find ("Mainmenu").GetComponent<Dailogesbutton> ().Touch_down_click += Play_ButtonClick;
		

	}

	void Play_ButtonClick ()
	{
		Debug.Log ("works");
	}
	void Update () {

	}
}
