/*
 * Draws a life box icon on the GUI and, once Animate is called, flashes it between two textures.
 * Animate spawns a timer from a prefab with a 0.2 s period. Each time that timer fires, Update
 * swaps the textures and counts rounds. When the count passes the requested number, it restores
 * the first texture and destroys the timer. SetActive hides the icon and halts the swapping.
 */
using UnityEngine;

public class SpritesheetAnimation : MonoBehaviour 
{
	private Texture2D texture1;
	private Texture2D texture2;
	private Texture2D mainTexture;
	private Timer timer;
	private int index;
	private GameObject timeGameObject;
	private int totalAnimationRounds;
	private int currentAnimationRound;
	private bool start = false;
	private bool isActive = true; 

	void Start () 
	{
		texture1 = (Texture2D)Resources.Load("GamePlay/life box",typeof(Texture2D));
		texture2 = (Texture2D)Resources.Load("GamePlay/life box2",typeof(Texture2D));
		mainTexture = texture1;
		start = false;
	}

	public void SetActive(bool isActive_){ isActive = isActive_;}
	
	public bool IsActive(){return isActive;}

	public void Animate(int animation_round, GameObject prefab_timer)
	{
		totalAnimationRounds = animation_round;
		timeGameObject = (GameObject)Instantiate(prefab_timer,Vector3.zero,Quaternion.identity);
		timer = (Timer)timeGameObject.GetComponent("Timer");
		timer.SetTimeDuration(0.2f);
		index = 0;
		currentAnimationRound = 0;
		start = true;
	}
	void Update () 
	{
		if(timer!=null && isActive && timer.Toggle())
		{
			if(index == 0)
			{
				index = 1;
				mainTexture = texture2;
				currentAnimationRound++;
			}
			else
			{
				index = 0;
				mainTexture = texture1;
			}
			// With animation_round 3 this is reached on the seventh swap, about 1.4 s in; once the
			// timer object is destroyed, timer compares equal to null and Update stops swapping.
			if(currentAnimationRound>totalAnimationRounds)
			{
				start = false;
				mainTexture = texture1;
				Destroy(timeGameObject);
			}
		}
	}

	void OnGUI () 
	{
		if(isActive)
		{
			GUI.depth = 2;
			// Sizes are given on an 800x480 layout, so on a 1600-wide screen x 580 maps to 1160
			// pixels. A GUI.depth of 2 draws behind GUI with lower depth.
			GUI.DrawTexture(new Rect(getX (580), getY (55), getX (101), getY (37)),mainTexture);
		}
	}
		
	private float getX(float valX ) 
	{
		float percX = (valX/800)*100;
		return  percX/100f * Screen.width;
	}
	
	private float getY(float valY ) 
	{
		float percentH = (valY/480)*100;
		return percentH/100f * Screen.height;
	}
}
