/*
 * A plain class that draws an exit confirmation dialog. Its owner must call OnGUI from its own
 * OnGUI on every GUI pass, while Show and Hide switch drawing on and off. The constructor loads
 * the dialog texture and two skins and centers the dialog rect. Each button raises its own event,
 * so both need subscribers before the dialog is shown.
 */
using UnityEngine;

public class ConfirmationExitDialog {
	
	private GUISkin button_yes;
	private GUISkin button_no;
	private Texture2D dialog;
	public bool isShown;
	private Rect rect;

	public delegate void OnClickEvent();
	public event OnClickEvent Exit_Button_Yes_OnClick;
	public event OnClickEvent Exit_Button_No_OnClick;

		public ConfirmationExitDialog () {
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Exit", typeof(Texture2D));
		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));
		 // Centered: the left edge is half the screen width minus half the dialog's width after
		 // Utils.getX, and the top edge is found the same way with heights.
		 rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width)/2, Screen.height / 2 - Utils.getY(dialog.height)/2,
		                   Utils.getX(dialog.width),Utils.getY(dialog.height));

	
	}

	public void Show() {
		isShown = true;
	}

	public void Hide() {
		isShown = false;
	}
	
	public void OnGUI() {
		GUI.depth = 1;
		if(isShown) {	
		GUI.DrawTexture(rect, dialog);
		GUI.skin = button_yes;
		// Button positions are measured from the screen's corner, not from the dialog rect, and
		// both buttons take their size from the Yes skin's background.
		if(GUI.Button(new Rect(Utils.getX(240), Utils.getY(310), Utils.getX(button_yes.button.active.background.width),
		                       Utils.getY(button_yes.button.active.background.height)), "")) {
						Exit_Button_Yes_OnClick();
		                                   }
		GUI.skin = button_no;
		if(GUI.Button(new Rect(Utils.getX(430), Utils.getY(310), Utils.getX(button_yes.button.active.background.width),
		                       Utils.getY(button_yes.button.active.background.height)), "")) {
						
								Exit_Button_No_OnClick();
		                                   }
		 }
	}
}
