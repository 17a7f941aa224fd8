/*
 * Serializable holder for one item-icon slot. Go is assigned from outside, and
 * AwakeClassIconItemSetting then fetches its sprite, button and collider components.
 */
using UnityEngine;

[System.Serializable]
public class ClassIconItemSetting {
	[HideInInspector] public GameObject		Go;
	[HideInInspector] public	GameObject		GoBackChoice;
	[HideInInspector] public UISprite			Uis;
	[HideInInspector] public AppButtonManager	Abm;
	[HideInInspector] public BoxCollider		Boxcl;
	[HideInInspector] public	bool			boWakuUseFlg;

	// 初期設定用
	public void AwakeClassIconItemSetting(){
		Uis = Go.GetComponent<UISprite>();
		Abm = Go.GetComponent<AppButtonManager>();
		Boxcl = Go.GetComponent<BoxCollider>();
	}

}
