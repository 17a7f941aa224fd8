/*
 * Enables the shared button flag again whenever this component is disabled.
 */
using UnityEngine;

public class HideObjAnimeEnd : MonoBehaviour {
	void OnDisable(){
		AppMainManager.MsGameButtonFlg(true);
	}
}
