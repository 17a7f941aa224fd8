using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Shared steps for rooms 01 to 05 (J10-J14), played as typed commands.</summary>
public static class RA
{
	public static void Enter(int no)
	{
		Assert.Contains("scene Room0" + no, Rm.Enter(no));
	}

	/// <summary>Plays lines; every tap must land on what it names.</summary>
	public static string P(params string[] lines)
	{
		string o = Game.Play(lines);
		Assert.DoesNotContain("not tappable", o);
		Assert.DoesNotContain(" was under ", o);
		return o;
	}

	/// <summary>From the lock's close-up in view 1: the code {0,N,0,N}, then out through the door to the clear screen.</summary>
	public static void CodeAndOut(int no)
	{
		P(RmB.Code(0, no, 0, no));
		Assert.Equal("stg00_bg1_zoom_panel3", Rm.Sp("Lamp"));
		Out(no);
	}

	public static void Out(int no)
	{
		P("tap ZmBg", "tap Door", "wait 1", "tap View1", "wait 1.5", "tap GameClear(Clone)", "wait 1.5", "tap GameClear(Clone)");
		Assert.Equal("clear_" + no.ToString("00"), Rm.Sp("ClearBg"));
		Assert.True(Rm.On("ClearButtonS(Clone)/NextButton"));
		Assert.Equal(no, PlayerPrefs.GetInt("clearStage"));
		Assert.Empty(Host.Errors);
	}

	public static ItemManager Items => Game.Get<ItemManager>("GameManager");
	public static ClassItemSetting Item(int i) => Items.C_Item[i];
}

public class J10Room01Tests
{
	[Fact]
	public void J10_Room01_IntroThenHerLinesFollowTheBeerRounds_ThenTheCodeLeadsOut()
	{
		RA.Enter(1);
		Assert.Equal("intro_serif_01", Rm.Sp("St1Intro/3_Aya/5_Fukidasi"));
		string covered = Game.Play("tap Hint", "tap ArrowLeft");   // the header and footer are covered while it runs
		Assert.Contains("Hint was under BoxC", covered);
		Assert.Contains("ArrowLeft was under BoxC", covered);
		Assert.True(Rm.On("View2") && !Rm.On("View1"));
		RA.P("wait 1", "tap St1Intro", "tap St1Intro");   // the second tap falls in the 1 s hold
		Assert.Equal("intro_serif_02", Rm.Sp("St1Intro/3_Aya/5_Fukidasi"));
		RA.P("wait 1.1", "tap St1Intro", "wait 1.1", "tap St1Intro", "wait 1.1", "tap St1Intro", "wait 1.1");
		Assert.Equal("intro_serif_05", Rm.Sp("St1Intro/3_Aya/5_Fukidasi"));
		RA.P("tap St1Intro");
		Assert.Null(Game.Find("St1Intro"));
		Assert.True(Rm.On("View2") && Game.Find("Header/BoxC") == null);
		RA.P("tap ArrowRight", "tap 3_Aya");   // the arrows work now
		Assert.Equal("stg01_bg3_fukidashi1", RmB.Line);
		RA.P("tap 3_Aya");
		Assert.Equal("stg01_bg3_fukidashi2", RmB.Line);
		Assert.True(Rm.On("AyaHand2"));
		RA.P("tap AyaHand2", "tap 3_Aya");   // nothing more to say until a round is drunk
		Assert.Null(RmB.Line);
		Assert.False(Rm.On("AyaHand2"));
		string[] lines = { "stg01_bg3_fukidashi3", "stg01_bg3_fukidashi4" };
		string[] faces = { "stg00_bg3_ayaface3", "stg00_bg3_ayaface5" };
		for (int round = 0; round < 2; round++) {
			RA.P("tap ArrowLeft", "tap 5_Bear");
			Assert.Equal("stg00_bg2_beer2", Rm.Sp("5_Bear"));
			RA.P("tap 5_Bear", "tap 5_Bear");   // the glass is empty: the third tap does nothing
			Assert.Equal("stg00_bg2_beer3", Rm.Sp("5_Bear"));
			Assert.Null(Game.Find("St1ZmBeer(Clone)"));
			RA.P("tap ArrowRight", "tap 3_Aya");
			Assert.Equal(lines[round], RmB.Line);
			Assert.Equal(faces[round], Rm.Sp("3_Aya/4_face"));
			RA.P("tap AyaHand2");
			Assert.Equal("stg00_bg2_beer1", Rm.Sp("5_Bear"));
		}
		Assert.Equal("View3AyaSerifuClickLoop", Game.Get<AppButtonManager>("3_Aya").functionName);
		RA.P("tap 3_Aya");
		Assert.Equal("stg00_bg3_fukidashi0", RmB.Line);
		RA.P("tap 3_Aya");
		Assert.Null(RmB.Line);
		RA.P("tap ArrowLeft", "tap 5_Bear", "tap 5_Bear");
		Assert.Null(Game.Find("St1ZmBeer(Clone)"));
		RA.P("tap 5_Bear");   // the third round's last tap
		Assert.True(Rm.On("St1ZmBeer(Clone)"));
		RA.P("tap St1ZmBeer(Clone)", "tap ArrowLeft", "tap WallPoster");
		Assert.True(Rm.On("St1ZmWall(Clone)"));
		RA.P("tap St1ZmWall(Clone)");
		RA.CodeAndOut(1);
	}
}
