/*
 * Draws the pause dialog in immediate-mode GUI with three buttons and raises one event per button.
 * It never hides itself, so the handlers or the owner must call Hide. OnGUI draws nothing until
 * Show sets isShown, and because this class is not a MonoBehaviour, its OnGUI must be forwarded
 * from one.
 */
using UnityEngine;

 
public class GamePauseDialog 
{
	
	GUISkin button_restart;
	GUISkin button_mainmenu;
	GUISkin button_resume;
	Texture2D dialog;
	public bool isShown;
	private Rect rect;
	
	public GamePauseDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Pause", typeof(Texture2D));
		this.button_restart = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
		this.button_mainmenu = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		this.button_resume = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Resume", typeof(GUISkin));

		// Centred using the screen size at construction time, so later resolution changes do not
		// move it.
		this.rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, 
		                      Screen.height / 2 - Utils.getY (dialog.height) / 2 , 
		                      Utils.getX (dialog.width),
		                      Utils.getY (dialog.height));

	}
	
	public delegate void OnClickEvent();
	
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Resume_OnClick;
	
	public void Show ()
    {
		this.isShown = true; 
    }
	
	public void Hide ()
    {
		this.isShown = false; 
    }
	public void OnGUI ()
	{
		if (isShown) {
			
			GUI.DrawTexture (rect, dialog);

			// GUI.skin is replaced before each button, so each button takes its look, and through
			// its active background its size, from its own skin.
			GUI.skin = button_mainmenu;
			// The buttons share row y 270 at x 195, 330 and 465 for main menu, restart and resume.
			if (GUI.Button (new Rect (Utils.getX (195), Utils.getY (270), 
                                          Utils.getX (button_mainmenu.button.active.background.width), 
                                          Utils.getY (button_mainmenu.button.active.background.height)), "")) {
					Button_MainMenu_OnClick ();
			}
			
			GUI.skin = button_restart;
			if (GUI.Button (new Rect (Utils.getX (330), Utils.getY (270), 
                                          Utils.getX (button_restart.button.active.background.width), 
                                          Utils.getY (button_restart.button.active.background.height)), "")) {
					Button_Restart_OnClick ();
			}
			
			GUI.skin = button_resume;
			if (GUI.Button (new Rect (Utils.getX (465), Utils.getY (270), 
                                          Utils.getX (button_resume.button.active.background.width), 
                                          Utils.getY (button_resume.button.active.background.height)), "")) {
					Button_Resume_OnClick ();
			}

		}
	}
}
