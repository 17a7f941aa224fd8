/*
 * Room05 scene controller. It sets up the shared manager with view 1 and looped fire B, and maps
 * item names to item slots for zoom and pickup. It also handles the View2 food taps and the View3
 * Aya dialogue. Niku1 turns into Niku2 through ZoomItemNiku1, which consumes Niku1 and calls the
 * Niku2 pickup directly; RmGetItemZoomStart has no Niku2 case.
 */
using UnityEngine;

public class Room05 : BassRoom {

	[SerializeField]
	private GameObject goAyaHand2;

	[SerializeField]
	private GameObject goGohan;
	[SerializeField]
	private GameObject goKimuti;
	[SerializeField]
	private GameObject gosarada;

	[SerializeField]
	private UIAtlas UIAst5atlas;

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
	}

#endregion

#region 共通処理

#region アイテム関係

	/// <summary>更衣室の取得アイテム操作</summary>
	protected override void RmGetItemZoomStart(string ItemName) {
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		// Slots are Key 0, shers 1, Niku1 2; an unknown name only plays the sound.
		switch (ItemName) {
		case "Key":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[0].srZoomRePas, 100, "RmItemGet", "Key");
			break;

		case "shers":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[1].srZoomRePas, 100, "RmItemGet", "shers");
			break;

		case "Niku1":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[2].srZoomRePas, 100, "RmItemGet", "Niku1");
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

		case "Niku1":
			ClassAyaFase ayaFase = new ClassAyaFase();
			uisAyaFase.spriteName = ayaFase.Face1;
			uisAyaSerifu.enabled = false;
			// Getting Niku1 ends the dialogue: the hand is hidden, the count reset to 0 and Aya's
			// button redirected to the inherited loop handler.
			goAyaHand2.SetActive(false);
			IntAyaSerifuCount = 0;
			GCgm.goAya.GetComponent<AppButtonManager>().functionName = "View3AyaSerifuClickLoop";
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		case "Niku2":
			// The pickup zoom closes first, then slot 3's zoom reopens with no callback and Niku2
			// is marked selected; the item sound plays a second time here.
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[3].srZoomRePas, 100, string.Empty, string.Empty);
			GCgm.GCitemmanager.baseIconItemChoiceOn("Niku2");
			GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
			break;

		default:
			break;
		}
	}

	#endregion

	/// <summary>炭Niku1押し込み</summary>
	private void ZoomItemNiku1() {
		// Niku1's icon is removed before the Niku2 pickup is attempted.
		GCgm.GCitemmanager.baseIconItemDelete("Niku1");
		RmItemGet("Niku2");
	}

#endregion

#region View1

	/// <summary>更衣室View1アイテムタップ</summary>
	protected override void View1ZoomUnderSpace() {
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmVi1UnderSpace", intObjZoomDepth, string.Empty, string.Empty);
		// The sandal object is instantiated into the zoom on every open.
		GCgm.ObjectInstanceStart("Prefabs/Zoom/St5ZmVi1Sandal", GCgm.goPanelZoom.transform);
	}

#endregion

#region View2

	/// <summary>ごはんタップ</summary>
	private void St5Vi2Gohan() {
		goGohan.GetComponent<UISprite>().spriteName = "stg05_bg2_rice2";
		// Disabling the collider makes each food tap one-shot; the other two foods do the same.
		goGohan.GetComponent<BoxCollider>().enabled = false;
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
	}

	/// <summary>キムチタップ</summary>
	private void St5Vi2Kimuti() {
		// The atlas is set before spriteName so the name is looked up in the stage 5 atlas.
		goKimuti.GetComponent<UISprite>().atlas = UIAst5atlas;
		goKimuti.GetComponent<UISprite>().spriteName = "stg05_bg2_kimuchi";
		goKimuti.GetComponent<BoxCollider>().enabled = false;
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
	}

	/// <summary>サラダタップ</summary>
	private void St5Vi2Sarada() {
		gosarada.GetComponent<UISprite>().atlas = UIAst5atlas;
		gosarada.GetComponent<UISprite>().spriteName = "stg05_bg2_salada";
		gosarada.GetComponent<BoxCollider>().enabled = false;
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
	}

#endregion

#region View3

	/// <summary>
	/// 攻略済みは攻略する前と同一の台詞に戻る.
	/// </summary>
	protected override void View3AyaSerifuClick() {
		GCgm.goAya.SetActive(true);

		if(IntAyaSerifuCount == 0) {
			return;
		}

		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		uisAyaSerifu.enabled = true;
		ClassAyaFase ayaFase = new ClassAyaFase();

		switch(IntAyaSerifuCount) {
		case 1:
			uisAyaFase.spriteName = ayaFase.Face1;
			uisAyaSerifu.spriteName = "stg05_bg3_fukidashi1";
			IntAyaSerifuCount++;
			break;

		case 2:
			uisAyaFase.spriteName = ayaFase.Face5;
			uisAyaSerifu.spriteName = "stg05_bg3_fukidashi2";
			goAyaHand2.SetActive(true);
			IntAyaSerifuCount = 0;
			break;

		default:
			break;
		}
	}

#endregion
}
