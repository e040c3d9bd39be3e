using UnityEngine;

/// <summary>
/// Turns lengths in design pixels (a 960x640 screen, 100 pixels a world unit) into screen pixels,
/// and plays the shared sounds.
/// </summary>
public class Utils
{
	public static float getX (float x) {
		return x * Screen.width / 960f;
	}

	public static float getY (float y) {
		return y * Screen.height / 640f;
	}

	public static void Forward () {
		GameObject.Find ("Forward").audio.Play ();
	}
}
