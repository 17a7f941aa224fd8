/*
 * Keeps collected items in footer slots and keeps a stack of zoom layers. Awake creates one footer
 * icon per entry of v3ArrIconPosition. baseItemGet maps an item name to its C_Item index and to
 * the first free slot, then points that slot's button at baseIconItemChoiceOn. Each click there
 * moves the item on by intSelectCount and ItemZoomType. BaseZoomStart and BaseZoomEnd push and pop
 * layers on LiZmObj, keep the background's earlier depths on LiZmDepth, and drive the footer
 * arrows through BassGameManager. The value 999 means not found.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ItemManager : MonoBehaviour
{
	private AudioManager GCaudiomanager;
	private BassGameManager GCgm;

	/// <summary>
	/// Its length sets the number of footer slots, so C_F_Icon needs at least that many entries.
	/// </summary>
	[SerializeField] private Vector3[] v3ArrIconPosition;
	[SerializeField] private GameObject GoIconObj;
	[SerializeField] private GameObject GoIconSelectBg;
	public GameObject goZoomPanelObj;
	[SerializeField] private GameObject goZmBg;
	private UISprite uisZmBg;

	/// <summary>
	/// Count of open zoom layers; it rises only when a layer is the first or deeper than the
	/// background, and falls with each Solo or ItemGet close.
	/// </summary>
	private int ZoomCount = 0;
	
	private int ITEM_COUNT_MAX;			//ゲーム中に登場するアイテムの最大数
	private int FOOTEITEM_COUNT_MAX;	//フッターに置けるアイテムの最大値

	private Vector3 v3DefaultPosition = new Vector3(0f,0f,0f);
	private Vector3 v3DefaultScale = new Vector3(1.0f,1.0f,1.0f);
	private Vector3 v3IconScale = new Vector3(1.0f,1.0f,1.0f);

	/// <summary>
	/// Name of the item whose zoom is showing; while it is set, a Solo close goes back through that
	/// item's click instead of removing the top layer.
	/// </summary>
	private string StTempZoomItemType = string.Empty;
	/// <summary>
	/// Background depths saved before each raise, oldest first, popped as layers close.
	/// </summary>
	private List<int> LiZmDepth = new List<int>();
	private List<GameObject> LiZmObj = new List<GameObject>();

	[SerializeField] private UIAtlas UiAtlasIconItem;
	[SerializeField] public ClassIconItemSetting[] C_F_Icon;
	[SerializeField] public ClassItemSetting[] C_Item;

	void OnValidate()
	{
	}

	void OnDestroy()
	{
		for(int i= (FOOTEITEM_COUNT_MAX-1); i >= 0; i--)
		{
			C_F_Icon[i]= null;
		}

		for(int i= (ITEM_COUNT_MAX-1); i >= 0; i--)
		{
			C_Item[i]= null;
		}

		LiZmDepth=null;
		LiZmObj =null;

	}

	/// <summary>
	/// Fills slot F_Index with item I_Index's icon and points its button at baseIconItemChoiceOn
	/// with the item's arguments; FrameIndex lets later calls find the slot from the item.
	/// </summary>
	public void FooterIconObjSet(int F_Index, int I_Index)
	{
		C_F_Icon[F_Index].Go.SetActive(true);
		C_F_Icon[F_Index].Uis.atlas = UiAtlasIconItem;
		C_F_Icon[F_Index].Uis.spriteName = C_Item[I_Index].stIconSpName;
		C_F_Icon[F_Index].Abm.functionName = "baseIconItemChoiceOn";
		C_F_Icon[F_Index].Abm.strArgument = C_Item[I_Index].IconStrArg;
		C_F_Icon[F_Index].Abm.intArgment = C_Item[I_Index].IconIntArg;
		C_F_Icon[F_Index].boWakuUseFlg = true;
		C_Item[I_Index].boGetFlg = true;
		C_Item[I_Index].FrameIndex = F_Index;
	}

	public void FooterIconObjDellete(int F_Index, int I_Index)
	{
		// Forgetting the zoomed item here stops a later Solo close from routing to an item that is
		// gone.
		if(StTempZoomItemType == C_Item[I_Index].ItemName)
		{
			StTempZoomItemType = string.Empty;
		}

		C_F_Icon[F_Index].Abm.functionName = string.Empty;
		C_F_Icon[F_Index].Abm.strArgument = string.Empty;
		C_F_Icon[F_Index].Abm.intArgment = 999;
		C_F_Icon[F_Index].boWakuUseFlg = false;

		C_Item[I_Index].InitVariable();

		C_F_Icon[F_Index].Go.SetActive(false);
		C_F_Icon[F_Index].Uis.spriteName =string.Empty;
		C_F_Icon[F_Index].Uis.atlas =null;
		Destroy(C_F_Icon[F_Index].GoBackChoice);
		C_F_Icon[F_Index].GoBackChoice =null;
	}

	private void Awake()
	{
		GCaudiomanager = GameObject.FindGameObjectWithTag("AppManager").GetComponent<AudioManager>();
		GCgm = this.GetComponent<BassGameManager>();

		ITEM_COUNT_MAX =C_Item.Length;	//配列の個数を取る
		AwakeItemManager();
		uisZmBg = goZmBg.GetComponent<UISprite>();
	}

	private void Start()
	{
		
	}
	
	
	private void AwakeItemManager()
	{
		FOOTEITEM_COUNT_MAX = v3ArrIconPosition.Length;
		
		for(int i = 0; i < FOOTEITEM_COUNT_MAX; i++)
		{
			C_F_Icon[i].Go = Instantiate(GoIconObj) as GameObject;
			// Each icon goes under the Footer object found by path, then to its own position from
			// v3ArrIconPosition.
			C_F_Icon[i].Go.transform.parent =  GameObject.Find("UI Root (2D)/Camera/Anchor/5_Header&Footer/Footer").gameObject.transform;
			C_F_Icon[i].Go.transform.localPosition = v3ArrIconPosition[i];
			C_F_Icon[i].Go.transform.localScale = v3DefaultScale;
			C_F_Icon[i].AwakeClassIconItemSetting();
		}
	}
	
	/// <summary>
	/// Returns the lowest free slot: with slots 0 and 1 in use it returns 2; when every slot is
	/// used, 999.
	/// </summary>
	private int FooterItemGetNo()
	{

		for(int i = 0; i < FOOTEITEM_COUNT_MAX; i++)
		{
			if(!(C_F_Icon[i].boWakuUseFlg))
			{
				return i;
			}
		}
		
		return 999;
	}
	
	/// <summary>
	/// Names are matched in array order, so with duplicate names the first wins; an unknown name
	/// gives 999.
	/// </summary>
	private int ConversionItemTypeIndex(string ItemType)
	{
		for(int i = 0; i < ITEM_COUNT_MAX; i++)
		{
			if(ItemType == C_Item[i].ItemName)
			{
				return i;
			}
		}
		
		return 999;
	}
	
    //======[ アイテム取得 ]==========================================
	public bool baseItemGet(string ItemType)
	{
		// Returns false and changes nothing when the name is unknown or every slot is taken.
		int T_Index = ConversionItemTypeIndex(ItemType);			//アイテム名を区分番号に変換
		int Fi = FooterItemGetNo();			//フッターの何処に置くかを決める
		
		if(Fi == 999 || T_Index == 999)	return false;
		FooterIconObjSet(Fi,T_Index);
		return true;
	}
	
	

	
	
	//アイテム選択のタイプ分けとオン設定
	public void baseIconItemChoiceOn(string ItemType)
	{
		int T_Index = ConversionItemTypeIndex(ItemType);
		if(T_Index == 999)	return;
		int Fi = C_Item[T_Index].FrameIndex;
		if(Fi == 999 || T_Index == 999)	return;
		
		//SE
		GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
		
		//通常タイプ情報の処理
		if(C_Item[T_Index].intSelectCount == 0)
		{
			// First click: Normal and TypeA open the item's zoom; NoZoom toggles a highlight,
			// clearing other unfixed selections before adding its own background.
			switch(C_Item[T_Index].ItemZoomType)
			{
				//▽ ★ ▽ 通常タイプの処理 ▽ ★ ▽
				case enItemZoomType.Normal:
				case enItemZoomType.TypeA:
					StTempZoomItemType = string.Empty;
					IconItemZoomSeting(ItemType);
					break;
				//□ ☆ □ 拡大しないタイプの処理 □ ☆ □
				case enItemZoomType.NoZoom:
					if(!C_Item[T_Index].boChoiceFlg)
					{
						BaseIconItemChoiceOff();
						C_Item[T_Index].boChoiceFlg = true;
						C_F_Icon[Fi].GoBackChoice = Instantiate(GoIconSelectBg) as GameObject;
						C_F_Icon[Fi].GoBackChoice.transform.parent = C_F_Icon[Fi].Go.transform;
						C_F_Icon[Fi].GoBackChoice.transform.localPosition = v3DefaultPosition;
						C_F_Icon[Fi].GoBackChoice.transform.localScale = v3DefaultScale;
					}else{
						BaseIconItemChoiceOff();
					}
					break;
			}
			
		}else if(C_Item[T_Index].intSelectCount == 1){
			StTempZoomItemType = string.Empty;
			switch(C_Item[T_Index].ItemZoomType)
			{
				//通常タイプの処理
				case enItemZoomType.Normal:
					BaseIconItemChoiceOff(true);
					break;
				//TypeA_１回目タイプの処理
				case enItemZoomType.TypeA:
					C_Item[T_Index].boZoomFlg = false;
					C_Item[T_Index].intSelectCount++;
					BaseZoomEnd("Solo");
					break;
			}
		}else if(C_Item[T_Index].intSelectCount == 2){
			StTempZoomItemType = string.Empty;
			switch(C_Item[T_Index].ItemZoomType)
			{
				//▽ ★ ▽  ★２回目を終了したので消す▽ ★ ▽ 
				case enItemZoomType.TypeA:
					BaseIconItemChoiceOff(true);
					break;
			}
		}
	}

	/// <summary>
	/// Highlights an item without zooming, after clearing other unfixed selections.
	/// </summary>
	public void IconItemSelect(string ItemType)
	{
		int T_Index = ConversionItemTypeIndex(ItemType);
		int Fi = C_Item[T_Index].FrameIndex;

			BaseIconItemChoiceOff();
			C_Item[T_Index].boChoiceFlg = true;
			C_F_Icon[Fi].GoBackChoice = Instantiate(GoIconSelectBg) as GameObject;
			C_F_Icon[Fi].GoBackChoice.transform.parent = C_F_Icon[Fi].Go.transform;
			C_F_Icon[Fi].GoBackChoice.transform.localPosition = v3DefaultPosition;
			C_F_Icon[Fi].GoBackChoice.transform.localScale = v3DefaultScale;
	}

	/// <summary>
	/// Clears unfixed selections, highlights this item, closes zooms still held by other items,
	/// then opens this item's layer at depth 100 from srZoomRePas. A first click on a TypeA item
	/// leaves intSelectCount 1 and boZoomFlg set, which the next click in baseIconItemChoiceOn
	/// reads.
	/// </summary>
	public void IconItemZoomSeting(string ItemType)
	{
		int T_Index = ConversionItemTypeIndex(ItemType);
		int Fi = C_Item[T_Index].FrameIndex;
		BaseIconItemChoiceOff();
		
		// The background is added only if none exists or the item is not marked chosen, so a fixed
		// selection kept through the clear keeps its one background.
		if((null == C_F_Icon[Fi].GoBackChoice) || !C_Item[T_Index].boChoiceFlg)
		{
			C_Item[T_Index].boChoiceFlg = true;
			C_F_Icon[Fi].GoBackChoice = Instantiate(GoIconSelectBg) as GameObject;
			C_F_Icon[Fi].GoBackChoice.transform.parent = C_F_Icon[Fi].Go.transform;
			C_F_Icon[Fi].GoBackChoice.transform.localPosition = v3DefaultPosition;
			C_F_Icon[Fi].GoBackChoice.transform.localScale = v3DefaultScale;
		}
		
		//他のアイテムの拡大を解除
		for(int ni = 0; ni < ITEM_COUNT_MAX; ni++)
		{
			// Any item still flagged as zoomed loses its background, and the top layer is closed
			// for it.
			if(C_Item[ni].boZoomFlg)
			{
				int niF = C_Item[ni].FrameIndex;
				C_Item[ni].RefreshVariable();
				Destroy(C_F_Icon[niF].GoBackChoice);
				C_F_Icon[niF].GoBackChoice =null;
				BaseZoomEnd("Solo");
			}
		}
		//他のアイテムの拡大を解除
		for(int ni = 0; ni < ITEM_COUNT_MAX; ni++)
		{
			if(C_Item[ni].boZoomFlg)
			{
				int niF = C_Item[ni].FrameIndex;
				C_Item[ni].RefreshVariable();
				Destroy(C_F_Icon[niF].GoBackChoice);
				C_F_Icon[niF].GoBackChoice =null;
				BaseZoomEnd("Solo");
			}
		}

		// The scan stops at the first zoomed item; before that, each item can close a layer while
		// one is open and the background sits at depth 100.
		for(int i = 0; i < ITEM_COUNT_MAX ; i++)
		{
			if(C_Item[i].boZoomFlg)
			{
				break;
			}else{
				if(ZoomCount != 0)
				{
					if(uisZmBg.depth == 100)
					{
						BaseZoomEnd("Solo");
					}
				}
			}
		}
		
		C_Item[T_Index].boZoomFlg = true;
		C_Item[T_Index].intSelectCount++;
		
		StTempZoomItemType = ItemType;
		// The name is recorded first, so a later Solo close routes back through this item's click.
		BaseZoomStart(C_Item[T_Index].srZoomRePas,100);
	}



	/// <summary>
	/// True clears every chosen item; false skips those with boFixedFlg. A chosen item that is
	/// zoomed also closes the top layer.
	/// </summary>
	public void BaseIconItemChoiceOff(bool CompulsionBreakFlg = false)
	{
		//強制的に抜けるか
		if(CompulsionBreakFlg)
		{
			for(int ni = 0; ni < ITEM_COUNT_MAX; ni++)
			{
				if(C_Item[ni].boChoiceFlg)
				{
					if(C_Item[ni].boZoomFlg)
					{
						BaseZoomEnd("Solo");
					}
					
					int niF = C_Item[ni].FrameIndex;
					C_Item[ni].RefreshVariable();
					Destroy(C_F_Icon[niF].GoBackChoice);
					C_F_Icon[niF].GoBackChoice =null;
				}
			}
		}else{
			for(int ni = 0; ni < ITEM_COUNT_MAX; ni++)
			{
				if(C_Item[ni].boChoiceFlg && (!C_Item[ni].boFixedFlg))
				{
					if(C_Item[ni].boZoomFlg)
					{
						BaseZoomEnd("Solo");
					}
					int niF = C_Item[ni].FrameIndex;
					C_Item[ni].RefreshVariable();
					Destroy(C_F_Icon[niF].GoBackChoice);
					C_F_Icon[niF].GoBackChoice =null;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Unknown names and items without a slot are ignored.
	/// </summary>
	public void baseIconItemDelete(string ItemType)
	{
		int T_Index = ConversionItemTypeIndex(ItemType);			//アイテム名を区分番号に変換
		if(T_Index == 999)	return;
		int Fi = C_Item[T_Index].FrameIndex;			//フッターの置き場所を取る
		
		if(Fi == 999 || T_Index == 999)	return;
		FooterIconObjDellete(Fi,T_Index);
	}
	
	/// <summary>
	/// Example: with the background at depth 50, opening at 100 gives LiZmDepth [50], background
	/// 100 and layer sprite 101. Opening at 200 then hides layer 101 and gives LiZmDepth [50, 100],
	/// background 200 and sprite 201. A depth equal to the background's closes the top layer first;
	/// a shallower one adds the object without raising the background or the count.
	/// </summary>
	public void BaseZoomStart(string ResPas, int depth, string functionName = "", string strArgument = "")
	{
		goZoomPanelObj.SetActive(true);
		
		
		if(ZoomCount <= 0)	GCgm.FooterBtnZoomIn();
		
		if(ZoomCount != 0)
		{
			if(depth == uisZmBg.depth)
			{
				BaseZoomEnd("Solo");
			}else if(depth > uisZmBg.depth){
				LiZmObj.Last().SetActive(false);	//ラストレイヤーは毎回不活性化
			}
		}
		
		if(!(goZmBg.activeSelf))
		{
			goZmBg.SetActive(true);
		}
		
		if(ZoomCount == 0 || (depth > uisZmBg.depth))
		{
			LiZmDepth.Add(uisZmBg.depth);
			ZoomCount++;
			uisZmBg.depth = depth;
		}
		
		GameObject obj = Instantiate(Resources.Load(ResPas)) as GameObject;
		obj.transform.parent = goZoomPanelObj.transform;
		obj.transform.localPosition = v3DefaultPosition;
		obj.transform.localScale = v3DefaultScale;
		// depth + 1 keeps the layer's sprite above the background just raised to depth.
		obj.GetComponent<UISprite>().depth=depth+1;
		
		
		// With a function name, the prefab must carry an AppButtonManager to receive it.
		if(string.Empty != functionName)
		{
			AppButtonManager abm = obj.GetComponent<AppButtonManager>();
			abm.functionName = functionName;
			abm.strArgument = strArgument;
			abm=null;
		}
		LiZmObj.Add(obj);
		obj=null;
	}
	
	/// <summary>
	/// Pops one layer for ItemGet or Solo, or every layer for ALL; unknown modes only log.
	/// Continuing the BaseZoomStart example, closing the depth-200 layer destroys sprite 201,
	/// leaves ZoomCount 1, shows layer 101 again and sets the background back to 100 with LiZmDepth
	/// [50].
	/// </summary>
	public void BaseZoomEnd(string Mode = "Solo")
	{
		switch(Mode)
		{
			case "ItemGet":
				GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
				BaseZmObjDelete("Solo");
				ZoomCount--;
				// Closing the last layer hides the zoom panel, zooms the arrows out and releases
				// unused Resources assets.
				if(ZoomCount <= 0)
				{
					goZoomPanelObj.SetActive(false);
					GCgm.FooterBtnZoomOut();
					Resources.UnloadUnusedAssets();
					if(LiZmDepth.Count != 0)
					{
						// The last layer closed: the background takes back the depth saved when it opened.
						uisZmBg.depth = LiZmDepth.Last();
						LiZmDepth.RemoveAt(LiZmDepth.Count-1);
					}
				}else{
					LiZmObj.Last().SetActive(true);		//一つ前のレイヤーを再稼働
					uisZmBg.depth = LiZmDepth.Last();
					LiZmDepth[LiZmDepth.Count-1] = 0;
					LiZmDepth.RemoveAt(LiZmDepth.Count-1);	//深度情報の削除
				}
				break;
			case "Solo":
				if(string.Empty != StTempZoomItemType)
				{
					// The recorded item's click moves its own state on and closes its layer from
					// there.
					baseIconItemChoiceOn(StTempZoomItemType);
				}else{
					GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
			
					BaseZmObjDelete("Solo");
					ZoomCount--;
					if(ZoomCount <= 0)
					{
				
						goZoomPanelObj.SetActive(false);
						GCgm.FooterBtnZoomOut();
						Resources.UnloadUnusedAssets();
						if(LiZmDepth.Count != 0)
						{
							// The last layer closed: the background takes back the depth saved when it opened.
							uisZmBg.depth = LiZmDepth.Last();
							LiZmDepth.RemoveAt(LiZmDepth.Count-1);
						}
					}else{
						LiZmObj.Last().SetActive(true);		//一つ前のレイヤーを再稼働
						uisZmBg.depth = LiZmDepth.Last();
						LiZmDepth[LiZmDepth.Count-1] = 0;
						LiZmDepth.RemoveAt(LiZmDepth.Count-1);	//深度情報の削除
					}
				}
				break;
			//すべて
			case "ALL":
				if(LiZmDepth.Count != 0)
				{
					// With depths [50, 100] saved, the background goes back to 50.
					uisZmBg.depth = LiZmDepth.Min();
					LiZmDepth.Clear();
				}
				
				BaseZmObjDelete("ALL");
				ZoomCount=0;
				// No item zoom is left open, so the next close does not go through an item's click.
				StTempZoomItemType = string.Empty;
				goZoomPanelObj.SetActive(false);
				// Unlike a Solo close, ALL clears every chosen item, fixed ones included.
				for(int i = 0; i < ITEM_COUNT_MAX; i++)
				{
					if(C_Item[i].boChoiceFlg)
					{
						int Fi = C_Item[i].FrameIndex;
						C_Item[i].RefreshVariable();
						Destroy(C_F_Icon[Fi].GoBackChoice);
						C_F_Icon[Fi].GoBackChoice =null;
					}
				}
				
				GCgm.FooterBtnZoomOut();
				Resources.UnloadUnusedAssets();
				break;
			default:
				Debug.Log("☨☨☨☨☨☨☨☨☨☨我、その引数("+Mode+")を拒絶する☨☨☨☨☨☨☨☨☨☨");
				break;
		}
	}
	
	/// <summary>
	/// Solo destroys only the top layer; ALL destroys them from the top down until the list is
	/// empty. Removing each entry keeps destroyed objects out of the list.
	/// </summary>
	public void BaseZmObjDelete(string Mode = "Solo" )
	{
		switch(Mode)
		{
			//単独削除モード
			case "Solo":
				if(LiZmObj.Count != 0)
				{
					Destroy(LiZmObj.Last());
					LiZmObj[LiZmObj.Count-1]=null;
					LiZmObj.RemoveAt(LiZmObj.Count-1);	//前回以前に穴だけ空くのを防止
				}
				break;
			//全削除モード
			case "ALL":
				while(LiZmObj.Count != 0)
				{
					Destroy(LiZmObj.Last());
					LiZmObj[LiZmObj.Count-1]=null;
					LiZmObj.RemoveAt(LiZmObj.Count-1);	//前回以前に穴だけ空くのを防止
				}
				break;
			default:
				Debug.Log("☨☨☨☨☨☨☨☨☨☨我、その引数("+Mode+")を拒絶する☨☨☨☨☨☨☨☨☨☨");
				break;
		}
	}
}
