/*
 * Tests how the audio manager chooses a source for each clip and how a button routes its message
 * to a target. NewAudio builds a manager with voice on, then reads its private BGM, two SE and two
 * voice sources by reflection, so the tests can see which source took which clip. The button test
 * taps one button many times and changes its target, function name, arguments and flags between
 * taps. Each step therefore depends on the state left by the step before.
 */
using UnityEngine;
using Xunit;

public class J05AudioTests
{
	static AudioManager NewAudio(out AudioSource[] sources)
	{
		AudioManager am = new GameObject("Audio").AddComponent<AudioManager>();
		// The flag is set before AwakeAudioManager runs, and the source arrays are read only after
		// that call.
		Build.Set(am, "VoiceUseFlg", true);
		am.AwakeAudioManager();
		var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
		// Instance | NonPublic reaches private instance fields. A renamed field makes GetField
		// return null, and the GetValue call then throws.
		AudioSource[] se = (AudioSource[])typeof(AudioManager).GetField("SEsource", flags).GetValue(am);
		AudioSource[] voice = (AudioSource[])typeof(AudioManager).GetField("VoiceSource", flags).GetValue(am);
		sources = new[] { (AudioSource)typeof(AudioManager).GetField("BGMsource", flags).GetValue(am), se[0], se[1], voice[0], voice[1] };
		return am;
	}

	[Fact]
	public void BgmIsNotRestartedBySameClipUntilStopped()
	{
		Game.Start();
		AudioManager am = NewAudio(out AudioSource[] s);
		AudioClip a = Build.Clip("a", 1f);
		am.PlayBGM(a, 1f, false);
		// The 1 s clip does not loop, so after 0.6 + 0.6 = 1.2 s it has ended. Had the second
		// PlayBGM restarted it, it would still be playing.
		Host.Run(0.6f);
		am.PlayBGM(a, 1f, false);
		Host.Run(0.6f);
		Assert.False(s[0].isPlaying);

		// After StopBGM the same clip starts again, with loop off as passed.
		am.StopBGM();
		am.PlayBGM(a, 1f, false);
		Assert.True(s[0].isPlaying);
		Assert.False(s[0].loop);
	}

	[Fact]
	public void SeAndVoiceRestartTheirClipElseTakeAFreeSourceElseTheFirst()
	{
		Game.Start();
		AudioManager am = NewAudio(out AudioSource[] s);
		AudioClip a = Build.Clip("a", 2f), b = Build.Clip("b", 0.5f), c = Build.Clip("c", 3f);
		// s[0] is the BGM source, s[1..2] SE, s[3..4] voice.
		am.PlaySE(a);
		am.PlaySE(b);
		Assert.Same(a, s[1].clip);
		Assert.Same(b, s[2].clip);
		// After 1 s the 0.5 s clip b has ended and freed source 2, while a (2 s) still plays on
		// source 1. So c takes source 2.
		Host.Run(1f);
		am.PlaySE(c);
		Assert.Same(c, s[2].clip);
		// b now plays nowhere and no SE source is free, so it falls back to the first SE source
		// and replaces a there.
		am.PlaySE(b);
		Assert.Same(b, s[1].clip);
		// a is on no SE source any more, so its length reads 0. c is still held, so its full 3 s
		// is returned.
		Assert.Equal(0f, am.ReturnSELength(a));
		Assert.Equal(3f, am.ReturnSELength(c));

		am.PlayVoice(a);
		// Replaying a restarts it on its own source 3 instead of taking source 4, which c then
		// gets.
		am.PlayVoice(a);
		am.PlayVoice(c);
		Assert.Same(a, s[3].clip);
		Assert.Same(c, s[4].clip);
		Assert.Equal(2f, am.ReturnVoiceLength(a));

		// Stops every source, BGM included. The first SE source is left with no clip.
		am.StopALLAusio();
		foreach (AudioSource src in s) Assert.False(src.isPlaying);
		Assert.Null(s[1].clip);
	}
}

public class J05ButtonTests
{
	public class Recorder : MonoBehaviour
	{
		public string Last;
		void Plain() { Last = "plain"; }
		void Int(int i) { Last = "int " + i; }
		void Str(string s) { Last = "str " + s; }
		void Both(string[] a) { Last = "both " + a[0] + "," + a[1]; }
	}

	[Fact]
	public void ButtonsRouteToTheirTargetWithTheirArguments()
	{
		Game.Start(cleared: 5);
		GameObject own = new GameObject("Own");
		Recorder rec = own.AddComponent<Recorder>();
		// The GameManager tag is what the GameManager target type looks up to find its receiver.
		GameObject gm = new GameObject("GM") { tag = "GameManager" };
		Recorder gmRec = gm.AddComponent<Recorder>();
		GameObject btn = Build.Sprite("Btn", null);

		Build.Button(btn, "Plain", targetObj: own);
		AppButtonManager abm = btn.GetComponent<AppButtonManager>();
		UICamera.Tap(btn);
		Assert.Equal("plain", rec.Last);

		abm.functionName = "Int";
		// With UseIntArgument on, the int reaches the one-int method: "int 7".
		abm.intArgment = 7;
		UICamera.Tap(btn);
		Assert.Equal("int 7", rec.Last);

		// With both an int and a string set, the method gets a two-string array with the int
		// first, as text: "both 7,UP".
		abm.functionName = "Both";
		abm.strArgument = "UP";
		UICamera.Tap(btn);
		Assert.Equal("both 7,UP", rec.Last);

		abm.functionName = "Str";
		// With the int turned off, only the string is sent.
		abm.UseIntArgument = false;
		UICamera.Tap(btn);
		Assert.Equal("str UP", rec.Last);

		abm.TargetType = AppButtonManager.enumTargetType.GameManager;
		UICamera.Tap(btn);
		Assert.Equal("str UP", gmRec.Last);

		// Turning the global button flag off blocks the tap, so gmRec keeps "str UP".
		// DoNotUseflags then lets this button ignore that flag.
		AppMainManager.MsGameButtonFlg(false);
		abm.functionName = "Plain";
		UICamera.Tap(btn);
		Assert.Equal("str UP", gmRec.Last);
		abm.DoNotUseflags = true;
		UICamera.Tap(btn);
		Assert.Equal("plain", gmRec.Last);

		abm.TargetType = AppButtonManager.enumTargetType.AppManager;
		abm.functionName = "AppLoadSelectStart";
		// The int 4 is the room number. The load shows only after Host.Frame runs one frame.
		abm.UsestrArgument = false;
		abm.intArgment = 4;
		UICamera.Tap(btn);
		Host.Frame();
		Assert.Equal("Room04", Host.LoadedScene);
	}
}
