/*
 * Flips notebook pages using two counters: IntPageCount tracks the page and AnimationCount tracks
 * the frame within a flip. Page 0 opens the cover and page 4 closes it, each in one call. On pages
 * 1 to 3, NoteAnime shows three flip frames, and StopWait calls NoteAnime again every 0.2 s until
 * the fourth call finishes the flip and moves to the next page.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ノート本の制御クラス
/// </summary>
public class MCZmNoteBook : MonoBehaviour {

	UISprite uisNoteBook;
	
	//Keyアイテム
	[SerializeField]
	GameObject goKey;
	//文字遊戯
	[SerializeField]
	GameObject goMoji;
	[SerializeField]
	GameObject goPage;
	UISprite uisPage;
	
	int IntPageCount;	//ページカウント
	int AnimationCount;	//アニメーション進捗カウント
	
	Room10 BRc;
	AppButtonManager AbmNoteBook;

	/// <summary>
	/// ページモクリ・音声　データ
	/// </summary>
	public AudioClip SE_Mekuru;

	#region UnityEngineメソッド
	/// <summary>
	/// 開始
	/// </summary>
	void Start () {
		AbmNoteBook = GetComponent<AppButtonManager>();
		
		BRc = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<Room10>();

		uisNoteBook = GetComponent<UISprite>();

		uisPage = goPage.GetComponent<UISprite>();

		IntPageCount = 0;

		AnimationCount = 0;

	}
	#endregion 

	/// <summary>
	/// ノート本取得
	/// </summary>
	void NoteBookGet () {
		// Passes notebook pickup on to the Room10 found on the GameManager-tagged object.
		BRc.mNoteBookGet();
	}

	/// <summary>
	/// ノート本切り変えアニメ
	/// </summary>
	void NoteAnime () {
		//１ページ目は外側からのみ
		if(IntPageCount == 0)
		{
			// The cover opens straight to the first inner sprite, with no flip frames and no
			// button lock.
			uisNoteBook.spriteName = "stg10_item_notebook2_1";
			
			goMoji.SetActive(true);

			IntPageCount ++;
			AnimationCount = 0;
			BRc.GCgm.GCaudiomanager.PlaySE(BRc.GCgm.SE_Common);
			return;
		}
		
		//5ページ目（裏返った状態）は内側からのみ
		if(IntPageCount == 4)
		{
			// Page 4 closes without frames. It hides the key and text and resets both counters, so
			// the next call opens the cover again.
			if(goKey.activeSelf)
				goKey.SetActive(false);

			if(goMoji.activeSelf)
				goMoji.SetActive(false);
			
			uisNoteBook.spriteName = "stg10_item_notebook1";

			IntPageCount = 0;
			AnimationCount = 0;
			BRc.GCgm.GCaudiomanager.PlaySE(BRc.GCgm.SE_Common);
			return;
		}
		
		switch(AnimationCount)
		{
		// 8:アニメーション代２
			case 0:
				// Buttons stay off for the whole flip and are restored only in case 3.
				AppMainManager.MsGameButtonFlg(false);	

				if(goKey.activeSelf)
					goKey.SetActive(false);

				if(goMoji.activeSelf)
					goMoji.SetActive(false);

				BRc.GCgm.GCaudiomanager.PlaySE(SE_Mekuru);
	
				goPage.SetActive(true);

				uisPage.spriteName = "stg10_item_notebook2_anime1";

				AnimationCount ++;

				StartCoroutine("StopWait");

				break;

		// 14:アニメーション代３
			case 1:
				uisPage.spriteName = "stg10_item_notebook2_anime2";

				AnimationCount ++;

				StartCoroutine("StopWait");

				// On the flip from page 3 to page 4, the key appears at the second frame, and only
				// while item 0 is not yet collected.
				if(IntPageCount == 3)
				{
					if(!BRc.GCgm.GCitemmanager.C_Item[0].boGetFlg)
						goKey.SetActive(true);
				}
				
				break;

		// 18:アニメーション代４
			case 2:
				uisPage.spriteName = "stg10_item_notebook2_anime3";

				AnimationCount ++;

				StartCoroutine("StopWait");

				break;

		// 20:アニメーション終了
			case 3:
				// The last call hides the flip overlay and advances the page; for example, page 3
				// becomes 4, which the next call closes.
				goPage.SetActive(false);
				
				AnimationCount = 0;

				IntPageCount ++;

				AppMainManager.MsGameButtonFlg(true);	
				break;

			default:
				break;
		}

	}

//-----------------------------------------------------------------
// アニメーション待ち
//-----------------------------------------------------------------
	private IEnumerator StopWait() {

		// Each frame waits 0.2 s before re-entering NoteAnime, so three waits make one flip take
		// about 0.6 s.
		float WaitTime = 0.2f;

		yield return new WaitForSeconds(WaitTime);

		NoteAnime();
	}
//-----------------------------------------------------------------
}
