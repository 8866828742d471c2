/*
 * On start, initializes Unity Ads with test mode on, then a coroutine checks once per frame until
 * an ad is ready and shows it a single time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class SimpleAdScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", true);
		StartCoroutine (ShowAdWhenReady ());
	}
	IEnumerator ShowAdWhenReady() {
		while (!Advertisement.isReady ())
					yield return null;
		
		Advertisement.Show ();
	}
}
