using UnityEngine;
using ZT = enItemZoomType;

/// <summary>Rooms 09 and 10 and the ending.</summary>
public static partial class RoomsB
{
	static void RegisterRoom09()
	{
		SharedRoom.Register<Room09>(9, r => {
			// Items puts Key and shers first, so Tong is item 2 and Phone is item 3.
			r.Items.C_Item = Items(Tong(), Item("Phone", "stg09_itemicon_phone1", "St9ZmPhone2", ZT.Normal, true),
				Item("Cald", "stg09_itemicon_card", "St9ZmItemCald", ZT.Normal));
			Build.Set(r.Room, "goAyaHand2", Pick("4_Hand2", r.Aya, "Cald", false));
			Build.Set(r.Room, "gobg1Phone", Pick("Phone", r.View1, "Phone", false));
			((Room09)r.Room).SE_QR = Build.Clip("SE_QR", 0.5f);
			// The puzzle: 25 pieces whose homes are a 5 x 5 grid, 100 units apart, Piece11 top left to Piece55 bottom right.
			GameObject panel = Build.Sprite("PazzlePanel", r.Anchor, null, 60, false);
			MCPazzle pz = panel.AddComponent<MCPazzle>();
			Build.Set(pz, "goImgCorrect", Build.Sprite("Correct", panel, null, 61, false));
			GameObject pieces = Build.Obj("Pieces", panel);
			Build.Set(pz, "goPuzzlePiece", pieces);
			for (int row = 1; row <= 5; row++)
				for (int col = 1; col <= 5; col++) {
					// Depth 70 puts the pieces above the panel (60) and the correct image (61).
					GameObject p = Build.Sprite("Piece" + row + col, pieces, null, 70);
					// The piece in row r, column c sits at x = 100c - 300, y = 300 - 100r: Piece11
					// at (-200, 200), Piece33 at (0, 0), Piece55 at (200, -200).
					p.transform.localPosition = new Vector3(col * 100 - 300, 300 - row * 100, 0);
					p.AddComponent<BoxCollider>();
					p.AddComponent<PieceControl>();
				}
			((Room09)r.Room).goPazzlePanel = panel;
		});
		Zoom("St9ZmPhone2", ph => {
			MCZmPhone2 mc = ph.AddComponent<MCZmPhone2>();
			mc.SE_Toch = Build.Clip("SE_Toch", 0.2f);
			mc.SE_NG = Build.Clip("SE_NG", 0.5f);
			GameObject[] screens = new GameObject[5];
			// Five screens are made, all hidden. Screen 1 holds the power button; screen 2 holds
			// the keypad and the four digit sprites.
			for (int i = 0; i < 5; i++) screens[i] = Build.Sprite("Screen" + (i + 1), ph, null, 0, false);
			Build.ButtonSprite("Power", screens[0], "PowerButton", targetObj: ph, depth: 101);
			// Keys Num0 to Num9 send their own digit as a string, such as "7".
			for (int i = 0; i < 10; i++) Build.ButtonSprite("Num" + i, screens[1], "InputPhonePanel", targetObj: ph, str: i.ToString(), depth: 101);
			GameObject[] digits = new GameObject[4];
			for (int i = 0; i < 4; i++) digits[i] = Build.Sprite("Number" + (i + 1), screens[1], null, 0, false);
			Build.Set(mc, "goPhoneS", screens);
			Build.Set(mc, "goNubere", digits);
		}, "PhoneTouch");
		Zoom("St9ZmItemPhone");
		Zoom("St9ZmItemCald", null, "CardTouch");
	}

	static void RegisterRoom10()
	{
		SharedRoom.Register<Room10>(10, r => {
			r.Items.C_Item = Items(Tong(), Item("Letter1", "stg10_itemicon_letter1", "St10ZmItemLetter1", ZT.Normal),
				Item("Letter2", "stg10_itemicon_letter2", "St10ZmItemLetter2", ZT.Normal),
				Item("Cigarette", "stg10_itemicon_cigarette", "St10ZmItemCigarette", ZT.Normal),
				Item("NoteBook", "stg10_itemicon_notebook", "St10ZmNoteBook", ZT.Normal));
			Pick("Letter", r.View1, "Letter1");
			Pick("Cigarette", r.View1, "Cigarette");
			Pick("NoteBook", r.View3, "NoteBook");
			Build.ButtonSprite("5_Sarada", r.View2, "Sarada");
			Build.Set(r.Room, "SaradaSara", Build.Sprite("SaradaSara", r.View2, null, 0, false));
			Build.ButtonSprite("Otama", r.View3, "Otama");
			Bubble2(r);
			Build.Set(r.Room, "stView1Fukidasi2", Lines("stg10_bg1_fukidashi2_", 2));
			// The outro script goes on the GameManager object and gets both music clips.
			MCSt10Outro outro = r.GameManager.AddComponent<MCSt10Outro>();
			Build.Set(outro, "BGM_Main", BgmMain);
			Build.Set(outro, "BGM_Outro", BgmOutro);
		});
		Zoom("St10ZmItemLetter1", null, "Letter1Touch");
		Zoom("St10ZmItemLetter2");
		Zoom("St10ZmItemCigarette");
		Zoom("St10Zmbg3Tana");
		Zoom("St10ZmNoteBook", nb => {
			MCZmNoteBook mc = nb.AddComponent<MCZmNoteBook>();
			mc.SE_Mekuru = Build.Clip("SE_Mekuru", 0.3f);
			Build.Set(mc, "goKey", Pick("Key", nb, "Key", false, 101));
			Build.Set(mc, "goMoji", Build.Sprite("Moji", nb, null, 0, false));
			Build.Set(mc, "goPage", Build.Sprite("Page", nb, null, 0, false));
		}, "NoteAnime", "stg10_item_notebook1", true);

		// The ending: the white flash that starts it, the one that brings the last lines, and the outro scene.
		Efect("OutroEfect1", (0.5f, "EfectAnime1", null), (1f, "EfectAnimeEnd", null));
		// OutroEfect2 is 1 s long, with its one event at the end.
		Efect("OutroEfect2", (1f, "EfectAnime2", null));
		Host.RegisterPrefab("Prefabs/Room/St10Outro", () => {
			GameObject o = Build.ButtonSprite("St10Outro", null, "OutroAyaSerifuClick");
			o.AddComponent<MCSt10OutroMini>();
			Build.Sprite("Bg1", o);
			Build.Sprite("Bg2", o);
			Build.Sprite("2_AyaStand", o);
			Build.Sprite("4_face", Build.Sprite("3_Aya", o), "aya02_face1");
			Build.Sprite("6_Fukidasi", Build.Sprite("5_FukidasiBg", o), "outro_serif_01");
			Build.Sprite("Arrow", o, null, 0, false);
			// The two clips end with AnimeEnd carrying 1 and 2, which is all that tells their ends
			// apart.
			Build.Anim(o, "@OutroAyaAnime", 1.5f, (1.5f, "AnimeEnd", 1));
			Build.Anim(o, "@OutroAnime", 3f, (3f, "AnimeEnd", 2));
			return o;
		});
	}

	static void Efect(string name, params (float, string, object)[] events)
	{
		Host.RegisterPrefab("Prefabs/Efect/" + name, () => {
			GameObject go = Build.Sprite(name, null);
			go.AddComponent<MCEfectOutro>();
			Animation anim = go.AddComponent<Animation>();
			// The clip's length is the last event's time, so events must come in time order and
			// there must be at least one. An empty list throws when the prefab is built.
			anim.clip = Build.Anim(go, name, events[events.Length - 1].Item1, events);
			anim.playAutomatically = true;
			return go;
		});
	}
}
