/*
 * Swaps to a pressed sprite on a mouse press over the object and restores the original on release.
 */
using UnityEngine;

public class buttonChange : MonoBehaviour {

public Sprite btnSelect;
public Sprite btnOrignal;
private SpriteRenderer render;
private Vector2 touchPos; 
	void Start () {
	render = transform.GetComponent<SpriteRenderer>();
	}
	
	
	void Update () {
	if(Input.GetMouseButtonDown(0))
	  {
	    touchPos = new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y);
			if(createRect().Contains(touchPos))
		 {
		  render.sprite = btnSelect;
		 }
	  }
	  
	  if(Input.GetMouseButtonUp(0))
	  {
			// Tests the press position, not the release one.
			if(createRect().Contains(touchPos))
		 {
		  render.sprite = btnOrignal;
		 }
	  }
	}
	
	
	/// <summary>
	/// Sized from the current sprite's pixels scaled from 800x480, with Y flipped to a top-left
	/// origin to match touchPos.
	/// </summary>
	private Rect createRect()
	{
	 return new Rect(Camera.main.WorldToScreenPoint(transform.position).x-(Utils.getX(render.sprite.rect.width)/2),Screen.height-Camera.main.WorldToScreenPoint(transform.position).y-(Utils.getY(render.sprite.rect.height)/2),Utils.getX(render.sprite.rect.width),Utils.getY(render.sprite.rect.height));
	}
}
