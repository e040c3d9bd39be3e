using UnityEngine;

/// <summary>
/// Empty component whose Start and Update do nothing.
/// </summary>
public class MainObjectScript : MonoBehaviour {

	public MainObjectScript() {
		
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
