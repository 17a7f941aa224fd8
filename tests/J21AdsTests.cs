/*
 * Checks the ad plugins against the game's scenes. It covers an icon registered once at start and
 * shown or hidden per scene, and an interstitial that AdsShowInters fires after a short delay. It
 * also covers which back, menu, home, pause and quit events count toward the Adfurikun and Aid
 * counters.
 */
using AdLantis.AdSdk;
using UnityEngine;
using Xunit;

public class J21AdsTests
{
	[Fact]
	public void J21_IconsRegisteredOnce_ShownInTheNextScene_HiddenInARoom()
	{
		// These registries and counters are static, so each test clears them or notes their value
		// before Game.Start, to count only its own calls.
		IMobileSdkAdsUnityPlugin.Icons.Clear();
		AdlantisInterstitialNative.PublisherId = null;
		Game.Start();
		// Assert.Single returns the one registered entry, and its key is the id the log must
		// mention later.
		int id = Assert.Single(IMobileSdkAdsUnityPlugin.Icons).Key;
		Assert.True(IMobileSdkAdsUnityPlugin.Icons[id]);
		Assert.Equal("YOUR_ADLANTIS_PUBLISHER_ID", AdlantisInterstitialNative.PublisherId);
		string o = Game.Play("tap StageSelect", "wait 0.1");
		Assert.Contains("i-mobile setVisibility " + id + " True", o);
		Assert.DoesNotContain("i-mobile register", o);
		Game.Play("tap OpenButton(Clone) 1", "wait 0.1");
		Assert.Single(IMobileSdkAdsUnityPlugin.Icons);
		Assert.False(IMobileSdkAdsUnityPlugin.Icons[id]);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J21_InterstitialAfterAdsShowIntersStarts()
	{
		Game.Start();
		// The count is noted rather than reset and compared at 0.05 and 0.15 seconds, to bound
		// when the interstitial fires.
		int n = AdlantisInterstitialNative.Shown;
		Build.Obj("AdsShowInters").AddComponent<AdsShowInters>();
		Game.Play("wait 0.05");
		Assert.Equal(n, AdlantisInterstitialNative.Shown);
		Assert.Contains("AdLantis interstitial", Game.Play("wait 0.1"));
		Assert.Equal(n + 1, AdlantisInterstitialNative.Shown);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J21_BackKeyShowsAdfurikun_InARoomAidAlsoOnPauseAndQuit()
	{
		Game.Start();
		AdfurikunUtility.InterstitialsShown = 0;
		Aid.DialogsShown = 0;
		// Escape in the title counts toward the Adfurikun interstitials, and Menu in stage select
		// adds the second; the Aid counter moves only once a room is open.
		Assert.Contains("Adfurikun interstitial", Game.Play("key Escape", "pause"));
		Game.Play("tap StageSelect", "wait 0.1", "key Menu");
		Assert.Equal(2, AdfurikunUtility.InterstitialsShown);
		Assert.Equal(0, Aid.DialogsShown);
		Game.Play("tap OpenButton(Clone) 1", "wait 0.1", "key Home");
		Assert.Equal(1, Aid.DialogsShown);
		Game.Play("pause", "quit");
		Assert.Equal(3, Aid.DialogsShown);
		Assert.Equal(2, AdfurikunUtility.InterstitialsShown);
		Assert.Empty(Host.Errors);
	}
}
