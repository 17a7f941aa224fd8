using System.Linq;
using UnityEngine;

/// <summary>Rooms 01 to 05: each room's own objects, items and prefabs on the shared room.</summary>
public static class RoomsA
{
	const enItemZoomType NoZoom = enItemZoomType.NoZoom, Normal = enItemZoomType.Normal;

	public static void Register()
	{
		SharedRoom.Register<Room01>(1, r => {
			// With no items given, Room01's list holds only the Key.
			Items(r);
			// Room01's hand sends AyaBireTouch with no item name.
			Hand(r, "AyaBireTouch", null);
			Build.Set(r.Room, "goView2Beer", Child(r.View2, "5_Bear"));
		});
		Zoom("St1ZmWall");
		Zoom("St1ZmBeer");

		SharedRoom.Register<Room02>(2, r => {
			Items(r, Item("Item1", "St2Zmitem1"), Item("Item2", "ZmSt0ItemShears"));
			Hand(r, "RmGetItemZoomStart", "Item1");
			Build.ButtonSprite("Hasami", r.View2, "RmGetItemZoomStart", str: "Item2");
		});
		Zoom("St2Zmitem1");
		Zoom("ZmSt0ItemShears");
		Host.RegisterPrefab("Prefabs/Room/St2Vi2Niku1", () => Build.ButtonSprite("St2Vi2Niku1", null, "View2Niku", str: "ONIKU"));
		Host.RegisterPrefab("Prefabs/Room/St2Vi2Niku2", () => {
			GameObject go = Build.Obj("St2Vi2Niku2");
			// This builds four pieces, N1 to N4. Each has a "Botton" child that sends View2Niku
			// with its piece's name.
			for (int i = 1; i <= 4; i++) Build.ButtonSprite("Botton", Build.Sprite("N" + i, go), "View2Niku", str: "N" + i);
			return go;
		});

		SharedRoom.Register<Room03>(3, r => {
			Items(r, Item("shers", "ZmSt0ItemShears"), Item("Item1", "ZmSt3Item1"),
				Item("Item2", "ZmSt3Item2", Normal), Item("Item3", "ZmSt3Item3", NoZoom, true));
			Hand(r, "RmGetItemZoomStart", "Item1");
			Build.Set(r.Room, "goHasami", Build.ButtonSprite("Hasami", r.View1, "RmGetItemZoomStart", str: "shers", active: false));
			Build.ButtonSprite("St3Vi3Osibori", r.View3, "RmGetItemZoomStart", str: "Item3");
		});
		Zoom("ZmSt3Item1");
		// This close-up sends ZoomItem2Key with no argument instead of closing itself.
		Zoom("ZmSt3Item2", "ZoomItem2Key", null);
		Zoom("ZmSt3Item3");
		Host.RegisterPrefab("Prefabs/Room/St3Vi2Niku", () => {
			GameObject go = Build.ButtonSprite("St3Vi2Niku", null, "View2Niku", str: "ONIKU");
			Build.Sprite("Key", go, active: false);
			return go;
		});

		SharedRoom.Register<Room04>(4, r => {
			Items(r, Item("shers", "ZmSt0ItemShears"), Item("fise1", "ZmSt4ItemFise1"),
				Item("fise2", "ZmSt4ItemFise2"), Item("Doll", "ZmSt4ItemDoll"), Item("Wine", "ZmSt4ItemWine"));
			Hand(r, "RmGetItemZoomStart", "fise1");
			GameObject fise = Build.ButtonSprite("St4Vi2Fise", r.View2, "RmGetItemZoomStart", str: "fise2", active: false);
			// The collider is off as well as the object, so making the object active alone does
			// not make it tappable.
			fise.GetComponent<BoxCollider>().enabled = false;
			Build.Set(r.Room, "goView2fise", fise);
			Build.Sprite("Kodomo", Child(r.View1, "Customer"));
			// Range(1, 5) gives the five names stg04_bg1_fukidashi1 to stg04_bg1_fukidashi5.
			Build.Set(r.Room, "stView1Fukidasi", Enumerable.Range(1, 5).Select(i => "stg04_bg1_fukidashi" + i).ToArray());
		});
		foreach (string z in new[] { "ZmSt4ItemFise1", "ZmSt4ItemFise2", "ZmSt4ItemDoll", "ZmSt4ItemWine" }) Zoom(z);
		// The under-space's extras stand with its close-up and go when it closes.
		Host.RegisterPrefab("Prefabs/Zoom/St4ZmVi1Doll", () => Extra(Build.ButtonSprite("St4ZmVi1Doll", null, "RmGetItemZoomStart", str: "Doll")));
		Host.RegisterPrefab("Prefabs/Zoom/St4ZmVi1Neko", () => {
			GameObject go = Extra(Build.Sprite("St4ZmVi1Neko", null));
			Build.Button(go, "NekoTouch", targetObj: go);
			GameObject meow = Build.Sprite("Nakigoe", go, active: false);
			meow.AddComponent<HideObjAnimeEnd>();
			MCSt4ZmNeko neko = go.AddComponent<MCSt4ZmNeko>();
			Build.Set(neko, "SE_Nakigoe", Build.Clip("SE_Nakigoe", 1f));
			Build.Set(neko, "goEmono", Build.Sprite("Emono", go));
			// Nakigoe, the child made above, is on at 0 s and off at 1 s. The path must match that
			// child's name.
			Build.Anim(go, "Neko@Nakigoe", 1f).SetCurve("Nakigoe", typeof(GameObject), "m_IsActive",
				new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0)));
			Build.Anim(go, "St4Neko@dash", 0.5f, (0.5f, "AnimeEnd", null));
			return go;
		});

		SharedRoom.Register<Room05>(5, r => {
			Items(r, Item("shers", "ZmSt0ItemShears"), Item("Niku1", "ZmSt5ItemNiku1", Normal),
				Item("Niku2", "ZmSt5ItemNiku2", Normal));
			Hand(r, "RmGetItemZoomStart", "Niku1");
			foreach (string f in new[] { "Gohan", "Kimuti", "Sarada" })
				Build.Set(r.Room, f == "Sarada" ? "gosarada" : "go" + f, Build.ButtonSprite("St5Vi2" + f, r.View2, "St5Vi2" + f));
			Build.Set(r.Room, "UIAst5atlas", Build.Atlas("stg05"));
		});
		Zoom("ZmSt5ItemNiku1", "ZoomItemNiku1", null);
		Zoom("ZmSt5ItemNiku2");
		Host.RegisterPrefab("Prefabs/Zoom/St5ZmVi1Sandal", () => Extra(Build.Sprite("St5ZmVi1Sandal", null)));
	}

	/// <summary>A part a room adds beside the under-space close-up (depth 50): at the close-up's depth, destroyed when hidden.</summary>
	public static GameObject Extra(GameObject go)
	{
		go.AddComponent<HideObjDestroy>();
		// 51 draws it one above the close-up's depth of 50.
		go.GetComponent<UISprite>().depth = 51;
		return go;
	}

	static ClassItemSetting Item(string name, string zoom, enItemZoomType type = NoZoom, bool fixedFlg = false)
	{
		// "St2Zmitem1" becomes "Prefabs/Zoom/St2Zmitem1", the path that Zoom registers the
		// close-up under.
		return SharedRoom.Item(name, type, "Prefabs/Zoom/" + zoom, fixedFlg);
	}

	/// <summary>The room's C_Item list: the Key (item 0), then its own items.</summary>
	static void Items(RoomLayout r, params ClassItemSetting[] items)
	{
		// Prepend makes the Key item 0: Room02 gets Key, Item1, Item2.
		r.Items.C_Item = items.Prepend(Item("Key", "ZmSt0ItemKey")).ToArray();
	}

	/// <summary>Her second hand (goAyaHand2), hidden until her line shows it; it sends function (with arg) to the GameManager.</summary>
	static void Hand(RoomLayout r, string function, string arg)
	{
		Build.Set(r.Room, "goAyaHand2", Build.ButtonSprite("AyaHand2", r.Aya, function, str: arg, active: false));
	}

	static GameObject Child(GameObject parent, string path)
	{
		// FindChild gives null for a missing path, so a wrong path throws here instead of
		// returning null.
		return parent.transform.FindChild(path).gameObject;
	}

	/// <summary>A close-up prefab: a sprite that is a button, by default closing itself.</summary>
	static void Zoom(string name, string function = "BaseZoomEnd", string arg = "Solo")
	{
		// Each call's name, function and arg are captured for its own prefab.
		Host.RegisterPrefab("Prefabs/Zoom/" + name, () => Build.ButtonSprite(name, null, function, str: arg));
	}
}
