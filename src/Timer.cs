/*
 * Measures time since level load minus paused spans, and Toggle reports each time a set delay has
 * passed since it last fired. The TimerGame instance turns this into the level's on-screen
 * countdown and game over. Increment, Decrement, pause and resume shift the measured time.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
 
    private double start = -1;
	/// <summary>
	/// Elapsed time at which Toggle last fired.
	/// </summary>
	private double startTime = -1;
    private double seconds = -1;
    private bool isStarted = false;
    private bool isPaused = false;
    private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	
	private float timeDelay = 0;
	private GameObject TimeForDisplay;
	private TextMesh TM;

	 public void reset() {
        isStarted = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        isPaused = false;
        start = Time.timeSinceLevelLoad;
		startTime = 0;
    }

	void Update() {
		// Only the level's timer, which GameController names "TimerGame", ends the game and shows
		// the time; other timers fire only for the script that calls their Toggle.
		if(name != "TimerGame") return;
		if(Toggle() && !GameController.isGameover){
			PlayerPrefs.SetInt("time", (int)seconds);
			GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(1);
		}

		if(!isPaused && !GameController.isGameover) {
			// Shows time left; with 60 s for this level and 15 s elapsed it shows 45.
			int timeLeft = GameController.timePerLevel[Application.loadedLevel-2] - (int)seconds;
			TM.text =  timeLeft.ToString();
			PlayerPrefs.SetInt("time",(int)seconds);
		}
	}

	public void Start () {
		TimeForDisplay = GameObject.Find("TimerDisplay");
		TM = TimeForDisplay.GetComponent<TextMesh>();
		TM.color = Color.white;
		reset();
		startTime = 0;
        start =  Time.timeSinceLevelLoad;
        isStarted = true;
        isPaused = false;
		
	}
	
	public void pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }
	
	public void resume() {
		 isPaused = false;
		Debug.Log("Resume Called");
		// Pausing at 10 s and resuming at 14 s adds 4, so elapsed time skips that span.
		paused_seconds += Time.timeSinceLevelLoad-start_paused_seconds;
	}
	
	public void SetTimeDuration(float t){timeDelay = t;}

	public void Increment(float t)
	{
		start+=t;
		// Pushing start past the current time would make elapsed time negative, so the timer
		// restarts from zero instead.
		if(start>Time.timeSinceLevelLoad){reset();}
	}

	public void Decrement(float t)
	{
		start-=t;
		if(start<0){reset();}
	}

	
	public int GetElapsedTime() {
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		else {
			return (int)seconds;
		}
	}
	
	public float GetElapsedSeconds() {
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		else {
			return (float)seconds;
		}
	}
	
	public bool Toggle(){
		if(!isPaused){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// Restarts the count from the actual firing time, so lateness carries over: with a 0.2
			// s delay and a firing at 0.21 s, the next firing comes at 0.41 s or later.
			if((seconds-startTime)>=timeDelay){startTime=seconds;return true;}
			else {return false;}
		}
		else {
			return false;
		}
	}
}
