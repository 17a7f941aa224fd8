/*
 * Wraps the icon ad plugin. The first call registers the spot, starts it, shows the icons at the
 * given position and stores the returned view id in a static field. The visibility setter toggles
 * that stored view.
 */
using UnityEngine;

public class ImobileIconController : MonoBehaviour {
	private static int mImobileIconID;

	public static void AwakeImobileIcon (string publisherId, string mediaid, string spotid, int left, int top, int iconNumber) {
		//アイコンが1つもない時は、挿入する処理を入れる

		if(mImobileIconID == 0){
			IMobileSdkAdsUnityPlugin.registerInline (publisherId, mediaid, spotid);

			IMobileSdkAdsUnityPlugin.start(spotid);

			IMobileIconParams iconParam = new IMobileIconParams();
			// アイコンを表示する数
			iconParam.iconNumber = iconNumber;
			// アイコン下部にタイトルを表示する場合はtrue
			iconParam.iconTitleEnable = false;
			mImobileIconID = IMobileSdkAdsUnityPlugin.show(spotid, IMobileSdkAdsUnityPlugin.AdType.AT_ICON, left, top, iconParam);
		}
	}

	public static void ImobileIconVIewSetting(bool enable)
	{
		IMobileSdkAdsUnityPlugin.setVisibility(mImobileIconID, enable);
	}
}
