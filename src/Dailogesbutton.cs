/*
 * A sprite button hit-tested in screen space through the hcamera camera. A mouse press inside its
 * rect swaps in texture2, and any release restores texture1. Touch_down_click fires only when the
 * release is also inside the rect.
 */
using UnityEngine;

public class Dailogesbutton : MonoBehaviour {

	public Sprite texture1;
	public Sprite texture2;
	public event System.Action Touch_down_click;
	private SpriteRenderer render;
	private Camera hcamera;
	void Start () {
		render = gameObject.GetComponent<SpriteRenderer>();
		 for (int i = 0; i < Camera.allCamerasCount; i++)
			{
					if (Camera.allCameras[i].name == "hcamera")
					{
						hcamera = Camera.allCameras[i];
					}
			}

	}
	
	// Update is called once per frame
	void Update () {
		// The y is flipped so the pointer uses the same top-down origin as the rect from
		// createRect.
		Vector2 pos = new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y);
		if(Input.GetMouseButtonDown(0)){
			if(createRect().Contains(pos))
			{
				Debug.Log("Clicked");
				render.sprite = texture2;
			}
		}
		else if(Input.GetMouseButtonUp(0)){
				render.sprite = texture1;
				if(createRect().Contains(pos) && Touch_down_click != null){
			Touch_down_click();
		}
		

		}}

	/// <summary>
	/// Centered on the camera's screen projection of this object with y flipped. It is sized from
	/// the current sprite's pixel rect, so swapping sprites can change the hit area.
	/// </summary>
	private Rect createRect(){
		return new Rect(hcamera.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width)/2,Screen.height -
		                hcamera.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height)/2,
		                	Utils.getX(render.sprite.rect.width),Utils.getY(render.sprite.rect.height));

	}
}
