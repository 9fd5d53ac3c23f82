/*
 * Shows a level-locked notice over a full-screen transparent backdrop with a single OK button.
 * Pressing it hides the dialog, writes a debug log line and raises sound_click.
 */
using UnityEngine;

public class LevelLockedDialog 
{
	
	GUISkin button_sure;
	
	Texture2D dialog ;
	Texture2D bg_transparent ;
	public bool isShown;
	private Rect rect;

	
	public LevelLockedDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Level_Locked", typeof(Texture2D));
		this.bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
		
		this.button_sure = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));

		
		this.rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, Screen.height / 2 - Utils.getY (dialog.height) / 2, Utils.getX (dialog.width),
		                      Utils.getY (dialog.height));
	}

	public void Show ()
	{
		this.isShown = true; 
	}
	
	public void Hide ()
	{
		this.isShown = false; 
	}
	public event System.Action sound_click;
	public void OnGUI ()
	{
		if (isShown) {
			// The backdrop is drawn first so the dialog texture lands on top of it.
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture (rect, dialog);

			GUI.skin=button_sure;

			if (GUI.Button (new Rect (Utils.getX (325),Utils.getY (310), Utils.getX (button_sure.button.active.background.width), 
			                                                      Utils.getY (button_sure.button.active.background.height)), "")) 
			{
			// Hiding comes before the event, so a handler that calls Show again leaves the dialog
			// visible.
			this.Hide ();
				Debug.Log("HIDE");
				sound_click.Invoke();
					
			}
						
		}
	}
}
