/*
 * Serializable per-item state: inspector data for the icon and the zoom view, plus runtime flags.
 * RefreshVariable clears the choice, zoom and select count. InitVariable does the same and also
 * resets FrameIndex to 999.
 */
using UnityEngine;

[System.Serializable]
public class ClassItemSetting {
	//********    設定後変動項目
	public string			ItemName;
	public bool				boFixedFlg;
	public string			stIconSpName;
	public string			IconStrArg;
	[HideInInspector] public	bool	boGetFlg;		// 獲得後true 初期時false
	[HideInInspector] public	bool	boChoiceFlg;	// 選択、使用中
	[HideInInspector] public	bool	boZoomFlg;	// ズーム中
	[HideInInspector] public	int		intSelectCount;
	[HideInInspector] public	string	IconFunctionName = "baseIconItemChoiceOn";
	/// <summary>
	/// 999 matches the value AppButtonManager treats as no int argument.
	/// </summary>
	public	int											IconIntArg = 999;
	public	enItemZoomType					ItemZoomType;
	public GameObject							goZoomObj;
	public string			srZoomRePas;
	[HideInInspector] public int					FrameIndex = 999;

	public void RefreshVariable()
	{
		boChoiceFlg = false;
		boZoomFlg = false;
		intSelectCount = 0;
	}

	public void InitVariable()
	{
		boChoiceFlg = false;
		boZoomFlg = false;
		intSelectCount = 0;
		FrameIndex = 999;
	}
}
