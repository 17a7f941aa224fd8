using UnityEngine;

/// <summary>The AppManager object and UI Root every scene holds; the title, room select and hint scenes; the fade prefab.</summary>
public static class Scenes
{
	const AppButtonManager.enumTargetType App = AppButtonManager.enumTargetType.AppManager;
	// One asset for every load, as in Unity, so coming back to the title does not restart its music.
	static readonly AudioClip TitleMusic = Build.Clip("BGM_Title", 60f);

	public static GameObject AppManager()
	{
		GameObject go = Build.Obj("AppManager");
		go.tag = "AppManager";
		go.AddComponent<AppMainManager>();
		go.AddComponent<GameinfoScript>();
		Build.Set(go.AddComponent<AudioManager>(), "VoiceUseFlg", true);
		go.AddComponent<BtnActController>();
		return go;
	}

	/// <summary>UI Root (2D) at 640 x 960 with its orthographic Camera of size 1, so screen, world and UI units agree.</summary>
	public static GameObject UIRoot()
	{
		GameObject root = Build.Obj("UI Root (2D)");
		UIRoot r = root.AddComponent<UIRoot>();
		r.scalingStyle = global::UIRoot.Scaling.FixedSize;
		r.manualHeight = 960;
		Camera cam = Build.Obj("Camera", root).AddComponent<Camera>();
		cam.orthographicSize = 1;
		return root;
	}

	static GameObject Cam(GameObject uiRoot)
	{
		return uiRoot.transform.FindChild("Camera").gameObject;
	}

	public static void Register()
	{
		Host.RegisterScene("TopScene", () => {
			AppManager();
			GameObject ui = UIRoot(), cam = Cam(ui);
			Build.Set(Build.Obj("TopScene").AddComponent<TopSceneController>(), "BGM_Title", TitleMusic);
			Build.ButtonSprite("Start", cam, "AppLoadStart", App);
			Build.ButtonSprite("StageSelect", cam, "AppLoadStageSelect", App);
			Build.ButtonSprite("Line", cam, "callLine", App);
			Build.ButtonSprite("Twitter", cam, "callTwitter", App);
			Build.ButtonSprite("AppliPromotion", cam, "callAppliPromotion", App);
			AdsLayout.Scene("TopScene", ui);
		});

		Host.RegisterPrefab("Prefabs/RoomSelectScene/OpenButton", () => Build.ButtonSprite("OpenButton", null, "AppLoadSelectStart", App));
		Host.RegisterPrefab("Prefabs/RoomSelectScene/CloseButton", () => Build.Sprite("CloseButton", null));
		Host.RegisterScene("RoomSleectScene", () => {
			AppManager();
			GameObject ui = UIRoot(), cam = Cam(ui);
			GameObject panel = Build.Obj("RoomPanel", cam);
			Build.Set(Build.Obj("RoomSelect").AddComponent<RoomSelectSceneController>(), "ParentPanle", panel);
			Build.ButtonSprite("Title", cam, "AppLoadTitle", App);
			AdsLayout.Scene("RoomSleectScene", ui);
		});

		// The fade in: a black sprite whose clip plays as it starts and ends with EfectAnimeEnd (input back on, fade gone).
		Host.RegisterPrefab("Prefabs/Efect/BrackEfect", () => {
			GameObject go = Build.Sprite("BrackEfect", null);
			go.AddComponent<MCEfectBkIn>();
			Animation anim = go.AddComponent<Animation>();
			anim.clip = Build.Anim(go, "BrackEfect", 0.5f, (0.5f, "EfectAnimeEnd", null));
			anim.playAutomatically = true;
			return go;
		});
		Host.RegisterScene("HintScene", () => {
			AppManager();
			GameObject ui = UIRoot(), cam = Cam(ui);
			GameObject efect = Build.Obj("Efect", cam);
			GameObject hint = Build.Sprite("Hint", cam, null, 10);
			UIAtlas[] atlases = new UIAtlas[10];
			for (int i = 0; i < 10; i++) atlases[i] = Build.Atlas("hint_" + (i + 1).ToString("00"));
			HintSceneController hc = Build.Obj("HintScene").AddComponent<HintSceneController>();
			Build.Set(hc, "goEfect", efect);
			Build.Set(hc, "goHint", hint);
			Build.Set(hc, "UiaHint", atlases);
			Build.ButtonSprite("Back", cam, "AppLoadReStart", App);
			AdsLayout.Scene("HintScene", ui);
		});
	}
}
