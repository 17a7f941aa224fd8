/*
 * Shows the interstitial ad once, a tenth of a second after the object starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsShowInters : MonoBehaviour {


	IEnumerator  Start () {
		float FirstStopTime = 0.1f;
		yield return new WaitForSeconds(FirstStopTime);

		AdLantis.AdSdk.AdlantisInterstitialNative.Instance.Show();

	}

}
