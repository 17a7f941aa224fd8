/*
 * Serializable settings for one arrow button that drive its NGUI sprite, AppButtonManager and
 * collider. AwakeClassSetting must run first to fetch the components and record their defaults.
 * ArrowZoomIn swaps in a down-arrow sprite and a zoom message, and ArrowZoomOut restores them.
 * ArrowNoReaction turns touch off or on, and TempSpriteName remembers the sprite to return to.
 */
using UnityEngine;

[System.Serializable]
public class ClassArrowSetting {
	public GameObject	GoArrowObj;
	[SerializeField] private string	NoReactionUisName;
	[HideInInspector] public UISprite			Uis;
	[HideInInspector] public AppButtonManager	Abm;
	[HideInInspector] public BoxCollider		Boxcl;
	private string	DefUisSpriteName;
	private string	DefAbmFunctionName;
	private string	DefAbmStrArg;
	private string	TempSpriteName;
	private bool		TouchFlg;

	public void AwakeClassSetting(){
		Uis = GoArrowObj.GetComponent<UISprite>();
		Abm = GoArrowObj.GetComponent<AppButtonManager>();
		Boxcl = GoArrowObj.GetComponent<BoxCollider>();

		DefUisSpriteName = Uis.spriteName;
		DefAbmFunctionName = Abm.functionName;
		DefAbmStrArg = Abm.strArgument;
		TempSpriteName = string.Empty;
		TouchFlg = true;
	}
	// 矢印の拡大
	public void ArrowZoomIn(string FunctionName = "BaseZoomEnd",string strArgument = "Solo")
	{
		TempSpriteName = Uis.spriteName;
		Uis.spriteName = "btn_play_arrow_down";
		Abm.functionName = FunctionName;
		// Setting a non-empty argument through the property also turns on the button's string
		// flag.
		Abm.strArgument = strArgument;
		Boxcl.enabled = true;
	}
	// 矢印の縮小
	public void ArrowZoomOut()
	{
		Uis.spriteName = TempSpriteName;
		TempSpriteName = string.Empty;
		Abm.functionName = DefAbmFunctionName;
		Abm.strArgument = DefAbmStrArg;
		// The collider goes back to the last ArrowNoReaction setting, not always to on.
		Boxcl.enabled = TouchFlg;
		
	}
	// 反応をさせない
	public void ArrowNoReaction(bool Flg = true)
	{
		TouchFlg = Flg;
		Boxcl.enabled = Flg;
		if(Flg) {
			// Prefers the sprite saved when touch was disabled or zoom began, and falls back to
			// the default recorded in AwakeClassSetting.
			if(TempSpriteName != string.Empty){
				Uis.spriteName = TempSpriteName;
			} else {
				Uis.spriteName = DefUisSpriteName;
			}
			TempSpriteName = string.Empty;
		} else {
			TempSpriteName = Uis.spriteName;
			Uis.spriteName = NoReactionUisName;
		}
	}
}
