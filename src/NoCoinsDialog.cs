/*
 * Tells the player they lack coins and offers two choices, each raised as its own event. Neither
 * button hides the dialog, so it stays visible until the owner calls Hide. It is drawn only when
 * isShown is set and its OnGUI is called from a MonoBehaviour.
 */
using UnityEngine;

public class NoCoinsDialog {


	GUISkin button_morecoins;
	GUISkin button_later;
	
	Texture2D dialog ;
	Texture2D bg_transparent ;
	public bool isShown;
	private Rect rect;
	
	public NoCoinsDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_NoCoins", typeof(Texture2D));
		this.bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));

		this.button_morecoins = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_GetMoreCoins", typeof(GUISkin));
		this.button_later = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Later", typeof(GUISkin));

		this.rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, Screen.height / 2 - Utils.getY (dialog.height) / 2, Utils.getX (dialog.width),
		                      Utils.getY (dialog.height));
	}
	
	public delegate void OnClickEvent();
	
	
	public event OnClickEvent NoCoins_Button_Morecoins_OnClick;
	public event OnClickEvent NoCoins_Button_Later_OnClick;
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
        	// Forces controls on even if the caller left GUI.enabled false, so both buttons stay
        	// clickable; the setting also carries over to any GUI code that runs after this.
        	GUI.enabled=true;
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture (rect, dialog);
			
			GUI.skin = button_morecoins;

			// The more-coins button sits on the right at x 440 and the later button on the left at
			// x 210.
			if (GUI.Button (new Rect (Utils.getX (440),Utils.getY (305), Utils.getX (button_morecoins.button.active.background.width), 
			                          Utils.getY (button_morecoins.button.active.background.height)), "")) {
				NoCoins_Button_Morecoins_OnClick ();
			}
			
			GUI.skin = button_later;

			if (GUI.Button (new Rect (Utils.getX (210),Utils.getY (305), Utils.getX (button_later.button.active.background.width), 
			                          Utils.getY (button_later.button.active.background.height)), "")) {
				NoCoins_Button_Later_OnClick ();
			}
			
		}
	}
}
