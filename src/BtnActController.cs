using UnityEngine;

public class BtnActController : MonoBehaviour {
	GameinfoScript	GC_GameinfoScript;
	AudioManager	GCaudiomanager;

	public void AwakeBtnActController()
	{
		GC_GameinfoScript = GetComponent<GameinfoScript>();
		GCaudiomanager = GameObject.FindGameObjectWithTag("AppManager").GetComponent<AudioManager>();
	}

	// ゲームトップへ戻る
	private	void AppLoadTitle()
	{
		AppMainManager.AppLoadScene("TopScene");
	}
	// ゲームトップへ戻る
	private	void AppLoadTitleSoundStop()
	{
		GCaudiomanager.StopALLAusio();
		AppMainManager.AppLoadScene("TopScene");
	}
	// 指定ステージのスタートボタンからの移動
	private	void AppLoadStart()
	{
		Resources.UnloadUnusedAssets();
		GCaudiomanager.StopALLAusio();
		AppMainManager.AppLoadScene("Room"+GC_GameinfoScript.ReturnIntStageData.ToString("00"));
	}
	// 次のステージへの移動
	private	void AppLoadNextStage()
	{
		GCaudiomanager.StopALLAusio();
		AppMainManager.AppLoadScene("Room"+GC_GameinfoScript.ReturnIntNextStageNo.ToString("00"));
	}
	// 指定ステージのスタートボタンからの移動
	private	void AppLoadSelectStart(int StageNo)
	{
		Debug.Log("[Button] AppLoadSelectStart  StageNo="+StageNo);
		string StStageNo = StageNo.ToString("00");

		GCaudiomanager.StopALLAusio();
		AppMainManager.AppLoadScene("Room"+StStageNo);
	}

	// ステージセレクトへの移動
	private	void AppLoadStageSelect()
	{
		AppMainManager.AppLoadScene("RoomSleectScene");
	}

	// 現在のステージをやり直す
	private	void AppLoadReStart()
	{
		GCaudiomanager.StopALLAusio();
		AppMainManager.AppLoadScene("Room"+GC_GameinfoScript.ReturnIntNowStageNo.ToString("00"));
	}
	// ヒント画面への移動
	private	void HintClick()
	{
		GCaudiomanager.StopALLAusio();
		AppMainManager.AppLoadScene("HintScene");
	}

	private	void AppLoadIllustratedBook()
	{
	}

	public	void callLine()
	{
		Application.OpenURL("http://links.example/line");
	}
	
	public	void callTwitter()
	{
		Application.OpenURL("http://links.example/twitter");
	}
	public	void callReview()
	{
	}
	
	public 	void callAppliPromotion()
	{

		Debug.Log("[Button] callAppliPromotion");
#if UNITY_IPHONE
#else
		using(AndroidJavaClass clsWallPlugin = new AndroidJavaClass("com.amoad.amoadsdk.unity.WallPlugin"))
		using(AndroidJavaClass clsUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject objActivity = clsUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			clsWallPlugin.CallStatic("showWall", objActivity);
		}
#endif
		
	}
	
	
}
