/*
 * Plays room 2's bones puzzle. Charcoal gets the charcoal from her hand and returns to view 2. The
 * tests then cook with and without fire, and cut with and without the shears. The 3.2 s waits
 * outlast the cooking, and Rm.Input stays off while it runs.
 */
using UnityEngine;
using Xunit;

public class J11Room02Tests
{
	/// <summary>
	/// Leaves the player in view 2 with item 1, the charcoal, picked up.
	/// </summary>
	static readonly string[] Charcoal = { "tap ArrowRight", "tap 3_Aya", "tap 3_Aya", "tap AyaHand2", "tap St2Zmitem1(Clone)", "tap ArrowLeft" };

	[Fact]
	public void J11_Room02_CharcoalCooksTheBones_ShearsCutThem_PartsTurn()
	{
		RA.Enter(2);
		RA.P(Charcoal);
		Assert.Equal("View3AyaSerifuClickLoop", Game.Get<AppButtonManager>("3_Aya").functionName);
		Assert.True(RA.Item(1).boGetFlg);
		// Turns the fire on, closes the close-up, then chooses the charcoal and puts it on the
		// grill.
		RA.P("tap 3_FireKnob", "tap Switch", "tap ZmBg", "tap IconItem(Clone)", "tap 2_Gridiron");
		Assert.Equal(999, RA.Item(1).FrameIndex);   // the charcoal is used up
		Assert.False(Rm.Input);   // cooking
		RA.P("wait 3.2");
		Assert.True(Rm.Input);
		Assert.Equal("stg02_bg2_born2", Rm.Sp("St2Vi2Niku1(Clone)"));
		Assert.True(Rm.On("SmokeB1"));
		// The view 2 shears are taken through their close-up before the cooked bones are cut.
		RA.P("tap Hasami", "tap ZmSt0ItemShears(Clone)");
		Assert.Null(Game.Find("View2/Hasami"));
		RA.P("tap IconItem(Clone)", "tap St2Vi2Niku1(Clone)");
		Assert.Null(Game.Find("St2Vi2Niku1(Clone)"));
		Assert.Null(Game.Find("SmokeB1"));
		// Each of the four parts turns with its own button, which is removed after one tap.
		for (int i = 1; i <= 4; i++) {
			RA.P("tap N" + i + "/Botton");
			Assert.Equal("stg02_bg2_born4_" + i, Rm.Sp("St2Vi2Niku2(Clone)/N" + i));
			Assert.Null(Game.Find("N" + i + "/Botton"));
		}
		RA.P("tap ArrowLeft");
		RA.CodeAndOut(2);
	}

	[Fact]
	public void J11_Room02_NoCharcoalNoBones_RawBonesIgnoreTaps()
	{
		RA.Enter(2);
		RA.P(Charcoal);
		RA.P("tap 2_Gridiron");   // nothing selected
		Assert.Null(Game.Find("St2Vi2Niku1(Clone)"));
		// Without fire the bones stay raw, and tapping them does nothing: no red effect, and input
		// stays on.
		RA.P("tap IconItem(Clone)", "tap 2_Gridiron", "wait 3.2", "tap St2Vi2Niku1(Clone)");   // on the cold grill
		Assert.Equal("St2Vi2Niku1", Rm.Sp("St2Vi2Niku1(Clone)"));
		Assert.Null(Game.Find("RedEfect(Clone)"));
		Assert.True(Rm.Input);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J11_Room02_CookedBonesBurnWithoutTheShears()
	{
		RA.Enter(2);
		RA.P(Charcoal);
		RA.P("tap 3_FireKnob", "tap Switch", "tap ZmBg", "tap IconItem(Clone)", "tap 2_Gridiron", "wait 3.2", "tap St2Vi2Niku1(Clone)");
		// Cooked bones tapped without the shears show the red effect and block input for about a
		// second. The bones remain.
		Assert.True(Rm.On("RedEfect(Clone)"));
		Assert.False(Rm.Input);
		RA.P("wait 1.1");
		Assert.Null(Game.Find("RedEfect(Clone)"));
		Assert.True(Rm.Input);
		Assert.True(Rm.On("St2Vi2Niku1(Clone)"));
		Assert.Empty(Host.Errors);
	}
}
