/*
 * Relays animation events to the MCSt10Outro on the GameManager-tagged object: starting the outro,
 * advancing Aya's line, or re-enabling buttons. The last two also destroy this effect.
 */
using UnityEngine;

public class MCEfectOutro : MonoBehaviour 
{
	//クラスインスタンス
	MCSt10Outro			MCOutro;

	private void Awake(){
		MCOutro = GameObject.FindGameObjectWithTag( "GameManager" ).gameObject.GetComponent<MCSt10Outro>();
	}
	public void EfectAnime1(){
		MCOutro.OutroStart ();
	}
	public void EfectAnime2(){
		MCOutro.OutroAyaSerifuClick();
		Destroy (this.gameObject);
	}

	public void EfectAnimeEnd(){
		AppMainManager.MsGameButtonFlg (true);
		Destroy (this.gameObject);
	}
}
