/*
 * Application-wide manager kept across scene loads as a single instance. It initialises the
 * game-info, audio and button components on its object, and it holds the static button-enable flag
 * and the name of the last scene requested.
 */
using UnityEngine;

public class AppMainManager : MonoBehaviour {
	[HideInInspector] public static bool GamePlayFlg;
	[HideInInspector] public static string LoadSceneName;
	int Width;
	int Height;
	Rect rect1;

	private static bool GameButtonFlg;

	public void Awake()
	{
		GameObject[] AppMainMngObj = GameObject.FindGameObjectsWithTag("AppManager");
		
		// The tag count includes this object, so a second copy arriving with a new scene destroys
		// itself before it can initialise anything.
		if(1 < AppMainMngObj.Length)
		{
			Destroy(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
		Width  = Screen.width / 2;
		Height = Screen.height;
		rect1 = new Rect(0, Height, 1, 1);

		GetComponent<GameinfoScript>().AwakeGameinfoScript();
		GetComponent<AudioManager>().AwakeAudioManager();
		GetComponent<BtnActController>().AwakeBtnActController();

		MsGameButtonFlg(true);
	}

	/// <summary>
	/// Every scene load enables button input again.
	/// </summary>
	void OnLevelWasLoaded()
	{
		MsGameButtonFlg(true);
	}

	void OnGUI(){
		GUI.TextField(rect1, string.Empty);
	}

	public static void AppLoadScene(string SceneName)
	{
		LoadSceneName = SceneName;
		Application.LoadLevel(LoadSceneName);
	}

	public static bool MsGameButtonFlg()
	{
		return GameButtonFlg;
	}

	public static void MsGameButtonFlg(bool Flg)
	{
		GameButtonFlg = Flg;
	}
}
