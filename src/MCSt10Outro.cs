/*
 * Runs a click-driven outro dialogue. OutroStart destroys the game panels, instantiates the outro
 * prefab, caches its child objects, starts the outro music and shows the first line. Each
 * OutroAyaSerifuClick disables buttons, then advances a step counter from 1 to 15, swapping face
 * and speech sprites, music and backgrounds. Most steps start SerifuWait, which restores buttons
 * and shows the arrow one second later. Steps 1, 11 and 15 start no wait and instead play an
 * animation or an effect.
 */
using UnityEngine;
using System.Collections;

public class MCSt10Outro : MonoBehaviour {
	
	private BassRoom BRc;

	private GameObject goSt10Outro;

	private ClassAyaFaseIntroEnd AyaFase = new ClassAyaFaseIntroEnd();

	private GameObject goAya;
	private GameObject goAyaStand;
	private UISprite uisAyaFase;

	private GameObject goFukidasiBg;
	private UISprite uisFukidasi;

	private GameObject goArrow;


	private int IntAyaSerifuCount;

	private GameObject Bg2;

	[SerializeField]
	private AudioClip BGM_Main;
	[SerializeField]
	private AudioClip BGM_Outro;

	//-----------------------------------------------------------------
	// アウトロ開始
	//-----------------------------------------------------------------
	public void OutroStart () {
		// BRc is declared as BassRoom but filled from the Room10 component on this object. Its
		// GCgm supplies the panels, the audio manager and the effect spawner used throughout.
		BRc = GetComponent<Room10>();

		Destroy(BRc.GCgm.goPanelView[0]);
		Destroy(BRc.GCgm.goPanelHeaderFooter);
		Destroy(BRc.GCgm.goPanelZoom);

		Resources.UnloadUnusedAssets();
		
		goSt10Outro = Instantiate(Resources.Load("Prefabs/Room/St10Outro")) as GameObject;
		goSt10Outro.transform.parent = BRc.GCgm.goPanelBase.transform;
		goSt10Outro.transform.localPosition = new Vector3(0,0,0);
		goSt10Outro.transform.localScale = new Vector3(1,1,1);

		// Number of the next dialogue step. It starts at 1 because the first speech line is set
		// directly in OutroStart.
		IntAyaSerifuCount = 1;

		//彩歌のオブジェクト
		goAya = goSt10Outro.transform.FindChild("3_Aya").gameObject;
		uisAyaFase = goAya.transform.FindChild("4_face").transform.GetComponent<UISprite>();

		goAyaStand = goSt10Outro.transform.FindChild("2_AyaStand").gameObject;

		// goAya, with its face sprite, stays hidden until step 2; the standing figure goAyaStand
		// is shown first.
		goAya.SetActive(false);
		//彩歌のオブジェクト

		//吹き出しのオブジェクト
		goFukidasiBg = goSt10Outro.transform.FindChild("5_FukidasiBg").gameObject;
		uisFukidasi = goSt10Outro.transform.FindChild("5_FukidasiBg/6_Fukidasi").transform.GetComponent<UISprite>();
		//吹き出しのオブジェクト

		//矢印のオブジェクト
		goArrow = goSt10Outro.transform.FindChild("Arrow").gameObject;
		//矢印のオブジェクト

		Bg2 = goSt10Outro.transform.FindChild("Bg2").gameObject;

		Bg2.SetActive(false);

		BRc.GCgm.GCaudiomanager.PlayBGM(BGM_Outro, 1.0f, true);

		uisFukidasi.spriteName = "outro_serif_01";

		// Started by name so each step can start it again; the arrow and buttons appear after one
		// second.
		StartCoroutine("SerifuWait");
	}
//-----------------------------------------------------------------
// 破棄
//-----------------------------------------------------------------
	void OnDestroy () {
		goSt10Outro = null;
		AyaFase = null;
	}
//-----------------------------------------------------------------
// 彩歌のセリフを進める
//-----------------------------------------------------------------
	public void OutroAyaSerifuClick() {
		// Clicks after step 15 return here, so the counter stops at 16 and nothing replays.
		if(IntAyaSerifuCount > 15){
			return;
		}
		// Buttons stay off until SerifuWait or another call turns them back on, so one click
		// cannot advance two steps.
		AppMainManager.MsGameButtonFlg(false);

		// Steps 2 and 12 skip the common click sound. They follow steps 1 and 11, which end in an
		// animation or effect rather than a prompt.
		if(IntAyaSerifuCount != 2 && IntAyaSerifuCount != 12){
			BRc.GCgm.GCaudiomanager.PlaySE(BRc.GCgm.SE_Common);
		}
		goArrow.SetActive(false);

		switch(IntAyaSerifuCount)
		{
			case 1:
				goFukidasiBg.SetActive(false);
				// No SerifuWait here, so buttons and arrow stay off while the animation plays.
				// Step 2 must come from another call, such as MCSt10OutroMini.AnimeEnd(1).
				goSt10Outro.GetComponent<Animation>().Play("@OutroAyaAnime");
				break;
			case 2:
				// The standing figure is replaced by goAya with its face and speech bubble. The
				// field is cleared because its object is destroyed.
				Destroy(goAyaStand);
				goAyaStand = null;
				goAya.SetActive(true);
				goFukidasiBg.SetActive(true);
				uisAyaFase.spriteName = AyaFase.Face1;
				uisFukidasi.spriteName = "outro_serif_02";
				StartCoroutine("SerifuWait");
				break;
			case 3:
				uisAyaFase.spriteName = AyaFase.Face2;
				uisFukidasi.spriteName = "outro_serif_03";
				StartCoroutine("SerifuWait");
				break;
			case 4:
				uisAyaFase.spriteName = AyaFase.Face3;
				uisFukidasi.spriteName = "outro_serif_04";
				StartCoroutine("SerifuWait");
				break;
			case 5:
				uisAyaFase.spriteName = AyaFase.Face2;
				uisFukidasi.spriteName = "outro_serif_05";
				StartCoroutine("SerifuWait");
				break;
			case 6:
				// Step 6 switches from the outro music back to the looping main BGM.
				BRc.GCgm.GCaudiomanager.PlayBGM(BGM_Main, 1.0f, true);
				uisAyaFase.spriteName = AyaFase.Face4;
				uisFukidasi.spriteName = "outro_serif_06";
				StartCoroutine("SerifuWait");
				break;
			case 7:
				uisAyaFase.spriteName = AyaFase.Face1;
				uisFukidasi.spriteName = "outro_serif_07";
				StartCoroutine("SerifuWait");
				break;
			case 8:
				uisAyaFase.spriteName = AyaFase.Face1;
				uisFukidasi.spriteName = "outro_serif_08";
				StartCoroutine("SerifuWait");
				break;
			case 9:
				uisAyaFase.spriteName = AyaFase.Face3;
				uisFukidasi.spriteName = "outro_serif_09";
				StartCoroutine("SerifuWait");
				break;
			case 10:
				uisAyaFase.spriteName = AyaFase.Face4;
				uisFukidasi.spriteName = "outro_serif_10";
				StartCoroutine("SerifuWait");
				break;
			case 11:
				// Spawns an effect, hides the speech bubble, and destroys goAya and Bg1 before
				// showing Bg2. The bubble comes back at step 12.
				BRc.GCgm.ObjectInstanceStart("Prefabs/Efect/OutroEfect2",BRc.GCgm.goPanelEfectS.transform);
				goSt10Outro.transform.FindChild("5_FukidasiBg").gameObject.SetActive(false);
				Destroy(goSt10Outro.transform.FindChild("3_Aya").gameObject);
				Destroy(goSt10Outro.transform.FindChild("Bg1").gameObject);
				Resources.UnloadUnusedAssets();
				Bg2.SetActive(true);
				break;
			case 12:
				goSt10Outro.transform.FindChild("5_FukidasiBg").gameObject.SetActive(true);
				uisFukidasi.spriteName = "outro_serif_11";
				StartCoroutine("SerifuWait");
				break;
			case 13:
				uisAyaFase.spriteName = AyaFase.Face3;
				uisFukidasi.spriteName = "outro_serif_12";
				StartCoroutine("SerifuWait");
				break;
			case 14:
				uisAyaFase.spriteName = AyaFase.Face3;
				uisFukidasi.spriteName = "outro_serif_13";
				StartCoroutine("SerifuWait");
				break;
			case 15:
				// The final step plays the closing animation; afterwards the counter reaches 16.
				goSt10Outro.GetComponent<Animation>().Play("@OutroAnime");
				break;
			default:
				break;
		}
		IntAyaSerifuCount ++;
	}
//-----------------------------------------------------------------
// 矢印表示待ち
//-----------------------------------------------------------------
	private IEnumerator SerifuWait() {

		// A one-second pause before input is restored and the arrow prompts for the next click.
		float fTime = 1.0f;

		yield return new WaitForSeconds(fTime);
		
		AppMainManager.MsGameButtonFlg(true);
		goArrow.SetActive(true);
	}
}
