/*
 * Acts as a touch button. A press inside the sprite's screen rectangle shows texture2. A release
 * shows texture1 again, and a release inside the rectangle raises TouchDown_Click_Event.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	
    public Sprite texture1;
    public Sprite texture2;
    
	SpriteRenderer render ;

	public event System.Action TouchDown_Click_Event;
	void  Start (){
		Screen.orientation = ScreenOrientation.Landscape;
		render = gameObject.GetComponent<SpriteRenderer> ();
	}
	void  Update (){

		// Mouse y is flipped so the origin is top-left, the same space createRect uses.
		Vector2 p = new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y);		


		if (Input.GetMouseButtonDown(0)) {
						if(createRect().Contains(p)){
								render.sprite= texture2;
								
						}
				} else if(Input.GetMouseButtonUp(0)){
						// texture1 is restored on any release, even outside the button.
						render.sprite =texture1;
						if(createRect().Contains(p)){
								if(TouchDown_Click_Event!=null)
									TouchDown_Click_Event();
						}
				}
		
	
	
		}
	
	Rect createRect()
	{

		// The rectangle is centred on the projected position, with the sprite's size scaled by
		// Utils.getX and getY, and its y is flipped to a top-left origin.
		return new Rect(Camera.main.WorldToScreenPoint( transform.position).x - Utils.getX(render.sprite.rect.width) / 2,
		                Screen.height - Camera.main.WorldToScreenPoint( transform.position).y - Utils.getY(render.sprite.rect.height  )/ 2,
		                Utils.getX(render.sprite.rect.width) ,
		                Utils.getY(render.sprite.rect.height) ); 
	}

		
	
}
