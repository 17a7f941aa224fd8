/*
 * Runs the game-clear animation in three event-driven stages. AnimationStop pauses it and
 * re-enables buttons for a tap, and AnimationReStart resumes it with the intro sound. AnimationEnd
 * then turns the attached button into a toggle for the ClearButtonS overlay and schedules an
 * interstitial ad. AwakeMCEndAnime, which BassRoom calls after instantiating the prefab, must run
 * first because it finds BassRoom, the Animation and the button component.
 */
using UnityEngine;
using System.Collections;

//-----------------------------モーションファイルクリア-----------------------------
public class MCEndAnime : MonoBehaviour 
{
	private Animation	AnimationA;
	private float		flAnimeTime;
	/// <summary>
	/// 0 playing, 1 paused, 2 resumed, 3 ended; each animation-event handler only runs once,
	/// in this order.
	/// </summary>
	private int			intStopStep;
	private GameObject		InstButtonSObj;
	private AppButtonManager		ApButn;
	bool					bViewtype = true;

	//クリアしたーーーー！サウンド
	public AudioClip SE_Clear = null;
	public AudioClip SE_ClearIntro = null;

	//クラスインスタンス
	BassRoom		BR;
	//--------------------------モーション-------------------
	public void AwakeMCEndAnime ()
	{
		//クラスインスタンス
		BR = GameObject.FindGameObjectWithTag( "GameManager" ).gameObject.GetComponent<BassRoom>();
		//sound
		BR.GCgm.GCaudiomanager.PlaySE(SE_Clear);

		AnimationA = GetComponent<Animation>();
		ApButn = GetComponent<AppButtonManager>();

		//-------------
		// アニメーションを再生
		//-------------
		AnimationA.Play ("@GameClear");
	}
	private void AnimationStop(){
		if (0 != intStopStep) {
			return;
		}
		intStopStep++;

		// Stop rewinds the clip, so the current time is saved first and restored when the
		// animation resumes.
		flAnimeTime = AnimationA ["@GameClear"].time;

		AnimationA.Stop ("@GameClear");
		AppMainManager.MsGameButtonFlg (true);
	}
	private void AnimationReStart(){
		if (1 != intStopStep) {
			return;
		}
		intStopStep++;

		BR.GCgm.GCaudiomanager.PlaySE(SE_ClearIntro);
		AnimationA ["@GameClear"].time = flAnimeTime+0.05f;
		AnimationA.Play ("@GameClear");
		AppMainManager.MsGameButtonFlg (false);
	}
	private void AnimationEnd(){
		if (2 != intStopStep) {
			return;
		}
		intStopStep++;
		// The prefab is only loaded here; ViewSwitch instantiates it on demand.
		InstButtonSObj = Resources.Load ("Prefabs/Room/ClearButtonS") as GameObject;
		// From here on, the button on this object calls ViewSwitch.
		ApButn.functionName = "ViewSwitch";
		AppMainManager.MsGameButtonFlg(true);

		StartCoroutine("IEResultAds");
	}

	private void ViewSwitch(){
		//sound
		BR.GCgm.GCaudiomanager.PlaySE(BR.GCgm.SE_GameStart);
		// Alternates on each press: the first adds the button overlay as a child, and the next
		// destroys it by its clone name.
		if (bViewtype) {
			GameObject go = Instantiate (InstButtonSObj) as GameObject;
			go.transform.parent = gameObject.transform;
			go.transform.localPosition = new Vector3 (0f, 0f, 0f);	//再センター合わせ
			go.transform.localScale = new Vector3 (1f, 1f, 1f);		//スケールを戻す
			go = null;
		} else {
			Destroy (this.transform.FindChild ("ClearButtonS(Clone)").gameObject);
		}
		bViewtype = !bViewtype;
	}

	private IEnumerator IEResultAds()
	{                      
		float	FirstStopTime = 0.2f;

		yield return new WaitForSeconds(FirstStopTime) ; 

        // Show
        AdLantis.AdSdk.AdlantisInterstitialNative.Instance.Show();
    }
}
