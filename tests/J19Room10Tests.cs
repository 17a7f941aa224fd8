using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class J19Room10Tests
{
	/// <summary>
	/// One page turn is a tap and a one-second wait, the time the notebook test shows a turn takes.
	/// </summary>
	static readonly string[] Flip = { "tap St10ZmNoteBook(Clone)", "wait 1" };

	/// <summary>Room10 played to the open door: salad, letters, cigarette, bubble, shelf, the notebook's key, lid, keyhole.</summary>
	internal static void ToDoor()
	{
		Rm.Enter(10);
		Game.Play("tap 5_Sarada");
		Assert.True(Rm.On("SaradaSara") && Game.Find("5_Sarada") == null);
		Game.Play("tap ArrowLeft", "tap Letter", "tap St10ZmItemLetter1(Clone)", "tap IconItem(Clone)", "tap St10ZmItemLetter1(Clone)",
			"tap Cigarette", "tap St10ZmItemCigarette(Clone)", "tap Customer2");
		Assert.Equal("stg10_bg1_fukidashi2_1", Rm.Sp("Fukidasi2"));
		Assert.Equal("stg10_itemicon_letter2", Rm.Sp("IconItem(Clone)"));
		Game.Play("tap Customer2", "tap Customer2", "tap ArrowRight", "tap ArrowRight", "tap Otama");
		Assert.True(Rm.On("St10Zmbg3Tana(Clone)") && !Rm.On("Fukidasi2"));
		Game.Play("tap ArrowLeft", "tap NoteBook", "tap St10ZmNoteBook(Clone)", "tap IconItem(Clone) 3", "tap St10ZmNoteBook(Clone)");
		// Three turns reach the page where Key can be tapped.
		for (int i = 0; i < 3; i++) Game.Play(Flip);
		Game.Play("tap Key", "tap ZmSt0ItemKey(Clone)", "tap IconItem(Clone) 4", "tap ArrowLeft", "tap ArrowLeft");
		// 1,0,1,0 gives one tap up on dials 1 and 3 and none on dials 2 and 4.
		List<string> code = new List<string>(RmB.Code(1, 0, 1, 0));
		// This goes right after the LockPanel tap, so the panel's close-up is tried while the lid
		// still covers it, and Game.Play's output must report it as not tappable.
		code.Insert(1, "tap ZmVi1Panel(Clone)");
		Assert.Contains("not tappable ZmVi1Panel(Clone)", Game.Play(code.ToArray()));   // the lid
		Assert.Equal("stg10_bg1_zoom_panel2", Rm.Sp("Huta"));
		Game.Play("tap Numbre1_UP");
		Assert.Equal("panelnumber1", Rm.Sp("Numbre1_UP"));
		// The key's zoom closed the notebook's with all the others: the arrow closes the lid's close-up alone.
		Assert.DoesNotContain(" was under ", Game.Play("tap ZmVi1Panel(Clone)", "wait 1", "tap ArrowLeft", "tap Door", "wait 1"));
	}

	[Fact]
	public void J19_TheRoomsThingsTheNotebooksKeyAndOutIntoTheEnding()
	{
		ToDoor();
		Game.Play("tap View1", "wait 1.5");
		Assert.Equal(10, PlayerPrefs.GetInt("clearStage"));
		Assert.Equal("outro_serif_01", Rm.Sp("6_Fukidasi"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J19_NotebookPagesAndItsKeyOnlyUntilTaken()
	{
		Rm.Enter(10);
		Game.Play("tap ArrowRight", "tap NoteBook", "tap St10ZmNoteBook(Clone)", "tap IconItem(Clone)", "tap St10ZmNoteBook(Clone)");
		Assert.Equal("stg10_item_notebook2_1", Rm.Sp("St10ZmNoteBook(Clone)"));
		Assert.True(Rm.On("Moji"));
		Game.Play("tap St10ZmNoteBook(Clone)");
		Assert.True(Rm.On("Page") && !Rm.On("Moji") && !Rm.Input);
		Game.Play("wait 1");
		Assert.True(!Rm.On("Page") && Rm.Input);
		Game.Play(Flip);
		Game.Play("tap St10ZmNoteBook(Clone)", "wait 0.25");
		Assert.True(Rm.On("St10ZmNoteBook(Clone)/Key"));
		Game.Play("wait 1", "tap St10ZmNoteBook(Clone)");
		Assert.False(Rm.On("St10ZmNoteBook(Clone)/Key"));
		Assert.Equal("stg10_item_notebook1", Rm.Sp("St10ZmNoteBook(Clone)"));
		Game.Play("tap St10ZmNoteBook(Clone)");
		for (int i = 0; i < 3; i++) Game.Play(Flip);
		Game.Play("tap St10ZmNoteBook(Clone)/Key", "tap ZmSt0ItemKey(Clone)", "tap IconItem(Clone)", "tap St10ZmNoteBook(Clone)");
		// Once the key is taken, three more turns no longer bring it back.
		for (int i = 0; i < 3; i++) Game.Play(Flip);
		Assert.True(Rm.On("St10ZmNoteBook(Clone)") && !Rm.On("St10ZmNoteBook(Clone)/Key"));
		Assert.Empty(Host.Errors);
	}
}
