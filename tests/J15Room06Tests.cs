/*
 * Plays rooms through taps. RmB turns four digits into dial taps and reads the bubble sprite under
 * 3_Aya. J15Room06Tests plays room 6 from the wall key to the slip and out, then checks her lines
 * with and without Key2 and that Key2 stays on the wall only until it is taken.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Rooms 06-10: the lock code's taps, the way out to the clear screen, her bubble.</summary>
static class RmB
{
	public static string[] Code(params int[] d)
	{
		// The panel is tapped first; callers whose dials are already open drop this entry with
		// [1..].
		var l = new List<string> { "tap LockPanel" };
		// Each digit takes the shorter way round: up to 5 taps up, otherwise 10 - d taps down. So
		// 7 gives three _Down taps and 0 gives none; d needs at least four entries or the indexing
		// throws.
		for (int i = 0; i < 4; i++)
			l.AddRange(Enumerable.Repeat("tap Numbre" + (i + 1) + (d[i] <= 5 ? "_UP" : "_Down"), d[i] <= 5 ? d[i] : 10 - d[i]));
		return l.ToArray();
	}

	/// <summary>From view 1, no close-up open: the room's code, the door, the doorway, the clear screen.</summary>
	public static void Leave(int no)
	{
		// The room number is split into two digits that are repeated, so 6 gives the code 0,6,0,6
		// and 10 gives 1,0,1,0.
		RA.P(Code(no / 10, no % 10, no / 10, no % 10));
		RA.Out(no);
	}

	/// <summary>
	/// Null stands for a hidden bubble, so a list of these values shows which taps left her silent.
	/// </summary>
	public static string Line { get { UISprite s = Game.Get<UISprite>("3_Aya/5_Fukidasi"); return s.enabled ? s.spriteName : null; } }

	public static List<string> Lines(int taps, string tap = "tap 3_Aya")
	{
		var seen = new List<string>();
		// The bubble is read after every tap, so entry i is what tap i+1 left showing.
		for (int i = 0; i < taps; i++) { Game.Play(tap); seen.Add(Line); }
		return seen;
	}
}

public class J15Room06Tests
{
	const string L = "stg06_bg3_fukidashi";

	[Fact]
	public void J15_WallKey2ToHerThenTheSlipAndOut()
	{
		Rm.Enter(6);
		Game.Play("tap ArrowLeft", "tap WallPoster", "tap Wall2", "tap Key2", "tap St6ZmItemKey2(Clone)", "tap ArrowLeft",
			"tap ArrowRight", "tap ArrowRight", "tap IconItem(Clone)", "tap 3_Aya", "tap 3_Aya", "tap 3_Aya");
		Assert.Equal(L + "5", RmB.Line);
		Assert.True(Game.Find("View1/Denpyou").activeSelf);
		Game.Play("tap 3_Aya", "tap ArrowLeft", "tap ArrowLeft", "tap Denpyou", "tap St6ZmItemDenpyou(Clone)");
		Assert.Null(Game.Find("View1/Denpyou"));
		Assert.Equal("stg06_itemicon_denpyou", Rm.Sp("IconItem(Clone)"));
		RmB.Leave(6);
	}

	[Fact]
	public void J15_HerLinesWithoutAndWithKey2_Key2ShownUntilTaken()
	{
		Rm.Enter(6);
		Game.Play("tap ArrowRight");
		Assert.Equal(new[] { L + "1", L + "2", null, L + "2", null }, RmB.Lines(5));
		Game.Play("tap ArrowLeft", "tap ArrowLeft", "tap WallPoster", "tap Wall2");
		Assert.True(Rm.On("Key2"));
		Game.Play("tap Wall2");
		Assert.False(Rm.On("Key2"));
		Game.Play("tap Wall2", "tap Key2", "tap St6ZmItemKey2(Clone)", "tap Wall2", "tap Wall2");
		Assert.Equal("stg06_bg1_zoom_wall2_1", Rm.Sp("Wall2"));
		Assert.False(Rm.On("Key2"));
		Game.Play("tap ArrowLeft", "tap ArrowRight", "tap ArrowRight", "tap IconItem(Clone)");
		// With Key2 used, the lines go on to 3, 4 and 5, then alternate as before, and the handler
		// name is checked for the looping state.
		Assert.Equal(new[] { L + "3", L + "4", L + "5", null, L + "5", null }, RmB.Lines(6));
		Assert.False(Rm.On("IconItem(Clone)"));
		Assert.Equal("View3AyaSerifuClickLoop", Game.Get<AppButtonManager>("3_Aya").functionName);
		Assert.Empty(Host.Errors);
	}
}
