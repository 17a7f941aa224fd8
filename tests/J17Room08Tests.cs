/*
 * Plays room 8's gift. Gift takes the drink from the under-space to the customer, receives his
 * gift, and starts both tests. One test dials the gift's lock with 1,2,3,4, takes the key and goes
 * out to the clear screen. The other checks that the cover, the lamp and the dial digits are kept
 * when the close-up is closed and reopened, and that the dials stay put once the lock is open.
 */
using UnityEngine;
using Xunit;

public class J17Room08Tests
{
	static Room08 Room => Rm.Gm.GetComponent<Room08>();

	/// <summary>The customer's lines before the drink; the drink from the under-space to him, his thanks, the gift taken.</summary>
	static void Gift()
	{
		Rm.Enter(8);
		Game.Play("tap ArrowLeft", "tap Customer");
		Assert.Equal("stg08_bg1_fukidashi1", Rm.Sp("Fukidasi"));
		// The two further taps run his lines out until the bubble is hidden, before the drink is
		// fetched.
		Game.Play("tap Customer", "tap Customer");
		Assert.False(Rm.On("Fukidasi"));
		Game.Play("tap UnderSpace", "tap St8ZmVi1Osake(Clone)", "tap St8ZmItemOsake(Clone)", "tap ArrowLeft",
			"tap IconItem(Clone)", "tap Customer");
		Assert.Equal("stg00_bg1_customer6_2", Rm.Sp("Customer"));
		Assert.Equal("stg08_bg1_fukidashi3", Rm.Sp("Fukidasi"));
		Game.Play("tap Customer", "tap Customer", "tap St8ZmMiyage1(Clone)");
		Assert.False(Rm.On("Fukidasi"));
		Assert.Equal("stg08_itemicon_miyage1", Rm.Sp("IconItem(Clone)"));
	}

	[Fact]
	public void J17_DrinkGiftLockKeyAndOut()
	{
		Gift();
		Game.Play("tap IconItem(Clone)");
		Assert.True(Rm.On("St8ZmMiyage1(Clone)/Kabusemono"));
		Game.Play("tap St8ZmMiyage1(Clone)", "tap St8ZmMiyage1(Clone)");
		// [1..] drops the LockPanel tap because the gift's dials are already open; 1,2,3,4 gives
		// one, two, three and four taps up on dials 1 to 4.
		Game.Play(RmB.Code(1, 2, 3, 4)[1..]);
		Assert.Equal(3, Room.mIntMiyageType);
		Game.Play("tap ArrowLeft", "tap IconItem(Clone)");
		Assert.Equal("stg08_item_miyage1_4", Rm.Sp("St8ZmMiyage1(Clone)/Lamp"));
		Game.Play("tap St8ZmMiyage1(Clone)");
		Assert.Equal("stg08_itemicon_miyage2", Rm.Sp("IconItem(Clone)"));
		Game.Play("tap St8ZmMiyage2(Clone)/Key", "tap ZmSt0ItemKey(Clone)", "tap LockPanel", "tap ZmVi1Panel(Clone)", "wait 1",
			"tap ArrowLeft", "tap Door", "wait 1", "tap View1", "wait 2");
		Assert.Equal("clear_08", Rm.Sp("ClearBg"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J17_GiftLockStates()
	{
		Gift();
		Game.Play("tap IconItem(Clone)", "tap St8ZmMiyage1(Clone)");
		Assert.Null(Game.Find("Kabusemono"));
		Assert.Equal("stg08_itemicon_miyage1_1", Rm.Sp("IconItem(Clone)"));
		// One tap up on dial 1 and one tap down on dial 2, so the digits kept after reopening can
		// be checked below.
		Game.Play("tap St8ZmMiyage1(Clone)", "tap Numbre1_UP", "tap Numbre2_Down");
		Assert.Equal("miyage_number_9", Rm.Sp("Numbre2_UP"));
		Assert.Equal("Lamp", Rm.Sp("St8ZmMIyageZoom(Clone)/Lamp"));
		// closed and opened again: still uncovered, unlit, the digits kept
		Game.Play("tap ArrowLeft", "tap IconItem(Clone)");
		Assert.Null(Game.Find("Kabusemono"));
		Assert.Equal("Lamp", Rm.Sp("St8ZmMiyage1(Clone)/Lamp"));
		Game.Play("tap St8ZmMiyage1(Clone)");
		Assert.Equal("miyage_number_1", Rm.Sp("Numbre1_UP"));
		Assert.Equal(2, Room.mIntMiyageType);
		Game.Play("tap Numbre2_UP", "tap Numbre2_UP", "tap Numbre2_UP");
		// No taps go to the first two dials here; dial 1 keeps the 1 set earlier and dial 2 was
		// moved by the three taps just before.
		Game.Play(RmB.Code(0, 0, 3, 4)[1..]);
		Assert.Equal("stg08_zoom_miyage3", Rm.Sp("St8ZmMIyageZoom(Clone)/Lamp"));
		// This tap comes after the lamp has lit, so it checks that an opened lock ignores dial
		// taps.
		Game.Play("tap Numbre1_UP");
		Assert.Equal("miyage_number_1", Rm.Sp("Numbre1_UP"));   // unlocked: the dials stay
		Assert.Empty(Host.Errors);
	}
}
