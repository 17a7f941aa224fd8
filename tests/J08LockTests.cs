/*
 * Plays room 2's exit both ways, by the number code and by the key, then through the door and the
 * clear screen on to room 3. The steps rely on timing: waits are sized to land mid-animation or
 * after it. Rm.Input shows when taps are blocked. The second test also checks that clearing a
 * lower room does not lower the stored progress.
 */
using AdLantis.AdSdk;
using UnityEngine;
using Xunit;

public class J08LockTests
{
	[Fact]
	public void J08_TheCodeOpensTheDoorAndTheClearScreenLeadsOn()
	{
		Rm.Enter(2);
		// Down from 0 wraps the first digit to 9. One Up below brings it back to 0.
		Game.Play("tap ArrowLeft", "tap LockPanel", "tap Numbre1_Down");
		Assert.Equal("panelnumber9", Rm.Sp("Numbre1_UP"));
		Game.Play("tap Numbre1_UP", "tap Numbre2_UP", "tap Numbre2_UP", "tap Numbre4_UP");
		Assert.Equal("panelnumber0", Rm.Sp("Numbre1_UP"));
		Assert.Equal("stg00_bg1_zoom_panel2", Rm.Sp("Lamp"));
		Game.Play("tap Numbre4_UP", "tap Numbre4_UP");   // 0,2,0,2 lights the lamp and freezes the digits
		Assert.Equal("stg00_bg1_zoom_panel3", Rm.Sp("Lamp"));
		Assert.Equal("stg00_bg1_panel2", Rm.Sp("LockPanel"));
		Assert.Equal("panelnumber2", Rm.Sp("Numbre4_UP"));
		// Taps on the view are refused while the door slides. After 0.25 s its x lies between -40
		// and -90, so it is mid-slide.
		Assert.Contains("not tappable View1", Game.Play("tap ArrowLeft", "tap View1", "tap Door", "wait 0.25"));
		float x = Game.Find("Door").transform.localPosition.x;
		Assert.True(x < -40 && x > -90, "door half way: " + x);
		Assert.Contains("not tappable View1", Game.Play("tap View1", "wait 0.4"));
		// The door object is gone once its slide ends.
		Assert.Null(Game.Find("Door"));
		// The interstitial count is taken here so the test can tell exactly when the one ad
		// appears.
		int ads = AdlantisInterstitialNative.Shown;
		Game.Play("tap View1", "wait 0.7");
		// Clearing room 2 stores 2 as progress and shows that stage's clear art, with input off
		// during the animation.
		Assert.Equal(2, PlayerPrefs.GetInt("clearStage"));
		Assert.Equal("clear_02", Rm.Sp("GameClear(Clone)/Animation/ClearBg"));
		Assert.False(Rm.Input);
		Game.Play("wait 1");           // paused for a tap
		Assert.True(Rm.Input && Rm.On("Animation/ClearBg"));
		Game.Play("wait 1");
		Assert.Null(Game.Find("ClearButtonS(Clone)"));
		// The tap lands on the clear screen above the view, and only one clear screen exists
		// afterwards.
		Assert.Contains("View1 was under GameClear(Clone)", Game.Play("tap View1", "wait 1"));   // the clear screen takes it and goes on
		Assert.Single(Host.Objects(), o => o.name == "GameClear(Clone)");
		// The ad is delayed: none yet at this point, then exactly one after 0.3 s more.
		Assert.Equal(ads, AdlantisInterstitialNative.Shown);
		Game.Play("wait 0.3");
		Assert.Equal(ads + 1, AdlantisInterstitialNative.Shown);
		Game.Play("tap GameClear(Clone)");
		Assert.True(Rm.On("ClearButtonS(Clone)/RetryButton") && Rm.On("TitleButton"));
		// A second tap hides the clear buttons again. A third brings them back so Next can be
		// tapped.
		Game.Play("tap GameClear(Clone)", "wait 0.1");
		Assert.Null(Game.Find("ClearButtonS(Clone)"));
		Assert.Contains("scene Room03", Game.Play("tap GameClear(Clone)", "tap NextButton", "wait 1"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J08_TheKeyInTheKeyholeTurns_ProgressIsNotLowered()
	{
		// Progress starts at 5 while room 2 is entered.
		Rm.Enter(2, 5);
		Rm.Gm.SendMessage("RmGetItemZoomStart", "Key");   // as a room hands over the Key
		Game.Play("tap ZmSt0ItemKey(Clone)", "tap ArrowLeft", "tap LockPanel", "tap ZmVi1Panel(Clone)");
		Assert.False(Rm.On("ZmVi1Panel(Clone)/Key"));   // the Key not chosen: nothing
		Game.Play("tap IconItem(Clone)", "tap ZmVi1Panel(Clone)", "wait 0.2");
		Transform key = Game.Find("ZmVi1Panel(Clone)/Key").transform;
		// While the key turns, input is off and the footer icon is gone.
		Assert.True(key.gameObject.activeSelf && !Rm.Input && !Rm.On("IconItem(Clone)"));
		float z = key.localEulerAngles.z;
		// At 0.2 s the key's z angle lies between 280 and 340 degrees, partway through the turn.
		// The lamp is not yet lit.
		Assert.True(z > 280 && z < 340, "key turning: " + z);
		Assert.Equal("stg00_bg1_zoom_panel2", Rm.Sp("Lamp"));
		Game.Play("wait 0.4");
		Assert.Equal("stg00_bg1_zoom_panel3", Rm.Sp("Lamp"));
		Assert.True(Rm.Input && Rm.Gm.GetComponent<BassGameManager>().EscapeFlg);
		Assert.Contains("scene Room03", Game.Play("tap ArrowLeft", "tap Door", "wait 0.6", "tap View1", "wait 2", "tap GameClear(Clone)", "wait 1.5",
			"tap GameClear(Clone)", "tap NextButton", "wait 1"));
		// Clearing room 2 with 5 already stored keeps 5.
		Assert.Equal(5, PlayerPrefs.GetInt("clearStage"));
		Assert.Empty(Host.Errors);
	}
}
