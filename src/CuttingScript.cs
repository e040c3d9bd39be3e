/*
 * Prepares the cutting scene: the leather particles get sorting order 10 on layer "New Layer 2",
 * and only the football matching GameManager.i_SelectedBall stays active.
 */
using UnityEngine;

public class CuttingScript : MonoBehaviour {

	private GameObject Mask;
	// Use this for initialization
	void Start () {
		GameObject.Find("LeatherParticle").GetComponent<ParticleSystem>().renderer.sortingOrder = 10;
		GameObject.Find("LeatherParticle").GetComponent<ParticleSystem>().renderer.sortingLayerName = "New Layer 2";
		if(GameManager.Instance.i_SelectedBall == 1) {
			GameObject.Find("FootballSecond").SetActive(false);
		} else {
			GameObject.Find("FootballFirst").SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
