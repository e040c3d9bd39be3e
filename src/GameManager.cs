using UnityEngine;

/// <summary>
/// Holds what one screen hands on to the next. The one instance is made on first use and lasts
/// across level loads.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager instance;
	public bool b_IsDialogClicked;
	public string s_DialogObjectName;
	public int i_SelectedBall;
	public int i_SelectedColor;
	public int i_SelectedFlag;
	public int i_SelectedSticker;
	public int i_SceneNo;

	private GameManager ()
	{
	}

	public static GameManager Instance { 
		get { 
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		} 
	}
}
