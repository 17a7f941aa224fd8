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
		if( Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Menu) || 
		   Input.GetKeyDown (KeyCode.Home) ){
			// Input.GetKeyDown is true only on the frame the key goes down: one dialog a press.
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
