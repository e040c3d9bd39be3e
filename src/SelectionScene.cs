/*
 * Handles the ball selection screen. The roller and handle methods spin scene objects, and the two
 * selection methods play a button animation and record ball 1 or 2 in GameManager.i_SelectedBall,
 * which later scenes read to choose sprites.
 */
using UnityEngine;

public class SelectionScene : MonoBehaviour
{

		public SelectionScene ()
		{

		}
		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void RollerFirstUp ()
		{
				// iTween treats amount as whole turns, so 0.5 on z gives half a turn over one
				// second, ignoring the time scale.
				iTween.RotateBy (GameObject.Find ("Ss_RollerOne"), iTween.Hash ("amount", new Vector3 (0.0f, 0.0f, 0.5f), "loopType", iTween.LoopType.none, "time", 1.0f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		}

		void RollerSecondUp ()
		{
				
				iTween.RotateBy (GameObject.Find ("Ss_RollerTwo"), iTween.Hash ("amount", new Vector3 (0.0f, 0.0f, 0.5f), "loopType", iTween.LoopType.none, "time", 1.0f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		}

		void HandleUp ()
		{
				iTween.RotateBy (GameObject.Find ("Ss_Wal"), iTween.Hash ("amount", new Vector3 (0.0f, 0.0f, 0.5f), "loopType", iTween.LoopType.none, "time", 1.0f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		}

		void FirstSelected ()
		{
				GameObject.Find ("Ss_BtnOneBg").GetComponent<tk2dSpriteAnimator> ().Play ();
				GameManager.Instance.i_SelectedBall = 1;
		}

		void SecondSelected ()
		{
				GameObject.Find ("Ss_BtnTwoBg").GetComponent<tk2dSpriteAnimator> ().Play ();
				GameManager.Instance.i_SelectedBall = 2;
		}

}
