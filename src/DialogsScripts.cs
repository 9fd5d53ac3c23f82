/*
 * Opens a pause dialog when the player clicks a particular scene object. The dialog starts hidden,
 * and each frame a ray is cast from the camera through the mouse position to check whether a left
 * click landed on the pause button's collider.
 */
using UnityEngine;

public class DialogsScripts : MonoBehaviour {
    public GameObject pausedalog;
    public GameObject pausebutton;
    public GameObject pauseRestart;
	public GameObject pauseResume;
	public GameObject pauseMenu;
    public Camera hcamera;   

	// Use this for initialization
	void Start () {

        pausedalog.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
    {
        Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                

                if (hit.collider.gameObject == pausebutton)
                {
                    pausedalog.SetActive(true);
                }
            }

        }
    }
}
