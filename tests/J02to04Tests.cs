/*
 * Drives the title, room-select and hint screens with scripted tap and wait commands, then checks
 * the command log, the built button grid and sprite state. Game.Start takes the highest cleared
 * room number. That number decides which room Start loads and how many select buttons open. Each
 * test ends by requiring Host.Errors to be empty, so any error logged during the run fails it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J02TitleTests
{
	[Fact]
	public void TitleMusicLoopsAndButtonsAct()
	{
		Game.Start();
		// 61 s is past the 60 s title clip: only a looping source still plays it.
		string o = Game.Play("wait 61", "show", "tap Line", "tap Twitter", "tap AppliPromotion", "tap StageSelect", "tap Title");
		Assert.Contains("bgm BGM_Title", o);
		Assert.Contains("http://links.example/line", o);
		Assert.Contains("http://links.example/twitter", o);
		Assert.Contains("WallPlugin.showWall", o);
		Assert.Contains("scene RoomSleectScene", o);
		Assert.Contains("scene TopScene", o);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(3, "Room04")]
	[InlineData(10, "Room10")]
	public void StartLoadsRoomAfterHighestCleared(int cleared, string room)
	{
		// With 3 rooms cleared Start loads the next room, Room04. With 10 cleared it loads Room10,
		// not an eleventh room.
		Game.Start(cleared);
		Assert.Contains("scene " + room, Game.Play("tap Start"));
		Assert.Empty(Host.Errors);
	}
}

public class J03SelectTests
{
	[Theory]
	[InlineData(3, 4)]
	[InlineData(10, 10)]
	public void GridOpensRoomsUpToTheNext(int cleared, int open)
	{
		Game.Start(cleared);
		Game.Play("tap StageSelect");
		Transform panel = Game.Find("RoomPanel").transform;
		GameObject[] b = Host.Objects().Where(g => g.transform.parent == panel).ToArray();
		Assert.Equal(12, b.Length);
		for (int i = 0; i < 12; i++) {
			Vector3 p = b[i].transform.localPosition;
			// Buttons sit three per row, 180 apart across and 120 down per row. For i = 7: x = 180
			// × (7 % 3) = 180 and y = -120 × (7 / 3) = -240.
			Assert.Equal((180f * (i % 3), -120f * (i / 3)), (p.x, p.y));
			// Buttons with an index below open are open. With 3 cleared that is rooms 1 to 4; with
			// 10 cleared it is rooms 1 to 10, and the last two stay closed.
			bool isOpen = i < open;
			Assert.Equal(isOpen ? "OpenButton(Clone)" : "CloseButton(Clone)", b[i].name);
			Assert.Equal(isOpen ? "icon_stageselect_" + (i + 1).ToString("00") : "CloseButton", b[i].GetComponent<UISprite>().spriteName);
		}
		// The trailing number picks which same-named clone to tap. Here it is the last open
		// button, whose room scene must load, while the closed button is refused.
		string o = Game.Play("tap CloseButton(Clone)", "tap OpenButton(Clone) " + open);
		Assert.Contains("not tappable CloseButton(Clone)", o);
		Assert.Contains("scene Room" + open.ToString("00"), o);
		Assert.Empty(Host.Errors);
	}
}

public class J04HintTests
{
	[Fact]
	public void HintShowsStageHintOverFadeAndBackRestarts()
	{
		Game.Start(2);
		// With 2 cleared, Start loads room 3, so the hint shown must be the third stage's.
		string o = Game.Play("tap Start", "wait 1", "tap Header/Hint");
		Assert.Contains("scene HintScene", o);
		UISprite hint = Game.Get<UISprite>("Hint");
		Assert.Equal("hint_03", hint.atlas.name);
		Assert.Equal("hint_03", hint.spriteName);
		UISprite fade = Game.Get<UISprite>("Efect/BrackEfect(Clone)");
		// The hint sprite must draw above the black fade effect, or the fade would hide it.
		Assert.True(hint.depth > fade.depth);
		// Once the fade is waited out, show no longer lists the fade clone, and Back returns to
		// the room the hint was opened from.
		o = Game.Play("wait 1", "show", "tap Back");
		Assert.DoesNotContain("BrackEfect", o);
		Assert.Contains("Camera/Hint = hint_03", o);
		Assert.Contains("scene Room03", o);
		Assert.Empty(Host.Errors);
	}
}
