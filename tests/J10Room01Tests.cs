using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Shared steps for rooms 01 to 05 (J10-J14), played as typed commands.</summary>
public static class RA
{
	public static void Enter(int no)
	{
		Game.Start(cleared: no - 1);
		Assert.Contains("scene Room0" + no, P("tap StageSelect", "wait 1", "tap OpenButton(Clone) " + no, "wait 1"));
	}

	/// <summary>Plays lines; every tap must land.</summary>
	public static string P(params string[] lines)
	{
		string o = Game.Play(lines);
		Assert.DoesNotContain("not tappable", o);
		return o;
	}

	/// <summary>From the lock's close-up in view 1: the code {0,N,0,N}, then out through the door to the clear screen.</summary>
	public static void CodeAndOut(int no)
	{
		List<string> l = new List<string> { "tap LockPanel" };
		for (int i = 0; i < no; i++) { l.Add("tap Numbre2_UP"); l.Add("tap Numbre4_UP"); }
		P(l.ToArray());
		Assert.Equal("stg00_bg1_zoom_panel3", Sp("Lamp"));
		Out(no);
	}

	public static void Out(int no)
	{
		P("tap ZmBg", "tap Door", "wait 1", "tap View1", "wait 1.5", "tap GameClear(Clone)", "wait 1.5", "tap GameClear(Clone)");
		Assert.Equal("clear_0" + no, Sp("ClearBg"));
		Assert.True(On("ClearButtonS(Clone)/NextButton"));
		Assert.Equal(no, PlayerPrefs.GetInt("clearStage"));
		Assert.Empty(Host.Errors);
	}

	public static string Sp(string name) => Game.Get<UISprite>(name).spriteName;
	public static bool On(string name) => Game.Find(name) != null && Game.Find(name).activeInHierarchy;
	public static bool Input => AppMainManager.MsGameButtonFlg();
	public static ItemManager Items => Game.Get<ItemManager>("GameManager");
	public static ClassItemSetting Item(int i) => Items.C_Item[i];
	public static string Bubble => Game.Get<UISprite>("3_Aya/5_Fukidasi").enabled ? Sp("3_Aya/5_Fukidasi") : null;
}

public class J10Room01Tests
{
	[Fact]
	public void J10_Room01_IntroThreeBeerRoundsThenTheCodeLeadsOut()
	{
		RA.Enter(1);
		Assert.Equal("intro_serif_01", RA.Sp("St1Intro/3_Aya/5_Fukidasi"));
		RA.P("wait 1", "tap St1Intro", "tap St1Intro");   // the second tap falls in the 1 s hold
		Assert.Equal("intro_serif_02", RA.Sp("St1Intro/3_Aya/5_Fukidasi"));
		RA.P("wait 1.1", "tap St1Intro", "wait 1.1", "tap St1Intro", "wait 1.1", "tap St1Intro", "wait 1.1");
		Assert.Equal("intro_serif_05", RA.Sp("St1Intro/3_Aya/5_Fukidasi"));
		RA.P("tap St1Intro");
		Assert.Null(Game.Find("St1Intro"));
		Assert.True(RA.On("View2"));
		for (int round = 1; round <= 2; round++)
			RA.P("tap 5_Bear", "tap 5_Bear", "tap ArrowRight", "tap 3_Aya", "tap AyaHand2", "tap ArrowLeft");
		RA.P("tap 5_Bear", "tap 5_Bear");
		Assert.Null(Game.Find("St1ZmBeer(Clone)"));
		RA.P("tap 5_Bear");
		Assert.True(RA.On("St1ZmBeer(Clone)"));
		RA.P("tap St1ZmBeer(Clone)", "tap ArrowLeft", "tap WallPoster");
		Assert.True(RA.On("St1ZmWall(Clone)"));
		RA.P("tap St1ZmWall(Clone)");
		RA.CodeAndOut(1);
	}

	[Fact]
	public void J10_Room01_HerLinesFollowTheBeerRounds_HerHandRefills()
	{
		RA.Enter(1);
		RA.P("wait 1", "tap St1Intro", "wait 1.1", "tap St1Intro", "wait 1.1", "tap St1Intro", "wait 1.1", "tap St1Intro", "wait 1.1", "tap St1Intro");
		RA.P("tap ArrowRight", "tap 3_Aya");
		Assert.Equal("stg01_bg3_fukidashi1", RA.Bubble);
		RA.P("tap 3_Aya");
		Assert.Equal("stg01_bg3_fukidashi2", RA.Bubble);
		Assert.True(RA.On("AyaHand2"));
		RA.P("tap AyaHand2", "tap 3_Aya");   // nothing more to say until a round is drunk
		Assert.Null(RA.Bubble);
		Assert.False(RA.On("AyaHand2"));
		string[] lines = { "stg01_bg3_fukidashi3", "stg01_bg3_fukidashi4" };
		string[] faces = { "stg00_bg3_ayaface3", "stg00_bg3_ayaface5" };
		for (int round = 0; round < 2; round++) {
			RA.P("tap ArrowLeft", "tap 5_Bear");
			Assert.Equal("stg00_bg2_beer2", RA.Sp("5_Bear"));
			RA.P("tap 5_Bear", "tap 5_Bear");   // the glass is empty: the third tap does nothing
			Assert.Equal("stg00_bg2_beer3", RA.Sp("5_Bear"));
			Assert.Null(Game.Find("St1ZmBeer(Clone)"));
			RA.P("tap ArrowRight", "tap 3_Aya");
			Assert.Equal(lines[round], RA.Bubble);
			Assert.Equal(faces[round], RA.Sp("3_Aya/4_face"));
			RA.P("tap AyaHand2");
			Assert.Equal("stg00_bg2_beer1", RA.Sp("5_Bear"));
		}
		Assert.Equal("View3AyaSerifuClickLoop", Game.Get<AppButtonManager>("3_Aya").functionName);
		RA.P("tap 3_Aya");
		Assert.Equal("stg00_bg3_fukidashi0", RA.Bubble);
		RA.P("tap 3_Aya");
		Assert.Null(RA.Bubble);
		Assert.Empty(Host.Errors);
	}
}
