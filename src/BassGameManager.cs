/*
 * Shows one panel of goPanelView at a time and steps between them with the footer arrows, keeping
 * the index within 0..MaxView and setting each arrow's reaction at the ends, with a sound on each
 * step. Awake caches the ItemManager on this object and the AudioManager and GameinfoScript on the
 * object tagged AppManager, so the sound in Start can play. The class also slides away the first
 * view's door through an iTween callback into itself, and forwards the zoom state to both arrows
 * for ItemManager.
 */
using UnityEngine;
using System;
using System.Collections;

public class BassGameManager : MonoBehaviour
{
	//自身が必要とするスクリプト類
	[HideInInspector] public ItemManager GCitemmanager;
	[HideInInspector] public AudioManager GCaudiomanager;
	[HideInInspector] public GameinfoScript GCgameinfo;

	//ビューパネル
	public GameObject goPanelBase;
	public GameObject goPanelZoom;
	public GameObject goPanelHeaderFooter;
	public GameObject goPanelEfectS;
	//ビュー
	private int MaxView;			//ビュー最大数
	[SerializeField] public GameObject[] goPanelView;
	//一回目の殺風景な部屋背景
	public GameObject goView1Zabuton;
	[HideInInspector] public UISprite uisView1Zabuton;
	//一回目の殺風景な部屋背景の吹き出し
	public GameObject goView1Fukidasi;
	[HideInInspector] public UISprite uisView1Fukidasi;
	public GameObject goAya;
	public UIAtlas uiaAyaSerifu;
	[HideInInspector]public int ViewNumber;	//現在のビュー番号

	[HideInInspector] public bool EscapeFlg;
	/// <summary>
	/// Set the first time the last view is reached, so SE_AyaRock plays only once.
	/// </summary>
	[HideInInspector] public bool bAyaViewFlg;
	[SerializeField] public ClassArrowSetting C_FooterBtnLeft = new ClassArrowSetting();
	[SerializeField] public ClassArrowSetting C_FooterBtnRight = new ClassArrowSetting();

			//====[ SE ]=====
	public AudioClip SE_GameStart;
	public AudioClip SE_Common;
	public AudioClip SE_DoorOpen;
	public AudioClip SE_DoorClick;
	public AudioClip SE_ItemAct;
	public AudioClip SE_AyaRock;
	public AudioClip SE_Zabuton;
	public AudioClip SE_Beer;
	public AudioClip SE_YakiNiku;
	public AudioClip SE_Yakedo;


	private void InitClassSetting()
	{
		GCitemmanager =this.GetComponent<ItemManager>();
		// If no object carries the AppManager tag, FindGameObjectWithTag returns null and this
		// line throws.
		GCaudiomanager = GameObject.FindGameObjectWithTag("AppManager").GetComponent<AudioManager>();
		GCgameinfo = GameObject.FindGameObjectWithTag("AppManager").GetComponent<GameinfoScript>();
	}

	void OnDestroy()
	{
		for(int i= (goPanelView.Length-1); i >= 0; i--)
		{
			goPanelView[i]=null;
		}

		C_FooterBtnLeft=null;
		C_FooterBtnRight=null;
	}

	void Awake()
	{
		AppMainManager.MsGameButtonFlg(true);

		//クラスを取っておく
		InitClassSetting();

		//各種変数の初期化
		InitGameManager();
	}
	
	private void InitGameManager()
	{
		//ビュー最大数
		MaxView = goPanelView.Length -1;
		//一回目の殺風景な部屋背景
		uisView1Zabuton = goView1Zabuton.GetComponent<UISprite>();
		//一回目の殺風景な部屋背景の吹き出し
		uisView1Fukidasi = goView1Fukidasi.GetComponent<UISprite>();
	
		//矢印ボタン
		C_FooterBtnLeft.AwakeClassSetting();
		C_FooterBtnRight.AwakeClassSetting();
	}
	
	private void Start()
	{
		GCaudiomanager.PlaySE(SE_GameStart);
	}
	
	/// <summary>
	/// Any direction other than "Right" moves left. With MaxView 3, Right at view 3 stays at 3 and
	/// Left at view 0 stays at 0, yet the panel is reshown and a sound still plays.
	/// </summary>
	public void FooterArrowClick(string direction){	//シーン全体の操作ボタン
		//パネル上限値チェック
		if(direction == "Right")
		{
			ViewNumber = ((ViewNumber < MaxView) ?  ViewNumber+=1 : MaxView);	//→
			
		}else{
			ViewNumber = ((ViewNumber > 0) ?  ViewNumber-=1 : 0);				//←
		}
		
		if (!bAyaViewFlg && MaxView == ViewNumber)
		{
			bAyaViewFlg = true;
			GCaudiomanager.PlaySE(SE_AyaRock);
		}else{
			GCaudiomanager.PlaySE(SE_Common);
		}
		
		ViewSetting(ViewNumber);
	}
	
	//ビュー切り替え
	public void ViewSetting(int ViewNum){	//指定した番号のページのみを表示
		//左端：右のみ許可
		if(ViewNum == 0)
		{
			C_FooterBtnLeft.ArrowNoReaction(false);
			C_FooterBtnRight.ArrowNoReaction(true);
			//右端：左のみ許可
		}else if(MaxView == ViewNum){
			C_FooterBtnLeft.ArrowNoReaction(true);
			C_FooterBtnRight.ArrowNoReaction(false);
		}else{
			C_FooterBtnLeft.ArrowNoReaction(true);
			C_FooterBtnRight.ArrowNoReaction(true);
		}
		
		// Only the panel at ViewNum is activated and ViewNumber follows it; a ViewNum outside
		// 0..MaxView hides every panel and leaves ViewNumber as it was.
		for(int i = 0; i <= MaxView ; i++)
		{
			if(i == ViewNum)
			{
				goPanelView[i].SetActive(true);
				ViewNumber = ViewNum;
			}else{
				goPanelView[i].SetActive(false);
			}
		}
	}
	
	
	public void FooterBtnNoReaction(bool Flg = true)
	{
		C_FooterBtnLeft.ArrowNoReaction(Flg);
		C_FooterBtnRight.ArrowNoReaction(Flg);
	}
	
	public void FooterBtnZoomIn()
	{
		// ItemManager.BaseZoomStart calls this when the first zoom layer opens; the arguments name
		// ItemManager.BaseZoomEnd and its Solo mode.
		C_FooterBtnLeft.ArrowZoomIn("BaseZoomEnd","Solo");
		C_FooterBtnRight.ArrowZoomIn("BaseZoomEnd","Solo");
	}
	
	public void FooterBtnZoomOut()
	{
		C_FooterBtnLeft.ArrowZoomOut();
		C_FooterBtnRight.ArrowZoomOut();
	}
	
	/// <summary>
	/// Open slides the door to local x -130 in 0.5 s, and iTween then calls this method again with
	/// End on this object; End destroys the door, turns the footer arrows back on and enables the
	/// first view's BoxCollider. Any other Type does nothing.
	/// </summary>
	public void DoorOpenAnime(string Type)
	{
		Hashtable args = new Hashtable();
		
		switch(Type){
			case "Open":
				// The door is found by its full scene path, which must exist when both Open and
				// End run.
				GameObject Door =GameObject.Find("UI Root (2D)/Camera/Anchor/1_BasePanel/View1/Door").gameObject;
				args.Add("Time",0.5f);
				args.Add("x",-130);
				args.Add("islocal",true);
				args.Add("easetype",iTween.EaseType.linear);
				args.Add("oncomplete","DoorOpenAnime");
				args.Add("oncompleteparams","End");
				args.Add("oncompletetarget",this.gameObject);
				iTween.MoveTo(Door,args);
				Door=null;
				GCaudiomanager.PlaySE(SE_DoorOpen);
			break;
			case "End":
				Destroy(GameObject.Find("UI Root (2D)/Camera/Anchor/1_BasePanel/View1/Door").gameObject);
				FooterBtnNoReaction(true);
				goPanelView[0].GetComponent<BoxCollider>().enabled = true;

		AppMainManager.MsGameButtonFlg(true);
			break;
		}
		
		args=null;
	}
	
	public void ObjectInstanceStart(GameObject InstObj, Transform ParentTransform)
	{
		GameObject obj = Instantiate(InstObj) as GameObject;
		// Setting the parent keeps the world position, so local position and scale are reset
		// afterwards to put the instance at the parent's origin at unit scale.
		obj.transform.parent = ParentTransform;
		obj.transform.localPosition = new Vector3(0,0,0);
		obj.transform.localScale = new Vector3(1,1,1);
		obj =null;
	}
	public void ObjectInstanceStart(string ResLoadName, Transform ParentTransform)
	{
		GameObject obj = Instantiate(Resources.Load(ResLoadName)) as GameObject;
		obj.transform.parent = ParentTransform;
		obj.transform.localPosition = new Vector3(0,0,0);
		obj.transform.localScale = new Vector3(1,1,1);
		obj =null;
	}

	/// <summary>
	/// Same placement as ObjectInstanceStart with a Resources path, but the caller gets the
	/// instance back.
	/// </summary>
	public GameObject ObjectInstanceStartReturn(string ResLoadName, Transform ParentTransform)
	{
		GameObject obj = Instantiate(Resources.Load(ResLoadName)) as GameObject;
		obj.transform.parent = ParentTransform;
		obj.transform.localPosition = new Vector3(0,0,0);
		obj.transform.localScale = new Vector3(1,1,1);
		return obj;
	}
	
}
