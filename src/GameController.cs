/*
 * Runs one level's session from the main camera. Start resets the static pause and game-over
 * flags, starts looping background audio, and creates a countdown Timer sized from timePerLevel.
 * Update matches mouse clicks, raycast from Hcamera, to 3D buttons for pause, resume, restart,
 * next level, main menu and camera view. Touches inside the on-screen fire area set shoot, and
 * Update turns that into delayed bullet spawns from muzzleTransform. GameOverMessage ends the
 * level (Enemy calls it with 2): it pauses the timer and starts a coroutine that shows the result
 * dialog and freezes time with timeScale 0, which Restart, Next and Main Menu set back to 1.
 */
using UnityEngine;
using System.Collections;
using System;


public class GameController : MonoBehaviour {
	
	/// <summary>
	/// Static, so other scripts can read them without a reference. Statics keep their values across
	/// scene loads, which is why Start resets both.
	/// </summary>
	public static bool isPaused;
	public static bool isGameover;
	/// <summary>
	/// Seconds per level, indexed by scene index minus 2 because scenes 0 and 1 are menus: scene 2
	/// gets 90 and scene 4 gets 150.
	/// </summary>
	public static int[] timePerLevel;

	RaycastHit hit;
	public Camera Hcamera;
	public GameObject Pausebutton;
	public GameObject PauseDialoge;
	public GameObject Gamedialoge;
	public GameObject ResumeButton;
	public GameObject MainMenu;
	public GameObject Restart;
	public GameObject Nextbutton;
	public GameObject RestartGameDailog;
	public GameObject Mainmenudialog;
	public GameObject fireButton;
	public Sprite ThiefEscaped;
	public Sprite civilianKilled;
	public TextMesh MoneyScore;
	public TextMesh TimeScore;
	public AudioClip TouchSound;
	public AudioClip Fail;
	public AudioClip Win;
	Timer timer;
	bool showads;
	GameObject Siren;
	bool sirenPlayed;
	public AudioSource[] sirensource;
	SpriteRenderer Sp;
	PoliceLights PL;
	public GameObject InsideCamera;
	public GameObject CameraButton;
	Vector3 StartCameraposition ;
	public AudioClip Vocal;

    public GameObject gpsound;


	[System.Serializable]
	public class Controls
	{
		public Texture2D FireButton;
		
	}
	
	void Awake()
	{
		// Awake runs before any Update, so the bullet prefab is loaded before a shot can be
		// spawned.
		bullet = (GameObject)Resources.Load("Bullet");
		
	}
	void Start () {
        
		isGameover		=	false;
		isPaused		=	false;
		Debug.Log ("at starting POint");

        Vocal = (AudioClip)Resources.Load("Sounds/Vocal", typeof(AudioClip));	

		// This AudioSource plays the looping background track; the PlayOneShot calls for click,
		// win and fail sounds play over it.
		transform.GetComponent<AudioSource> ().playOnAwake = false;
		transform.GetComponent<AudioSource> ().loop = true;
        audio.Play();
		RenderSettings.fogDensity = 0;
		isPaused    =   false;
		isGameover  =   false;
		timePerLevel= new int[]{90,90,150,150,160,170,180,190,200,210,100,100,100,100,100,100,100,100,100,100};
		Siren=GameObject.Find("Siren");
		Debug.Log ("beforeTimer");
		// Must follow the timePerLevel assignment, since CreateTimer indexes that array.
		CreateTimer();
		Debug.Log ("afterTimer");
		MoneyScore.anchor=TextAnchor.MiddleLeft;
		TimeScore.anchor=TextAnchor.MiddleLeft;
		MoneyScore.characterSize=13;
		TimeScore.characterSize=13 ;
		if(Application.platform==RuntimePlatform.Android)
		{
		}
	}

	void ActiveSelectCar()
	{
		// Keeps active only the car-tagged object whose name matches the SelectedCar preference.
		string SelectedCarTarget = PlayerPrefs.GetString("SelectedCar");
		Debug.Log(SelectedCarTarget);
		GameObject[] cars = GameObject.FindGameObjectsWithTag("car");
		foreach (GameObject car in cars) {
			
			if (car.name == SelectedCarTarget) {
				car.SetActive(true);
			}
			
			else {
				car.SetActive(false);
			}
		}
		// GameObject.Find returns only active objects, so the selected car is activated before it
		// is looked up as the follow target.
		transform.GetComponent<SmoothFollow>().SetTarget(GameObject.Find(SelectedCarTarget).transform);
	}
	void MoveTheLevelNumber()
	{
		Sp = GameObject.Find("Names").GetComponent<SpriteRenderer>();
		// The sprite path uses the scene index minus 2, so scene 3 loads Names/l1. When the slide
		// finishes, iTween calls MoveBack on this object.
		Sp.sprite= (Sprite)Resources.Load("Names/l" + (Application.loadedLevel-2) , typeof(Sprite));
		iTween.MoveTo(Sp.gameObject,iTween.Hash("x", 7.06f, "time", 2.5f, "easetype",iTween.EaseType.easeInOutElastic
		                                        ,"oncomplete","MoveBack","oncompletetarget", transform.gameObject));
	}
	void MoveBack()
	{
		// Relies on Sp having been set by MoveTheLevelNumber before this callback runs.
		iTween.MoveTo(Sp.gameObject,iTween.Hash("x", 20.9f, "time", 2.5f,
		                                        "easetype",iTween.EaseType.easeInOutElastic));
		
		
	}
	void LateUpdate()
	{
	}
	// Update is called once per frame
	void Update () {

		// While shoot stays true, a new DelayedShot coroutine starts every frame, and each one
		// spawns a bullet 0.2 seconds later.
		if(shoot&&!isGameover&& !isPaused)
		{

			StartCoroutine("DelayedShot", 0.2f);
			
		}
		// The buttons are plain colliders, so a click is matched by raycasting the mouse position
		// from Hcamera and comparing the object that was hit.
		Ray ray = Hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray ,out hit)){
			if(Input.GetMouseButtonDown(0))
			{
				if(hit.collider.gameObject == Pausebutton && !isGameover)
				{

					GamePause ();
					if(Application.platform==RuntimePlatform.Android)
					{
					}
					audio.PlayOneShot(TouchSound);
				}
				if(hit.collider.gameObject == Restart)
				{
					audio.PlayOneShot(TouchSound);
					if(Application.platform==RuntimePlatform.Android)
					{
						AdMob.showInterstitial();
					}
					RestartGame ();
				}
				if(hit.collider.gameObject == ResumeButton)
				{
					audio.PlayOneShot(TouchSound);
					if(Application.platform==RuntimePlatform.Android)
					{
					}
					ResumeGame ();
				}
				if(hit.collider.gameObject == Nextbutton)
				{
					audio.PlayOneShot(TouchSound);
					// Time is unfrozen before loading, because the game-over dialog leaves
					// timeScale at 0 and that value carries into the next scene.
					Time.timeScale = 1;
					if(Application.platform ==RuntimePlatform.Android)
						
					{
						AdMob.showInterstitial();
					}
					NextButton();
				}
				if(hit.collider.gameObject ==  MainMenu)
				{
					audio.PlayOneShot(TouchSound);
					// Each return to the main menu raises the rate-us counter that MainMenuScene
					// reads.
					RateUS();
					MainMenuDialoge();
				}
				if(hit.collider.gameObject ==  Mainmenudialog)
				{
					audio.PlayOneShot(TouchSound);
					RateUS();
					MainMenuDialoge();
				}
				if(hit.collider.gameObject == RestartGameDailog)
				{
					audio.PlayOneShot(TouchSound);
					if(Application.platform==RuntimePlatform.Android)
					{
						LeadBoltWrapper.LoadInterstitial();
					}
					RestartGame ();
				}

				if(hit.collider.gameObject == Siren && !isPaused && !isGameover)
				{
				}
				if(hit.collider.gameObject == CameraButton && !isPaused && !isGameover)
				{
					if(InsideCamera.activeSelf)
					{
						InsideCamera.SetActive(false);
					}
					else
					{
						
						InsideCamera.SetActive(true);
					}
				}

			}
		}
		
		
		// Fire button: casts a ray up to 10 units forward from the muzzle, and a hit on a collider
		// tagged Finish ends the level as a win through GameOverMessage(2). This overwrites the
		// hit field set by the click raycast.
		if(Physics.Raycast (ray ,out hit) && Input.GetMouseButtonDown(0))
		{
			if(hit.collider.gameObject == fireButton&& !isGameover) // fire
			{
				Debug.Log ("fire button pressed");
				Vector3 direction = muzzleTransform.transform.TransformDirection (Vector3.forward);
				if (Physics.Raycast(muzzleTransform.transform.position, direction, out hit, 10)) 
				{
					if(hit.collider.tag=="Finish")
					{
						Debug.Log ("in finish tag");
						GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2);
					}
					print("There is something in front of the object!");
					Debug.DrawLine(transform.position, direction, Color.red);
					Debug.Log ("colorrrrr");
				}
			}
		}
	}


	void FixedUpdate () 
	{
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			// Touch y counts up from the screen bottom while GUI rects count down from the top, so
			// y is flipped before testing FireRect.
			Vector3 touchPos = new Vector3(touch.position.x, Screen.height - touch.position.y, 0);
			if (touch.phase == TouchPhase.Began
			    && FireRect.Contains(touchPos)) 
			{
				
				shoot =true;
				
			}
			// Any finger that ends clears shoot, even one outside the fire area.
			if(touch.phase==TouchPhase.Ended)
			{
				shoot =false;
			}
		}
	}

	void OnGUI()
	{
		// The fire area is drawn bottom right while playing; FixedUpdate tests touches against it.
		if(!isPaused && !isGameover)
		{
			// FireRect is only refreshed while playing, so it keeps its last value while paused or
			// after game over.
			FireRect = new Rect(Screen.width - Utils.getX(150), Screen.height - Utils.getY(150), Utils.getX(controls.FireButton.width), Utils.getY(controls.FireButton.height));
			GUI.DrawTexture(FireRect, controls.FireButton);
		}
	}
	
	IEnumerator DelayedShot(float delay){
		// Wait for the specified delay time before continuing.
		yield return new WaitForSeconds(delay); 
		
		// The bullet flies along this object's forward axis at 150 units per second, not the
		// muzzle's; counter tallies the shots.
		instantiatedBullet = (GameObject)Instantiate(bullet, muzzleTransform.position, muzzleTransform.rotation);
		instantiatedBullet.rigidbody.velocity = transform.TransformDirection(Vector3.forward * 150);
		counter++;
		StopCoroutine("DelayedShot");			
	}
	private GameObject bullet;
	private Quaternion bulletRotation = new Quaternion(0.7f, 0, 0, 0.7f);
	public Transform muzzleTransform;
	private GameObject instantiatedBullet;
	
	void CreateTimer()
	{
		GameObject TimerObj = new GameObject ("TimerGame");
		timer = TimerObj.AddComponent<Timer> ();
		// In scene 2 this passes timePerLevel[0], which is 90.
		timer.SetTimeDuration (timePerLevel[Application.loadedLevel-2]);
		timer.Start();
		Debug.Log("Timer Start");		
	}
	
	Rect FireRect;
	GUIStyle style;
	bool shoot = false;
	public Controls controls;
	int counter = 0;
	
	
	void GamePause()
	{
		// timeScale 0 freezes physics and scaled time until ResumeGame restores 1.
		Time.timeScale	= 	0f;
		PauseDialoge.SetActive(true);
		isPaused		=	true;
		Debug.Log (isPaused);
	}
	void RateUS() 
	{
		// Counts up to 2 and then stops; MainMenuScene shows its rate dialog when it reads 2. A
		// stored 3, set after rating, also stops the count.
		if(PlayerPrefs.GetInt("rateus") < 2)
		{
			PlayerPrefs.SetInt("rateus" ,PlayerPrefs.GetInt("rateus") + 1);
			PlayerPrefs.SetInt("ad_flag",2);
		}	
	}

	void NextButton()
	{
		// Loads the next scene by build index; GameComplete hides this button from scene 11 on.
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	void MainMenuDialoge()
	{
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	
	void ResumeGame()
	{
		PauseDialoge.SetActive(false);
		Time.timeScale = 1;
		isPaused = false;
	}
	
	void RestartGame()
	{       
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// val picks the outcome: 1 time up, 2 level complete, 3 civilian killed; any other value
	/// changes nothing. Each case sets isGameover at once, so Update stops shooting and pausing,
	/// while its coroutine shows the dialog after a delay.
	/// </summary>
	public void GameOverMessage(int val)
	{
		if(val==1)
		{
			StartCoroutine(TimesUp());
			isGameover=true;
			showads=true;
			timer.pause();
			audio.PlayOneShot(Fail);
		}
		if(val==2)
		{
			
			StartCoroutine(GameComplete());
			isGameover=true;
			showads=true;
			timer.pause();
			audio.PlayOneShot(Win);
		}

		if(val==3)
		{
			
			StartCoroutine(CivilianKilled());
			isGameover=true;
			showads=true;
			timer.pause();
			audio.PlayOneShot(Fail);
		}
		if(showads&& Application.platform==RuntimePlatform.Android)
		{
			showads=false;
		}
	}
	IEnumerator TimesUp()
	{
		// WaitForSeconds uses scaled time, which is still running at this point; the dialog then
		// sets timeScale to 0.
		yield return new WaitForSeconds(2f);
		if(Application.platform==RuntimePlatform.Android)
		{
			ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
		Gamedialoge.GetComponent<SpriteRenderer>().sprite=	ThiefEscaped;
		Gamedialoge.SetActive(true);
		Nextbutton.SetActive(false);
		TimeScore.gameObject.SetActive(true);
		TimeScore.text =  PlayerPrefs.GetInt("time").ToString()+" Sec";
		MoneyScore.gameObject.SetActive(true);
		MoneyScore.text = "0";
		Time.timeScale = 0;
	}

	IEnumerator GameComplete()
	{
		yield return new WaitForSeconds(3f);
		if(Application.platform==RuntimePlatform.Android)
		{
			ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
		timer.pause();
		// Unlocks one more level only on the first clear. In scene 2 with levels 1, the test 1 <=
		// 1 holds and levels becomes 2; replaying scene 2 with levels 2 leaves it unchanged.
		if(PlayerPrefs.GetInt("levels") <=Application .loadedLevel-1)
		{
			PlayerPrefs.SetInt("levels" ,PlayerPrefs.GetInt("levels") + 1);
		}
		if(Application.loadedLevel<11)
		{
			Nextbutton.SetActive(true);
		}
		else
		{
			Nextbutton.SetActive(false);
		}
		Gamedialoge.SetActive(true);
		TimeScore.gameObject.SetActive(true);
		MoneyScore.gameObject.SetActive(true);
		MoneyScore.text = ScoreCalculate().ToString();
		TimeScore.text =PlayerPrefs.GetInt("time").ToString()+" Sec";
		Time.timeScale = 0;
	}
	
	IEnumerator CivilianKilled()
	{
		yield return new WaitForSeconds(2f);
		if(Application.platform==RuntimePlatform.Android)
		{
			ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
		timer.pause();
		Gamedialoge.SetActive(true);
		Gamedialoge.GetComponent<SpriteRenderer>().sprite=civilianKilled;
		Nextbutton.SetActive(false);
		TimeScore.gameObject.SetActive(true);
		TimeScore.text = PlayerPrefs.GetInt("time").ToString()+" Sec";
		MoneyScore.gameObject.SetActive(true);
		MoneyScore.text = "0";
		
		Time.timeScale = 0;
	}
	int ScoreCalculate()
	{
		// Adds 1000 per win to the stored total: 0 gives 1000 and 2000 gives 3000.
		int tempscore = (PlayerPrefs.GetInt("Score")==0)? 1000 :  1000 + PlayerPrefs.GetInt("Score");
		PlayerPrefs.SetInt("Score", tempscore);
		return tempscore;
	}
	void SetDirectionalLight()
	{
		GameObject.Find("Directional light").light.intensity = 0.8f;
	}
}
