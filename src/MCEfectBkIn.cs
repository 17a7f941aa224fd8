/*
 * Ends a fade effect by re-enabling game buttons and then destroying its own object.
 */
using UnityEngine;

public class MCEfectBkIn : MonoBehaviour
{
	public void EfectAnimeEnd(){
		AppMainManager.MsGameButtonFlg (true);
		Object.Destroy (this.gameObject);
	}
}
