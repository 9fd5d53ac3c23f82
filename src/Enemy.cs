using UnityEngine;

/// <summary>
/// Walks Waypoints in order and loops back to the first after the last. It moves at the inspector
/// speed until GameManager.isParked, then runs at 6.
/// </summary>
public class Enemy : MonoBehaviour {

	CharacterController cc;
	public GameObject[] Waypoints;		
	public Vector3 temp;
	public float speed;		//store value for speed
	private int waypointIndex;	
	Animator animator;
	Vector3 movement;
	float Running;
	public GameObject Enemyprefab;
	public GameObject EnemyMan;
	// Use this for initialization
	void Start () {
		cc=  transform.GetComponent<CharacterController> ();
		waypointIndex = 0;
		animator=transform.GetComponent<Animator>();
		Running=6;
	}
	
	// Update is called once per frame
	void Update () {
		CreateDeathScene ();
		if(GameManager.isParked)
		{
			animator.SetBool("ToRun",true);
			speed=Running;
		}
		movement = transform.forward * speed * Time.deltaTime ;
		//To focus object to concern waypoint 
		temp = new Vector3(Waypoints[waypointIndex].transform.position.x,transform.position.y, Waypoints[waypointIndex].transform.position.z);

		//To give rotation angle
		transform.LookAt(temp); 	
		// Gravity must be added to this frame's move before cc.Move uses it.
		Addgravity();
		cc.Move(movement);	 			

		//Just to jump over waypoint after reaching a particular distance from waypoint
		if(Vector3.Distance(transform.position, temp) < 1.5f)
		{
			if(waypointIndex == Waypoints.Length-1)	
			{
				waypointIndex = 0;
			}
			else
				waypointIndex ++;
		}
	}
	void Addgravity()
	{
		if(!cc.isGrounded)
		{
			// Pulls down by deltaTime*10 per airborne frame; nothing builds up between frames.
			movement.y -=Time.deltaTime*10	;
		}
	}
	void CreateDeathScene()
	{
		// Within 2 units of EnemyMan it spawns Enemyprefab, reports a win (2) and removes itself.
		if(Vector3.Distance (transform.position,EnemyMan.transform.position)<2)
		{
			Instantiate(Enemyprefab,transform.position,transform.localRotation);
			GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2);
			Destroy(gameObject);
		}
	}
}
