/*
 * Runs a beer loop in a BassRoom subclass. View2Bear steps the beer sprite while mbNomaNomaFlg
 * allows it. View3AyaSerifuClick picks a speech line from how many beers are finished, and
 * AyaBireTouch re-arms the beer for another round. IntBireCoune and IntAyaSerifuCount are the
 * state the three share. After a third finished beer, the next tap opens the St1ZmBeer zoom
 * instead.
 */
using UnityEngine;

public class Room01 : BassRoom 
{
	private int IntBireCoune;
	[SerializeField]
	private GameObject goAyaHand2;
	[SerializeField]
	private GameObject goView2Beer;

	void Awake()
	{	
		// AwakeRoom is not called here, unlike in Room02 and Room03, so it must be invoked
		// separately.
		AwakeBassRoom();
	}
	public override void AwakeRoom ()
	{
		GCgm.ViewSetting(1);
		mEnFireType		= enFireType.LoopFireB;
		
		mIntSwitchFire	= 0;
		
		View2GridironFire(mIntSwitchFire);
		
		GCgm.bAyaViewFlg = false;
	}
	/////壁ポスター
	protected override void View1ZoomWallPoster()
	{
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/St1ZmWall",intObjZoomDepth,string.Empty,string.Empty);
	}
	protected override void View2Bear ()
	{
		if(!mbNomaNomaFlg){return;}
		
		UISprite uisContent			= goView2Beer.GetComponent<UISprite>();
		
		// The step is incremented before the switch and capped at 3. Starting from 0, taps give 1
		// (beer2), then 2 (beer3), then 3 (the zoom) unless case 2 resets it.
		mIntBearType = (mIntBearType<3)?mIntBearType + 1:3;
		
		switch(mIntBearType)
		{
			case 0:
				uisContent.enabled		= true;
				uisContent.spriteName	= "stg00_bg2_beer1";
			break;
			case 1:
				GCgm.GCaudiomanager.PlaySE (GCgm.SE_Beer);
				uisContent.enabled		= true;
				uisContent.spriteName	= "stg00_bg2_beer2";
			break;
			case 2:
				GCgm.GCaudiomanager.PlaySE (GCgm.SE_Beer);
				uisContent.enabled		= true;
				uisContent.spriteName	= "stg00_bg2_beer3";
				IntBireCoune++;
				// IntBireCoune counts finished beers. At counts 1 and 2, drinking pauses, the next
				// speech is queued and the step goes back to 0. The third beer skips that reset,
				// so the next tap reaches case 3.
				if(3 > IntBireCoune)
				{
					mbNomaNomaFlg		= false;
					IntAyaSerifuCount	= 2;
					mIntBearType		= 0;
					//ビールアニメ終了
				}
			break;
			case 3:
				GCgm.GCaudiomanager.PlaySE (GCgm.SE_ItemAct);
				GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/St1ZmBeer",intObjZoomDepth,string.Empty,string.Empty);
			break;
		}

	}
	protected override void View3AyaSerifuClick ()
	{
		GCgm.goAya.SetActive		(true);
		
		// A count of 0 means no line is pending. It stays there until a finished beer sets it to
		// 2.
		if(IntAyaSerifuCount == 0){return;}
		
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		// 名前欄:穴井　文
		uisAyaSerifu.enabled = true;
			
		ClassAyaFase Face 			= new ClassAyaFase();
		
		switch(IntAyaSerifuCount)
		{
			case 1:
				uisAyaFase.spriteName	= Face.Face2;
				uisAyaSerifu.spriteName	= "stg01_bg3_fukidashi1";
				IntAyaSerifuCount ++;
			break;
			case 2:
				// The line depends on beers finished so far (0, 1 or 2). Every branch shows
				// goAyaHand2 and clears the count.
				switch(IntBireCoune)
				{
					case 0:
						uisAyaFase.spriteName	= Face.Face3;
						uisAyaSerifu.spriteName	= "stg01_bg3_fukidashi2";
						goAyaHand2.SetActive		(true);
						IntAyaSerifuCount = 0;
					break;
					case 1:
						uisAyaFase.spriteName	= Face.Face3;
						uisAyaSerifu.spriteName	= "stg01_bg3_fukidashi3";
						goAyaHand2.SetActive		(true);
						IntAyaSerifuCount = 0;
					break;
					case 2:
						Debug.Log ("Serifu2");
						uisAyaFase.spriteName	= Face.Face5;
						uisAyaSerifu.spriteName	= "stg01_bg3_fukidashi4";
						goAyaHand2.SetActive		(true);
						IntAyaSerifuCount = 0;
					break;
				
				}
				
			break;
		}
	}
	
	private void AyaBireTouch()
	{
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_ItemAct);
		ClassAyaFase Face 			= new ClassAyaFase();
		uisAyaFase.spriteName		= Face.Face1;
		uisAyaSerifu.enabled		= false;
		mbNomaNomaFlg		= true;
		goAyaHand2.SetActive		(false);
		// Both branches zero the count. After two beers, goAya's AppButtonManager functionName is
		// also rewritten to View3AyaSerifuClickLoop.
		if(IntBireCoune == 2 )
		{
			IntAyaSerifuCount	= 0;
			GCgm.goAya.GetComponent<AppButtonManager>().functionName = "View3AyaSerifuClickLoop";
		}else
		{
			IntAyaSerifuCount		= 0;
		}
		
		// Shows beer1 again. With mbNomaNomaFlg now true, the following View2Bear taps can advance
		// it.
		goView2Beer.SetActive (true);
		UISprite uisContent = goView2Beer.GetComponent<UISprite>();
		uisContent.enabled		= true;
		uisContent.spriteName	= "stg00_bg2_beer1";
	}
}
