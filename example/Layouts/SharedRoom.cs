using System;
using System.Reflection;
using UnityEngine;

/// <summary>What the shared room built, for a room's own part to add to.</summary>
public class RoomLayout
{
	public int No;
	public GameObject UIRoot, Camera, Anchor, BasePanel, View1, View2, View3, Aya, HeaderFooter, Footer, ZoomPanel, EffectPanel, GameManager;
	public BassGameManager Gm;
	public ItemManager Items;
	public MCSmoke Smoke;
	public BassRoom Room;
}

/// <summary>The room every stage shares: three views, header and footer, zoom and effect panels, the GameManager object.</summary>
public static class SharedRoom
{
	public static void RegisterAll()
	{
		RoomPrefabs.Register();
		Register<Room01>(1); Register<Room02>(2); Register<Room03>(3); Register<Room04>(4); Register<Room05>(5);
		Register<Room06>(6); Register<Room07>(7); Register<Room08>(8); Register<Room09>(9); Register<Room10>(10);
	}

	public static void Register<T>(int no, Action<RoomLayout> own = null) where T : BassRoom
	{
		string name = "Room" + no.ToString("00");
		Host.RegisterScene(name, () => Scene<T>(name, no, own));
	}

	/// <summary>An item as the scene's C_Item list holds it; its icon button sends its name.</summary>
	public static ClassItemSetting Item(string name, enItemZoomType zoom = enItemZoomType.NoZoom, string zoomPath = null, bool fixedFlg = false, string icon = null)
	{
		return new ClassItemSetting { ItemName = name, IconStrArg = name, stIconSpName = icon ?? "icon_" + name, ItemZoomType = zoom, srZoomRePas = zoomPath, boFixedFlg = fixedFlg };
	}

	/// <summary>Builds room no's shared part into the scene being built, then the room's own part.</summary>
	public static RoomLayout Scene<T>(string sceneName, int no, Action<RoomLayout> own) where T : BassRoom
	{
		RoomLayout l = new RoomLayout { No = no };
		Scenes.AppManager();
		l.UIRoot = Scenes.UIRoot();
		AdsLayout.Scene(sceneName, l.UIRoot);   // early: AdsManager wakes before the room, whose Awake hides the icons
		l.Camera = l.UIRoot.transform.FindChild("Camera").gameObject;
		l.Anchor = Build.Obj("Anchor", l.Camera);
		l.BasePanel = Build.Obj("1_BasePanel", l.Anchor);

		// View1: the door, the lock panel and the doorway (the view's own collider, on once the door is gone).
		l.View1 = Build.Obj("View1", l.BasePanel, false);
		Build.Button(l.View1, "RmExitDoorClick");
		l.View1.GetComponent<BoxCollider>().enabled = false;
		Build.ButtonSprite("WallPoster", l.View1, "View1ZoomWallPoster");
		Build.ButtonSprite("UnderSpace", l.View1, "View1ZoomUnderSpace");
		GameObject zabuton = Build.ButtonSprite("Zabuton", l.View1, "View1Zabuton", sprite: "stg00_bg1_zabuton");
		Build.ButtonSprite("Customer", l.View1, "View1Fukidasi");
		GameObject fukidasi = Build.ButtonSprite("Fukidasi", l.View1, "View1FukidasiEnd", active: false);
		Build.ButtonSprite("LockPanel", l.View1, "View1ZoomLockPanel", sprite: "stg00_bg1_panel1");
		Build.ButtonSprite("Door", l.View1, "View1DoorOpenAnimation", sprite: "stg00_bg1_door");

		// View2: the grill, its knob and menu, the beer; smoke is placed on the view.
		l.View2 = Build.Obj("View2", l.BasePanel);
		Build.Sprite("1_GridironFire", l.View2, "stg00_bg2_fire1").GetComponent<UISprite>().enabled = false;
		Build.ButtonSprite("2_Gridiron", l.View2, "View2Net", sprite: "stg00_bg2_net");
		Build.ButtonSprite("3_FireKnob", l.View2, "View2ZoomFireKnob");
		Build.ButtonSprite("4_Menu", l.View2, "View2ZoomMenu");
		Build.ButtonSprite("5_Bear", l.View2, "View2Bear", sprite: "stg00_bg2_beer1");

		// View3: her, with face, hand and speech bubble.
		l.View3 = Build.Obj("View3", l.BasePanel, false);
		l.Aya = Build.ButtonSprite("3_Aya", l.View3, "View3AyaSerifuClick", sprite: "stg00_bg3_aya");
		Build.Sprite("4_face", l.Aya, "stg00_bg3_ayaface1");
		Build.Sprite("4_Hand", l.Aya, "stg00_bg3_ayahand");
		Build.Sprite("5_Fukidasi", l.Aya, "stg00_bg3_fukidashi0");

		// Close-ups: the background covers the screen; its depth tracks the stack (each close-up one above it,
		// the close-up's parts at the close-up's depth); tapping it, below the close-ups' point, closes them all.
		l.ZoomPanel = Build.Obj("2_ZoomPanel", l.Anchor, false);
		GameObject zmBg = Build.ButtonSprite("ZmBg", l.ZoomPanel, "BaseZoomEnd", str: "ALL", sprite: "zoom_bg");
		zmBg.transform.localPosition = new Vector3(0, -300, 0);
		Build.Cover(zmBg, 640, 960, 0, 300);

		l.HeaderFooter = Build.Obj("5_Header&Footer", l.Anchor);
		// Header and footer stand in front of the close-ups; their covers (BoxC) in front of them until the room starts.
		l.Footer = Build.Obj("Footer", l.HeaderFooter);
		l.Footer.transform.localPosition = new Vector3(0, -440, 0);
		Build.Cover(Build.Obj("BoxC", l.Footer), 640, 80, 201);
		GameObject left = Build.ButtonSprite("ArrowLeft", l.Footer, "RmFooterViewChangeClick", str: "Left", sprite: "btn_play_arrow_left", depth: 200);
		GameObject right = Build.ButtonSprite("ArrowRight", l.Footer, "RmFooterViewChangeClick", str: "Right", sprite: "btn_play_arrow_right", depth: 200);
		GameObject header = Build.Obj("Header", l.HeaderFooter);
		header.transform.localPosition = new Vector3(0, 440, 0);
		Build.Cover(Build.Obj("BoxC", header), 640, 80, 201);
		Build.ButtonSprite("Hint", header, "HintClick", AppButtonManager.enumTargetType.AppManager, sprite: "btn_play_hint", depth: 200);

		l.EffectPanel = Build.Obj("6_EfectPanel", l.Anchor);
		if (no == 1) Intro(l.Anchor);

		l.GameManager = Build.Obj("GameManager");
		l.GameManager.tag = "GameManager";
		BassGameManager gm = l.Gm = l.GameManager.AddComponent<BassGameManager>();
		gm.goPanelBase = l.BasePanel;
		gm.goPanelZoom = l.ZoomPanel;
		gm.goPanelHeaderFooter = l.HeaderFooter;
		gm.goPanelEfectS = l.EffectPanel;
		gm.goPanelView = new[] { l.View1, l.View2, l.View3 };
		gm.goView1Zabuton = zabuton;
		gm.goView1Fukidasi = fukidasi;
		gm.goAya = l.Aya;
		gm.uiaAyaSerifu = Build.Atlas("AyaSerifu");
		gm.C_FooterBtnLeft.GoArrowObj = left;
		Build.Set(gm.C_FooterBtnLeft, "NoReactionUisName", "btn_play_arrow_left_off");
		gm.C_FooterBtnRight.GoArrowObj = right;
		Build.Set(gm.C_FooterBtnRight, "NoReactionUisName", "btn_play_arrow_right_off");
		gm.SE_GameStart = Build.Clip("SE_GameStart", 1f);
		gm.SE_Common = Build.Clip("SE_Common", 0.3f);
		gm.SE_DoorOpen = Build.Clip("SE_DoorOpen", 1f);
		gm.SE_DoorClick = Build.Clip("SE_DoorClick", 0.3f);
		gm.SE_ItemAct = Build.Clip("SE_ItemAct", 0.5f);
		gm.SE_AyaRock = Build.Clip("SE_AyaRock", 0.5f);
		gm.SE_Zabuton = Build.Clip("SE_Zabuton", 0.3f);
		gm.SE_Beer = Build.Clip("SE_Beer", 0.5f);
		gm.SE_YakiNiku = Build.Clip("SE_YakiNiku", 3f);
		gm.SE_Yakedo = Build.Clip("SE_Yakedo", 1f);

		ItemManager im = l.Items = l.GameManager.AddComponent<ItemManager>();
		Vector3[] slots = new Vector3[5];
		for (int i = 0; i < slots.Length; i++) slots[i] = new Vector3(-200 + 100 * i, 0, 0);
		Build.Set(im, "v3ArrIconPosition", slots);
		im.C_F_Icon = new ClassIconItemSetting[slots.Length];
		for (int i = 0; i < slots.Length; i++) im.C_F_Icon[i] = new ClassIconItemSetting();
		Build.Set(im, "GoIconObj", Resources.Load("Prefabs/Room/IconItem"));
		Build.Set(im, "GoIconSelectBg", Resources.Load("Prefabs/Room/IconSelectBg"));
		Build.Set(im, "UiAtlasIconItem", Build.Atlas("IconItem"));
		im.goZoomPanelObj = l.ZoomPanel;
		Build.Set(im, "goZmBg", zmBg);
		im.C_Item = new[] { Item("Key", zoomPath: "Prefabs/Zoom/ZmSt0ItemKey") };

		l.Smoke = l.GameManager.AddComponent<MCSmoke>();
		Build.Set(l.Smoke, "goParentObj", l.View2);
		Type smokeType = typeof(MCSmoke).GetNestedType("ClassSmoke", BindingFlags.NonPublic);
		Array smokes = Array.CreateInstance(smokeType, 3);
		string[] smokeNames = { "SmokeA", "SmokeB1", "SmokeB2" };
		for (int i = 0; i < 3; i++) {
			object s = Activator.CreateInstance(smokeType, true);
			Build.Set(s, "stSmokeType", smokeNames[i]);
			Build.Set(s, "PrefabObject", Resources.Load("Prefabs/Efect/" + smokeNames[i]));
			Build.Set(s, "v3Pos", new Vector3(-40 + 40 * i, 120, 0));
			smokes.SetValue(s, i);
		}
		Build.Set(l.Smoke, "C_Smoke", smokes);

		T room = l.GameManager.AddComponent<T>();
		l.Room = room;
		room.IntStageNo = no;
		room.CorrectNumber = new[] { no / 10, no % 10, no / 10, no % 10 };
		Build.Set(room, "UIAClearBg", Build.Atlas("ClearBg"));
		Build.Set(room, "stView1Fukidasi", new string[0]);

		own?.Invoke(l);
		return l;
	}

	/// <summary>Room01's intro: her five opening lines, one a tap on the intro; the last starts the room.</summary>
	static void Intro(GameObject anchor)
	{
		GameObject intro = Build.Sprite("St1Intro", anchor, "intro_bg");
		Build.Button(intro, "IntroAyaSerifuClick", targetObj: intro);
		Build.Cover(intro, 640, 960, 10);
		GameObject aya = Build.Sprite("3_Aya", intro, "intro_aya");
		Build.Sprite("4_face", aya, "stg00_bg3_ayaface1");
		Build.Sprite("5_Fukidasi", aya, "intro_serif_01");
		MCSt1Intro mc = intro.AddComponent<MCSt1Intro>();
		Build.Set(mc, "goAyaHand", Build.Sprite("4_Hand", aya, "intro_aya_hand", active: false));
		Build.Set(mc, "goArrow", Build.Sprite("Arrow", intro, "intro_arrow", active: false));
		Build.Set(mc, "BGM_Intro", Build.Clip("BGM_Intro", 30f));
	}
}
