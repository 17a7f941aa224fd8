/*
 * Room04 scene controller. It configures the shared game manager at startup, maps item names to
 * item-manager slots for zoom and pickup, and runs the View1 speech bubble, the View2 fish and the
 * View3 Aya dialogue. The cat script sets mbInstDollViewFlg and mbNekoViewFlg, and
 * View1ZoomUnderSpace reads them to rebuild the zoom's contents. A pickup starts in
 * RmGetItemZoomStart, which hands BaseZoomStart the method name RmItemGet and the item name.
 * RmItemGet applies an item's side effects only when the item manager accepts it.
 */
using UnityEngine;

///<summary>
/// Room04のマネージャークラス.
/// ラボ
///</summary>
public class Room04 : BassRoom {

	/// <summary>犬コマ戻</summary>
	[SerializeField]
	private GameObject goAyaHand2;

	/// <summary>View2切れた刺身</summary>
	[SerializeField]
	private GameObject goView2fise;

	///<summary>STG4のZoomsマネージャーとかぶるので使用に注意</summary>
	[HideInInspector]
	public bool mbInstDollViewFlg;

	///<summary>STG4のZoomsマネージャーとかぶるので使用に注意</summary>
	[HideInInspector]
	public bool mbNekoViewFlg;

	/// <summary>人形プレゼントしたかフラグ</summary>
	private bool bDollPresentFlg = false;
	
#region ゲームの流れ

	///<summary>初期化</summary>
	private void Awake() {
		// AwakeBassRoom runs before AwakeRoom, which already uses GCgm and the inherited View2
		// fire fields.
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
		GCgm.ViewSetting(0);

		// View2
		mEnFireType = enFireType.FireA;
		mIntSwitchFire = 0;
		View2GridironFire(mIntSwitchFire);

		// View3
		GCgm.bAyaViewFlg = false;

		//その他初期化
		mbInstDollViewFlg = false;
		// The cat starts visible, so the first View1ZoomUnderSpace spawns it; the doll appears
		// only after the cat script sets mbInstDollViewFlg.
		mbNekoViewFlg = true;
		bDollPresentFlg = false;
	}

	#endregion

#region 共通処理

	#region アイテム関係

	/// <summary>更衣室の取得アイテム操作</summary>
	protected override void RmGetItemZoomStart(string ItemName) {
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		// Each name maps to a fixed C_Item slot (Key 0, shers 1, fise1 2, fise2 3, Doll 4, Wine
		// 5), so this order must match the item manager; an unknown name only plays the sound.
		switch (ItemName) {
		case "Key":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[0].srZoomRePas, 100, "RmItemGet", "Key");
			break;

		case "shers":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[1].srZoomRePas, 100, "RmItemGet", "shers");
			break;

		case "fise1":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[2].srZoomRePas, 100, "RmItemGet", "fise1");
			break;

		case "fise2":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[3].srZoomRePas, 100, "RmItemGet", "fise2");
			break;

		case "Doll":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[4].srZoomRePas, 100, "RmItemGet", "Doll");
			break;

		case "Wine":
			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[5].srZoomRePas, 100, "RmItemGet", "Wine");
			break;

		default:
			break;
		}
	}

	/// <summary>更衣室の取得アイテム表示</summary>
	protected override void RmItemGet(string ItemName) {
		// When baseItemGet returns false nothing else happens, not even the item sound, so the
		// side effects below run only on a successful pickup.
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

		case "fise1":
			ClassAyaFase ayaFase = new ClassAyaFase();
			uisAyaFase.spriteName = ayaFase.Face1;
			uisAyaSerifu.enabled = false;
			goAyaHand2.SetActive(false);
			IntAyaSerifuCount=0;
			GCgm.goAya.GetComponent<AppButtonManager>().functionName = "View3AyaSerifuClickLoop";
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		case "fise2":
			Destroy(goView2fise);
			goView2fise = null;
			GCMCSmoke.SmokeB(false);
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		case "Doll":
			mbInstDollViewFlg = false;
			// Clearing the flag stops View1ZoomUnderSpace from respawning the doll; FindChild
			// relies on the (Clone) name Unity gives the instance and throws if it is not there.
			Destroy(GCgm.goPanelZoom.transform.FindChild("St4ZmVi1Doll(Clone)").gameObject);
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		case "Wine":
			if(GCgm.goView1Fukidasi.activeSelf) {
				GCgm.goView1Fukidasi.SetActive(false);
			}
			intView1FukidasiCount = 0;
			GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
			break;

		default:
			break;
		}
	}

	#endregion

#endregion

#region View1

	/// <summary>更衣室View1吹き出し</summary>
	protected override void View1Fukidasi() {
		//吹き出し無しは処理しない
		if(stView1Fukidasi.Length == 0) {
			return;
		}

		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

		//文字非表示中は表示
		if(!GCgm.goView1Fukidasi.activeSelf) {
			GCgm.goView1Fukidasi.SetActive(true);
		}

		// This branch is taken once the doll has been given or while it is selected now;
		// stView1Fukidasi needs at least five entries here, since indices 2 to 4 are read.
		if(bDollPresentFlg || GCgm.GCitemmanager.C_Item[4].boChoiceFlg) {
			//プレゼントフラグ発動
			if(GCgm.GCitemmanager.C_Item[4].boChoiceFlg) {
				GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
				GCgm.GCitemmanager.baseIconItemDelete("Doll");
				bDollPresentFlg = true;
				GCgm.goPanelView[0].transform.FindChild("Customer/Kodomo")
					.GetComponent<UISprite>().spriteName = "stg04_bg1_customer5_4";

				intView1FukidasiCount = 2;
				GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];
				intView1FukidasiCount++;
				return;
			}

			//報酬フラグ後の表示方法
			switch(intView1FukidasiCount) {
			case 0:
				intView1FukidasiCount = 2;
				GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];
				intView1FukidasiCount++;
				break;

			case 3:
				//ボタンの役目が変わる為、順序を明示化
				if(GCgm.GCitemmanager.C_Item[5].boGetFlg) {
					if(GCgm.goView1Fukidasi.activeSelf) {
						GCgm.goView1Fukidasi.SetActive(false);
					}
					intView1FukidasiCount = 0;
					break;
				}
				GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];
				intView1FukidasiCount++;
				break;

			case 4:
				GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];
				intView1FukidasiCount++;
				break;

			case 5:
				RmGetItemZoomStart("Wine");
				break;

			default:
				break;
			}
		}
		else {
			//通常時
			GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];

			if(intView1FukidasiCount == 2) {
				if(GCgm.goView1Fukidasi.activeSelf) {
					GCgm.goView1Fukidasi.SetActive(false);
				}
				intView1FukidasiCount = 0;
				return;
			}
			intView1FukidasiCount++;
		}
	}

	/// <summary>更衣室View1アイテムタップ</summary>
	protected override void View1ZoomUnderSpace() {
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		// The zoom is rebuilt on every open, so the doll and cat are re-instantiated from the room
		// flags after it starts.
		GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmVi1UnderSpace", intObjZoomDepth, string.Empty, string.Empty);

		if(mbInstDollViewFlg) {
			GCgm.ObjectInstanceStart("Prefabs/Zoom/St4ZmVi1Doll", GCgm.goPanelZoom.transform);
		}
		if(mbNekoViewFlg) {
			GCgm.ObjectInstanceStart("Prefabs/Zoom/St4ZmVi1Neko", GCgm.goPanelZoom.transform);
		}
	}

	#endregion


#region View2

	/// <summary>
	/// 肉分けが終わった時の処理
	/// </summary>
	protected override void View2OnikuComp() {
		// Sets the cutting state to 2 (View2Net sets 1 when cutting starts), restores the buttons
		// and enables the fish's collider and smoke B.
		AppMainManager.MsGameButtonFlg(true);
		mIntNikuOitaFlg = 2;
		goView2fise.GetComponent<UISprite>().spriteName = "stg04_bg2_fish2";
		goView2fise.GetComponent<BoxCollider>().enabled = true;

		GCMCSmoke.SmokeB(true);
	}



	/// <summary>肉分けネットクリック</summary>
	protected override void View2Net() {
		// Acts only when fise1 is selected: the item is consumed, the fish shown and the state set
		// to 1 before View2OnikuSetting runs; otherwise the tap does nothing.
		if(GCgm.GCitemmanager.C_Item[2].boChoiceFlg) {
			GCgm.GCitemmanager.baseIconItemDelete("fise1");
			goView2fise.SetActive(true);
			mIntNikuOitaFlg = 1;
			View2OnikuSetting();
		}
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
			uisAyaSerifu.spriteName = "stg04_bg3_fukidashi1";
			IntAyaSerifuCount++;
			break;

		case 2:
			uisAyaFase.spriteName = ayaFase.Face3;
			uisAyaSerifu.spriteName = "stg04_bg3_fukidashi2";
			IntAyaSerifuCount++;
			break;

		case 3:
			uisAyaFase.spriteName = ayaFase.Face2;
			uisAyaSerifu.spriteName = "stg04_bg3_fukidashi3";
			IntAyaSerifuCount++;
			break;

		case 4:
			uisAyaFase.spriteName = ayaFase.Face5;
			uisAyaSerifu.spriteName = "stg04_bg3_fukidashi4";
			goAyaHand2.SetActive(true);
			IntAyaSerifuCount = 0;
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
			uisAyaSerifu.spriteName = "stg04_bg3_fukidashi4";
			IntAyaSerifuCount = 2;
			break;

		case 1:
			uisAyaFase.spriteName = ayaFase.Face5;
			uisAyaSerifu.spriteName = "stg04_bg3_fukidashi4";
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
