/*
 * Converts positions on an 800x480 reference layout to screen pixels; getX matches percX, and getY
 * matches percY.
 */
using UnityEngine;

public class Utils  {
     public static float getX(float valX ) {
		float percX = (valX/800)*100;
		return  percX/100f * Screen.width;
	}
	
	public static float getY(float valY ) {
		float percentH = (valY/480)*100;
		return percentH/100f * Screen.height;
	}
	
	/// <summary>
	/// Unlike the others, this needs a Utils instance.
	/// </summary>
	public bool isBackKeyPressed () {
		return Input.GetKeyDown (KeyCode.Escape);
	}
	
	public static float percX(float valX ) {
		float percentW = (valX/800)*100;
		return percentW/100f * Screen.width;
	}
	
	public static float percY(float valY )  {
		float percentH = (valY/480)*100;
		return percentH/100f * Screen.height;
	}
	
}
