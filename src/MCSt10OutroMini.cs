/*
 * Handles animation events for the outro. AnimeEnd(1) advances the dialogue on the MCSt10Outro
 * found on the GameManager-tagged object, and AnimeEnd(2) disables game buttons.
 */
using UnityEngine;
using System.Collections;

public class MCSt10OutroMini : MonoBehaviour {

	private MCSt10Outro MCOutro;
	
	void Awake() {

		// Awake looks this up, so the GameManager object must already carry MCSt10Outro.
		MCOutro = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<MCSt10Outro>();

	}

//-----------------------------------------------------------------
// 破壊
//-----------------------------------------------------------------
	void OnDestroy () {
		
	}

//-----------------------------------------------------------------
// アニメーションイベント
//-----------------------------------------------------------------
	public void AnimeEnd (int Type) {
		// Type values other than 1 and 2 are ignored.
		switch(Type)
		{
			case 1:
				MCOutro.OutroAyaSerifuClick();
				break;
			case 2:
				AppMainManager.MsGameButtonFlg(false);
				break;
			default:
				break;
		}
	}

//-----------------------------------------------------------------
// 矢印表示待ちイベント
//-----------------------------------------------------------------
	private IEnumerator SerifuWait() {

		// Waits one second before re-enabling game buttons.
		float WaitTime = 1.0f;

		yield return new WaitForSeconds(WaitTime);

		AppMainManager.MsGameButtonFlg(true);
	}


}
