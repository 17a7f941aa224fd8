/*
 * Every frame, forces the UIRoot into fixed-size scaling with a manual height chosen so the full
 * design width fits on the screen.
 */
using UnityEngine;

/// <summary>
/// UIRootをスケーリングする（UIAnchorで配置するUI用）
/// </summary>
public class NGUIUtilScalableUIRoot : MonoBehaviour
{
	private UIRoot uiRoot_;
	public int manualWidth = 640;
	public int manualHeight = 960;

	void Awake()
	{
		uiRoot_ = GetComponent<UIRoot>();
	}
	
	void Update()
	{
		if (uiRoot_ == null) return;
		if (manualWidth <= 0 || manualHeight <= 0) return;
		
		// スケーリング比、UIRootのManual高さにかける値
		int adjustmentHeight = manualHeight;
		
		// Compares the screen aspect with the design aspect. A 640x1136 screen gives
		// 1136*640/(640*960) ≈ 1.18, so the height grows to 1132, while wider screens keep 960.
		float ratio = (float)(Screen.height * manualWidth) / (Screen.width * manualHeight);

		if (ratio >= 1.0f) {
			// 縦長に引き延ばされる場合など、幅が狭まった分
			// 高さがオーバーするようスケーリングする
			adjustmentHeight = (int)(adjustmentHeight * ratio);
		}

		if (uiRoot_.scalingStyle != UIRoot.Scaling.FixedSize)
		{
			uiRoot_.scalingStyle = UIRoot.Scaling.FixedSize;
		}
		if (uiRoot_.manualHeight != adjustmentHeight)
		{
			uiRoot_.manualHeight = adjustmentHeight;
		}
		// Opens up the minimum and maximum so they cannot clamp the computed height.
		if (uiRoot_.minimumHeight > 1)
		{
			uiRoot_.minimumHeight = 1;
		}
		if (uiRoot_.maximumHeight < int.MaxValue)
		{
			uiRoot_.maximumHeight = int.MaxValue;
		}
	}

	public float ratio
	{
		get
		{
			// Gives screen pixels per UI unit, or 1 when no UIRoot was found.
			if (!uiRoot_) return 1.0f;
			
			return (float)Screen.height / (float)uiRoot_.manualHeight;
		}
	}
}
