/*
 * Plays room 9's phone and its piece puzzle. ToPuzzle powers the phone, enters today's month and
 * day, sets her card on it and opens the puzzle. The helpers turn a code into Num taps and a grid
 * cell into drag coordinates, and read whether a piece is still loose and how many turns it holds.
 * The tests solve all 25 pieces, check the order of power, card and code, and check a piece that
 * is misplaced or turned.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class J18Room09Tests
{
	/// <summary>
	/// Each character becomes one tap, so "9999" gives four Num9 taps.
	/// </summary>
	static string[] Digits(string code) => code.Select(c => "tap Num" + c).ToArray();
	static readonly string[] Phone = { "tap ArrowLeft", "tap Zabuton", "tap Phone", "tap St9ZmPhone2(Clone)" };
	static readonly string[] Card = { "tap ArrowRight", "tap ArrowRight", "tap 3_Aya", "tap 3_Aya", "tap 3_Aya", "tap 4_Hand2", "tap St9ZmItemCald(Clone)" };

	/// <summary>The phone, powered and unlocked with today's MMdd, her card on it, the phone opens the puzzle.</summary>
	static void ToPuzzle()
	{
		Rm.Enter(9);
		Game.Play(Phone);
		Game.Play("tap IconItem(Clone)", "tap Power");
		Game.Play(Digits(DateTime.Now.ToString("MMdd")));
		Assert.Equal("stg09_itemicon_phone3", Rm.Sp("IconItem(Clone)"));
		Game.Play("tap St9ZmItemPhone(Clone)");
		Game.Play(Card);
		Game.Play("tap IconItem(Clone) 2", "tap St9ZmItemCald(Clone)");
		Assert.True(Rm.On("Screen4"));
		Game.Play("tap St9ZmPhone2(Clone)");
		Assert.True(Rm.On("PazzlePanel"));
	}

	/// <summary>
	/// Each column adds 100 to x and each row takes 100 from y: row 1, column 1 is "120 680" and
	/// row 5, column 5 is "520 280".
	/// </summary>
	static string Home(int row, int col) => (20 + 100 * col) + " " + (780 - 100 * row);
	/// <summary>
	/// A piece that is gone counts as settled, as does one whose BoxCollider is turned off.
	/// </summary>
	static bool Loose(string piece) => Game.Find(piece) is GameObject g && g.GetComponent<BoxCollider>().enabled;
	/// <summary>
	/// Reads a private field by reflection, so if iShufleRotateNum is renamed, GetField returns
	/// null and this throws.
	/// </summary>
	static int Turns(string piece) => (int)typeof(PieceControl).GetField("iShufleRotateNum", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game.Get<PieceControl>(piece));

	[Fact]
	public void J18_PhoneCodeCardPuzzleAndOut()
	{
		ToPuzzle();
		for (int r = 1; r <= 5; r++)
			for (int c = 1; c <= 5; c++) {
				string p = "Piece" + r + c;
				Game.Play("drag " + p + " " + Home(r, c));
				// Four taps cover every quarter turn, so the loop stops when the piece settles or
				// after four tries.
				for (int i = 0; i < 4 && Loose(p); i++) Game.Play("tap " + p);
				Assert.False(Loose(p));
			}
		Assert.True(Rm.On("PazzlePanel/Correct"));
		Assert.Equal("stg09_itemicon_phone5", Rm.Sp("IconItem(Clone)"));
		Game.Play("tap ArrowLeft");
		Assert.False(Rm.On("PazzlePanel"));
		Assert.True(Rm.On("Screen5"));
		Game.Play("tap ArrowLeft", "tap ArrowLeft", "tap ArrowLeft");
		RmB.Leave(9);
	}

	[Fact]
	public void J18_PowerBeforeTakingIt_CardBeforeUnlocking_WrongCode()
	{
		Rm.Enter(9);
		// [..3] stops before the close-up is tapped, so Power is tried while the phone is not yet
		// taken.
		Game.Play(Phone[..3]);
		Game.Play("tap Power");
		Assert.True(Rm.On("Screen1") && !Rm.On("Screen2"));
		Game.Play("tap St9ZmPhone2(Clone)");
		Game.Play(Card);
		Game.Play("tap IconItem(Clone) 2", "tap St9ZmItemCald(Clone)");
		Assert.True(Rm.On("St9ZmItemCald(Clone)"));
		Assert.True(Rm.Gm.GetComponent<ItemManager>().C_Item[4].boGetFlg);   // the card is kept
		Game.Play("tap IconItem(Clone) 1", "tap Power");
		// Four wrong digits fill the display, and the fifth tap and the short wait then show how a
		// wrong code is cleared.
		Game.Play(Digits("9999"));
		Assert.Equal("phone_number_9", Rm.Sp("Number4"));
		Game.Play("tap Num1");
		Assert.True(Rm.On("Number4") && !Rm.On("Screen3"));
		Game.Play("wait 0.25");
		Assert.False(Rm.On("Number1"));
		Game.Play(Digits(DateTime.Now.ToString("MMdd")));
		Assert.True(Rm.On("St9ZmItemPhone(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J18_APieceOffItsPlaceOrNotUprightStaysLoose()
	{
		ToPuzzle();
		Game.Play("drag Piece11 " + Home(5, 5));
		while (Turns("Piece11") != 4) Game.Play("tap Piece11");
		Assert.True(Loose("Piece11"));   // upright, elsewhere
		Game.Play("tap Piece11", "drag Piece11 " + Home(1, 1));
		Assert.True(Loose("Piece11"));   // home, turned
		Game.Play("tap Piece11", "tap Piece11", "tap Piece11");
		Assert.True(Loose("Piece11"));
		Game.Play("tap Piece11");
		Assert.False(Loose("Piece11"));
		Assert.True(Vector3.Distance(new Vector3(-200, 200, 0), Game.Find("Piece11").transform.localPosition) < 0.01f);
		Assert.Empty(Host.Errors);
	}
}
