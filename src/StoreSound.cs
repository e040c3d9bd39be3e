using UnityEngine;

public class StoreSound : MonoBehaviour {
	private GameObject BgSound;

	public StoreSound() {
		
	}

	// Use this for initialization
	void Start () {
		BgSound = GameObject.Find ("StoreSound");
		// Store music plays only when the store is entered with i_SceneNo equal to 1.
		if (GameManager.Instance.i_SceneNo == 1) {
						Debug.Log ("HERE");
						BgSound.audio.Play ();
				}

	}

	public void CrossButtonUp()
	{
			// Returns to the scene stored in i_SceneNo.
			Application.LoadLevel (GameManager.Instance.i_SceneNo);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
