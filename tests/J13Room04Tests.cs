/*
 * Plays room 4's chain. The customer's lines cycle, and her four lines give a fish that is grilled
 * into a second fish. The cat eats that fish and leaves a doll. The doll unlocks more customer
 * lines and a wine, and then the code. ToFise2 and FeedTheCat are step lists the tests reuse in
 * order. Line returns null when the speech bubble is hidden, so a test can check both the text and
 * its absence.
 */
using UnityEngine;
using Xunit;

public class J13Room04Tests
{
	// From view 1: her four lines give fise1; full fire cooks it; the fish gives fise2 (slot 0); back in view 1.
	static readonly string[] ToFise2 = { "tap ArrowRight", "tap ArrowRight", "tap 3_Aya", "tap 3_Aya", "tap 3_Aya", "tap 3_Aya",
		"tap AyaHand2", "tap ZmSt4ItemFise1(Clone)", "tap ArrowLeft", "tap 3_FireKnob", "tap Switch", "tap ZmBg", "tap IconItem(Clone)",
		"tap 2_Gridiron", "wait 3.2", "tap St4Vi2Fise", "tap ZmSt4ItemFise2(Clone)", "tap ArrowLeft" };
	static readonly string[] FeedTheCat = { "tap UnderSpace", "tap IconItem(Clone)", "tap St4ZmVi1Neko(Clone)", "wait 1.5",
		"tap St4ZmVi1Doll(Clone)", "tap ZmSt4ItemDoll(Clone)", "tap ArrowLeft" };

	static string Line => Rm.On("View1/Fukidasi") ? Rm.Sp("View1/Fukidasi") : null;

	[Fact]
	public void J13_Room04_FishForTheCat_DollForTheChildsLines_WineThenTheCode()
	{
		RA.Enter(4);
		Assert.True(Rm.On("View1"));
		RA.P("tap Customer");
		Assert.Equal("stg04_bg1_fukidashi1", Line);
		RA.P("tap Customer");
		Assert.Equal("stg04_bg1_fukidashi2", Line);
		RA.P("tap Customer");
		// The third tap hides the bubble, and the fourth starts the cycle again at the first line.
		Assert.Null(Line);
		RA.P("tap Customer");
		Assert.Equal("stg04_bg1_fukidashi1", Line);
		RA.P(ToFise2);
		Assert.Null(Game.Find("St4Vi2Fise"));
		Assert.True(RA.Item(3).boGetFlg);
		RA.P(FeedTheCat);
		Assert.True(RA.Item(4).boGetFlg);
		Assert.Equal(0, Game.Get<UISprite>("ZmBg").depth);   // the doll's zoom taken, the under-space closed: the background's first depth again
		RA.P("tap IconItem(Clone)", "tap Customer");   // the Doll given
		Assert.Equal("stg04_bg1_fukidashi3", Line);
		Assert.Equal("stg04_bg1_customer5_4", Rm.Sp("Customer/Kodomo"));
		// The doll is used up once it is given.
		Assert.Equal(999, RA.Item(4).FrameIndex);
		RA.P("tap Customer");
		Assert.Equal("stg04_bg1_fukidashi4", Line);
		RA.P("tap Customer");
		Assert.Equal("stg04_bg1_fukidashi5", Line);
		// After the fifth line the wine close-up appears. Taking it hides the bubble.
		RA.P("tap Customer");
		Assert.True(Rm.On("ZmSt4ItemWine(Clone)"));
		RA.P("tap ZmSt4ItemWine(Clone)");
		Assert.Null(Line);
		Assert.True(RA.Item(5).boGetFlg);
		// With the wine taken, the customer says the thanks line once more and then falls silent.
		RA.P("tap Customer");
		Assert.Equal("stg04_bg1_fukidashi3", Line);
		RA.P("tap Customer");   // the wine is given: the thanks end
		Assert.Null(Line);
		RA.CodeAndOut(4);
	}

	[Fact]
	public void J13_Room04_TheCatMeowsBare_EatsTheFishAndRunsLeavingTheDoll()
	{
		RA.Enter(4);
		RA.P(ToFise2);
		// Tapping the cat with nothing chosen only shows its cry, with input off for about a
		// second.
		RA.P("tap UnderSpace", "tap St4ZmVi1Neko(Clone)");
		Assert.False(Rm.Input);
		Assert.True(Rm.On("St4ZmVi1Neko(Clone)/Nakigoe"));
		RA.P("wait 1.1");
		Assert.True(Rm.Input);
		Assert.False(Rm.On("St4ZmVi1Neko(Clone)/Nakigoe"));
		Assert.True(RA.Item(3).boGetFlg && RA.Item(3).FrameIndex == 0);
		// With the fish chosen the cat eats it: the fish shows in its mouth and the doll appears.
		// Input stays off until the cat has gone, about 1.5 s.
		RA.P("tap IconItem(Clone)", "tap St4ZmVi1Neko(Clone)");
		Assert.Equal("stg04_bg1_zoom_fish", Rm.Sp("St4ZmVi1Neko(Clone)/Emono"));
		Assert.True(Rm.On("St4ZmVi1Doll(Clone)"));
		Assert.Equal(999, RA.Item(3).FrameIndex);
		Assert.False(Rm.Input);
		RA.P("wait 0.9");
		Assert.Null(Game.Find("Emono"));
		Assert.Equal("stg04_bg1_zoom_cat2", Rm.Sp("St4ZmVi1Neko(Clone)"));
		RA.P("wait 0.6");
		Assert.Null(Game.Find("St4ZmVi1Neko(Clone)"));
		Assert.True(Rm.Input);
		// Reopening the under-space shows the doll again but not the cat.
		RA.P("tap ZmBg", "tap UnderSpace");   // the doll comes back, the cat does not
		Assert.True(Rm.On("St4ZmVi1Doll(Clone)"));
		Assert.Null(Game.Find("St4ZmVi1Neko(Clone)"));
		Assert.Empty(Host.Errors);
	}
}
