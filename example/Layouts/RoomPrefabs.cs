using UnityEngine;

/// <summary>The prefabs every room loads: footer icon parts, the shared close-ups, effects, smoke and the clear screen.</summary>
public static class RoomPrefabs
{
	public static void Register()
	{
		Host.RegisterPrefab("Prefabs/Room/IconItem", () => Build.ButtonSprite("IconItem", null, string.Empty, active: false, depth: 200));
		Host.RegisterPrefab("Prefabs/Room/IconSelectBg", () => Build.Sprite("IconSelectBg", null, "icon_select"));
		// Each pass of the loop has its own s, so every lambda keeps its own name: "SmokeB1" gives
		// the path "Prefabs/Efect/SmokeB1" and the sprite "stg00_bg2_smokeb1".
		foreach (string s in new[] { "SmokeA", "SmokeB1", "SmokeB2" })
			Host.RegisterPrefab("Prefabs/Efect/" + s, () => Build.Sprite(s, null, "stg00_bg2_" + s.ToLower()));
		Host.RegisterPrefab("Prefabs/Zoom/ZmVi1Panel", LockPanel);
		Host.RegisterPrefab("Prefabs/Zoom/ZmVi1UnderSpace", () => Build.Sprite("ZmVi1UnderSpace", null, "stg00_bg1_zoom_underspace"));
		Host.RegisterPrefab("Prefabs/Zoom/ZmVi1WallPoster", () => Build.Sprite("ZmVi1WallPoster", null, "stg00_bg1_zoom_poster"));
		Host.RegisterPrefab("Prefabs/Zoom/ZmVi2FireKnob", () => {
			GameObject k = Build.Sprite("ZmVi2FireKnob", null, "stg00_bg2_zoom_stove");
			MCZmVi2FireKnob mc = k.AddComponent<MCZmVi2FireKnob>();
			mc.SE_Tenka = Build.Clip("SE_Tenka", 0.5f);
			mc.SE_TenkaGo = Build.Clip("SE_TenkaGo", 0.5f);
			Build.ButtonSprite("Switch", k, "SetFireKnob", targetObj: k, str: "TypeB", sprite: "stg00_bg2_zoom_switch", depth: 51);
			Build.Sprite("FireIndex", k, "stg00_bg2_zoom_stove3");
			return k;
		});
		Host.RegisterPrefab("Prefabs/Zoom/ZmVi2Menu", () => {
			GameObject m = Build.Sprite("ZmVi2Menu", null, "stg00_bg2_zoom_menu1");
			m.AddComponent<MenuSpriteToggle>().SE_Osinagaki = Build.Clip("SE_Osinagaki", 0.3f);
			Build.Button(m, "MenuTouch", targetObj: m);
			return m;
		});
		// Its button is set by BaseZoomStart (RmItemGet "Key", or BaseZoomEnd "Solo").
		Host.RegisterPrefab("Prefabs/Zoom/ZmSt0ItemKey", () => Build.ButtonSprite("ZmSt0ItemKey", null, string.Empty, sprite: "stg00_zoom_key"));
		// The burn's red flash: input comes back when its animation ends.
		Host.RegisterPrefab("Prefabs/Efect/RedEfect", () => {
			GameObject r = Build.Sprite("RedEfect", null, "efect_red");
			r.AddComponent<MCEfectBkIn>();
			Animation anim = r.AddComponent<Animation>();
			// The event sits at the clip's end. Keep it no later than the 1 s length, or it never
			// fires and input does not come back.
			anim.clip = Build.Anim(r, "RedEfect", 1f, (1f, "EfectAnimeEnd", null));
			// It plays from Start on its own; nothing here calls Play.
			anim.playAutomatically = true;
			return r;
		});
		Host.RegisterPrefab("Prefabs/Room/GameClear", GameClear);
		Host.RegisterPrefab("Prefabs/Room/ClearButtonS", () => {
			GameObject b = Build.Obj("ClearButtonS");
			// All three send to the AppManager target, at depth 300, the same depth as the cover.
			Build.ButtonSprite("NextButton", b, "AppLoadNextStage", AppButtonManager.enumTargetType.AppManager, sprite: "btn_clear_next", depth: 300);
			Build.ButtonSprite("TitleButton", b, "AppLoadTitleSoundStop", AppButtonManager.enumTargetType.AppManager, sprite: "btn_clear_title", depth: 300);
			Build.ButtonSprite("RetryButton", b, "AppLoadReStart", AppButtonManager.enumTargetType.AppManager, sprite: "btn_clear_retry", depth: 300);
			return b;
		});
	}

	/// <summary>The lock: four digits (tap a digit to raise it, its Down button to lower it), the lamp, the key, the lid;
	/// the panel's own collider is the keyhole.</summary>
	static GameObject LockPanel()
	{
		GameObject p = Build.Sprite("ZmVi1Panel", null, "stg00_bg1_zoom_panel1");
		MCZmVi1Panel mc = p.AddComponent<MCZmVi1Panel>();
		mc.SE_PanelToch = Build.Clip("SE_PanelToch", 0.2f);
		mc.SE_RockOpen = Build.Clip("SE_RockOpen", 1f);
		mc.SE_KeySet = Build.Clip("SE_KeySet", 0.5f);
		// Here intArg is only filler. On the digit buttons below it is the digit index, 0 to 3.
		Build.Button(p, "LockPanelTouch", targetObj: p, str: "KeyLock", intArg: 0);
		for (int i = 0; i < 4; i++) {
			// Digit i has the buttons NumbreN_UP and NumbreN_Down, with N = i + 1 and intArg i: i
			// = 2 gives "Numbre3_UP" with intArg 2. Depth 51 keeps them above the panel.
			Build.ButtonSprite("Numbre" + (i + 1) + "_UP", p, "LockPanelTouch", targetObj: p, str: "UP", intArg: i, sprite: "panelnumber0", depth: 51);
			Build.ButtonSprite("Numbre" + (i + 1) + "_Down", p, "LockPanelTouch", targetObj: p, str: "Down", intArg: i, sprite: "panel_down", depth: 51);
		}
		Build.Sprite("Lamp", p, "stg00_bg1_zoom_panel2");
		// The field is named by a string, so it must match the field on MCZmVi1Panel. The key and
		// the lid both start hidden.
		Build.Set(mc, "goKeyObj", Build.Sprite("Key", p, "stg00_bg1_zoom_key", active: false));
		Build.Set(mc, "goHutaObj", Build.Sprite("Huta", p, "stg10_bg1_zoom_panel1", active: false));
		return p;
	}

	/// <summary>The clear screen: "@GameClear" shows the background, pauses for a tap (AnimationStop), then ends (AnimationEnd).</summary>
	static GameObject GameClear()
	{
		GameObject g = Build.Obj("GameClear");
		MCEndAnime mc = g.AddComponent<MCEndAnime>();
		mc.SE_Clear = Build.Clip("SE_Clear", 1f);
		mc.SE_ClearIntro = Build.Clip("SE_ClearIntro", 1f);
		Build.Button(g, "AnimationReStart", targetObj: g);
		Build.Cover(g, 640, 960, 300);
		Build.Sprite("ClearBg", Build.Obj("Animation", g));
		// The clip is 2 s long. The pause event is at 1 s and the end event at 2 s, the clip's
		// last moment.
		AnimationClip clip = Build.Anim(g, "@GameClear", 2f, (1f, "AnimationStop", null), (2f, "AnimationEnd", null));
		// The path "Animation/ClearBg" is the child built above, so renaming either object stops
		// the background from appearing. It is off at 0 s and on from 0.5 s.
		clip.SetCurve("Animation/ClearBg", typeof(GameObject), "m_IsActive", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1)));
		return g;
	}
}
