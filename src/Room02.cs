/*
 * Sequences items and on-screen prefabs for one BassRoom subclass. Items are zoomed by name and
 * collected through RmItemGet, and mIntNikuOitaFlg tracks the Niku prefab from placed (1) to
 * finished (2). View2Net places the first Niku prefab when slot 1's item is chosen, and
 * View2OnikuComp marks it finished. View2Niku then swaps it for the second prefab, whose N1 to N4
 * parts are opened one by one. Collecting Item1 switches the speech button over to the looping
 * handler.
 */
using UnityEngine;

public class Room02 : BassRoom 
{

	private int IntBireCoune;
	[SerializeField]
	private GameObject goAyaHand2;

	[SerializeField]
	private GameObject goView2Niku1;
	[SerializeField]
	private GameObject goView2Niku2;

	void Awake()
	{	
		AwakeBassRoom();
		// Unlike Room01, AwakeRoom runs straight from Awake, right after AwakeBassRoom.
		AwakeRoom();
	}
	public override void AwakeRoom ()
	{
		
		//RmItemBOX
		
		Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Footer/BoxC").gameObject);
		Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Header/BoxC").gameObject);
		GCgm.ViewSetting(1);
		mEnFireType		= enFireType.FireA;
		
		mIntSwitchFire		= 0;
		
		View2GridironFire(mIntSwitchFire);
		
		GCgm.bAyaViewFlg = false;
	}
	/// <summary>
	/// Maps an item name to its zoom prefab at depth 100 and passes "RmItemGet" and the same name
	/// to BaseZoomStart. An unknown name still plays the sound but opens nothing.
	/// </summary>
	protected override void RmGetItemZoomStart(string ItemName)
	{
		
		
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		switch(ItemName)
		{
			case "Key":
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt0ItemKey",100,"RmItemGet", "Key");
			break;
		
			case "Item1":
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/St2Zmitem1",100,"RmItemGet", "Item1");
			break;
			
			case "Item2":
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt0ItemShears",100,"RmItemGet", "Item2");
			break;
		}
	}
	protected override void RmItemGet(string ItemName)
	{
		//拡大されたものをのこす
		bool blGetCheck = GCgm.GCitemmanager.baseItemGet(ItemName);
		// Nothing happens unless baseItemGet returns true. Each case then closes the zoom with
		// ItemGet.
		if(blGetCheck)
		{
			GCgm.GCaudiomanager.PlaySE (GCgm.SE_ItemAct);
			
			switch(ItemName)
			{
				case "Key":
					Destroy(GCgm.goPanelZoom.transform.FindChild("ZmSt0ItemKey(Clone)").gameObject);
					GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
				break;
				case "Item1":
					GCgm.GCaudiomanager.PlaySE (GCgm.SE_ItemAct);
					ClassAyaFase Face 			= new ClassAyaFase();
					uisAyaFase.spriteName		= Face.Face1;
					uisAyaSerifu.enabled		= false;
					goAyaHand2.SetActive		(false);
					// Zeroing the count and rewriting goAya's functionName routes later taps to
					// View3AyaSerifuClickLoop, which handles a count of 0.
					IntAyaSerifuCount				= 0;
					GCgm.goAya.GetComponent<AppButtonManager>().functionName = "View3AyaSerifuClickLoop";
					GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
					
				break;
				
				case "Item2":
					Destroy(GCgm.goPanelView[1].transform.FindChild("Hasami").gameObject);
					GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
				break;
			}
		}
	}
	///////////////
	///焼肉終了
	///////////////
	protected override void View2OnikuComp()
	{
		
		AppMainManager.MsGameButtonFlg(true);
		// State 2 marks the Niku as finished, which View2Niku's ONIKU case requires.
		mIntNikuOitaFlg= 2;				
		goView2Niku1.GetComponent<UISprite>().spriteName	= "stg02_bg2_born2";
		
		GCMCSmoke.SmokeB(true);
	}
	////////////////////
	///炭接続
	////////////////////
	protected override void View2Net()
	{
		// This needs slot 1's item to be chosen. The Item1 icon is consumed, the first Niku prefab
		// is created under view panel 1, and the state becomes 1.
		if(GCgm.GCitemmanager.C_Item[1].boChoiceFlg)//炭
		{
			GCgm.GCitemmanager.baseIconItemDelete("Item1");
			
			goView2Niku1 = GCgm.ObjectInstanceStartReturn("Prefabs/Room/St2Vi2Niku1",GCgm.goPanelView[1].transform);
			
			mIntNikuOitaFlg= 1;				
			
			View2OnikuSetting();
		}
	}
	
	private void View2Niku(string Type)
	{
		//焦げたもの
		switch (Type)
		{
			case "ONIKU":
				// This needs slot 2's item to be chosen and state 2. In state 2 without the item,
				// View2YakedoAnime plays instead. In state 1 a tap does nothing.
				if(GCgm.GCitemmanager.C_Item[2].boChoiceFlg && mIntNikuOitaFlg == 2)
				{
					GCgm.GCitemmanager.baseIconItemDelete("Item2");
					
					Destroy(goView2Niku1);
					goView2Niku2 = GCgm.ObjectInstanceStartReturn("Prefabs/Room/St2Vi2Niku2",GCgm.goPanelView[1].transform);
					GCgm.GCaudiomanager.PlaySE (GCgm.SE_ItemAct);
					GCMCSmoke.SmokeB(false);
				}else if(mIntNikuOitaFlg == 2)
				{
					View2YakedoAnime();
				}
				
			break;
			
			// The N1 to N4 cases work on goView2Niku2, which the ONIKU branch assigns. Each one
			// swaps its part's sprite and destroys that part's Botton child.
			case "N1":
				goView2Niku2.transform.FindChild("N1").GetComponent<UISprite>().spriteName	= "stg02_bg2_born4_1";
				Destroy(goView2Niku2.transform.FindChild("N1/Botton").gameObject);
			break;
			
			case "N2":
				goView2Niku2.transform.FindChild("N2").GetComponent<UISprite>().spriteName	= "stg02_bg2_born4_2";
				Destroy(goView2Niku2.transform.FindChild("N2/Botton").gameObject);
			break;
			
			case "N3":
				goView2Niku2.transform.FindChild("N3").GetComponent<UISprite>().spriteName	= "stg02_bg2_born4_3";
				Destroy(goView2Niku2.transform.FindChild("N3/Botton").gameObject);
			break;
			
			case "N4":
				goView2Niku2.transform.FindChild("N4").GetComponent<UISprite>().spriteName	= "stg02_bg2_born4_4";
				Destroy(goView2Niku2.transform.FindChild("N4/Botton").gameObject);
				
			break;
		}
		
		// A second switch adds the shared sound for the four part cases only, not for ONIKU.
		switch(Type)
		{
			case "N1":
			case "N2":
			case "N3":
			case "N4":
				GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		    break;
		}
	}
	///文ボタン
	protected override void View3AyaSerifuClick ()
	{
		GCgm.goAya.SetActive		(true);
		
		if(IntAyaSerifuCount == 0){return;}
		
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		// 名前欄:穴井　文
		uisAyaSerifu.enabled = true;
			
		ClassAyaFase Face 			= new ClassAyaFase();
		
		switch(IntAyaSerifuCount)
		{
			case 1:
				uisAyaFase.spriteName	= Face.Face2;
				uisAyaSerifu.spriteName	= "stg02_bg3_fukidashi1";
				IntAyaSerifuCount ++;
			break;
			case 2:
					
				uisAyaFase.spriteName	= Face.Face5;
				uisAyaSerifu.spriteName	= "stg02_bg3_fukidashi2";
				goAyaHand2.SetActive		(true);
			
			
				IntAyaSerifuCount = 0;
				
			break;
		}
		
	}
	/// <summary>
	/// ///文気味ボタン
	/// </summary>
	protected override void View3AyaSerifuClickLoop ()
	{
		
		GCgm.goAya.SetActive		(true);
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		uisAyaSerifu.enabled = true;
		ClassAyaFase Face 			= new ClassAyaFase();
		// Toggles the speech. From 0 or 1 it shows fukidashi2 and sets the count to 2; from 2 it
		// hides the speech and sets 1. For example, after Item1 sets 0, taps show, hide, then show
		// again.
		switch(IntAyaSerifuCount)
		{
			case 0:
				uisAyaFase.spriteName	= Face.Face3;
				uisAyaSerifu.spriteName	= "stg02_bg3_fukidashi2";
				IntAyaSerifuCount = 2;
			break;
			case 1:
				uisAyaFase.spriteName	= Face.Face3;
				uisAyaSerifu.spriteName	= "stg02_bg3_fukidashi2";
				IntAyaSerifuCount = 2;
			break;
			case 2:
				uisAyaFase.spriteName	= Face.Face1;
				uisAyaSerifu.enabled	= false;
				IntAyaSerifuCount = 1;
			break;
		}
	}
	
}
