/*
 * Locks the screen to landscape and, at start, stretches the object's local X scale and X position
 * by the screen aspect ratio over 800:480. MultiScaleX applies the same position factor to any
 * object it is given.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
	public float x;
	public float y;
    private SpriteRenderer render;
  void Start () {
    Screen.orientation = ScreenOrientation.LandscapeLeft;
    render = gameObject.GetComponent<SpriteRenderer> ();
    float width = Screen.width;
    float height = Screen.height;
    
    float mainX = this.transform.localScale.x;
    float newX = ((mainX * 480f) / 800f) * (width / height);

    transform.localScale = new Vector3(newX, transform.localScale.y, transform.localScale.z);

    float newXpos = (transform.localPosition.x * 480f) / 800f * width / height;
    transform.localPosition = new Vector3(newXpos, transform.localPosition.y, transform.localPosition.z);
  }
	
	
	/// <summary>
	/// Calling this twice on one object applies the factor twice.
	/// </summary>
	public static void MultiScaleX(GameObject obj)
	{
		float newXpos = (obj.transform.localPosition.x * 480f) / 800f * Screen.width / Screen.height;
		obj.transform.localPosition = new Vector3(newXpos, obj.transform.localPosition.y, obj.transform.localPosition.z);
}
}
