/*
 * Plays room 5. Each dish changes once and then refuses taps, and her lines lead to Niku1, whose
 * close-up turns it into Niku2. The sandal's close-up is reopened to check it does not duplicate.
 * The code then leads out.
 */
using UnityEngine;
using Xunit;

public class J14Room05Tests
{
	[Fact]
	public void J14_Room05_FoodTurnsOnce_Niku1BecomesNiku2_SandalThenTheCode()
	{
		RA.Enter(5);
		RA.P("tap St5Vi2Gohan", "tap St5Vi2Kimuti", "tap St5Vi2Sarada");
		Assert.Equal("stg05_bg2_rice2", Rm.Sp("St5Vi2Gohan"));
		Assert.Equal("stg05_bg2_kimuchi", Rm.Sp("St5Vi2Kimuti"));
		Assert.Equal("stg05_bg2_salada", Rm.Sp("St5Vi2Sarada"));
		// The salad sprite must still have an atlas after its change.
		Assert.NotNull(Game.Get<UISprite>("St5Vi2Sarada").atlas);
		foreach (string f in new[] { "Gohan", "Kimuti", "Sarada" })
			Assert.Contains("not tappable", Game.Play("tap St5Vi2" + f));
		RA.P("tap ArrowRight", "tap 3_Aya", "tap 3_Aya");
		Assert.Equal("stg05_bg3_fukidashi2", RmB.Line);
		RA.P("tap AyaHand2", "tap ZmSt5ItemNiku1(Clone)");
		Assert.True(RA.Item(2).boGetFlg);
		Assert.Null(RmB.Line);
		RA.P("tap IconItem(Clone)", "tap ZmSt5ItemNiku1(Clone)");   // its close-up pressed
		Assert.Equal(999, RA.Item(2).FrameIndex);
		Assert.True(Rm.On("ZmSt5ItemNiku2(Clone)"));
		// Niku2 arrives already chosen and zoomed. Tapping its close-up closes it and releases the
		// choice.
		Assert.True(RA.Item(3).boChoiceFlg && RA.Item(3).boZoomFlg);
		RA.P("tap ZmSt5ItemNiku2(Clone)");
		Assert.Null(Game.Find("ZmSt5ItemNiku2(Clone)"));
		Assert.True(RA.Item(3).FrameIndex == 0 && !RA.Item(3).boChoiceFlg);
		RA.P("tap ArrowLeft", "tap ArrowLeft", "tap UnderSpace");
		Assert.True(Rm.On("St5ZmVi1Sandal(Clone)"));
		RA.P("tap ZmBg", "tap UnderSpace");   // the sandal went with its close-up: one again
		Assert.Single(Host.Objects(), o => o.name == "St5ZmVi1Sandal(Clone)");
		RA.P("tap ZmBg");
		RA.CodeAndOut(5);
	}
}
