/*
 * A collectible that spins and, when something enters its trigger, plays its parent's collection
 * animation and raises Coin_Tick with 1. It then marks itself collided, which speeds its spin and
 * shrinks it until it deactivates. If it is not collected, the timer passed to SetTimer
 * deactivates the coin and its parent once Toggle returns true, and isDestroyMe is set. The lane
 * type is only stored for callers.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {

	private Timer coinDestroyTimer;
	public bool isDestroyMe;
	private int coinLaneType;
	public delegate void OnClickEvent(int q);
	public event OnClickEvent Coin_Tick;
	private float rotationSpeed;
	private bool collided;
	public bool IsRotate;
	AudioClip sound_coinGrab;
	void Start () {
		isDestroyMe = false;
		rotationSpeed = 2;
		collided = false;
		sound_coinGrab = (AudioClip)Resources.Load("Sounds/CoinGrab", typeof(AudioClip));
		transform.gameObject.AddComponent(typeof(AudioSource));
	}
	
	public void SetTimer(Timer time){
		time.reset();
		this.coinDestroyTimer = time;
	}

	public Timer GetTimer(){
		return this.coinDestroyTimer;
	}

	public int GetLaneType(){
		return this.coinLaneType;
	}
	public void SetLaneType(int t){
		this.coinLaneType = t;
	}

	/// <summary>
	/// Only the first call has any effect. Setting rotationSpeed to 7 also triggers the shrink in
	/// Update, and the sound plays only when v is true and the sound preference is 1.
	/// </summary>
	public void SetCollided(bool v){
		if(!IsCollided()){
		collided = v;
		rotationSpeed =7;
		if(v && PlayerPrefs.GetInt("sound") == 1)
		audio.Play();
	}
	}

	public bool IsCollided(){
		return collided;
	}
	 void Update(){
		if(IsRotate)
		transform.Rotate(0,rotationSpeed,0);
		// Shrinks by 0.009 per axis each frame, so from scale 1 x goes negative after about 112
		// frames and the next frame deactivates the coin.
		if(transform.localScale.x > 0 && rotationSpeed == 7){
			
			transform.localScale = new Vector3(transform.localScale.x - 0.009f,transform.localScale.y - 0.009f,transform.localScale.z- 0.009f);
		}
		else if(transform.localScale.x < 0)
			transform.gameObject.SetActive(false);
		
		//Check if the coin is collided, if no then check the timer.
		if (!IsCollided() && coinDestroyTimer && coinDestroyTimer.Toggle()) {
			isDestroyMe = true;
			transform.gameObject.SetActive(false);
			transform.parent.gameObject.SetActive(false);
				}
		 
	}

	void ToggleDestroy(int t) {
				isDestroyMe = true;
		}
		//Used to  increment the coin count and start the animation.
		void  OnTriggerEnter ( Collider collider  ){
			  if(!IsCollided()){
			transform.parent.animation.Play("CoinCollisionAnimation");
			audio.clip = sound_coinGrab;
				Coin_Tick(1);
				SetCollided(true);

			  }

		
		}
}
