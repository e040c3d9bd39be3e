/*
 * Plays the splash sequence: the player animation runs first, and its completion callback spins
 * and shrinks the football. iTween then calls AfteFootball by name when the shrink ends.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour
{
		private GameObject Screenbroken;
		private bool flag;
		public Splash ()
		{
	
		}
		// Use this for initialization
		void Start ()
		{
				Screenbroken = GameObject.Find ("Brokenscreen");
				GameObject.Find ("Sp_Player").GetComponent<tk2dSpriteAnimator> ().Play ();
				GameObject.Find ("Sp_Player").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = complete;
				Screenbroken.SetActive (false);
		}
    
		// Update is called once per frame
		void Update ()
		{

		}

		void complete (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
		{
				iTween.RotateBy (GameObject.Find ("Sp_Football"), iTween.Hash ("amount", new Vector3 (0.0f, 0.0f, 0.5f), "loopType", iTween.LoopType.none, "time", 1.0f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
				// The oncomplete name must match AfteFootball exactly, since iTween looks it up on
				// the given target object.
				iTween.ScaleTo (GameObject.Find ("Sp_Football"), iTween.Hash ("x", 0.5f, "y", 0.5f, "easeType", iTween.EaseType.linear, "time", 1.0f, "oncomplete", "AfteFootball", "oncompletetarget", this.transform.gameObject));
		}

		public IEnumerator AfteFootball ()
		{
				// Shows the broken screen, waits 0.4 s, calls Utils.Forward, and shrinks and
				// bounces the ball to a fixed point; after 1.5 s more it slides the Play and
				// MoreFun buttons into place.
				Screenbroken.SetActive (true);
				yield return new WaitForSeconds (0.4f);
				Utils.Forward ();
				iTween.ScaleTo (GameObject.Find ("Sp_Football"), new Vector2 (0.1f, 0.1f), 1f);
		
				iTween.MoveTo (GameObject.Find ("Sp_Football"), iTween.Hash ("x", 0.7168913f, "y", 2.313130f, "easeType", iTween.EaseType.easeInBounce, "time", 1.0f));

				yield return new WaitForSeconds (1.5f);

				iTween.MoveTo (GameObject.Find ("Play"), new Vector2 (0.135f, 0.5798f), 1f);

				iTween.MoveTo (GameObject.Find ("MoreFun"), new Vector2 (-2.1968f, -1.2026f), 1f);

		}



}
