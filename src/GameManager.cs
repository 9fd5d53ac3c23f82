/*
 * Switches the player between walking as the policeman and driving the police car, and detects
 * when the car reaches the parking spot. While not seated, the switch button shows within 3 units
 * of the car, and clicking it moves the camera follow target to the car or back to the policeman.
 * Parking is found by a downward ray from the car; it freezes the car, activates the gangster and
 * sets the static isParked, which makes Enemy start running.
 */
using UnityEngine;
												

public class GameManager : MonoBehaviour {

	public GameObject joysticks;
	public GameObject policeMan;
	public GameObject enemy;
	public	GameObject policeCar;
	public GameObject SwitchView;	
	public GameObject controllerCamera;
	public static bool isplayerActive;
	public GameObject Policeparking;
	public GameObject fireButton;
	RaycastHit hit;
	public GameObject enemyGangster;
	bool isSeated;
	public	static bool isParked;
	public GameObject EnemyMapSign;
	public Transform muzzle;
	// Use this for initialization
	void Start () {
	
		isSeated = false;
		isplayerActive = false;
		isParked = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isSeated)
		{
			CheckInsideTheArea();
		}
		if(!isParked)
		{
			PoliceCarDetection();
		}
		Ray ray = controllerCamera.camera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast (ray ,out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(hit.collider.gameObject == SwitchView )
				{
					if(!isSeated)
					{
						policeMan.SetActive(false);
						joysticks.SetActive (false);
						isplayerActive = true;
						transform.GetComponent<SmoothFollow>().SetTarget(policeCar.transform);
						GameObject.Find ("PoliceMansign").GetComponent<SmoothFollow>().SetTarget(policeCar.transform);
						GameObject.Find("PoliceCarsign").SetActive(false);
						EnemyMapSign.SetActive(true);
						isSeated = true;
						SwitchView.SetActive(false);
						
					}
					else
					{
						policeMan.SetActive(true);
						joysticks.SetActive (true);
						isplayerActive = false;
						transform.GetComponent<SmoothFollow>().SetTarget(policeMan.transform);
						// Kinematic stops physics from moving the car. isSeated stays true, so the
						// proximity check stays off.
						policeCar.rigidbody.isKinematic = true;
						SetPolicemanPosition();
						SwitchView.SetActive(false);
					}
				}
				
			}
			
		}
	}
	void CheckInsideTheArea()
	{
		

		float dist = Vector3.Distance( policeMan.transform.position, policeCar.transform.position);
		
		
		if(dist<3)
		{
			SwitchView.SetActive(true);
		}
		else
		{
			SwitchView.SetActive(false);
		}
	}
	void PoliceCarDetection()
	{
		RaycastHit hit;
		// A ray up to 20 units straight down from the car must hit Policeparking; the SwitchView
		// test stops this from firing while the button is already showing.
		if(Physics.Raycast(policeCar.transform.position ,-policeCar.transform.up ,out hit ,20f)
		   &&hit.collider.gameObject == Policeparking && !SwitchView.activeSelf)
		{
			SwitchView.SetActive(true);
			policeCar.rigidbody.isKinematic = true;
			enemyGangster.SetActive(true);
			isParked = true;
			Debug.Log ("Near fire");
		}
	}
	void SetPolicemanPosition()
	{
		// Places the policeman 5.5 units along world x from the car, keeping his own height.
		policeMan.transform.position = new Vector3(policeCar.transform.position.x +5.5f, policeMan.transform.position.y, policeCar.transform.position.z);
	}
}
