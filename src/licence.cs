/*
 * Shows a reward dialog over a transparent backdrop with one OK button that raises On_Ok_Click;
 * the owner must call hide to close it.
 */
using UnityEngine;
public class licence 
	{
	public bool ishow ;
	Texture2D dailogue , transparent ,approved ;
	Rect rec ;
	GUISkin ok ;

	public licence()
		{
		dailogue = (Texture2D)Resources.Load ("rewards/learner",typeof(Texture2D));
		transparent  = (Texture2D)Resources.Load ("bg_transparent",typeof(Texture2D));
		approved = (Texture2D) Resources.Load ("rewards/approved",typeof(Texture2D));
		// Loaded without a type argument, so the cast depends on the asset at this path being a
		// GUISkin.
		ok = (GUISkin)Resources.Load ("GUISkins/License_button");
		
		}
	public event System.Action On_Ok_Click;
	public void show ()
		{
		ishow = true ;
		}

	public void hide ()
		{
		ishow =false ;
		}
	public void OnGUI ()
		{
		if (ishow)
			{
			 // Recomputed on every GUI call, unlike the other dialogs, so the dialog re-centres if
			 // the screen size changes.
			 rec = new Rect (Screen.width / 2 - Utils.getX (dailogue.width) / 2,
			                Screen.height / 2 - Utils.getY (dailogue.height) / 2,
			                Utils.getX (dailogue.width),
			                Utils.getY (dailogue.height));

			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),transparent);
			GUI.DrawTexture(rec,dailogue);
				GUI.skin =ok ;
			if (GUI.Button (new Rect (Utils.getX (240), Utils.getY (285), Utils.getX (ok.button.active.background.width),
			                          Utils.getY (ok.button.active.background.height)),""))
				{
				On_Ok_Click();
				}
			}
		}
	}
