/*
 * Room06 scene controller. It sets up the shared manager, maps item names to item slots for zoom
 * and pickup, opens the wall zoom and runs Aya's dialogue. Handing Aya Key2 unlocks her later
 * lines and finally reveals the Denpyou object in View1. bKey2PrezentoFlg records the hand-over so
 * that a restarted pass skips the lines before it.
 */
using UnityEngine;

public class Room06 : BassRoom {

	[SerializeField]
	private GameObject gost6Vi1Denpyou;

	/// <summary>子供プレゼント完了フラグ</summary>
	private bool bKey2PrezentoFlg = false;

	
#region ゲームの流れ

	///<summary>初期化</summary>
	private void Awake() {
		AwakeBassRoom();
		AwakeRoom();
	}

	/// <summary>
	/// 全体使用Awake関数
	/// 消すのがめんどいので消せません…
	/// </summary>
	public override void AwakeRoom() {
		// View1
		Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Footer/BoxC").gameObject);
		Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Header/BoxC").gameObject);
		GCgm.ViewSetting(1);		

		// View2
		mEnFireType = enFireType.LoopFireB;
		mIntSwitchFire = 0;
		View2GridironFire(mIntSwitchFire);

		// View3
		GCgm.bAyaViewFlg = false;

		//その他初期化
		bKey2PrezentoFlg = false;
	}

	#endregion

#region 共通処理

	#region アイテム関係

	/// <summary>更衣室の取得アイテム操作</summary>
	protected override void RmGetItemZoomStart(string ItemName) {
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		// Slots are Key 0, shers 1, Key2 2, Denpyou 3; an unknown name only plays the sound.
		switch (ItemName) {
		case "Key":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[0].srZoomRePas, 100, "RmItemGet", "Key");
			break;

		case "shers":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[1].srZoomRePas, 100, "RmItemGet", "shers");
			break;

		case "Key2":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[2].srZoomRePas, 100, "RmItemGet", "Key2");
			break;

		case "Denpyou":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[3].srZoomRePas, 100, "RmItemGet", "Denpyou");
			break;

		default:
			break;
		}
	}

	/// <summary>更衣室の取得アイテム表示</summary>
	protected override void RmItemGet(string ItemName) {
		bool itemgetcheck = GCgm.GCitemmanager.baseItemGet(ItemName);
		Debug.Log(ItemName + itemgetcheck);
		if (itemgetcheck == false) {
			return;
		}
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);

		switch (ItemName) {
		case "Key":
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		case "shers":
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		case "Key2":
			// Key2 is hidden only when the wall zoom instance and its Key2 child are found under
			// goPanelZoom; otherwise the lookup is skipped.
			if(null != GCgm.goPanelZoom.transform.FindChild("St6ZmVi1Wall(Clone)/Key2")) {
				GCgm.goPanelZoom.transform.FindChild("St6ZmVi1Wall(Clone)/Key2").gameObject.SetActive(false);
			}
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		case "Denpyou":
			Destroy(gost6Vi1Denpyou);
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		default:
			break;
		}
	}

	#endregion

#endregion

#region View1

	/// <summary>秘密の部屋の壁</summary>
	protected override void View1ZoomWallPoster() {
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/St6ZmVi1Wall", intObjZoomDepth, string.Empty, string.Empty);
	}

#endregion


#region View3

	/// <summary>
	/// 攻略済みは攻略する前と同一の台詞に戻る.
	/// </summary>
	protected override void View3AyaSerifuClick() {
		GCgm.goAya.SetActive(true);

		// Count 0 shows Aya only, with no sound.
		if(IntAyaSerifuCount == 0) {
			return;
		}

		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

		//プレゼントアイテムチェック
		if(bKey2PrezentoFlg && IntAyaSerifuCount == 1) {
			IntAyaSerifuCount = 3;
		}
		else if(GCgm.GCitemmanager.C_Item[2].boChoiceFlg) {
			GCgm.GCitemmanager.baseIconItemDelete("Key2");
			bKey2PrezentoFlg = true;
			IntAyaSerifuCount = 3;
		}

		uisAyaSerifu.enabled = true;
		ClassAyaFase ayaFase = new ClassAyaFase();

		switch(IntAyaSerifuCount) {
		case 1:
			uisAyaFase.spriteName = ayaFase.Face4;
			uisAyaSerifu.spriteName = "stg06_bg3_fukidashi1";
			IntAyaSerifuCount++;
			break;

		case 2:
			uisAyaFase.spriteName = ayaFase.Face4;
			uisAyaSerifu.spriteName = "stg06_bg3_fukidashi2";
			IntAyaSerifuCount++;
			break;

		case 3:
			if(bKey2PrezentoFlg) {
				uisAyaFase.spriteName = ayaFase.Face3;
				uisAyaSerifu.spriteName = "stg06_bg3_fukidashi3";
				IntAyaSerifuCount++;
			}
			else {
				uisAyaSerifu.enabled = false;
				IntAyaSerifuCount = 2;
			}
			break;

		case 4:
			uisAyaFase.spriteName = ayaFase.Face2;
			uisAyaSerifu.spriteName = "stg06_bg3_fukidashi4";
			IntAyaSerifuCount++;
			break;

		case 5:
			uisAyaFase.spriteName = ayaFase.Face5;
			uisAyaSerifu.spriteName = "stg06_bg3_fukidashi5";
			IntAyaSerifuCount++;
			// The slip is revealed only if slot 3 (Denpyou) has not been obtained; the item sound
			// plays in addition to the common one.
			if(!GCgm.GCitemmanager.C_Item[3].boGetFlg) {
				gost6Vi1Denpyou.SetActive(true);
			}
			GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
			break;

		case 6:
			uisAyaFase.spriteName = ayaFase.Face1;
			uisAyaSerifu.enabled = false;
			// The last tap ends the sequence at 0 and hands Aya's button over to
			// View3AyaSerifuClickLoop.
			IntAyaSerifuCount = 0;
			GCgm.goAya.GetComponent<AppButtonManager>().functionName = "View3AyaSerifuClickLoop";
			break;

		default:
			break;
		}
	}

	///<summary>攻略後ループ用の綾の台詞</summary>
	protected override void View3AyaSerifuClickLoop() {
		GCgm.goAya.SetActive(true);
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		uisAyaSerifu.enabled = true;
		ClassAyaFase ayaFase = new ClassAyaFase();

		switch(IntAyaSerifuCount) {
		case 0:
			uisAyaFase.spriteName = ayaFase.Face5;
			uisAyaSerifu.spriteName = "stg06_bg3_fukidashi5";
			IntAyaSerifuCount = 2;
			break;

		case 1:
			uisAyaFase.spriteName = ayaFase.Face5;
			uisAyaSerifu.spriteName = "stg06_bg3_fukidashi5";
			IntAyaSerifuCount = 2;
			break;

		case 2:
			uisAyaFase.spriteName = ayaFase.Face1;
			uisAyaSerifu.enabled = false;
			IntAyaSerifuCount = 1;
			break;

		default:
			break;
		}
	}

#endregion
}
