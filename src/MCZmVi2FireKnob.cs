/*
 * Zoom view of the grill knob. It turns the knob to the fire level stored in BassRoom, changes
 * that level on touch and then asks BassRoom to redraw the fire and smoke. In FireA and LoopFireA
 * modes the knob toggles between off and full; in the other modes it cycles through all levels.
 * FireA locks after one press, and FireB locks once it reaches full.
 */
using UnityEngine;

//-----------------------------1_zmVi2-----------------------------
public class MCZmVi2FireKnob : MonoBehaviour 
{
	//クラスインスタンス
	BassRoom		BR;
	GameObject		goSwitch;
	
	public AudioClip SE_Tenka;
	public AudioClip SE_TenkaGo;
	
	/// <summary>
	/// Knob angle for each fire level from 0 to 3; for example, level 2 gives 0°.
	/// </summary>
	private float[] fSwRoteZ = new float[] { 122f, 54f, 0f, -54f };
	
	void Awake()
	{
		//クラスインスタンス
		BR = GameObject.FindGameObjectWithTag( "GameManager" ).gameObject.GetComponent<BassRoom>();
		//switchを回転
		goSwitch = transform.FindChild("Switch").gameObject;
		// mIntSwitchFire is used directly as an index, so it must stay within 0 to 3.
		goSwitch.transform.localEulerAngles = new Vector3(0, 0, fSwRoteZ[BR.mIntSwitchFire]);
		// For FireA and LoopFireA the knob sends TypeA, which only switches between off and
		// full.
		if (enFireType.FireA == BR.mEnFireType || enFireType.LoopFireA == BR.mEnFireType) {
			//スイッチ下の表示を変更
			transform.FindChild ("FireIndex").GetComponent <UISprite> ().spriteName = "stg00_bg2_zoom_stove4";
			//ボタンに送る文字列を変更
			transform.FindChild ("Switch").GetComponent <AppButtonManager>().strArgument = "TypeA";
		}

	}

	//--------------------------FireKnobTouch --------------------------
	private void SetFireKnob(string Type){
		if(BR.mbSwitchFixFlg){
			return;
		}

		switch (Type) {
		// Toggles between 0 and 3, and in FireA mode the first press fixes the knob so later
		// touches are ignored.
		case "TypeA" :
			//0,3の入れ替えのみ
			BR.mIntSwitchFire = (BR.mIntSwitchFire == 0)? 3 : 0;	//火力スイッチ
			//SE
			if (BR.mIntSwitchFire == 0) {
				BR.GCgm.GCaudiomanager.PlaySE(SE_TenkaGo);
			} else {
				BR.GCgm.GCaudiomanager.PlaySE(SE_Tenka);
			}
			//回転したスイッチを回
			goSwitch.transform.localEulerAngles = new Vector3(0, 0, fSwRoteZ[BR.mIntSwitchFire]);		
			//現在のスイッチ位置を固定０クリアとフタあり用
			if(BR.mEnFireType == enFireType.FireA){
				BR.mbSwitchFixFlg = true;
			}
			break;
		// Steps 0→1→2→3→0, and the ignition sound plays only on reaching 1.
		case "TypeB":
			//1,2,3,0,1,2,3
			BR.mIntSwitchFire = (BR.mIntSwitchFire < 3)? BR.mIntSwitchFire += 1 : 0;	//火力スイッチ
			if (BR.mIntSwitchFire == 1) {
				BR.GCgm.GCaudiomanager.PlaySE(SE_Tenka);
			} else {
				BR.GCgm.GCaudiomanager.PlaySE(SE_TenkaGo);
			}
			//回転したスイッチを回
			goSwitch.transform.localEulerAngles = new Vector3(0, 0, fSwRoteZ[BR.mIntSwitchFire]);		
			//現在のスイッチ位置を固定焼ける用
			if(enFireType.FireB == BR.mEnFireType && 3 == BR.mIntSwitchFire){
				BR.mbSwitchFixFlg = true;
			}
			break;
		}
		//View2FireFlag読み込み
		BR.View2FireViewSetting();
	}
	
}
