using UnityEngine;

public class ButtonEffect : MonoBehaviour {
	public ButtonEffect() {
		
	}

	// Use this for initialization
	void Start () {
		// The button starts tilted to +5 and then ping-pongs to -5 at 45 degrees per second.
		gameObject.transform.Rotate(new Vector3(0.0f, 0.0f, 5.0f));
		iTween.RotateTo(gameObject, iTween.Hash("z", -5.0f, "loopType", iTween.LoopType.pingPong, "speed", 45.0f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
