/*
 * Checks the grill's fire knob in rooms 6, 7 and 2. Each Switch tap steps the fire level and
 * changes the fire sprite, the smoke and the switch angle. The rooms differ in the starting level
 * and in whether a full fire stays fixed. Fire and Room look up the current objects on each use,
 * so they follow a change of room.
 */
using UnityEngine;
using Xunit;

public class J09GrillTests
{
	static UISprite Fire => Game.Get<UISprite>("View2/1_GridironFire");
	static BassRoom Room => Rm.Gm.GetComponent<BassRoom>();

	[Fact]
	public void J09_KnobTurns0123_FireAndSmokeFollow_BeerMenuCloseUps()
	{
		Rm.Enter(6);
		Game.Play("tap 3_FireKnob");
		Assert.Equal("stg00_bg2_zoom_stove3", Rm.Sp("FireIndex"));
		Assert.False(Fire.enabled || Rm.On("View2/SmokeA"));
		Game.Play("tap Switch");
		Assert.True(Fire.enabled && Fire.spriteName == "stg00_bg2_fire1" && Rm.On("View2/SmokeA") && Rm.Sounding("SE_Tenka"));
		// At level 1 the switch has turned 54 degrees, compared to two decimal places.
		Assert.Equal(54f, Game.Find("Switch").transform.localEulerAngles.z, 2);
		Game.Play("tap Switch", "tap Switch");
		Assert.Equal("stg00_bg2_fire3", Fire.spriteName);
		Game.Play("tap Switch");
		// A fourth tap wraps from 3 back to 0. There is no fire and no smoke, and the fixed flag
		// stays off in this room.
		Assert.False(Fire.enabled || Rm.On("View2/SmokeA") || Room.mbSwitchFixFlg);
		Game.Play("tap ArrowLeft", "tap 5_Bear", "tap 5_Bear", "tap 5_Bear", "tap 4_Menu", "tap ZmVi2Menu(Clone)");
		Assert.Equal("stg00_bg2_beer3", Rm.Sp("5_Bear"));
		Assert.Equal("stg00_bg2_zoom_menu2", Rm.Sp("ZmVi2Menu(Clone)"));
		Game.Play("tap ZmVi2Menu(Clone)", "tap ArrowLeft", "tap ArrowLeft", "tap UnderSpace");
		Assert.True(Rm.On("ZmVi1UnderSpace(Clone)") && Game.Find("ZmVi2Menu(Clone)") == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J09_TypeAKnob_OffAndFull_FireAStaysFull()
	{
		Rm.Enter(7);   // LoopFireA, full at start
		Assert.True(Rm.On("View2/SmokeA"));
		Game.Play("tap 3_FireKnob");
		Assert.Equal("stg00_bg2_zoom_stove4", Rm.Sp("FireIndex"));
		Game.Play("tap Switch");
		Assert.False(Fire.enabled || Rm.On("View2/SmokeA"));
		// From off, one tap goes straight to full fire here, with smoke.
		Game.Play("tap Switch");
		Assert.True(Fire.spriteName == "stg00_bg2_fire3" && Rm.On("View2/SmokeA"));
		Rm.Enter(2);   // FireA: once full it stays full
		Game.Play("tap 3_FireKnob", "tap Switch", "tap Switch");
		// After two taps the level is 3 and mbSwitchFixFlg is set.
		Assert.True(Fire.enabled && Room.mIntSwitchFire == 3 && Room.mbSwitchFixFlg);
		Assert.Empty(Host.Errors);
	}
}
