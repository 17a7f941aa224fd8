/*
 * Creates and removes smoke effect prefabs under a serialized parent. Each instance is named after
 * its entry, so FindChild can tell whether that smoke already exists.
 */
using UnityEngine;

//-----------------------------モーションファイルスモーク-----------------------------
public class MCSmoke : MonoBehaviour
{
	[SerializeField]
	GameObject	goParentObj;
	[SerializeField]
	ClassSmoke[]	C_Smoke;
	
	//クラスインスタンス
	BassRoom		BR;
	
	// Use this for initialization
	void Start () {
		BR = GetComponent<BassRoom>();
	}
	
	[System.Serializable]
	class ClassSmoke {								//イベントサブクラス
		[SerializeField]
		public string	stSmokeType;
		public GameObject		PrefabObject;
		public int				intDepth;
		public Vector3			v3Pos;
	}

	/// <summary>
	/// Objects the instance start.
	/// </summary>
	private void ObjectInstanceStart (int Index){
		// Places the instance at its entry's local position under the parent, at unit scale.
		GameObject go = Instantiate (C_Smoke[Index].PrefabObject) as GameObject;
		go.transform.parent = goParentObj.transform;
		go.transform.localPosition = C_Smoke[Index].v3Pos;		//再センター合わせ
		go.transform.localScale = new Vector3 (1f, 1f, 1f);		//スケールを戻す
		go.name = C_Smoke [Index].stSmokeType;
		go = null;
	}

	//けむりA
	public void SmokeA(bool ViewFlg=false){
		// Smoke A uses entry 0, and the name check stops it from being created twice.
		int sIndex = 0;

		if (ViewFlg) {
			if ( null == goParentObj.transform.FindChild (C_Smoke [sIndex].stSmokeType)) {
				ObjectInstanceStart (sIndex);
			}
		} else {
			if (null != goParentObj.transform.FindChild (C_Smoke [sIndex].stSmokeType)) {
				Destroy (goParentObj.transform.FindChild (C_Smoke [sIndex].stSmokeType).gameObject);
			}
		}
	}
	//けむりB
	public void SmokeB(bool ViewFlg=false){
		// Smoke B spawns entries 1 and 2 together, so C_Smoke needs at least three entries. Only
		// entry 1's presence is checked, and both entries are destroyed together.
		int sIndex = 1;
		
		if (ViewFlg) {
			if ( null == goParentObj.transform.FindChild (C_Smoke [sIndex].stSmokeType)) {
				ObjectInstanceStart (sIndex);
				ObjectInstanceStart (sIndex+1);
			}
		} else {
			if (null != goParentObj.transform.FindChild (C_Smoke [sIndex].stSmokeType)) {
				Destroy (goParentObj.transform.FindChild (C_Smoke [sIndex].stSmokeType).gameObject);
				Destroy (goParentObj.transform.FindChild (C_Smoke [sIndex+1].stSmokeType).gameObject);
			}
		}
	}

}
