// Stand-in for NGUI's UIRoot: keeps its transform's scale at 2 / manualHeight, so the screen's height is 2 world units.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
	[SerializeField] int mManualHeight = 720;

	public int manualHeight
	{
		get { return mManualHeight; }
		set { mManualHeight = value; Apply(); }
	}

	void Awake() { Apply(); }

	void Apply()
	{
		float s = 2f / mManualHeight;
		transform.localScale = new Vector3(s, s, s);
	}
}
