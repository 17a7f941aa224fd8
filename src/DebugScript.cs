/*
 * Keeps itself across scenes and writes the used heap in megabytes and the system memory size to a
 * label every frame.
 */
using UnityEngine;

public class DebugScript : MonoBehaviour {
	UILabel Label;
	public GameObject setobj;
	string str;

	void Awake () {
		// オブジェクトを破棄しないノードにこのオブジェクトを追加
		DontDestroyOnLoad(this);

		//取得
		Label = setobj.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		MemoriCheck();
	}
	
	void MemoriCheck()
	{
		// Dividing by 1048576 bytes gives megabytes, and the integer division drops the fraction.
		str = Profiler.usedHeapSize / 1048576 + " / " + SystemInfo.systemMemorySize+ " MB";
		Label.text = str;
	}
}	
