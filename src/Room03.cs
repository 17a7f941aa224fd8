/*
 * Runs a key chain in a BassRoom subclass. View2Net places the Niku prefab and View2OnikuComp
 * moves it to state 2. A tap with slot 1's item chosen then turns it to steak3, reveals its Key
 * child and rewires its own button to zoom Item2. Collecting Item2 removes that child and the
 * collider. ZoomItem2Key consumes Item2 and Item3 to grant Key. View1Zabuton shows or hides
 * goHasami along with the zabuton sprite until slot 1's item is got.
 */
using UnityEngine;

public class Room03 : BassRoom 
{

	private int IntBireCoune;
	[SerializeField]
	private GameObject goAyaHand2;

	//ステーキ
	private GameObject goView2Niku;
	//はさみ
	[SerializeField]
	private GameObject goHasami;
	
	void Awake()
	{	
		AwakeBassRoom();
		AwakeRoom();
	}
	public override void AwakeRoom ()
	{
		
		//RmItemBOX
		
		Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Footer/BoxC").gameObject);
		Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Header/BoxC").gameObject);
		GCgm.ViewSetting(1);
		mEnFireType		= enFireType.LoopFireB;
		
		mIntSwitchFire		= 0;
		
		View2GridironFire(mIntSwitchFire);
		
		GCgm.bAyaViewFlg = false;
	}
	protected override void RmGetItemZoomStart(string ItemName)
	{
		
		
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		switch(ItemName)
		{
			case "Key":
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt0ItemKey",100,"RmItemGet", "Key");
			break;
		
			case "shers":
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt0ItemShears",100,"RmItemGet", "shers");
			break;
			
			case "Item1":
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt3Item1",100,"RmItemGet", "Item1");
			break;
			
			case "Item2":
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt3Item2",100,"RmItemGet", "Item2");
			break;
			
			case "Item3":
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt3Item3",100,"RmItemGet", "Item3");
			break;
		}
	}

	protected override void RmItemGet(string ItemName)
	{
		//拡大されたものをのこす
		bool blGetCheck = GCgm.GCitemmanager.baseItemGet(ItemName);
		Debug.Log(ItemName + blGetCheck);
		if(blGetCheck)
		{
			GCgm.GCaudiomanager.PlaySE (GCgm.SE_ItemAct);
			
			//直後選択
			switch(ItemName)
			{
				// Key is closed and immediately reopened as a Solo zoom with BaseZoomEnd passed as
				// the follow-up, and the key icon is selected at once.
				case "Key":
					GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
					GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt0ItemKey",100,"BaseZoomEnd", "Solo");
					GCgm.GCitemmanager.baseIconItemChoiceOn("Key");

				break;
			
				case "shers":
					Destroy(GCgm.goPanelView[0].transform.FindChild("Hasami").gameObject);
					GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
				break;
			
				case "Item1":
					ClassAyaFase Face 			= new ClassAyaFase();
					uisAyaFase.spriteName		= Face.Face1;
					uisAyaSerifu.enabled			= false;
					goAyaHand2.SetActive				(false);
					IntAyaSerifuCount				= 0;
					GCgm.goAya.GetComponent<AppButtonManager>().functionName = "View3AyaSerifuClickLoop";
					GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
				break;
				
				case "Item2":
					// Removes the revealed Key child and disables the BoxCollider on the prefab
					// that View2Niku rewired to zoom Item2.
					Destroy(goView2Niku.transform.FindChild("Key").gameObject);
					goView2Niku.GetComponent<BoxCollider>().enabled = false;
					GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
				break;
				
				case "Item3":
					Destroy(GCgm.goPanelView[2].transform.FindChild("St3Vi3Osibori").gameObject);
					GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
				break;
			}
		}
	}
	////焼肉用カギ解除＋回避
	private void ZoomItem2Key()
	{
		// This needs slot 4's item to be chosen. Both icons are deleted before RmItemGet("Key"),
		// which reopens the key zoom only if baseItemGet accepts it.
		if(GCgm.GCitemmanager.C_Item[4].boChoiceFlg)
		{
			GCgm.GCitemmanager.baseIconItemDelete("Item2");
			GCgm.GCitemmanager.baseIconItemDelete("Item3");
			RmItemGet("Key");
		}
	}
	
	protected override void View1Zabuton()
	{
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Zabuton);
		// bZabutonType records which zabuton sprite is showing. goHasami appears with zabuton2 and
		// is hidden with the plain sprite, but only while slot 1's item has not been got.
		if(bZabutonType)
		{
			bZabutonType			= false;
			GCgm.uisView1Zabuton.spriteName	= "stg00_bg1_zabuton";
			if(!GCgm.GCitemmanager.C_Item[1].boGetFlg)
			{
				goHasami.SetActive(false);
			}
		}else
		{
			bZabutonType			= true;
			GCgm.uisView1Zabuton.spriteName	= "stg00_bg1_zabuton2";
			if(!GCgm.GCitemmanager.C_Item[1].boGetFlg)
			{
				goHasami.SetActive(true);
			}
		}
	}
	///////////////
	///焼肉終了
	///////////////
	protected override void View2OnikuComp()
	{
		
		AppMainManager.MsGameButtonFlg(true);
		mIntNikuOitaFlg= 2;				
		// State 2 is what View2Niku's ONIKU case checks.
		goView2Niku.GetComponent<UISprite>().spriteName	= "stg03_bg2_steak2";
		
		GCMCSmoke.SmokeB(true);
	}
	////////////////////
	///炭接続
	////////////////////
	protected override void View2Net()
	{
		// With slot 2's item chosen, the Item1 icon is consumed and the prefab is created under
		// view panel 1 in state 1.
		if(GCgm.GCitemmanager.C_Item[2].boChoiceFlg)//炭
		{
			GCgm.GCitemmanager.baseIconItemDelete("Item1");
			
			goView2Niku = GCgm.ObjectInstanceStartReturn("Prefabs/Room/St3Vi2Niku",GCgm.goPanelView[1].transform);
			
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
				// Unlike in Room02, any tap that lacks slot 1's choice or state 2, including a tap
				// in state 1, plays View2YakedoAnime.
				if(GCgm.GCitemmanager.C_Item[1].boChoiceFlg && mIntNikuOitaFlg == 2)
				{
					GCgm.GCitemmanager.baseIconItemDelete("shers");
					
					goView2Niku.GetComponent<UISprite>().spriteName	= "stg03_bg2_steak3";
					goView2Niku.transform.FindChild("Key").gameObject.SetActive(true);
					// Rewires this prefab's own AppButtonManager so that the next tap calls
					// RmGetItemZoomStart with Item2.
					goView2Niku.GetComponent<AppButtonManager>().functionName 	= "RmGetItemZoomStart";
					goView2Niku.GetComponent<AppButtonManager>().strArgument	= "Item2";
					GCgm.GCaudiomanager.PlaySE (GCgm.SE_ItemAct);
					GCMCSmoke.SmokeB(false);
				}else
				{
					View2YakedoAnime();
				}
				
			break;
		}
	}
	///文ボタンセリフクリック
	protected override void View3AyaSerifuClick ()
	{
		GCgm.goAya.SetActive		(true);
		
		if(IntAyaSerifuCount == 0){return;}
		
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		// 名前欄:穴井　文
		uisAyaSerifu.enabled = true;
			
		ClassAyaFase Face 			= new ClassAyaFase();
		
		// Uses the same two-step line sequence as Room02 with stg03 sprites. Ending at 0 makes
		// later taps return early until the count is changed.
		switch(IntAyaSerifuCount)
		{
			case 1:
				uisAyaFase.spriteName	= Face.Face2;
				uisAyaSerifu.spriteName	= "stg03_bg3_fukidashi1";
				IntAyaSerifuCount ++;
			break;
			case 2:
				
				uisAyaFase.spriteName	= Face.Face5;
				uisAyaSerifu.spriteName	= "stg03_bg3_fukidashi2";
				goAyaHand2.SetActive		(true);
			
				IntAyaSerifuCount = 0;
				
			break;
		}
	}
}
