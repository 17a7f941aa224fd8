/*
 * Gives the room tests shared helpers and checks moving between a room's three views with the
 * arrows. Rm.Enter restarts with a given progress and goes through room select into a room,
 * waiting out its fade. On, Sp and Sounding read whether an object is active, its sprite name and
 * which SE clips are playing. Sounding reads the AppManager's private source array by reflection.
 * Input reads the global button flag.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Helpers for the shared-room tests (J06-J09).</summary>
static class Rm
{
	/// <summary>A restart with that progress, then room no through the room select, its fade waited out.</summary>
	public static string Enter(int no, int cleared = -1)
	{
		// A negative cleared means the room before, so the chosen room is the highest open one.
		// Enter(2) starts with 1 cleared.
		Game.Start(cleared < 0 ? no - 1 : cleared);
		// Waits between taps let each screen settle. The last 1 s covers the room's fade-in.
		return Game.Play("wait 0.1", "tap StageSelect", "wait 0.1", "tap OpenButton(Clone) " + no, "wait 1");
	}
	/// <summary>
	/// Returns false both for a missing object and for an inactive one.
	/// </summary>
	public static bool On(string name) { GameObject g = Game.Find(name); return g != null && g.activeInHierarchy; }
	public static string Sp(string name) => Game.Get<UISprite>(name).spriteName;
	/// <summary>
	/// True if any SE source of the running AppManager is playing a clip with that name.
	/// </summary>
	public static bool Sounding(string clip) => ((AudioSource[])typeof(AudioManager).GetField("SEsource", BindingFlags.NonPublic | BindingFlags.Instance)
		.GetValue(Game.Get<AudioManager>("AppManager"))).Any(s => s.isPlaying && s.clip.name == clip);
	public static bool Input => AppMainManager.MsGameButtonFlg();
	public static GameObject Gm => GameObject.FindGameObjectWithTag("GameManager");
}

public class J06ViewsTests
{
	[Fact]
	public void J06_ArrowsMoveBetweenViewsAndStopAtTheEdges()
	{
		// Entering room 2 starts in the middle view, with the other two views inactive.
		Assert.Contains("scene Room02", Rm.Enter(2));
		Assert.True(Rm.On("View2") && !Rm.On("View1") && !Rm.On("View3"));
		Game.Play("tap ArrowRight");
		Assert.True(Rm.On("View3") && !Rm.On("View2"));
		Assert.True(Rm.Sounding("SE_AyaRock"));
		// At the right edge the arrow shows its off sprite and takes no taps.
		Assert.Equal("btn_play_arrow_right_off", Rm.Sp("ArrowRight"));
		Assert.Contains("not tappable ArrowRight", Game.Play("tap ArrowRight"));
		// back and again: the last view's sound only the first time
		Game.Play("wait 1", "tap ArrowLeft", "wait 1", "tap ArrowRight");
		// SE_AyaRock plays only the first time view 3 is reached. Later arrivals play SE_Common.
		Assert.True(Rm.On("View3") && !Rm.Sounding("SE_AyaRock") && Rm.Sounding("SE_Common"));
		Game.Play("tap ArrowLeft", "tap ArrowLeft");
		Assert.True(Rm.On("View1") && !Rm.On("View2"));
		Assert.Equal("btn_play_arrow_left_off", Rm.Sp("ArrowLeft"));
		Assert.Equal("btn_play_arrow_right", Rm.Sp("ArrowRight"));
		Assert.Contains("not tappable ArrowLeft", Game.Play("tap ArrowLeft"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J06_InZoomModeTheArrowsCloseTheZoom()
	{
		Rm.Enter(2);
		// Opening the lock panel's close-up enters zoom mode, and the left arrow becomes a down
		// arrow.
		Game.Play("tap ArrowLeft", "tap LockPanel");
		Assert.True(Rm.On("ZmVi1Panel(Clone)"));
		Assert.Equal("btn_play_arrow_down", Rm.Sp("ArrowLeft"));
		Game.Play("tap ArrowLeft");   // the edge arrow answers in zoom mode, and only closes
		Assert.True(!Rm.On("2_ZoomPanel") && Game.Find("ZmVi1Panel(Clone)") == null && Rm.On("View1"));
		Assert.Equal("btn_play_arrow_left_off", Rm.Sp("ArrowLeft"));
		Assert.Contains("not tappable ArrowLeft", Game.Play("tap ArrowLeft"));
		// The right arrow only closes the poster's close-up and does not move. A second tap is
		// needed to reach view 2.
		Game.Play("tap WallPoster", "tap ArrowRight");
		Assert.True(Rm.On("View1") && Game.Find("ZmVi1WallPoster(Clone)") == null);
		Game.Play("tap ArrowRight");
		Assert.True(Rm.On("View2"));
		Assert.Empty(Host.Errors);
	}
}
