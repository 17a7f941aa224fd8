/*
 * Checks the game's start-up and progress: a fresh start reaches TopScene with clearStage saved as
 * 0, one AppManager object lasts unchanged through scene loads, a clear is never lowered and
 * survives a restart, and stage numbers follow fixed rules.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J01StartTests
{
	static GameinfoScript Info => GameObject.FindGameObjectWithTag("AppManager").GetComponent<GameinfoScript>();

	[Fact]
	public void StartsInTopSceneWithOneManagerThatSurvivesLoads()
	{
		Game.Start();
		Assert.Equal("TopScene", Host.LoadedScene);
		GameObject first = GameObject.FindGameObjectWithTag("AppManager");
		Assert.True(PlayerPrefs.HasKey("clearStage"));
		Assert.Equal(0, PlayerPrefs.GetInt("clearStage"));

		foreach (string scene in new[] { "RoomSleectScene", "Room02", "TopScene" }) {
			Application.LoadLevel(scene);
			// The load that LoadLevel queues happens at the end of the first Frame, and the second
			// Frame lets the new scene's objects run once before the managers are counted.
			Host.Frame();
			Host.Frame();
			GameObject[] managers = GameObject.FindGameObjectsWithTag("AppManager");
			Assert.Single(managers);
			Assert.Same(first, managers[0]);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ClearIsSavedNeverLoweredAndReadBackAfterRestart()
	{
		Game.Start();
		Info.SAVEGameData(3);
		Info.SAVEGameData(2);
		Assert.Equal(3, PlayerPrefs.GetInt("clearStage"));

		Game.Start(keepPrefs: true);
		Assert.Equal(3, PlayerPrefs.GetInt("clearStage"));
		// A saved clear of 3 reads back as 4, one stage past the clear; compare cleared 10 reading
		// as 10 in the next test.
		Assert.Equal(4, Info.ReturnIntStageData);
	}

	[Fact]
	public void StageNumbersFollowTheirRules()
	{
		Game.Start(cleared: 10);
		GameinfoScript info = Info;
		Assert.Equal(10, info.ReturnIntStageData);

		info.ReturnIntNowStageNo = 3;
		Assert.Equal(4, info.ReturnIntNextStageNo);
		info.ReturnIntNowStageNo = 10;
		Assert.Equal(4, info.ReturnIntNextStageNo);
	}
}
