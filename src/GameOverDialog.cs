/*
 * Draws the end-of-level dialog with Unity's immediate-mode GUI and reports button presses through
 * events. Show picks the dialog texture and two flags from a result code. OnGUI then uses those
 * flags to choose which buttons appear and where, and prints stats read from PlayerPrefs for the
 * current level; it must be called from an owning MonoBehaviour's OnGUI. Hide only clears isShown,
 * so the texture and flags from the last Show stay in place.
 */
using UnityEngine;

public class GameOverDialog 
{
	
	GUISkin button_restart;
	GUISkin button_mainmenu;
	GUISkin button_next;
	GUISkin Button_Restart_onpause;
	Texture2D dialog;
	Texture2D caption;
	public bool isShown;
	/// <summary>
	/// True for codes 0 and 2, which moves the restart button and drops the next button and the
	/// level label.
	/// </summary>
	bool isGameOverWithCrash ;
	private Rect rect;
	Texture2D animation;
	int crash;
	/// <summary>
	/// Only Show with code 1 sets this, and nothing shown here sets it back to false.
	/// </summary>
	bool isComplete = false ;
	
	public GameOverDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Game Over/gameover dialog", typeof(Texture2D));
		this.button_restart = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Restart_ontimeup", typeof(GUISkin));
		this.button_mainmenu = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Menu_comp", typeof(GUISkin));
		this.button_next = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Next", typeof(GUISkin));

		this.Button_Restart_onpause = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Restart_onpause", typeof(GUISkin));

		// Centred on the screen from the constructor's texture, raised by 20 and made 50 taller.
		// Show swaps textures without recomputing this, so every variant is drawn into the same
		// box.
		this.rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, 
		                      Screen.height / 2 - Utils.getY (dialog.height) / 2 - 20, 
		                      Utils.getX (dialog.width),
		                      Utils.getY (dialog.height) + 50);

		button_next.label.fontSize = (int)Utils.getX (38);

	}
	
	public delegate void OnClickEvent();
	
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Next_OnClick;
	
	/// <summary>
	/// Code 0 loads the game over texture, 1 the completed texture and sets isComplete, and 2 the
	/// time-up texture; 0 and 2 count as a crash. Any other value clears the crash flag and keeps
	/// the previous texture.
	/// </summary>
	public void Show (int crash)
	{
		this.isShown = true; 
		if(crash==0 ||crash==2 ){
			isGameOverWithCrash=true;
		}else{
			isGameOverWithCrash=false;}
		if (crash == 0) {
			this.dialog = (Texture2D)Resources.Load ("Game Over/gameover dialog", typeof(Texture2D));
		} else if (crash == 1) {
			this.dialog = (Texture2D)Resources.Load ("Game Over/gamecomplete dialog", typeof(Texture2D));
			isComplete = true ;
						
		} else if (crash == 2) {
			this.dialog = (Texture2D)Resources.Load ("Game Over/timeup dialog", typeof(Texture2D));
		}
		
		
	}
	
	public void Hide ()
	{
		this.isShown = false; 
	}


	public void Update ()
	{

	}
	
	public void OnGUI ()
	{
		if (isShown) {

			GUI.DrawTexture (rect, dialog);
			
			float position_next = Utils.getX(300) ;
			
			if (!isGameOverWithCrash){
				
				for (int i = 0; i < 3; i++) {
					position_next += Utils.getX(70) ;
				}

				position_next = Utils.getX(300);
				for (int i = 0; i < 3; i++) {
					position_next += Utils.getX(70) ;
				}
				
				GUI.skin=button_next;
				button_next.label.fontSize=(int)Utils.getX(35);

				// Shows the level number as loadedLevel minus 3, so scene index 5 prints 2.
				GUI.Label (new Rect(Utils.getX (505) ,rect.y+Utils.getY (25),Utils.getX (50),Utils.getY (197)),
				           (Application.loadedLevel-3)+"");
			}
			
			// The main menu button sits at x 205 normally and at x 195 after a completed level.
			if (!isComplete){

					GUI.skin = button_mainmenu;
				if (GUI.Button (new Rect (Utils.getX (205), Utils.getY (340), 
						                      Utils.getX (button_mainmenu.button.active.background.width), 
						                      Utils.getY (button_mainmenu.button.active.background.height)), "")) {
						Button_MainMenu_OnClick ();
					}
			}
				
			if (isComplete) {
					GUI.skin = button_mainmenu;
				if (GUI.Button (new Rect (Utils.getX (195), Utils.getY (340), 
						                      Utils.getX (button_mainmenu.button.active.background.width), 
						                      Utils.getY (button_mainmenu.button.active.background.height)), "")) {
						Button_MainMenu_OnClick ();
					}
			}
			
			// pos is the x the restart button is placed from: 490 after a crash, 335 when a next
			// button shares the row, and 485 from scene index 23 on, where no next button is
			// drawn.
			float pos = 490;
			if (isGameOverWithCrash)

				pos = Utils.getX (490);
			else {
				pos = Utils.getX (335);
				if (Application.loadedLevel<23) {
				
					GUI.skin=button_next;
					if(GUI.Button(new Rect(Utils.getX(478),Utils.getY(340),
					                       Utils.getX(button_next.button.active.background.width), 
					                       Utils.getY(button_next.button.active.background.height)),""))
					{
						Button_Next_OnClick();	
					}
				}else{
					pos = Utils.getX (485);
				}
			}	
			
			// Completed levels use the pause restart skin at pos; other results use the time-up
			// skin 25 to the left of pos.
			if (isComplete) {
				GUI.skin = Button_Restart_onpause;
				if (GUI.Button (new Rect (pos + Utils.getX(-0.1f), Utils.getY (340), 
						                      Utils.getX (Button_Restart_onpause.button.active.background.width), 
						                      Utils.getY (Button_Restart_onpause.button.active.background.height)), "")) {
						Button_Restart_OnClick ();
					}
				}
				
				if (!isComplete) {
					GUI.skin = button_restart;
					if (GUI.Button (new Rect (pos - Utils.getX(25), Utils.getY (340), 
						                      Utils.getX (button_restart.button.active.background.width), 
						                      Utils.getY (button_restart.button.active.background.height)), "")) {
						Button_Restart_OnClick ();
					}
				}
			
			button_restart.label.fontSize = (int)Utils.getY (15);

			// Stat keys use loadedLevel minus 4, so scene index 5 reads cash_level1 and
			// coins_level1, while time is one shared key.
			GUI.Label (new Rect(Utils.getX (380), Utils.getY(140), Utils.getX (200), Utils.getY(100)), 
			           PlayerPrefs.GetInt ("cash_level"+(Application.loadedLevel-4))+"");
			GUI.Label (new Rect(Utils.getX (380), Utils.getY(185), Utils.getY (200), Utils.getY(100)), 
			           PlayerPrefs.GetInt ("coins_level"+(Application.loadedLevel-4))+"");
			GUI.Label (new Rect(Utils.getX (380), Utils.getY(240), Utils.getX (200), Utils.getY(100)), 
			           PlayerPrefs.GetInt ("time")+"");
			
		}
	}
}
