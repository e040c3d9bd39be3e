/*
 * Store screen script: it logs when it starts, and backButton returns to the scene whose build
 * index is stored in GameManager.i_SceneNo.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

public class SSTouchScript : MonoBehaviour {
	private GameObject bgSoundObject;
	
	private float speed = 10.0f;
	private bool isDragble = true;
	
	// Use this for initialization
	void Start () {
		Debug.Log("Store Touch script ..!");
	}

	public void backButton() {
		Debug.Log("Back button called ..! ");
		// i_SceneNo is read at click time, so the scene that last stored it is the one reopened.
		Application.LoadLevel (GameManager.Instance.i_SceneNo);
	}
	
#region BUTTON LISTENERS

	public void Buy_All_ButtonClick() {

	}
	
	public void Buy_Cream_ButtonClick() {

	}
	
	public void Buy_Fruit_ButtonClick() {

	}
	
	public void Buy_Sprinkle_ButtonClick() {
		
	}
	
	public void Buy_Topping_ButtonClick() {

	}
	
	public void Buy_Flavor_ButtonClick() {

	}
#endregion
}
