/*
 * Asks the player to confirm unlocking a car, raising UnlockCar_Yes_OnClick or
 * UnlockCar_No_OnClick from its two buttons. Show and Hide only toggle isShown, and the buttons
 * leave it unchanged, so the handlers must call Hide to close the dialog.
 */
using UnityEngine;

public class UnlockCarDialog 
{
	
	GUISkin button_yes;
	GUISkin button_no;
	
	Texture2D dialog ;
	Texture2D bg_transparent ;
	public bool isShown;
	private Rect rect;
	
	public UnlockCarDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Unlock", typeof(Texture2D));
		this.bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
		
		this.button_yes = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
		this.button_no = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_No", typeof(GUISkin));

		// The textures and rect are set once here, so the screen size at construction decides
		// where the dialog sits.
		this.rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, 
		                      Screen.height / 2 - Utils.getY (dialog.height) / 2, 
		                      Utils.getX (dialog.width),
		                      Utils.getY (dialog.height));
	}
	
	public delegate void OnClickEvent();
	
	
	public event OnClickEvent UnlockCar_Yes_OnClick;
	public event OnClickEvent UnlockCar_No_OnClick;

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
			
			GUI.skin = button_yes;
			// Yes is on the right at x 450 and no on the left at x 240, the reverse of the order
			// they are drawn in this method.
			if (GUI.Button (new Rect (Utils.getX (450), Utils.getY (305), Utils.getX (button_yes.button.active.background.width), 
			                          Utils.getY (button_yes.button.active.background.height)), "")) {
				UnlockCar_Yes_OnClick ();
			}
			
			GUI.skin = button_no;
			if (GUI.Button (new Rect (Utils.getX (240), Utils.getY (305), Utils.getX (button_no.button.active.background.width), 
			                          Utils.getY (button_no.button.active.background.height)), "")) {
				UnlockCar_No_OnClick ();
			}
		}
	}
}
