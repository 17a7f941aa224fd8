/*
 * Runs a cat inside a Room04 zoom view. Tapping the cat while item slot 3 (fise2) is selected
 * consumes that item, swaps the fish sprite and spawns the doll zoom object. After a 0.8 second
 * pause the cat dashes away; otherwise a tap only makes it cry. Buttons are disabled during the
 * escape. AnimeEnd destroys the cat, clears Room04.mbNekoViewFlg so the cat is not spawned again,
 * and re-enables the buttons.
 */
using UnityEngine;
using System.Collections;

public class MCSt4ZmNeko : MonoBehaviour {

	/// <summary>猫鳴き声</summary>
	[SerializeField]
	private AudioClip SE_Nakigoe;

	///<summary>お魚</summary>
	[SerializeField]
	private GameObject goEmono;
		
	private Room04 BRc;
	private Animation AnimationA;
	private UISprite uisNeko;

	// Use this for initialization
	void Start () {
		BRc = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<Room04>();
		AnimationA = GetComponent<Animation> ();
	}

	/// <summary>猫タッチ</summary>
	private void NekoTouch() {
		if(BRc.GCgm.GCitemmanager.C_Item[3].boChoiceFlg) {
			BRc.GCgm.GCaudiomanager.PlaySE(BRc.GCgm.SE_ItemAct);
			BRc.GCgm.GCitemmanager.baseIconItemDelete("fise2");
			// uisNeko is assigned only here, so AnimeNekoDash, which writes its sprite, must not
			// run before this branch has.
			uisNeko = this.GetComponent<UISprite>();
			goEmono.GetComponent<UISprite>().spriteName = "stg04_bg1_zoom_fish";
			//人形出現
			BRc.GCgm.ObjectInstanceStart("Prefabs/Zoom/St4ZmVi1Doll", BRc.GCgm.goPanelZoom.transform);
			BRc.mbInstDollViewFlg = true;
			AppMainManager.MsGameButtonFlg(false);
			//0.8秒停止して逃げる↓
			StartCoroutine("IEStop");
		}
		else {
			NekoNakigoe();
		}
	}

	/// <summary>ネコ走るとき</summary>
	private void AnimeNekoDash() {
		Destroy(goEmono);
		goEmono = null;
		uisNeko.spriteName = "stg04_bg1_zoom_cat2";
		BRc.GCgm.GCaudiomanager.PlaySE(SE_Nakigoe);
		AnimationA.Play("St4Neko@dash");
	}

	/// <summary>ネコ逃げたアニメ</summary>
	public void AnimeEnd() {
		Destroy(this.gameObject);
		BRc.mbNekoViewFlg = false;
		AppMainManager.MsGameButtonFlg(true);
	}

	///<summary>ネコ鳴き声</summary>
	private void NekoNakigoe() {
		AppMainManager.MsGameButtonFlg(false);
		BRc.GCgm.GCaudiomanager.PlaySE(SE_Nakigoe);
		AnimationA.Play("Neko@Nakigoe");
	}

	/// <summary>指定秒数間sにネコ逃げるまで止める</summary>
	IEnumerator IEStop() {
		float StopTime = 0.8f;
		yield return new WaitForSeconds(StopTime);
		AnimeNekoDash();
	}
}
