using UnityEngine;

public class ColorSelectionMainScript : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		// Raises the dialog request so ColorSelectionDialog builds its grid on its next Update.
		GameManager.Instance.b_IsDialogClicked = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android)
		{
			// GetKeyDown is true only on the frame the key goes down, so a held key loads once.
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				Application.LoadLevel(6);
			}
		}
	}


	public void addSelectedItem(int pItemNumber) {
		GameManager.Instance.i_SelectedColor = pItemNumber;
	}
	
}
