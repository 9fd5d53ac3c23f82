/*
 * Asks the player to rate the game, with sure and not-now buttons that raise
 * RateUs_Button_Sure_OnClick and RateUs_Button_Later_OnClick. Neither button hides the dialog, so
 * the handlers decide whether it closes.
 */
using UnityEngine;

public class RateUsDialog 
{
	
	GUISkin button_sure;
	GUISkin button_notNow;

	Texture2D dialog ;
	Texture2D bg_transparent ;
	public bool isShown;
	private Rect rect;
	
	public RateUsDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("RateUS/rate us", typeof(Texture2D));
		this.bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));

		this.button_sure = (GUISkin)Resources.Load ("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
		this.button_notNow = (GUISkin)Resources.Load ("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));

		this.rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, 
		                      Screen.height / 2 - Utils.getY (dialog.height) / 2, 
		                      Utils.getX (dialog.width),
		                      Utils.getY (dialog.height));
	}
	
	public delegate void OnClickEvent();
	
	
	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;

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

			// The transparent texture covers the whole screen under the dialog on every GUI call
			// while the dialog is shown.
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture (rect, dialog);
			
			GUI.skin = button_sure;
			// Sure sits at x 213 and not-now at x 450 on row 310, each sized from its skin's
			// active background texture.
			if (GUI.Button (new Rect (Utils.getX (213), Utils.getY (310), Utils.getX (button_sure.button.active.background.width), 
			                          Utils.getY (button_sure.button.active.background.height)), "")) {
				RateUs_Button_Sure_OnClick ();
			}
			
			GUI.skin = button_notNow;
			if (GUI.Button (new Rect (Utils.getX (450), Utils.getY (310), Utils.getX (button_notNow.button.active.background.width), 
			                          Utils.getY (button_notNow.button.active.background.height)), "")) {
				// The not-now button raises the event named Later.
				RateUs_Button_Later_OnClick ();
			}
			
		}
	}
}
