using System;
using UnityEngine;
using ZT = enItemZoomType;

/// <summary>Rooms 06 to 10 and the ending: each room's own objects, items and prefabs on the shared room.</summary>
public static partial class RoomsB
{
	/// <summary>
	/// These are built once, when RoomsB is first used, and shared by every Room10 built after.
	/// </summary>
	static readonly AudioClip BgmMain = Build.Clip("BGM_Main", 60f), BgmOutro = Build.Clip("BGM_Outro", 60f);

	public static void Register()
	{
		SharedRoom.Register<Room06>(6, r => {
			// Room06 has no Tong, so its own items start at item 2.
			r.Items.C_Item = Items(Item("Key2", "stg06_itemicon_key2", "St6ZmItemKey2"),
				Item("Denpyou", "stg06_itemicon_denpyou", "St6ZmItemDenpyou", ZT.Normal));
			Build.Set(r.Room, "gost6Vi1Denpyou", Pick("Denpyou", r.View1, "Denpyou", false));
		});
		Zoom("St6ZmVi1Wall", w => {
			// Key2 starts hidden at depth 51, above the wall.
			Build.Set(w.AddComponent<MCSt6ZmKabe>(), "goKey2", Pick("Key2", w, "Key2", false, 51));
			Build.ButtonSprite("Wall2", w, "Touch", targetObj: w, sprite: "stg06_bg1_zoom_wall1", depth: 51);
		});
		Zoom("St6ZmItemKey2");
		Zoom("St6ZmItemDenpyou");

		SharedRoom.Register<Room07>(7, r => {
			r.Items.C_Item = Items(Tong(), Item("Net", "stg07_itemicon_net", "St7ZmItemNet"),
				Item("Tansio", "stg07_itemicon_tansio", "St7ZmItemTansio"));
			// FindChild gives null for a missing child, so a wrong name throws here.
			r.View2.transform.FindChild("2_Gridiron").GetComponent<UISprite>().spriteName = "2_Gridiron";
			Build.Set(r.Room, "goAyaHand2", Pick("4_Hand2", r.Aya, "Net", false));
			Build.Set(r.Room, "goAyaHand3", Pick("4_Hand3", r.Aya, "Tansio", false));
			Build.Set(r.Room, "UiaSt0Bg2", Build.Atlas("UiaSt0Bg2"));
			Build.Set(r.Room, "goView2NamaNiku", Build.Sprite("NamaNiku", r.View2, null, 0, false));
			GameObject yaki = Build.Obj("YakiNiku", r.View2, false);
			for (int i = 1; i <= 4; i++)
				Build.ButtonSprite("Botton", Build.Sprite("N" + i, yaki), "View2Niku", str: "N" + i);
			Build.Set(r.Room, "goView2YakiNiku", yaki);
			// This is the same lookup as RoomsA.Child, so a missing 5_Bear throws.
			Build.Set(r.Room, "goView2Beer", r.View2.transform.FindChild("5_Bear").gameObject);
			Pick("5_Tongs", r.View2, "Tong");
			Bubble2(r);
		});
		Zoom("St7ZmVi1Wall");
		Zoom("St7ZmVi2Beer");
		Zoom("St7ZmItemNet");
		Zoom("St7ZmItemTansio");
		Zoom("St7ZmItemTong");

		SharedRoom.Register<Room08>(8, r => {
			r.Items.C_Item = Items(Tong(), Item("Osake", "stg08_itemicon_osake", "St8ZmItemOsake"),
				Item("Miyage", "stg08_itemicon_miyage1", "St8ZmMiyage1", ZT.Normal),
				Item("Miyage2", "stg08_itemicon_miyage2", "St8ZmMiyage2", ZT.Normal));
			((Room08)r.Room).mIntOmiyageCorrectNumber = new[] { 1, 2, 3, 4 };
			Build.Set(r.Room, "stView1Fukidasi", Lines("stg08_bg1_fukidashi", 4));
		});
		// Extra gives it depth 51 and destroys it when hidden.
		Host.RegisterPrefab("Prefabs/Zoom/St8ZmVi1Osake", () => RoomsA.Extra(Pick("St8ZmVi1Osake", null, "Osake")));
		Zoom("St8ZmItemOsake");
		Zoom("St8ZmMiyage1", m => {
			m.AddComponent<MiyageZoomOne>();
			Build.Sprite("Kabusemono", m);
			Build.Sprite("Lamp", m);
		}, "Omiyage1Touch");
		Zoom("St8ZmMIyageZoom", m => {
			MCZmMiyageRock rock = m.AddComponent<MCZmMiyageRock>();
			rock.SE_PanelToch = Build.Clip("SE_PanelToch", 0.2f);
			rock.SE_RockOpen = Build.Clip("SE_RockOpen", 0.5f);
			Build.Sprite("Lamp", m);
			Dials(m);
		});
		Zoom("St8ZmMiyage2", m => {
			m.AddComponent<MiyageZoomTwo>();
			Build.ButtonSprite("Key", m, "Omiyage2Touch", depth: 101);
		});

		RegisterRoom09();
		RegisterRoom10();
	}

	static ClassItemSetting Item(string name, string icon, string zoom, ZT type = ZT.NoZoom, bool fix = false)
	{
		// Unlike RoomsA.Item, each item here names its icon sprite.
		return SharedRoom.Item(name, type, "Prefabs/Zoom/" + zoom, fix, icon);
	}

	static ClassItemSetting Tong() { return Item("Tong", "stg00_itemicon_tong", "St7ZmItemTong"); }

	/// <summary>Key (item 0) and shears (item 1), as every room's script indexes them, then the room's own.</summary>
	static ClassItemSetting[] Items(params ClassItemSetting[] own)
	{
		// Key is always item 0 and shers item 1, with the room's own items from item 2: Room06
		// gives Key, shers, Key2, Denpyou.
		ClassItemSetting[] all = new ClassItemSetting[own.Length + 2];
		all[0] = Item("Key", "stg00_itemicon_key", "ZmSt0ItemKey");
		all[1] = Item("shers", "stg00_itemicon_shers", "ZmSt0ItemShears");
		own.CopyTo(all, 2);
		return all;
	}

	/// <summary>A sprite whose tap opens the item's pick-up close-up.</summary>
	static GameObject Pick(string name, GameObject parent, string item, bool active = true, int depth = 0)
	{
		return Build.ButtonSprite(name, parent, "RmGetItemZoomStart", str: item, active: active, depth: depth);
	}

	/// <summary>A close-up prefab: a sprite with a button (its function set by the zoom when it is a pick-up).</summary>
	static void Zoom(string name, Action<GameObject> parts = null, string fn = "", string sprite = null, bool self = false)
	{
		Host.RegisterPrefab("Prefabs/Zoom/" + name, () => {
			GameObject go = Build.Sprite(name, null, sprite);
			// With the default fn the button has an empty function name. Its target is the
			// close-up only when self is true.
			Build.Button(go, fn, targetObj: self ? go : null);
			// Parts run after the sprite and its button exist, so they can add components and
			// children to go.
			parts?.Invoke(go);
			return go;
		});
	}

	static string[] Lines(string prefix, int n)
	{
		string[] s = new string[n];
		// Numbers start at 1: Lines("stg08_bg1_fukidashi", 4) gives stg08_bg1_fukidashi1 to
		// stg08_bg1_fukidashi4.
		for (int i = 0; i < n; i++) s[i] = prefix + (i + 1);
		return s;
	}

	/// <summary>Four digits as the shared lock has them: tap NumbreN_UP to raise digit N, NumbreN_Down to lower it.</summary>
	static void Dials(GameObject go)
	{
		for (int i = 0; i < 4; i++) {
			// Digit i gets NumbreN_UP and NumbreN_Down with N = i + 1. The Down buttons are given
			// no sprite name.
			Build.ButtonSprite("Numbre" + (i + 1) + "_UP", go, "LockPanelTouch", targetObj: go, str: "UP", intArg: i, sprite: "miyage_number_0", depth: 101);
			Build.ButtonSprite("Numbre" + (i + 1) + "_Down", go, "LockPanelTouch", targetObj: go, str: "Down", intArg: i, depth: 101);
		}
	}

	/// <summary>View 1's second customer and bubble (View1Fukidasi2 / View1FukidasiEnd2).</summary>
	static GameObject Bubble2(RoomLayout r)
	{
		Build.ButtonSprite("Customer2", r.View1, "View1Fukidasi2");
		GameObject b = Build.ButtonSprite("Fukidasi2", r.View1, "View1FukidasiEnd2", active: false);
		Build.Set(r.Room, "goView1Fukidasi2", b);
		return b;
	}
}
