/*
 * Plays room 7's grill. Net and Knob are shared tap runs: one takes the net from her hand, the
 * other turns the knob, hits the switch and steps back. The first test swaps the net, cooks the
 * Tansio, flips four pieces with the tongs and leaves. The second checks that the old net and the
 * chosen net both burn on full fire, and that Tansio does nothing before the net is swapped.
 */
using UnityEngine;
using Xunit;

public class J16Room07Tests
{
	static readonly string[] Net = { "tap ArrowRight", "tap 3_Aya", "tap 3_Aya", "tap 4_Hand2", "tap St7ZmItemNet(Clone)" };
	static readonly string[] Knob = { "tap 3_FireKnob", "tap Switch", "tap ArrowLeft" };

	[Fact]
	public void J16_NetSwapTansioCooksTongsFlipAndOut()
	{
		Rm.Enter(7);
		Game.Play(Net);
		Game.Play("tap ArrowLeft");
		Game.Play(Knob);
		Game.Play("tap IconItem(Clone)", "tap 2_Gridiron");
		Assert.Equal("stg00_bg2_net", Rm.Sp("2_Gridiron"));
		Game.Play("tap ArrowRight", "tap 3_Aya", "tap 4_Hand3", "tap St7ZmItemTansio(Clone)", "tap ArrowLeft");
		Game.Play(Knob);
		Game.Play("tap IconItem(Clone)", "tap 2_Gridiron");
		Assert.True(Rm.On("NamaNiku") && !Rm.Input);
		// The meat cooks on a timer, so the checks just before and just after this 3.1 second wait
		// bound how long it takes.
		Game.Play("wait 3.1");
		Assert.True(Rm.On("YakiNiku") && Rm.On("SmokeB1") && Rm.Input);
		Game.Play("tap N1/Botton");
		Assert.Equal("N1", Rm.Sp("N1"));   // no tongs: nothing
		// The tongs are taken and chosen before the four Botton taps; the bare tap above, without
		// them, changed nothing.
		Game.Play("tap 5_Tongs", "tap St7ZmItemTong(Clone)", "tap IconItem(Clone)",
			"tap N1/Botton", "tap N2/Botton", "tap N3/Botton", "tap N4/Botton");
		Assert.Equal("stg07_bg2_tan3_4", Rm.Sp("N4"));
		Assert.Null(Game.Find("SmokeB1"));
		Assert.Null(Game.Find("5_Tongs"));
		Game.Play("tap 5_Bear", "tap 5_Bear");
		Assert.Equal("stg00_bg2_beer3", Rm.Sp("5_Bear"));
		Game.Play("tap 5_Bear");
		Assert.True(Rm.On("St7ZmVi2Beer(Clone)"));
		Game.Play("tap ArrowLeft", "tap ArrowLeft", "tap Customer2");
		Assert.True(Rm.On("Fukidasi2"));
		Game.Play("tap Fukidasi2");
		Assert.False(Rm.On("Fukidasi2"));
		RmB.Leave(7);
	}

	[Fact]
	public void J16_TheOldNetBurnsOnFullFire_KnobOffAndNetFirst()
	{
		Rm.Enter(7);
		Game.Play("tap 2_Gridiron");
		Assert.True(Rm.On("RedEfect(Clone)") && !Rm.Input);
		Game.Play("wait 1.1");
		Assert.True(Rm.Input && !Rm.On("RedEfect(Clone)"));
		Game.Play(Net);
		Game.Play("tap 3_Aya", "tap 4_Hand3", "tap St7ZmItemTansio(Clone)", "tap ArrowLeft", "tap IconItem(Clone)", "tap 2_Gridiron");
		Assert.True(Rm.On("RedEfect(Clone)"));   // the Net chosen, but the fire is full
		Game.Play("wait 1.1");
		Game.Play(Knob);
		// The number after IconItem(Clone) picks which held icon is chosen: here 2 is the Tansio
		// and below 1 is the net.
		Game.Play("tap IconItem(Clone) 2", "tap 2_Gridiron");   // Tansio before the net is swapped: nothing
		Assert.Equal("2_Gridiron", Rm.Sp("2_Gridiron"));
		Assert.False(Rm.On("NamaNiku") || Rm.On("RedEfect(Clone)"));
		Game.Play("tap IconItem(Clone) 1", "tap 2_Gridiron");
		Assert.Equal("stg00_bg2_net", Rm.Sp("2_Gridiron"));
		Assert.Empty(Host.Errors);
	}
}
