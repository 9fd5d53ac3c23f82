/*
 * Drives a four-wheeled vehicle from on-screen gas, brake and gear controls, which are picked by
 * raycasting through the camera named hcamera. In the editor the mouse does the picking; on every
 * other platform touches do. Start finds and places the controls and starts a looping idle sound,
 * and Update does nothing until isGameStarted(true) is called. Each active frame, input sets the
 * apply_gas and apply_brakes flags, which become power and brake values. These are written as
 * steer angle, brake torque and motor torque onto wheel colliders 0 to 3, fetched through
 * GetCollider. Pause and SetGameOverWithCrash stop that loop.
 */
using System;
using UnityEngine;

public class CarController : MonoBehaviour {
		public float enginePower = 30.0f;
		public float maxSteer = 30.0f;
		public float divider = 30.0f;
		public int gameOverLayer;
		public Transform[] frontwheels;
		public Transform[] rearwheels;
		/// <summary>
		/// GetCollider reads from this array, so it needs at least four entries with WheelCollider
		/// components. Entries 0 and 1 are steered and get drive only in four-wheel drive; entries
		/// 2 and 3 always get drive.
		/// </summary>
		public Transform[] wheels;
		/// <summary>
		/// Two visuals, turned about Y each frame to match the front colliders' steer angles.
		/// </summary>
		public Transform[] frdisks;
		/// <summary>
		/// Four visuals, each spun from the rpm of the collider with the same index.
		/// </summary>
		public Transform[] tyre;
		public Transform[] handle;
		private GameObject car;
		public Vector3  Center_of_Mass;
		/// <summary>
		/// Used in place of Center_of_Mass on braking frames; Update puts Center_of_Mass back at
		/// the start of every active frame.
		/// </summary>
		public Vector3  Center_of_Mass_Break;
		public float power;
		public float brake;
		public float steer;
		public bool  isForwardGear;
		private int keypressed;
		public GameObject gas;
		public GameObject breakpad;
		public GameObject gear;
		public GameObject gear_base;
		private Camera hcamera;
		private bool front;
		private bool back;
		private bool apply_gas=false;
		private bool apply_brakes=false;
		private bool isPaused;
		private bool animat;
		private string gearstring = "Forward"; 
		private CarController carscript;
		private Vector3 v3StartRot;
		private Vector2 v2Axis;
		private float fStartAngle;
		private bool flag = false;
		private Vector2 lastMousePosition;
		public  float  totalRotation;
		private bool reachedMaxRotation = false;
		private bool isMouseUp = false;
		private RuntimePlatform platform;
		private RaycastHit hitt;
		public int i;
		public GameObject lights;
		public GameObject light1;
		public GameObject light2;
		private RaycastHit hit;
		private RaycastHit hit2;
		private Ray  ray;
		private bool isGameOver;
		private WheelHit whit;
		public bool  isFourWheelDrive;
		/// <summary>
		/// Gates Update; set only through isGameStarted.
		/// </summary>
		private bool isGameStart=false;
		public AudioClip sound_carIdle;
		public AudioSource  carIdle_audio;
		public AudioClip crashsound;
		private bool isCollisionEnable = true;
		private String previousCollider = String.Empty;
		/// <summary>
		/// Time of the last collision that did not play the crash sound, used to re-arm
		/// isCollisionEnable half a second later.
		/// </summary>
		private float timeToCollide;
		private Texture2D handleTexture;
		public GameObject tank;
		private bool touchDown=false;
	/// <summary>
	/// Start overwrites divider and enginePower with 18 and 58, whatever the Inspector holds. It
	/// needs scene objects named Gas, Break, Gearlevel, Gear_Base and gear, plus a camera named
	/// hcamera.
	/// </summary>
	void  Start (){
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		this.rigidbody.centerOfMass = Center_of_Mass;//Setting the car's center of mass.
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		platform = Application.platform; // check our platform
		carscript = (CarController)transform.GetComponent("CarController");
		flag = false;
		isGameStart=false;
		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		gear =  GameObject.Find("Gearlevel");
		gear_base = GameObject.Find("Gear_Base");
		breakpad.transform.localScale = new Vector3(7.5f,7.5f,7f);
		gas.transform.localScale = new Vector3(4,4,4);
		// Each control keeps its screen height and depth: it is projected to the screen, only x is
		// replaced with an offset from the right edge, and it is projected back.
		Vector3 pos = Camera.main.WorldToScreenPoint(gas.transform.position); 
		pos.x = Screen.width - Utils.getX(70);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
		gas.transform.position = worldPos;
		tank = GameObject.Find("bus1");
		
		pos = Camera.main.WorldToScreenPoint(breakpad.transform.position); 
		pos.x = Screen.width - Utils.getX(180);
		worldPos = Camera.main.ScreenToWorldPoint(pos);
		breakpad.transform.position = worldPos;
		
		pos = Camera.main.WorldToScreenPoint(GameObject.Find("gear").transform.position); 
		pos.x = Screen.width - Utils.getX(80);
		worldPos = Camera.main.ScreenToWorldPoint(pos);
		GameObject.Find("gear").transform.position = worldPos;
		// If several cameras are named hcamera, the last one found is kept; every raycast in
		// Update goes through it.
		for (int i = 0; i < Camera.allCamerasCount; i++)
			{
					if (Camera.allCameras[i].name == "hcamera")
					{
						hcamera = Camera.allCameras[i];
					}
			}
		divider = 18;
		enginePower = 58;
		// A stored value of 1 turns on four-wheel drive; any other value, including a missing key,
		// leaves it off.
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;
		
		
		 sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle", typeof(AudioClip));
		handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));
		
			carIdle_audio = gameObject.AddComponent<AudioSource>();
			carIdle_audio.clip = sound_carIdle;
			carIdle_audio.playOnAwake = false;
			carIdle_audio.volume = 1.0f;
			carIdle_audio.loop = true;
			// The idle loop starts two seconds after Start, and Update later raises and lowers its
			// pitch as an engine-rev cue.
			carIdle_audio.PlayDelayed(2f);
		
	}
	
		/// <summary>
		/// Shows or hides all four controls together and opens or closes the gate that Update
		/// checks.
		/// </summary>
		public void isGameStarted(bool  str){
		isGameStart = str;
			gas.SetActive(str);
			breakpad.SetActive(str);
			gear.SetActive(str);
			gear_base.SetActive(str);
	}
	void Update (){

		// Everything up to the end of Update runs only in this branch, including the torque and
		// wheel visuals. While paused or over, the colliders keep whatever torques were last
		// written.
		if(!isPaused  && !isGameOver && isGameStart){
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
		

		if(Input.touchCount>0){

			ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
			}
			
			// Reset on every frame, so the forward shift made when braking lasts only for frames
			// in which the brake applies.
			rigidbody.centerOfMass = Center_of_Mass;
			
			gas.transform.localRotation = Quaternion.Euler(90,180,0);
			breakpad.transform.localRotation = Quaternion.Euler(90,180,0);

			
			power =0f;
			brake =0f;
			
		int touch = 0;
		Touch t;
		int maxtouch =Input.touchCount;
		if(maxtouch == 0){
				// With no touches, the flags clear on mobile, but on other platforms only when the
				// mouse button is up. A held mouse therefore keeps the previous frame's choice.
				if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer || !Input.GetMouseButton(0)){
	                    power = 0.0f;
						brake = 0;
						apply_brakes=false;
						apply_gas = false;}
		}

		touchDown = false;
		// Only the editors use the mouse path; desktop players fall into the touch loop below.
		if(platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor ){
			 ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit)) {
		



					// Gas needs the button held over it on every frame. Brake and gear react only
					// on the press frame, and the brake then stays latched through later frames
					// until it is released.
					if (Input.GetMouseButton(0) && hit.collider.gameObject.name == "Gas") {
						touchDown = true;
						apply_gas=true;
						apply_brakes=false;
						}
		            if (Input.GetMouseButtonDown(0) ){
						if(hit.collider.gameObject.name == "Break") {
		           			apply_brakes = true;
							apply_gas = false;
						
						}
						if(hit.collider.gameObject.name == "Gearlevel"  ) {
										if(isForwardGear){hit.collider.gameObject.animation.Play("GearDownAnimation");
                                                        
										}
										else{	hit.collider.gameObject.animation.Play("GearUpAnimation");
										}
										// The animation is picked from the gear before the toggle,
										// so forward plays the down animation on its way to
										// reverse.
										isForwardGear = !isForwardGear;
										}
					}
		                   
		            // A release clears the pedals only if the pointer is still over Gas or Break
		            // when the button comes up.
		            if (Input.GetMouseButtonUp(0)) {
						
						if (Physics.Raycast(ray, out hit))
						{
							if(hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break"){
								
								power=0;
								brake=0;
								apply_brakes=false;
								apply_gas = false;
							
							}
						}
					}
				}
				// Pitch rises 0.01 per frame while gas is held, stopping once it passes 1.4 at
				// about 1.41. It falls 0.02 per frame back toward 1 when released.
				if(touchDown){
						if(carIdle_audio.pitch <= 1.4){
							carIdle_audio.pitch +=0.01f;

						}
					}
				else if(!touchDown ){
						if(carIdle_audio.pitch > 1)
						carIdle_audio.pitch -=0.02f;
						else if(carIdle_audio.pitch < 0)
						carIdle_audio.pitch = 0;
					}
				

			}
		else{
			// The first pass handles only the press and release phases of every touch, so
			// different fingers can work different controls in the same frame.
			for(;touch<maxtouch && !isGameOver;touch++)  {  /// check if we press the button
				t = Input.GetTouch(touch);
				ray = hcamera.ScreenPointToRay(t.position);
				
				if (Physics.Raycast(ray, out hit)) 
				{
					if(t.phase ==TouchPhase.Began)
		            	 {
						if(hit.collider.gameObject.name == "Gas")
						{
							
						apply_gas=true;
						apply_brakes=false;
						}
						if(hit.collider.gameObject.name == "Break") {
		           			 apply_brakes = true;
							 apply_gas = false;
							lights.SetActive(true);
						}
						if(hit.collider.gameObject.name == "Gearlevel"  ) {
										if(isForwardGear){hit.collider.gameObject.animation.Play("GearDownAnimation");
                                                        
										}
										else{	hit.collider.gameObject.animation.Play("GearUpAnimation");
										}
										isForwardGear = !isForwardGear;
										}
				      
					}
		                
		            if (t.phase == TouchPhase.Ended ) {
							if(hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break"){
								
								lights.SetActive(false);
								power=0;
								brake=0;
								apply_brakes=false;
								apply_gas = false;
					
							}
							
						
					}
		                
		           
				}
		
			}
		
			touchDown = false;
			touch=0;
			// The second pass asks only whether any touch is over Gas this frame, and it stops at
			// the first one that is.
			for( ;touch<maxtouch && !isGameOver; touch++){
							t = Input.GetTouch(touch);
							ray = hcamera.ScreenPointToRay(t.position);
							if (Physics.Raycast(ray, out hit)) {if(hit.collider.gameObject.name == "Gas") 
				           						{
							           				 touchDown = true;
							           				 break;
							            			}
											  }
						}
		        // This also re-asserts gas, but only while pitch is at or below 1.4; above that,
		        // the flag carries over from earlier frames.
		        if (touchDown && (carIdle_audio.isPlaying) ){
						if(carIdle_audio.pitch <= 1.4){
							carIdle_audio.pitch +=0.01f;
							apply_gas =true;
							apply_brakes=false;

						}
					}
				else if(carIdle_audio.isPlaying && !touchDown  ){
						if(carIdle_audio.pitch >= 1)
						{
						carIdle_audio.pitch -=0.02f;
						power =0f;
						brake =0f;
						apply_gas =false;
						}
						
					}
				
	      }
	/* This block of code is run if the gas is pressed.*/
	      
		if(apply_gas) 
		{
			
				gas.transform.localRotation = Quaternion.Euler(65,180,0);
						
		
		       // This throttle fraction is later multiplied by enginePower: with 58 from Start,
		       // 0.6 gives 34.8 motor torque, and -34.8 in reverse.
		       if(isForwardGear){
                        power=0.6f;
                        }
		        else{
		                power=-(0.6f);
                        }
              
		}
		

			
	 /* This block of code is run if the break is pressed.*/
	    else if(apply_brakes)
		{
				
					  breakpad.transform.localRotation = Quaternion.Euler(65,180,0);
			rigidbody.centerOfMass = Center_of_Mass_Break; //Putting the cars center of mass on front to brake
             // Brake torque is one tenth of body mass, so a mass of 1000 gives 100 on each wheel.
             brake = rigidbody.mass * 0.1f;  //Calculating the amount of brake needed to stop the car
				
		  }
	    
   	
	   	
	       power = power * enginePower;
		  // A steering preference of 0 uses the steer field, which is set from outside this class.
		  // Any other value uses accelerometer tilt, so an x of 0.5 gives 10 degrees.
		  if (PlayerPrefs.GetInt ("steering") == 0) { 
								GetCollider (0).steerAngle = steer;
								GetCollider (1).steerAngle = steer;
		}
		else{
			GetCollider (0).steerAngle = Input.acceleration.x * 20;
			GetCollider (1).steerAngle = Input.acceleration.x * 20;

		} 		
		
		
   		// Braking releases rear drive. Without a brake, all brakes release and power goes to the
   		// rear wheels, and to the front ones too in four-wheel drive.
   		if (brake > 0f) {
				
					
						GetCollider (0).brakeTorque = brake;
						GetCollider (1).brakeTorque = brake;
						GetCollider (2).brakeTorque = brake;
						GetCollider (3).brakeTorque = brake;
						GetCollider (2).motorTorque = 0;
						GetCollider (3).motorTorque = 0;
						
			
				} else { 
				
						GetCollider (0).brakeTorque = 0f;
						GetCollider (1).brakeTorque = 0f;
						GetCollider (2).brakeTorque = 0f;
						GetCollider (3).brakeTorque = 0f;
						GetCollider (2).motorTorque = power;
						GetCollider (3).motorTorque = power;
						if(isFourWheelDrive){
						GetCollider (0).motorTorque = power;
						GetCollider (1).motorTorque = power;
						}
				}

				frdisks [0].localRotation = Quaternion.Euler (0, GetCollider (0).steerAngle, 0);
				frdisks [1].localRotation = Quaternion.Euler (0, GetCollider (1).steerAngle, 0);
				// The rpm times 6 is degrees per second (rpm × 360 / 60), so multiplying by
				// deltaTime gives this frame's spin.
				tyre [0].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
				tyre [1].Rotate (GetCollider (1).rpm * 6 * Time.deltaTime, 0, 0);
				tyre [2].Rotate (GetCollider (2).rpm * 6 * Time.deltaTime, 0, 0);
				tyre [3].Rotate (GetCollider (3).rpm * 6 * Time.deltaTime, 0, 0);

	
		
		/* Used to re enable collision detecection */

		    if((Time.timeSinceLevelLoad - timeToCollide) > 0.5f){
				if(!isCollisionEnable)
					isCollisionEnable = true;
						}
		}
}

		public void stopAllSounds(){
		carIdle_audio.Stop ();
		}

		/// <summary>
		/// Looks the component up again on every call, so each frame runs many lookups.
		/// </summary>
		WheelCollider GetCollider (int n) {
			return wheels [n].gameObject.GetComponent<WheelCollider> ();
		}
		
		/// <summary>
		/// Holds all four wheels with a brake torque equal to body mass and cuts rear drive. Update
		/// skips while paused, so this holds until play resumes and rewrites the torques.
		/// </summary>
		void Pause(bool  val){
			isPaused = val;
			power = 0.0f;
			brake = 0;
			apply_brakes=false;
			apply_gas = false;
				
			GetCollider (0).brakeTorque = this.rigidbody.mass;
			GetCollider (1).brakeTorque = this.rigidbody.mass;
			GetCollider (2).brakeTorque = this.rigidbody.mass;
			GetCollider (3).brakeTorque = this.rigidbody.mass;
			GetCollider (2).motorTorque = 0;
			GetCollider (3).motorTorque = 0;	
		}
		
		/// <summary>
		/// A true value stops Update's control block, just as pausing does.
		/// </summary>
		void SetGameOverWithCrash(bool val){
			this.isGameOver = val;
		}
		
		/// <summary>
		/// Plays the crash sound at most once per collision, on the first contact where either side
		/// is tagged Collider. Terrain contacts, and any contact while collision is disabled, only
		/// record the time.
		/// </summary>
		void OnCollisionEnter(Collision collision) {
				if(isCollisionEnable  && collision.collider.tag != "Terrain")
				{
					for (int i = 0; i < collision.contacts.Length; i++) {
							ContactPoint contact = collision.contacts[i];
							if(contact.thisCollider.tag == "Collider" || contact.otherCollider.tag == "Collider" ){
									GameObject gameSchedular = GameObject.FindGameObjectWithTag ("GamePlay");
									audio.PlayOneShot(crashsound);
									break;
					}
				}
					
				}else{
					timeToCollide = Time.timeSinceLevelLoad;
				}
		    
		}
		
		void  OnCollisionStay( Collision   collision  ){
			for (int i = 0; i < collision.contacts.Length; i++) {
				ContactPoint contact = collision.contacts[i];
				if(contact.thisCollider.tag == "Collider2" || contact.otherCollider.tag == "Collider2"){
					GameObject gameSchedular = GameObject.FindGameObjectWithTag ("GamePlay");
					break;
				}
			}
			
		}
		
		/// <summary>
		/// These three check only the first touch's phase and return false when there are no
		/// touches.
		/// </summary>
		bool isTouchDown(){
				if(Input.touchCount > 0){
				if(Input.GetTouch (0).phase == TouchPhase.Began){
				return true;
			}
				}
		return false;
			
		}
		bool isTouchMoved(){
			if (Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Moved){
			return true;
			
		}
			
		}
		return false;
		}
		bool isTouchEnded() {
			if(	Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended)  {
									return true;
			}
				
			}
			return false;
			}
	}
