/*
 * Base MonoBehaviour for an escape-room stage. It holds the room state shared with the zoom
 * scripts (lock digits, panel, lid and key flags, fire level, meat stage, speech counters) and the
 * handlers that clicks and zoom prefabs call. AwakeBassRoom must run first, because it caches the
 * BassGameManager and MCSmoke components that the other methods use and resets the flags.
 * AwakeRoom then shows view 1 with the fire off. The lock panel and fire knob zooms find this
 * component on the GameManager-tagged object and write its public fields. Most methods are virtual
 * and can be overridden per stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//MainRoom Script
public class BassRoom : MonoBehaviour
{
	//イベントオブジェクトZoom時手前にする
	[HideInInspector]
	public const int	intObjZoomDepth = 50;
	//クラスインスタンス
	[HideInInspector]
	public BassGameManager			GCgm;
	/// <summary>
	/// Smoke controller on the same object; View2GridironFire switches its smoke A and
	/// View2OnikuComp its smoke B.
	/// </summary>
	protected MCSmoke				GCMCSmoke;
	//エディタ表示用
	[SerializeField]
	public int						IntStageNo;
	[SerializeField]
	protected UIAtlas				UIAClearBg;					//ゲームクリア_背景
	[SerializeField]
	public int[]					CorrectNumber;				//ロック正解番号
	//プロパティ
	[HideInInspector]
	public int[]					mRockNumber;				//現在のナンバー
	[HideInInspector]
	public bool						mPanelMode = false;			//ロックパネル動作モード
	[HideInInspector]
	public bool						mPanelHutaOpen = false;		//ロックパネルフタ開閉状態
	[HideInInspector]
	public bool						mKeyLockFlg = false;		//Key使用状態
	[HideInInspector]
	protected bool					bZabutonType = false;		//座布団の位置
	[SerializeField]
	protected string []				stView1Fukidasi;			//ふきだし
	protected int					intView1FukidasiCount = 0;	//ふきだし回数
	/// <summary>
	/// True while the beer can still be advanced; View2Bear clears it when it reaches the last
	/// sprite.
	/// </summary>
	protected bool					mbNomaNomaFlg;				//ノマノマ！使用フラグ
	protected int					mIntBearType = 0;				//ビールの種類
	[HideInInspector]
	public int						mIntSwitchFire = 0;			//灯の強さスイッチ
	[HideInInspector]
	public bool						mbSwitchFixFlg = false;		//灯の強さを固定化フラグ
	[HideInInspector]
	public enFireType				mEnFireType;
	[HideInInspector]
	public bool						mbSmokeA;					//けむりA
	[HideInInspector]
	public bool						mbSmokeB;					//けむりB
	[HideInInspector]
	public int						mIntNikuOitaFlg = 0;		//焼肉を置いた状態(0:未配置　1:焼く　２：焼き終わっている!)

	//View3 あや
	protected UISprite				uisAyaFase;
	protected UISprite				uisAyaHand;
	protected UISprite				uisAyaSerifu;
	/// <summary>
	/// Step of Aya's speech, set to 1 in AwakeBassRoom. 0 means the first dialogue has finished;
	/// the ending loop alternates it between 1 and 2.
	/// </summary>
	protected int					IntAyaSerifuCount;

	/// <summary>
	/// Must run before the other methods here. It caches GCgm and GCMCSmoke, which the rest
	/// dereference without null checks, and resets the room flags to their start values.
	/// </summary>
	protected void AwakeBassRoom()
	{
		//ICON非表示
		ImobileIconController.ImobileIconVIewSetting (false);

		//クラスインスタンス
		GCgm = GetComponent <BassGameManager>();
		GCMCSmoke = GetComponent <MCSmoke>();
		// The Aya sprites are looked up only when the manager has an Aya object; the View3 speech
		// methods use them unchecked, so they need one.
		if (null != GCgm.goAya)
		{
			uisAyaFase = GCgm.goAya.transform.FindChild("4_face").GetComponent<UISprite>();		
			uisAyaHand = GCgm.goAya.transform.FindChild("4_Hand").GetComponent<UISprite>();	
			uisAyaHand.enabled = false;		
			uisAyaSerifu = GCgm.goAya.transform.FindChild("5_Fukidasi").GetComponent<UISprite>();
			uisAyaSerifu.enabled = false;		
			IntAyaSerifuCount = 1;
		}

		//プロパティ
		mRockNumber = new int[]{0,0,0,0};
		mPanelMode	= false;
		mPanelHutaOpen = false;
		mKeyLockFlg = false;			//Key使用状態
		bZabutonType = false;
		intView1FukidasiCount = 0;
		// Lets View2Bear advance the beer until it reaches its last sprite.
		mbNomaNomaFlg = true;
		mIntBearType = 0;
		mbSwitchFixFlg = false;
		mIntNikuOitaFlg = 0;
		//EscapeFlag初期化
		GCgm.EscapeFlg = false;			//逃げ出せるフラグ
		//ゲームのステージ設定情報
		GCgm.GCgameinfo.ReturnIntNowStageNo = IntStageNo;

		//Brack fade in
		GCgm.ObjectInstanceStart ("Prefabs/Efect/BrackEfect", GCgm.goPanelEfectS.transform);
	}
	//--------------------------Awake --------------------------//
	public virtual void AwakeRoom ()
	{
		//View0起動
		GCgm.ViewSetting(1);

        // Starts the fire off in LoopFireB mode, where the knob cycles through all four levels and
        // never locks.
        mEnFireType = enFireType.LoopFireB;
        mIntSwitchFire = 0;
		View2GridironFire (mIntSwitchFire);

        GCgm.bAyaViewFlg = false;
	}
	//--------------------------ドア押した時 --------------------------//
	protected virtual void RmExitDoorClick(){
		// Does nothing until the lock code or the key has set EscapeFlg. Views 1 and 2 are
		// destroyed and the stage is saved before the clear screen is shown.
		if (GCgm.EscapeFlg) {
			//表示していたオブジェクトをDestroyしてUnRoadSourceを呼ぶ
			AppMainManager.MsGameButtonFlg (false);
			Object.Destroy (GCgm.goPanelView [1]);
			Object.Destroy (GCgm.goPanelView [2]);
			GCgm.GCgameinfo.SAVEGameData (IntStageNo);
			Resources.UnloadUnusedAssets ();
			RmGameClearShow ();
		} else
			return;
	}
	//--------------------------アイテムをZoom化 --------------------------//
	protected virtual void RmGetItemZoomStart(string ItemName)
	{
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

		// Only "Key" opens a zoom here, at depth 100; any other name just plays the sound.
		switch(ItemName){
		case "Key":			//キー
			GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt0ItemKey",100,"RmItemGet","Key");
			break;
		}
	}
	//--------------------------アイテムを取得 --------------------------//
	protected virtual void RmItemGet(string ItemName)
	{
		bool boReternItemBackFlg = GCgm.GCitemmanager.baseItemGet (ItemName);

		// When the item manager declines the item, nothing else happens: there is no sound and the
		// zoom stays open.
		if (!boReternItemBackFlg)
			return;

        GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);

		switch(ItemName){
			case "Key" :
			// The zoomed key is found by its instance name, which is the prefab name plus
			// "(Clone)", and it is removed before the zoom is closed.
			Object.Destroy(GCgm.goPanelZoom.transform.FindChild("ZmSt0ItemKey(Clone)").gameObject);
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		}
	}

	//--------------------------オブジェクトをタッチした時 --------------------------//
	protected virtual void RmZoomObjTouch(string ItemName)
	{
		switch(ItemName){
		case "Item1":
			break;
		}
	}

	//--------------------------フッター矢印 --------------------------//
	protected virtual void RmFooterViewChangeClick(string direction){
		// Resets the state of the current view number before FooterArrowClick changes the view.
		switch (GCgm.ViewNumber) {
		case 0:
			InitView1 ();
			break;
		case 1:
			InitView2 ();
			break;
		case 2:
			InitView3 ();
			break;
		default:
			//動作なし
			break;
		}

		GCgm.FooterArrowClick (direction);
	}
	//--------------------------フッター矢印：初期化 --------------------------//
	protected virtual void InitView1(){
		//Fukidasi
		if (GCgm.goView1Fukidasi.activeSelf) {
			GCgm.goView1Fukidasi.SetActive (false);
			intView1FukidasiCount = 0;
		}
		//座布団
		if (bZabutonType) {
			// View1Zabuton toggles, so calling it while the flag is set puts the cushion back to
			// its first sprite and plays its sound.
			View1Zabuton ();
		}
	}
	protected virtual void InitView2(){
	}
	protected virtual void InitView3(){
	}

	//--------------------------ゲームクリア表示 --------------------------//
	protected virtual void RmGameClearShow(){
		//Instantiate
		GameObject gameClear = Instantiate (Resources.Load("Prefabs/Room/GameClear")) as GameObject;
		// Setting parent keeps the world transform, so position and scale are reset to sit centred
		// at unit scale under the panel.
		gameClear.transform.parent = GCgm.goPanelEfectS.transform;
		gameClear.transform.localPosition = new Vector3 (0f, 0f, 0f);	//再センター合わせ
		gameClear.transform.localScale = new Vector3 (1f, 1f, 1f);		//スケールを戻す
		//背景画像
		GameObject goClearBg = gameClear.transform.FindChild ("Animation/ClearBg").gameObject;
		goClearBg.GetComponent<UISprite>().atlas = UIAClearBg;
		// The stage number is padded to two digits; for example, stage 3 gives "clear_03".
		goClearBg.GetComponent<UISprite> ().spriteName = "clear_" + GCgm.GCgameinfo.ReturnIntNowStageNo.ToString ("00");
		// The background starts hidden, and MCEndAnime then plays the clear animation.
		goClearBg.SetActive (false);
		//Animation
		gameClear.GetComponent<MCEndAnime> ().AwakeMCEndAnime ();

		goClearBg = null;
		gameClear = null;
	}

	//ドアOpenAnimation
	protected virtual void View1DoorOpenAnimation(){
		// While the door is locked, only the click sound plays. Once it is unlocked, buttons and
		// footer are disabled while the open animation runs.
		if (GCgm.EscapeFlg) {
			//dooropen-se
			GCgm.GCaudiomanager.PlaySE (GCgm.SE_DoorOpen);
			//animation
			AppMainManager.MsGameButtonFlg (false);
			GCgm.FooterBtnNoReaction (false);
			GCgm.DoorOpenAnime ("Open");
		} else {
			//doorclick-se
			GCgm.GCaudiomanager.PlaySE (GCgm.SE_DoorClick);
		}
	}
	//ふきだし
	protected virtual void View1Fukidasi(){
		// Steps through the serialized bubble sprite names, one per click, and the click after the
		// last one hides the bubble and restarts. With two names: show [0], show [1], hide, show
		// [0].
		if (stView1Fukidasi.Length == 0) {
			return;
		}

		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		
		if (intView1FukidasiCount < stView1Fukidasi.Length) {
			if (!GCgm.goView1Fukidasi.activeSelf) {
				GCgm.goView1Fukidasi.SetActive (true);
			}
			GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi [intView1FukidasiCount];
			intView1FukidasiCount++;

		} else {
			if (GCgm.goView1Fukidasi.activeSelf) {
				GCgm.goView1Fukidasi.SetActive (false);
			}
			intView1FukidasiCount = 0;
		}
	}
	/// <summary>
	/// Closes the bubble at once and restarts the sequence from the first name.
	/// </summary>
	protected virtual void View1FukidasiEnd(){
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		
		if (GCgm.goView1Fukidasi.activeSelf) {
			GCgm.goView1Fukidasi.SetActive (false);
		}
		intView1FukidasiCount = 0;
	}

	protected virtual void View1Zabuton(){
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Zabuton);
		
		// A true flag means the second cushion sprite is showing; each call swaps both the sprite
		// and the flag.
		if (bZabutonType) {
			//座布団２
			bZabutonType = false;
			GCgm.uisView1Zabuton.spriteName = "stg00_bg1_zabuton";
		} else {
			//座布団１
			bZabutonType = true;
			GCgm.uisView1Zabuton.spriteName = "stg00_bg1_zabuton2";
		}
	}

	protected virtual void View1ZoomLockPanel(){
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		GCgm.GCitemmanager.BaseZoomStart ("Prefabs/Zoom/ZmVi1Panel",intObjZoomDepth,string.Empty,string.Empty);
	}
	protected virtual void View1ZoomUnderSpace(){
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		GCgm.GCitemmanager.BaseZoomStart ("Prefabs/Zoom/ZmVi1UnderSpace",intObjZoomDepth,string.Empty,string.Empty);
	}
	protected virtual void View1ZoomWallPoster(){
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		GCgm.GCitemmanager.BaseZoomStart ("Prefabs/Zoom/ZmVi1WallPoster",intObjZoomDepth,string.Empty,string.Empty);
	}

	//焼肉をおいてしまった
	protected virtual void View2OnikuComp(){
		// Re-enables the buttons that View2OnikuSetting disabled, marks the meat as done and
		// starts smoke B.
		AppMainManager.MsGameButtonFlg (true);
		mIntNikuOitaFlg = 2;
		//焼肉です！煙り
		GCMCSmoke.SmokeB(true);
	}

	protected virtual void View2OnikuSetting(){
		// Grills only when the meat is placed (1) and the fire is at full strength (3); in any
		// other state the call does nothing. Buttons stay disabled until IEOnikuYaki finishes.
		if (1 == mIntNikuOitaFlg && 3 == mIntSwitchFire) {
			GCgm.GCaudiomanager.PlaySE (GCgm.SE_YakiNiku);
			AppMainManager.MsGameButtonFlg (false);
			StartCoroutine ("IEOnikuYaki");
		}
	}

	protected virtual IEnumerator IEOnikuYaki()
	{                      
		// Wait until the grilling sound has played.
		float	StopTime = GCgm.GCaudiomanager.ReturnSELength(GCgm.SE_YakiNiku);
		yield return new WaitForSeconds(StopTime) ; 
		View2OnikuComp ();
	}

	/// <summary>
	/// Public entry that the fire knob zoom calls after it changes mIntSwitchFire.
	/// </summary>
	public virtual void View2FireViewSetting(){
		View2GridironFire (mIntSwitchFire);
	}
	protected virtual void View2GridironFire(int IntFire){
		UISprite uisFire = GCgm.goPanelView [1].transform.FindChild ("1_GridironFire").GetComponent<UISprite> ();
		// 0 hides the fire and turns smoke A off, and 1 to 3 show the matching fire sprite with
		// smoke A on. Any other value leaves the sprite and mbSmokeA unchanged, and SmokeA is
		// still called with the old flag.
		switch (IntFire) {
		case 0:		//消えています
			mbSmokeA = false;
			uisFire.enabled = false;
			break;
		case 1:
			mbSmokeA = true;
			uisFire.enabled = true;
			uisFire.spriteName = "stg00_bg2_fire1";
			break;
		case 2:
			mbSmokeA = true;
			uisFire.enabled = true;
			uisFire.spriteName = "stg00_bg2_fire2";
			break;
		case 3:
			mbSmokeA = true;
			uisFire.enabled = true;
			uisFire.spriteName = "stg00_bg2_fire3";
			break;
		default:
			break;
		}
		uisFire = null;
		//けむり
		GCMCSmoke.SmokeA(mbSmokeA);
	}

	protected virtual void View2Net(){
		if (mIntSwitchFire != 0) {
		}
	}

	/// <summary>
	/// Not virtual. Disables the buttons, plays the burn sound and spawns the red effect.
	/// </summary>
	protected void View2YakedoAnime(){
		AppMainManager.MsGameButtonFlg (false);
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Yakedo);
		//赤白efect
		GCgm.ObjectInstanceStart ("Prefabs/Efect/RedEfect", GCgm.goPanelEfectS.transform);
	}

	protected virtual void View2Bear(){
		if (!mbNomaNomaFlg) {
			return;
		}

		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Beer);
		UISprite uisBear = GCgm.goPanelView [1].transform.FindChild ("5_Bear").GetComponent <UISprite> ();

		// Advances the beer stage, capped at 2. From 0, the first click shows beer2; the second
		// shows beer3 and clears mbNomaNomaFlg, after which the early return blocks further
		// clicks.
		mIntBearType  = (mIntBearType < 2) ? ++mIntBearType : 2;
		switch(mIntBearType){
		case 0:
			uisBear.enabled = true;
			uisBear.spriteName = "stg00_bg2_beer1";
			break;
		case 1:
			uisBear.enabled = true;
			uisBear.spriteName = "stg00_bg2_beer2";
			break;
		case 2:
			mbNomaNomaFlg = false;
			uisBear.enabled = true;
			uisBear.spriteName = "stg00_bg2_beer3";
			break;
		default:
			break;
		}
		uisBear = null;
	}

	protected virtual void View2Chopsticks(){
	}

	protected virtual void View2Tongs(){
	}

	protected virtual void View2ZoomFireKnob(){
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		GCgm.GCitemmanager.BaseZoomStart ("Prefabs/Zoom/ZmVi2FireKnob",intObjZoomDepth,string.Empty,string.Empty);
	}

	protected virtual void View2ZoomMenu(){
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		GCgm.GCitemmanager.BaseZoomStart ("Prefabs/Zoom/ZmVi2Menu",intObjZoomDepth,string.Empty,string.Empty);
	}

	//Ayaさんふきだし
	protected virtual void View3AyaSerifuClick(){
		GCgm.goAya.SetActive (true);
		
		// Count 0 means the dialogue has finished, so only the bubble is hidden and no sound
		// plays.
		if (IntAyaSerifuCount == 0) {
			uisAyaSerifu.enabled = false;
			return;
		}
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		uisAyaSerifu.enabled = true;
		ClassAyaFase cAyaFase = new ClassAyaFase ();
		// Step 1 shows Face1 and moves to step 2. Step 2 shows Face3, the hand and the second
		// bubble, then ends the dialogue by setting 0.
		switch (IntAyaSerifuCount) {   
		case 1: 
			uisAyaFase.spriteName = cAyaFase.Face1;
			IntAyaSerifuCount++;
			break;
		case 2:
			uisAyaFase.spriteName = cAyaFase.Face3;
			uisAyaHand.enabled = true;
			uisAyaSerifu.spriteName = "stg01_bg3_fukidashi2";
			IntAyaSerifuCount = 0;
			break;
			
		}
		cAyaFase = null;
	}

	//エンディング専用
	protected virtual void View3AyaSerifuClickLoop(){
		GCgm.goAya.SetActive (true);
		GCgm.GCaudiomanager.PlaySE (GCgm.SE_Common);
		uisAyaSerifu.enabled = true;
		ClassAyaFase cAyaFase = new ClassAyaFase ();
		// From 0 it also swaps in the manager's speech atlas. Steps 0 and 1 show Face3 with the
		// bubble and go to 2, and step 2 shows Face1, hides the bubble and goes to 1, so later
		// clicks alternate.
		switch (IntAyaSerifuCount) {
		case 0: 
			uisAyaFase.spriteName = cAyaFase.Face3;
			uisAyaSerifu.atlas = GCgm.uiaAyaSerifu;
			uisAyaSerifu.spriteName = "stg00_bg3_fukidashi0";
			IntAyaSerifuCount = 2;
			break;
		case 1:
			uisAyaFase.spriteName = cAyaFase.Face3;
			uisAyaSerifu.spriteName = "stg00_bg3_fukidashi0";
			IntAyaSerifuCount = 2;
			break;
		case 2:
			uisAyaFase.spriteName = cAyaFase.Face1;
			uisAyaSerifu.enabled = false;
			IntAyaSerifuCount = 1;
			break;			
		}
		cAyaFase = null;
	}

}
