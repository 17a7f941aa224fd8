using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J7 on the shared room with a test's own items: D, B, C (NoZoom), N (Normal), A (TypeA), F (NoZoom, boFixedFlg);
/// a "GetX" button in view 2 picks up item X, as a room's pick-ups do.</summary>
public class J07ItemsTests
{
	static ItemManager Items;

	static void Enter()
	{
		Game.Start();
		Host.RegisterScene("J07Room", () => SharedRoom.Scene<Room06>("J07Room", 6, l => {
			string z = "Prefabs/Zoom/ZmSt0ItemKey";
			l.Items.C_Item = new[] { SharedRoom.Item("D"), SharedRoom.Item("N", enItemZoomType.Normal, z), SharedRoom.Item("A", enItemZoomType.TypeA, z),
				SharedRoom.Item("F", fixedFlg: true), SharedRoom.Item("B"), SharedRoom.Item("C") };
			foreach (string n in new[] { "D", "N", "A", "F", "B", "C", "X" }) Build.ButtonSprite("Get" + n, l.View2, "RmItemGet", str: n);
		}));
		Application.LoadLevel("J07Room");
		Game.Play("wait 1");
		Items = Rm.Gm.GetComponent<ItemManager>();
	}

	static string Slots() => string.Join(",", Items.C_F_Icon.Select(s => s.Go.activeSelf ? s.Uis.spriteName : "-"));
	static bool Chosen(int slot) => Items.C_F_Icon[slot].Go.transform.FindChild("IconSelectBg(Clone)") != null;

	[Fact]
	public void J07_PickUpIntoTheFirstFreeSlot_FullOrUnknownRefused()
	{
		Enter();
		Game.Play("tap GetN", "tap GetB");
		Assert.Equal("icon_N,icon_B,-,-,-", Slots());
		Rm.Gm.SendMessage("baseIconItemDelete", "N");
		Game.Play("tap GetD", "tap GetA", "tap GetF", "tap GetC");
		Assert.Equal("icon_D,icon_B,icon_A,icon_F,icon_C", Slots());
		Game.Play("tap GetN", "tap GetX");
		Assert.Equal("icon_D,icon_B,icon_A,icon_F,icon_C", Slots());
		Assert.Equal(999, Items.C_Item[1].FrameIndex);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J07_IconsSelectOrZoom_FixedItemsKeepTheirSelection()
	{
		Enter();
		Game.Play("tap GetD", "tap GetF", "tap GetN", "tap GetA", "tap IconItem(Clone) 1");
		Assert.True(Items.C_Item[0].boChoiceFlg && Chosen(0));
		Game.Play("tap IconItem(Clone) 1");
		Assert.True(!Items.C_Item[0].boChoiceFlg && !Chosen(0));
		Game.Play("tap IconItem(Clone) 2", "tap IconItem(Clone) 1");
		Assert.True(Chosen(0) && Chosen(1));   // F is fixed: choosing D keeps it
		Game.Play("tap IconItem(Clone) 3");    // N zooms, D is let go, F stays
		Assert.True(Rm.On("ZmSt0ItemKey(Clone)") && !Chosen(0) && Chosen(1) && Chosen(2));
		Assert.Equal(101, Game.Get<UISprite>("ZmSt0ItemKey(Clone)").depth);
		Game.Play("tap IconItem(Clone) 3");    // Normal: the second tap closes and lets go
		Assert.True(!Rm.On("2_ZoomPanel") && !Chosen(2) && Rm.Sp("ArrowLeft") != "btn_play_arrow_down");
		Game.Play("tap IconItem(Clone) 4");    // TypeA: zoom, then closed but still chosen, then let go
		Assert.True(Rm.On("ZmSt0ItemKey(Clone)"));
		Game.Play("tap IconItem(Clone) 4");
		Assert.True(!Rm.On("2_ZoomPanel") && Items.C_Item[2].boChoiceFlg && Chosen(3));
		Game.Play("tap IconItem(Clone) 4");
		Assert.True(!Items.C_Item[2].boChoiceFlg && !Chosen(3) && !Rm.On("2_ZoomPanel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J07_StackedCloseUpsCloseOneByOneOrAll()
	{
		Enter();
		UISprite bg = Game.Get<UISprite>("ZmBg");
		Game.Play("tap GetN", "tap ArrowLeft", "tap LockPanel");
		Assert.DoesNotContain(" was under ", Game.Play("tap Numbre1_UP", "tap IconItem(Clone) 1"));   // its own button and the footer are in front of ZmBg
		Assert.True(Rm.Sp("Numbre1_UP") == "panelnumber1" && Rm.On("ZmSt0ItemKey(Clone)") && !Rm.On("ZmVi1Panel(Clone)") && bg.depth == 100);
		Assert.Contains("Door was under ZmSt0ItemKey(Clone)", Game.Play("tap Door"));   // the room under them is covered
		Game.Play("tap ZmBg");        // all at once
		Assert.True(!Rm.On("2_ZoomPanel") && Game.Find("ZmVi1Panel(Clone)") == null && Game.Find("ZmSt0ItemKey(Clone)") == null);
		Assert.True(bg.depth == 0 && !Chosen(0) && Rm.Sp("ArrowLeft") == "btn_play_arrow_left_off");
		Game.Play("tap LockPanel", "tap IconItem(Clone) 1", "tap ArrowLeft");   // one by one: the lock panel is back
		Assert.True(Rm.On("ZmVi1Panel(Clone)") && Game.Find("ZmSt0ItemKey(Clone)") == null && bg.depth == 50 && !Chosen(0));
		Game.Play("tap ArrowLeft");
		Assert.True(!Rm.On("2_ZoomPanel") && Rm.On("View1") && Game.Find("ZmVi1Panel(Clone)") == null && bg.depth == 0);
		Assert.Empty(Host.Errors);
	}
}
