/*
 * Makes a swatch sprite clickable by hit-testing the mouse against the sprite's screen rectangle
 * each frame.
 */
using UnityEngine;

/// <summary>
/// Press fires the plain event, and release fires the int event carrying itemNumber.
/// </summary>
public class ColorSelectionDlgButton : MonoBehaviour {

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
		// Screen y is flipped to a top-left origin to match the Rect built in createRect.
		Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if(Input.GetMouseButtonDown(0)) {
			// A press and a release inside the rectangle fire both events, on separate frames.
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
		// The rectangle is centred on the object's screen point; its size comes from the sprite
		// bounds times 100, passed through Utils.getX and Utils.getY.
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(sprite.GetBounds().size.x*100)/2,Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(sprite.GetBounds().size.y*100)/2,Utils.getX(sprite.GetBounds().size.x*100),Utils.getY(sprite.GetBounds().size.y*100));
	}
	
}
