/*
 * Exercises the smaller scene helpers one at a time: the memory label, the UI root's height, scene
 * loading, the results music and render queue, the AllocMem button, the hide-on-disable components
 * and the practice messages to the game manager. Held builds each object inactive and activates it
 * after setup, so the component starts with its fields already set.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class J22HelperTests
{
	/// <summary>An object as a scene holds it: built inactive with its settings, then active.</summary>
	static GameObject Held(string name, System.Action<GameObject> build, GameObject parent = null)
	{
		// Built inactive so that Unity does not wake the components before build has set their
		// fields; SetActive(true) then starts them with the settings in place.
		GameObject go = Build.Obj(name, parent, false);
		build(go);
		go.SetActive(true);
		return go;
	}

	[Fact]
	public void J22_DebugScriptShowsTheMemory_AcrossLoads()
	{
		Game.Start();
		UILabel label = null;
		Held("Debug", go => go.AddComponent<DebugScript>().setobj = (label = Build.Obj("Label", go).AddComponent<UILabel>()).gameObject);
		Game.Play("tap StageSelect", "wait 0.1");
		// The label must read a number, a slash and a nonzero megabyte count.
		Assert.Matches(new Regex(@"^\d+ / [1-9]\d* MB$"), label.text);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Each row gives the width, the height and the expected manualHeight: 640x1136 keeps 1136,
	/// while 768x1024 gets 960.
	/// </summary>
	[Theory]
	[InlineData(640, 1136, 1136)]
	[InlineData(768, 1024, 960)]
	public void J22_ScalableUIRootFitsTheHeight(int w, int h, int height)
	{
		Game.Start();
		Screen.SetResolution(w, h, false);
		Game.Play("wait 0.1");
		UIRoot root = Game.Get<UIRoot>("UI Root (2D)");
		Assert.Equal(height, root.manualHeight);
		Assert.True(root.scalingStyle == UIRoot.Scaling.FixedSize && root.minimumHeight == 1 && root.maximumHeight == int.MaxValue);
	}

	[Fact]
	public void J22_SceneLoadManagerLoadsTheRequestedScene()
	{
		Game.Start();
		// The name is set before SceneLoadManager is added, so it is in place when the load runs
		// within the next 0.1 seconds.
		AppMainManager.LoadSceneName = "RoomSleectScene";
		Build.Obj("SceneLoad").AddComponent<SceneLoadManager>();
		Assert.Contains("scene RoomSleectScene", Game.Play("wait 0.1"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J22_ResultsMusicPlaysOnce_RenderQueueSet()
	{
		Game.Start();
		// Build.Set hands the ResultsManager its clip name and a 1-second clip made for the test.
		Held("Results", go => Build.Set(go.AddComponent<ResultsManager>(), "BGM_CM", Build.Clip("BGM_CM", 1f)));
		GameObject overlay = Held("Overlay", go => { go.AddComponent<Renderer>(); go.AddComponent<RenderNGUI>(); });
		AudioSource bgm = Game.Get<AudioSource>("AppManager");
		Game.Play("wait 0.1");
		Assert.True(bgm.clip.name == "BGM_CM" && !bgm.loop && bgm.isPlaying);
		Assert.Equal(4000, overlay.GetComponent<Renderer>().material.renderQueue);
		Game.Play("wait 1");
		// The clip lasts 1 second and does not loop, so after a further second it has stopped.
		Assert.False(bgm.isPlaying);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J22_AllocMemSpawnsACopyOrRemovesIt()
	{
		Game.Start();
		Host.RegisterPrefab("J22/AllocMem", () => { GameObject m = Build.Obj("AllocMem"); m.tag = "AllocMem"; return m; });
		Held("AllocMemButton", go => {
			go.tag = "AllocMem";
			Build.Set(go.AddComponent<AllocMemMg>(), "goAllocMem", Resources.Load("J22/AllocMem"));
			Build.Button(go, "AllocMemBUtton", targetObj: go);
		}, Game.Find("Camera"));
		Game.Play("tap AllocMemButton");
		// The button carries the AllocMem tag itself, so two tagged objects means one copy was
		// spawned. The next tap removes it, and the third spawns a fresh AllocMem(Clone).
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("AllocMem").Length);
		Game.Play("tap AllocMemButton");
		Assert.Single(GameObject.FindGameObjectsWithTag("AllocMem"));
		Game.Play("tap AllocMemButton");
		Assert.NotNull(Game.Find("AllocMem(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J22_HideObjAnimeEndNonIndication_ActWhenHidden()
	{
		Game.Start();
		GameObject anime = Held("Anime", go => go.AddComponent<HideObjAnimeEnd>());
		GameObject parent = Build.Obj("Parent");
		GameObject child = Held("Child", go => go.AddComponent<HideObjNonIndication>(), parent);
		// The flag is cleared first, so only disabling the anime object can set it again.
		AppMainManager.MsGameButtonFlg(false);
		anime.SetActive(false);
		Assert.True(AppMainManager.MsGameButtonFlg());
		// Turning the parent off and on must leave the child hidden, not restore it with the
		// parent.
		parent.SetActive(false);
		parent.SetActive(true);
		Assert.False(child.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J22_HideObjPracticeSendsToTheGameManager_NothingWithoutOne()
	{
		Game.Start();
		Held("Practice", go => Build.Set(go.AddComponent<HideObjPractice>(), "functionName", "View2Bear")).SetActive(false);
		Assert.Empty(Host.Errors);   // no GameManager in the title: nothing sent
		Rm.Enter(2);
		Held("Practice", go => Build.Set(go.AddComponent<HideObjPractice>(), "functionName", "View2Bear")).SetActive(false);
		Assert.NotEqual("stg00_bg2_beer1", Rm.Sp("5_Bear"));
		// Build.Set's result is passed back into Build.Set, so both fields land on the same
		// HideObjPracticeArg.
		GameObject arg = Held("PracticeArg", go => Build.Set(Build.Set(go.AddComponent<HideObjPracticeArg>(), "functionName", "RmFooterViewChangeClick"), "stringArgument", "Left"));
		arg.SetActive(false);
		Assert.True(Rm.On("View1") && !Rm.On("View2"));
		Assert.Empty(Host.Errors);
	}
}
