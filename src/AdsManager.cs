/*
 * On the first Awake in a run, sets up the icon ad strip at screen offset 0,0 with five icons and
 * then the interstitial SDK. Any later Awake only makes the icons visible again.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
	public static bool bAdDataInit = false;

	// Use this for initialization
	void Awake () {
		if (!bAdDataInit) {
			int xPosFix = 0;
			int yPosFix = 0;
			ImobileIconController.AwakeImobileIcon(
				"YOUR_IMOBILE_PUBLISHER_ID",
				"YOUR_IMOBILE_MEDIA_ID",
				"YOUR_IMOBILE_SPOT_ID",
				xPosFix,yPosFix,
				5);

			// The flag is static, so it survives scene loads and later instances take the else
			// branch.
			bAdDataInit = true;
			AdLantis.AdSdk.AdlantisInterstitialNative.initWithPublisherId("YOUR_ADLANTIS_PUBLISHER_ID","AdLantisinitialization");

		} else {
			ImobileIconController.ImobileIconVIewSetting(true);
		}


	}
}
