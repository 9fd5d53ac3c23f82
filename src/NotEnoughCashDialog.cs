/*
 * Shows a not-enough-cash notice whose OK button hides the dialog and then raises
 * NoCash_Button_Ok_OnClick.
 */
using UnityEngine;

public class NotEnoughCashDialog 
{
	
	GUISkin button_sure;

	Texture2D dialog ;
	Texture2D bg_transparent ;

	public bool isShown;
	private Rect rect;

	
	public NotEnoughCashDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Not_Enough_Cash", typeof(Texture2D));
		this.bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
		
		this.button_sure = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));


		this.rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2,
		                      Screen.height / 2 - Utils.getY (dialog.height) / 2,
		                      Utils.getX (dialog.width),
		                      Utils.getY (dialog.height));
	}
	
	public delegate void OnClickEvent();

	
	public event OnClickEvent NoCash_Button_Ok_OnClick;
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

			GUI.skin=button_sure;
			// Centres the button horizontally: on a 1280-wide screen with a button 200 wide after
			// Utils.getX, x is 640 minus 100, which is 540.
			float xposition=Screen.width/2-(Utils.getX (button_sure.button.active.background.width)/2);

			if(GUI.Button(new Rect(xposition,Utils.getY (290), Utils.getX (button_sure.button.active.background.width), 
			                       Utils.getY (button_sure.button.active.background.height)),""))
			{
				// Hide runs before the event, so a handler can show this or another dialog without
				// it being cleared afterwards.
				Hide();
				NoCash_Button_Ok_OnClick();
			}
			
			
		}
	}
}
