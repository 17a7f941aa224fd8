using UnityEngine;
using Xunit;

public class J20EndingTests
{
	static string Serif => Rm.Sp("6_Fukidasi");
	static string Bgm => Game.Get<AudioSource>("AppManager").clip.name;

	[Fact]
	public void J20_FifteenStepsOneATapToTheFinalAnimation()
	{
		J19Room10Tests.ToDoor();
		Game.Play("tap View1");
		Assert.True(Rm.On("OutroEfect1(Clone)") && !Rm.Input);
		Game.Play("wait 1.5");
		Assert.True(Game.Find("View1") == null && Game.Find("Footer") == null && Rm.On("Arrow") && Rm.Input);
		Assert.Equal("BGM_Outro", Bgm);
		Game.Play("tap St10Outro(Clone)", "tap St10Outro(Clone)");   // step 1: her animation; the second tap is held off
		Assert.False(Rm.On("5_FukidasiBg") || Rm.On("Arrow") || Rm.Input);
		// Her animation takes about 2.6 s before the arrow and the next line appear.
		Game.Play("wait 2.6");
		Assert.True(Rm.On("3_Aya") && Game.Find("2_AyaStand") == null && Rm.On("Arrow"));
		Assert.Equal("outro_serif_02", Serif);
		// In each step the second tap is ignored, so every step moves the line on by exactly one;
		// the music switches back from step 6.
		for (int i = 3; i <= 10; i++) {
			Game.Play("tap St10Outro(Clone)", "tap St10Outro(Clone)");
			Assert.Equal("outro_serif_" + i.ToString("00"), Serif);
			Assert.Equal(i < 6 ? "BGM_Outro" : "BGM_Main", Bgm);
			Game.Play("wait 1.1");
		}
		Game.Play("tap St10Outro(Clone)");   // step 11: the second flash, the other background
		Assert.True(Rm.On("OutroEfect2(Clone)") && Rm.On("Bg2") && !Rm.On("5_FukidasiBg"));
		Assert.True(Game.Find("3_Aya") == null && Game.Find("Bg1") == null);
		Game.Play("wait 2.1");
		Assert.Equal("outro_serif_11", Serif);
		Assert.False(Rm.On("OutroEfect2(Clone)"));
		Game.Play("tap St10Outro(Clone)", "wait 1.1", "tap St10Outro(Clone)", "wait 1.1");
		Assert.Equal("outro_serif_13", Serif);
		// After the last line, further taps change nothing, and input and the arrow stay off.
		Game.Play("tap St10Outro(Clone)", "wait 3.1", "tap St10Outro(Clone)", "wait 1.1");
		Assert.False(Rm.Input || Rm.On("Arrow"));
		Assert.Equal("outro_serif_13", Serif);
		Assert.Empty(Host.Errors);
	}
}
