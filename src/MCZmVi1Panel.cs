/*
 * Drives the zoomed four-digit lock panel and keeps its state on BassRoom rather than on itself.
 * Start redraws the digits, lamp and key from that state. Touches arrive in LockPanelTouch, which
 * either steps a digit and checks the code or uses the selected key, running KeyAnime from "Open"
 * to "End". On stage 10 a lid covers the panel, and a correct code opens the lid instead of the
 * lock.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

//-----------------------------1_zmVi1Panel -----------------------------
public class MCZmVi1Panel : MonoBehaviour 
{
	[SerializeField]
	GameObject		goKeyObj;
	[SerializeField]
	GameObject		goHutaObj;
	//クラスインスタンス
	BassRoom		BR;

	public AudioClip SE_PanelToch;
	public AudioClip SE_RockOpen;
	public AudioClip SE_KeySet;

	UISprite []			uisNubere = new UISprite[4];	//白抜き数字

	
	void Start()
	{
		//クラスインスタンス
		BR = GameObject.FindGameObjectWithTag( "GameManager" ).gameObject.GetComponent<BassRoom>();

		// The children are found by name, and their order matches the wheel index that touches
		// pass in.
		uisNubere[0] = transform.FindChild ("Numbre1_UP").transform.GetComponent<UISprite>();		//白抜き数字
		uisNubere[1] = transform.FindChild ("Numbre2_UP").transform.GetComponent<UISprite>();		//白抜き数字
		uisNubere[2] = transform.FindChild ("Numbre3_UP").transform.GetComponent<UISprite>();		//白抜き数字
		uisNubere[3] = transform.FindChild ("Numbre4_UP").transform.GetComponent<UISprite>();		//白抜き数字
		//ビュー設定
		VireSetting ();
		// Only stage 10 shows the lid.
		if (10 == BR.IntStageNo) {
			HutaUse();
		}

	}
	//フタを設定
	public void HutaUse(){
		goHutaObj.SetActive (true);
		// While the lid is closed, this object's collider is off; opening the lid switches the
		// sprite and turns the collider on.
		if (BR.mPanelHutaOpen) {
			goHutaObj.GetComponent <UISprite> ().spriteName = "stg10_bg1_zoom_panel2";
			GetComponent<BoxCollider> ().enabled = true;
		} else {
			GetComponent<BoxCollider> ().enabled = false;
		}
	}
	//Animation
	public void KeyAnime(string Type){
		// "Open" uses iTween to rotate the key to -90° around z over 0.5 s. On completion, iTween
		// calls KeyAnime("End") on this object, which lights the lamp, sets EscapeFlg and the key
		// flag, and enables view 0's collider and the buttons.
		Hashtable Param = new Hashtable () ;
		switch (Type) {
		case "Open":
			Param.Add ("Time", 0.5f);
			Param.Add( "z", -90 );
			Param.Add( "islocal", true );
			Param.Add( "easetype", iTween.EaseType.linear );
			Param.Add( "oncomplete", "KeyAnime" );			// コンプライトで呼ぶ関数
			Param.Add( "oncompleteparams", "End" );			// コンプリートで呼ぶ関数に毎行する引数
			Param.Add( "oncompletetarget", this.gameObject );			// コンプリートで呼ぶ関数が入ってるやつを指定
			iTween.RotateTo (goKeyObj, Param);
			break;
		case "End":
			BR.GCgm.GCaudiomanager.PlaySE(SE_RockOpen);
			ViewOnLamp ();
			//EscapeFlag
			BR.GCgm.EscapeFlg = true;
			//key flag
			BR.mKeyLockFlg = true;
			//BoxColloderActive
			BR.GCgm.goPanelView [0].GetComponent <BoxCollider > ().enabled = true;
			AppMainManager.MsGameButtonFlg (true);
			break;
		default :
			break;
		}
		Param = null;
	}

	//ビュー設定
	void VireSetting(){
		//panelmodeになったら消す
		if (BR.mPanelMode) {
			ViewOnLamp ();
		}
		//keylockflgがtureだったらKeyを回転	falseだったらObject非活性化
		if (BR.mKeyLockFlg) {
			// A used key stays visible at its turned angle; otherwise it is hidden until the key
			// is set.
			goKeyObj.transform.localEulerAngles = new Vector3 (0, 0, -90);
		} else {
			goKeyObj.SetActive (false);
		}
		//現在の数字を表示
		for (int j = 0; j < uisNubere.Length; j++) {
			// Digit n maps to the sprite "panelnumbern"; for example, 7 gives "panelnumber7".
			uisNubere [j].spriteName = "panelnumber" + BR.mRockNumber [j].ToString ("0");
		}
	}
	void ViewOnLamp(){
		transform.FindChild ("Lamp").transform.GetComponent <UISprite>().spriteName = "stg00_bg1_zoom_panel3";
		BR.GCgm.goPanelView [0].transform.FindChild ("LockPanel").gameObject.transform.GetComponent <UISprite>().spriteName = "stg00_bg1_panel2";
	}
	//--------------------------LockPanelTouch --------------------------
	private void LockPanelTouch(string[] strarrArgument){
		// The argument is [wheel index, action]. The index must parse as an int from 0 to 3 even
		// for KeyLock, because the sprite update after the switch uses it.
		int		intRockNum = int.Parse(strarrArgument[0]);	//押されたロックパネル番号				
		string	stDirection = strarrArgument[1];			//上下方向

		//処理を止めるボタンを押したらreturn
		if (BR.mPanelMode)
			return;
		//パネルモードでない
		switch (stDirection) {
		case "KeyLock":
			// Reacts only when item slot 0 is selected, and the buttons stay disabled until the
			// key animation ends.
			if (BR.GCgm.GCitemmanager.C_Item [0].boChoiceFlg) {
				//キーのSEを鳴らして
				BR.GCgm.GCaudiomanager.PlaySE(SE_KeySet);
				//ボタンを押せない設定に変更----
				AppMainManager.MsGameButtonFlg (false);
				goKeyObj.SetActive (true);
				BR.mPanelMode = true;
				BR.GCgm.GCitemmanager.baseIconItemDelete("Key");
				KeyAnime ("Open");
			}
			break;
		//--数字を変更してロックパネルにセットする------
		case "UP":
			if (BR.mPanelHutaOpen) {
				return;
			}
			BR.GCgm.GCaudiomanager.PlaySE(SE_PanelToch);
			// Wraps upward: 4 becomes 5 and 9 becomes 0.
			BR.mRockNumber [intRockNum] = (BR.mRockNumber [intRockNum] < 9) ? BR.mRockNumber [intRockNum] += 1 : 0;
			break;
		case "Down":
			if (BR.mPanelHutaOpen) {
				return;
			}
			BR.GCgm.GCaudiomanager.PlaySE(SE_PanelToch);
			// Wraps downward: 1 becomes 0 and 0 becomes 9.
			BR.mRockNumber [intRockNum] = (BR.mRockNumber [intRockNum] > 0) ? BR.mRockNumber [intRockNum] -= 1 : 9;
			break;
		default:
			//どれでもない時
			break;
		}
		// The touched digit is redrawn, then all four digits are compared in order with
		// CorrectNumber after every touch.
		uisNubere[intRockNum].spriteName = "panelnumber"+BR.mRockNumber [intRockNum].ToString ("0");
		//真偽配列
		if (BR.mRockNumber.SequenceEqual (BR.CorrectNumber)) {
			if (10 != BR.IntStageNo) {
				// Panel mode makes later touches return at the top of this method.
				BR.mPanelMode = true;
				//EscapeFlag
				BR.GCgm.EscapeFlg = true;
				BR.GCgm.GCaudiomanager.PlaySE (SE_RockOpen);
				ViewOnLamp ();
			} else {
				// On stage 10, a match opens the lid only once and leaves EscapeFlg to the key.
				if (BR.mPanelHutaOpen) {
					return;
				}
				BR.mPanelHutaOpen = true ;
				BR.GCgm.GCaudiomanager.PlaySE (SE_RockOpen);
				HutaUse();
			}
		}
	}
}
