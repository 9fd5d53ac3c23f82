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
	private int counter;	
	Animator animator;
	Vector3 positions;
	float Running;
	public GameObject Enemyprefab;
	public GameObject EnemyMan;
	// Use this for initialization
	void Start () {
		cc=  transform.GetComponent<CharacterController> ();
		counter = 0;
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
		positions = transform.forward * speed * Time.deltaTime ;
		//To focus object to concern waypoint 
		temp = new Vector3(Waypoints[counter].transform.position.x,transform.position.y, Waypoints[counter].transform.position.z);

		//To give rotation angle
		transform.LookAt(temp); 	
		// Gravity must be added to this frame's move before cc.Move uses it.
		Addgravity();
		cc.Move(positions);	 			

		//Just to jump over waypoint after reaching a particular distance from waypoint
		if(Vector3.Distance(transform.position, temp) < 1.5f)
		{
			if(counter == Waypoints.Length-1)	
			{
				counter = 0;
			}
			else
				counter ++;
		}
	}
	void Addgravity()
	{
		if(!cc.isGrounded)
		{
			// Pulls down by deltaTime*10 per airborne frame; nothing builds up between frames.
			positions.y -=Time.deltaTime*10	;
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
