/*
 * Plays room 3. The player gathers shears, charcoal and towel, cooks the steak at full fire, and
 * cuts it to show a key. The towel frees the key, which then opens the lock. Gather is reused by
 * two tests. The other tests check that leaving view 1 resets the cushion, and that the raw steak
 * cannot be cut.
 */
using UnityEngine;
using Xunit;

public class J12Room03Tests
{
	// Shears from under the cushion (slot 1), charcoal from her hand (slot 2), the towel (slot 3); back in view 2.
	static readonly string[] Gather = { "tap ArrowLeft", "tap Zabuton", "tap Hasami", "tap ZmSt0ItemShears(Clone)", "tap ArrowRight",
		"tap ArrowRight", "tap 3_Aya", "tap 3_Aya", "tap AyaHand2", "tap ZmSt3Item1(Clone)", "tap St3Vi3Osibori", "tap ZmSt3Item3(Clone)", "tap ArrowLeft" };

	[Fact]
	public void J12_Room03_SteakHidesTheKey_TowelFreesIt_KeyOpensTheLock()
	{
		RA.Enter(3);
		RA.P(Gather);
		Assert.True(RA.Item(1).boGetFlg && RA.Item(2).boGetFlg && RA.Item(4).boGetFlg);
		Assert.Null(Game.Find("View1/Hasami"));
		// Three Switch taps bring the fire to full before the charcoal in footer slot 2 goes on
		// the grill.
		RA.P("tap 3_FireKnob", "tap Switch", "tap Switch", "tap Switch", "tap ZmBg", "tap IconItem(Clone) 2", "tap 2_Gridiron", "wait 3.2");
		Assert.Equal("stg03_bg2_steak2", Rm.Sp("St3Vi2Niku(Clone)"));
		RA.P("tap IconItem(Clone) 1", "tap St3Vi2Niku(Clone)");
		Assert.Equal("stg03_bg2_steak3", Rm.Sp("St3Vi2Niku(Clone)"));
		Assert.True(Rm.On("St3Vi2Niku(Clone)/Key"));
		RA.P("tap St3Vi2Niku(Clone)", "tap ZmSt3Item2(Clone)");
		Assert.Null(Game.Find("St3Vi2Niku(Clone)/Key"));
		// Once the key's close-up is taken, the steak takes no more taps.
		Assert.Contains("not tappable", Game.Play("tap St3Vi2Niku(Clone)"));
		// footer: Item2 (slot 0), towel (slot 2). The close-up alone does nothing.
		RA.P("tap IconItem(Clone) 1", "tap ZmSt3Item2(Clone)");
		Assert.False(RA.Item(0).boGetFlg);
		// Item 4 ends up chosen and item 3 zoomed. Pressing that close-up uses both (FrameIndex
		// 999) and leaves item 0, the key, chosen.
		RA.P("tap IconItem(Clone) 1", "tap IconItem(Clone) 2", "tap IconItem(Clone) 1");
		Assert.True(RA.Item(4).boChoiceFlg && RA.Item(3).boZoomFlg);   // the towel stays selected
		RA.P("tap ZmSt3Item2(Clone)");
		Assert.True(RA.Item(0).boChoiceFlg);
		Assert.Equal(999, RA.Item(3).FrameIndex);
		Assert.Equal(999, RA.Item(4).FrameIndex);
		// The 0.6 s wait covers the key's turn until the lamp lights.
		RA.P("tap ZmSt0ItemKey(Clone)", "tap ArrowLeft", "tap LockPanel", "tap ZmVi1Panel(Clone)", "wait 0.6");
		Assert.Equal("stg00_bg1_zoom_panel3", Rm.Sp("Lamp"));
		Assert.Equal(999, RA.Item(0).FrameIndex);   // the Key is used up
		RA.Out(3);
	}

	[Fact]
	public void J12_Room03_LeavingView1PutsTheCushionAndItsShearsBack()
	{
		RA.Enter(3);
		RA.P("tap ArrowLeft", "tap Zabuton");
		Assert.True(Rm.On("View1/Hasami"));
		// Going to view 2 and back restores the cushion sprite and hides the shears again.
		RA.P("tap ArrowRight", "tap ArrowLeft");
		Assert.Equal("stg00_bg1_zabuton", Rm.Sp("Zabuton"));
		Assert.False(Rm.On("View1/Hasami"));
		// The shears can still be taken afterwards, and more cushion taps do not undo the pick-up.
		RA.P("tap Zabuton", "tap Hasami", "tap ZmSt0ItemShears(Clone)", "tap Zabuton", "tap Zabuton");
		Assert.True(RA.Item(1).boGetFlg);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J12_Room03_RawSteakBurnsWithoutTheShears()
	{
		RA.Enter(3);
		RA.P(Gather);
		// With no fire the steak stays raw. Tapping it shows the red effect, with input blocked
		// for about a second.
		RA.P("tap IconItem(Clone) 2", "tap 2_Gridiron", "wait 3.2");   // on the cold grill
		Assert.Equal("St3Vi2Niku", Rm.Sp("St3Vi2Niku(Clone)"));
		RA.P("tap St3Vi2Niku(Clone)");
		Assert.True(Rm.On("RedEfect(Clone)"));
		Assert.False(Rm.Input);
		RA.P("wait 1.1");
		Assert.True(Rm.Input);
		Assert.Empty(Host.Errors);
	}
}
