/*
 * Runs the accessory screen. On Start it shows the ball chosen earlier in its chosen color and
 * resets the flag and sticker to item 0. The flag and sticker handlers store which dialog to open
 * in GameManager, raise b_IsDialogClicked for ASFirstDialog to act on, and hide the four
 * navigation buttons. When the dialog reports a chosen item, addSelectedItem records it in
 * GameManager and swaps the sprite on the matching scene object.
 */
using UnityEngine;

public class Accessories : MonoBehaviour
{
	private static Accessories instance;
	private GameObject BtnFlag;
	private GameObject BtnSticker;
	private GameObject BtnNext;
	private GameObject BtnBack;
	tk2dSprite _SFlag;
	tk2dSprite _SSticker;
	tk2dSprite _SNext;
	private int i_vegItemCounter;

	private Accessories ()
	{
	}

	/// <summary>
	/// Returns the stored instance, creating one only the first time it is read.
	/// </summary>
	public static Accessories Instance { 
		get { 
			if(instance == null)
			{
				instance = new Accessories();
			}
			return instance;
		} 
	}

	void Start ()
	{
		BtnFlag = GameObject.Find("BtnFlag");
		BtnSticker = GameObject.Find("BtnSticker");
		BtnNext = GameObject.Find("BtnFwd");
		BtnBack = GameObject.Find("BtnBack");
		// Runs after the button lookups but does not use them.
		CustomizeAccesoriesStart ();
	}

	void Update ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey (KeyCode.Escape))
			{
			}
		}
	}

	/// <summary>
	/// DisableButtons needs the button references that Start has already found.
	/// </summary>
	private void OnFlagButtonUp() {
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = AppConstants.DIALOG_ITEM_FLAG;
		DisableButtons ();
	}
	
	private void OnStickerButtonUp() {
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = AppConstants.DIALOG_ITEM_STICKER;
		DisableButtons ();
	}


	private void DisableButtons() {
		BtnFlag.SetActive(false);
		BtnSticker.SetActive(false);
		BtnNext.SetActive(false);
		BtnBack.SetActive(false);
	}
	
	public void addSelectedItem (int pItemNumber)
	{
		// s_DialogObjectName still holds the value set when the dialog opened, so it tells a flag
		// from a sticker.
		if (GameManager.Instance.s_DialogObjectName.Equals (AppConstants.DIALOG_ITEM_FLAG)) {
			GameManager.Instance.i_SelectedFlag = pItemNumber;
			GameObject goFlag = GameObject.Find ("A_Flag");
			_SFlag = goFlag.GetComponent<tk2dSprite> ();
			if (_SFlag != null) {
				_SFlag.spriteId = GameManager.Instance.i_SelectedFlag;                
				// Flag sprites here are named "flag_ (n)", unlike the dialog's "flag (n)".
				_SFlag.SetSprite (_SFlag.Collection.GetSpriteIdByName ("flag_ (" + GameManager.Instance.i_SelectedFlag + ")"));
			} else {
			}
		} else if (GameManager.Instance.s_DialogObjectName.Equals (AppConstants.DIALOG_ITEM_STICKER)) {
			GameManager.Instance.i_SelectedSticker = pItemNumber;
			GameObject goSticker = GameObject.Find ("A_Sticker");
			_SSticker = goSticker.GetComponent<tk2dSprite> ();
			if (_SSticker != null) {
				_SSticker.spriteId = GameManager.Instance.i_SelectedSticker;
				// Sticker sprites use "stick_" + n with no parentheses, for example "stick_4".
				_SSticker.SetSprite (_SSticker.Collection.GetSpriteIdByName ("stick_" + GameManager.Instance.i_SelectedSticker));
			} else {
			}
		}
	}

	public void ButtonNext() {
	}

	public void ButtonBack() {
	}
	
	public void CustomizeAccesoriesStart() {
		// Ball 1 shows A_Football_1 and hides the other; any other value shows A_Football_2.
		if(GameManager.Instance.i_SelectedBall == 1) {
			GameObject.Find("A_Football_2").SetActive(false);
			GameObject.Find("A_Football_1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("A_Football_1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("ball_1_ (" + GameManager.Instance.i_SelectedColor + ")"));
		} else {
			GameObject.Find("A_Football_1").SetActive(false);
			GameObject.Find("A_Football_2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("A_Football_2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("ball_2_ (" + GameManager.Instance.i_SelectedColor + ")"));
		}

		// Resetting to 0 shows the "flag_ (0)" and "stick_0" sprites before anything is picked.
		GameManager.Instance.i_SelectedFlag = 0;
		GameManager.Instance.i_SelectedSticker = 0;
		GameObject.Find("A_Flag").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("A_Flag").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("flag_ (" + GameManager.Instance.i_SelectedFlag + ")"));
		GameObject.Find("A_Sticker").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("A_Sticker").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("stick_" + GameManager.Instance.i_SelectedSticker));
	}
}
