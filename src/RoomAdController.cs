using UnityEngine;

public class RoomAdController : MonoBehaviour {
	private AdfurikunUtility au;
	private GameObject Adfurikun;
	
	static AndroidJavaClass plugin = null;
	
	void Awake(){
		Adfurikun = GameObject.Find("AdfurikunUtility");
        au = ( AdfurikunUtility )Adfurikun.GetComponent ("AdfurikunUtility");
	}
	
	void Start () {
	}
	
	void Update () {
		//Android用：端末の「バック・メニュー・Homeキー」を通知
		if( Input.GetKey (KeyCode.Escape) || Input.GetKey (KeyCode.Menu) || 
		   Input.GetKey (KeyCode.Home) ){
			// Input.GetKey is true on every frame the key is held, so this call repeats for as
			// long as the key stays down.
			Aid.showDialog();	//ゲーム終了時の広告再生
		}
	}
	
	//ホーム通知
	void OnApplicationPause(bool pause){
		// Only pausing triggers the dialog; resuming does nothing.
		if( pause ){
			Aid.showDialog();	//ゲーム終了時の広告再生
		}
	}
	//プロセス切断通知
	void OnApplicationQuit() {
		Aid.showDialog();	//ゲーム終了時の広告再生
	}
}
