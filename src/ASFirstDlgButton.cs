/*
 * Turns a tk2d sprite into a tap target by testing the mouse against the sprite's on-screen
 * rectangle each frame and raising one of two events.
 */
using UnityEngine;

public class ASFirstDlgButton : MonoBehaviour {

	tk2dSprite sprite;

	public int itemNumber;
	public Sprite texture1;
	public Sprite texture2;
	
	GameObject obj;
	MeshRenderer render;

	iTween.EaseType easeType;
	float speed = 10.0f;
	public event System.Action<int> TouchDown_Click_Event_with_int_params;
	public event System.Action TouchDown_Click_Event;
	
	
	void Start () {
		sprite = GetComponent<tk2dSprite>();
	}
	
	void Update () {
		// Mouse y is flipped so the point uses the same top-left origin as the Rect from
		// createRect.
		Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		// The plain event fires on press, and the int event carrying itemNumber fires on
		// release.
		if(Input.GetMouseButtonDown(0)) {
			if (createRect().Contains(p)) {
				if(TouchDown_Click_Event != null)
				{
					TouchDown_Click_Event();
				}
			} 
		} else if(Input.GetMouseButtonUp(0)) {
			if (createRect().Contains(p)) {
				if(TouchDown_Click_Event_with_int_params != null)
				{
					TouchDown_Click_Event_with_int_params(itemNumber);
				}
			}
		}
	}

	Rect createRect() {
		// Centres the rectangle on the object's screen position; width and height come from the
		// sprite bounds times 100, passed through Utils.getX and Utils.getY.
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(sprite.GetBounds().size.x*100)/2,Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(sprite.GetBounds().size.y*100)/2,Utils.getX(sprite.GetBounds().size.x*100),Utils.getY(sprite.GetBounds().size.y*100));
	}

}
