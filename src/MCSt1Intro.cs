using UnityEngine;
using System.Collections;

	public class MCSt1Intro : MonoBehaviour {

		private BassRoom		BR;
		
		private UISprite		uisAyaFase;
		[SerializeField]
		private GameObject		goAyaHand;
		
		private UISprite		uisAyaSerifu;
		[SerializeField]
		private GameObject		goArrow;
		
		private int IntAyaSerifuCount;
		
		[SerializeField]
		private AudioClip		BGM_Intro;
		
		void Start()
		{
			BR					= GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<BassRoom>();
			// The count starts at 1 for the line shown here. The increment after starting the wait
			// leaves it at 2, so the first click shows intro_serif_02.
			IntAyaSerifuCount	= 1;
			uisAyaFase			= transform.FindChild("3_Aya/4_face").transform.GetComponent<UISprite>();
			uisAyaSerifu		= transform.FindChild("3_Aya/5_Fukidasi").transform.GetComponent<UISprite>();
			//音楽開始
			BR.GCgm.GCaudiomanager.PlayBGM (BGM_Intro,1.0f,true);
		
			ClassAyaFase	Face	= new ClassAyaFase();
			uisAyaFase.spriteName	= Face.Face1;
			uisAyaSerifu.spriteName	= "intro_serif_01";
			StartCoroutine	("SerifuWait");
			IntAyaSerifuCount ++;
		}
		
		void OnDestroy()
		{
			StopCoroutine	("SerifuWait");
		}
		
		void IntroAyaSerifuClick()
		{
		
			// Guards counts past the last step. Case 6 destroys this object and leaves the count
			// at 7.
			if(IntAyaSerifuCount > 7){return;}
			// MsGameButtonFlg gets false here and gets true again only from SerifuWait after one
			// second, or from case 6. The arrow follows the same timing.
			AppMainManager.MsGameButtonFlg	(false);
			BR.GCgm.GCaudiomanager.PlaySE (BR.GCgm.SE_Common);
			
			goArrow.SetActive (false);
			// 名前欄:穴井　文
			ClassAyaFase	Face	= new ClassAyaFase();
			// Cases 2 to 5 each swap the face and speech sprites and restart the wait. Case 4
			// shows goAyaHand and case 5 hides it again.
			switch (IntAyaSerifuCount)
			{
				case 2:
					uisAyaFase.spriteName	= Face.Face2;
					uisAyaSerifu.spriteName	= "intro_serif_02";
					StartCoroutine	("SerifuWait");
				break;
				
				case 3:
					uisAyaFase.spriteName	= Face.Face1;
					uisAyaSerifu.spriteName	= "intro_serif_03";
					StartCoroutine	("SerifuWait");
				break;
				
				case 4:
					uisAyaFase.spriteName	= Face.Face5;
					uisAyaSerifu.spriteName	= "intro_serif_04";
					goAyaHand.SetActive			(true);
					StartCoroutine	("SerifuWait");
				break;
				
				case 5:
					uisAyaFase.spriteName	= Face.Face3;
					uisAyaSerifu.spriteName	= "intro_serif_05";
					goAyaHand.SetActive			(false);
					StartCoroutine	("SerifuWait");
				break;
				
				case 6:
					// In the last step no SerifuWait runs, so the button flag is set back to true
					// directly before the BoxC objects and this intro are destroyed.
					BR.GCgm.GCaudiomanager.StopBGM ();
					//大量ボタン操作ボタン
					AppMainManager.MsGameButtonFlg	(true);
					
					//マイルームに移動
					Destroy(BR.GCgm.goPanelHeaderFooter.transform.FindChild("Footer/BoxC").gameObject);
					Destroy(BR.GCgm.goPanelHeaderFooter.transform.FindChild("Header/BoxC").gameObject);
					Destroy(gameObject);
					BR.AwakeRoom	();
				
				break;
				
				default:
				break;
			}
			// This runs after every case, including 6 and the default, so a count of 6 ends at 7.
			IntAyaSerifuCount ++;
		}
		
		/// <summary>
		/// It is started by name so that OnDestroy can stop it with the same string. It waits a
		/// fixed 1.0 s before passing true and re-showing the arrow.
		/// </summary>
		IEnumerator SerifuWait()
		{
			float fTime = 1.0f;
			yield return new WaitForSeconds (fTime);
				AppMainManager.MsGameButtonFlg	(true);
				goArrow.SetActive (true);
			//ボタン機能
		}
	}
