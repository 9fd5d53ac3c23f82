/*
 * Shows a not-enough-coins notice over a transparent backdrop. Its centred OK button only hides
 * the dialog and raises no event, so callers learn of the dismissal only by reading isShown.
 */
using UnityEngine;

public class NotEnoughCoinsDialog 

{

	GUISkin button_ok;
	
	Texture2D dialog ;
	Texture2D bg_transparent ;
	public bool isShown;
	private Rect rect;
	
	public NotEnoughCoinsDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Not_Enough_Coins", typeof(Texture2D));
		this.bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
		
		this.button_ok = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
		
		
		this.rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, 
		                      Screen.height / 2 - Utils.getY (dialog.height) / 2, 
		                      Utils.getX (dialog.width),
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
	
	public void OnGUI ()
	{
		if (isShown) {
			
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture (rect, dialog);
			
			GUI.skin = button_ok;
			// The x centres the button on the screen using half its width, unlike the fixed
			// positions used in the two-button dialogs.
			if(GUI.Button(new Rect(Screen.width/2-Utils.getX (button_ok.button.active.background.width)/2,Utils.getY (305), 
			                       Utils.getX (button_ok.button.active.background.width), Utils.getY (button_ok.button.active.background.height)),"")){
				Hide();
			}
			
			
		}
	}
}
