using UnityEngine;

/// <summary>
/// Holds shared string constants; the two dialog values are compared against
/// GameManager.s_DialogObjectName.
/// </summary>
public class AppConstants : MonoBehaviour
{
		public const string DIALOG_ITEM_FLAG = "flag";
		public const string DIALOG_ITEM_STICKER = "sticker";
		public const string REMOVEADS_LOCKED = "REMOVEADS_LOCKED";
		public const string IS_FIRST_TIME = "IS_FIRST_TIME";
}
