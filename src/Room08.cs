/*
 * Runs the room with the Miyage lock and holds its shared state: mIntMiyageType, the entered
 * digits and the combination, which the lock panel and the Miyage close-ups read when created.
 * mIntMiyageType starts at 1 and becomes 2 after the first Omiyage1Touch. The lock panel sets it
 * to 3 on a match, and MiyageOpen sets it to 4 while swapping Miyage for Miyage2. Omiyage2Touch
 * then trades Miyage2 for Key. Giving Osake to the customer in View1Fukidasi opens the bubble
 * steps that hand over Miyage.
 */
using UnityEngine;

public class Room08 : BassRoom
{
    [SerializeField] private GameObject goAyaHand2;
    bool bOsakePurezento;

    /// <summary>
    /// Set to 3 by MCZmMiyageRock and to the other stages here. MiyageZoomOne, MiyageZoomTwo and
    /// the lock panel read it when they are created.
    /// </summary>
    [HideInInspector] public int mIntMiyageType;
    [SerializeField] public int[] mIntOmiyageCorrectNumber;//お土産の金庫
    /// <summary>
    /// Reset to four zeros by AwakeRoom. The lock panel's wrap-around keeps each entry within 0..9.
    /// </summary>
    [HideInInspector] public int[] mIntOmiyageRockNumber = new int[4];//入力した暗証番号

    private void Awake()
    {
        AwakeBassRoom();
        AwakeRoom();
    }
    public override void AwakeRoom()
    {
        Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Footer/BoxC").gameObject);
        Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Header/BoxC").gameObject);

        GCgm.ViewSetting(1);
        mEnFireType = enFireType.LoopFireB;
        mIntSwitchFire = 0;
        View2GridironFire(mIntSwitchFire);
        GCgm.bAyaViewFlg = false;
        mIntMiyageType = 1;             

        mIntOmiyageRockNumber = new int[4];
    }

    /// <summary>
    /// Key, Osake, Miyage and Miyage2 use C_Item slots 0, 3, 4 and 5. shers and Tong only play the
    /// sound.
    /// </summary>
    protected override void RmGetItemZoomStart(string ItemName)
    {
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

        switch (ItemName)
        {
            case "Key":
                GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[0].srZoomRePas,
                    100, "RmItemGet", "Key");
                break;
            case "shers":
                break;
            case "Tong":
                break;
            case "Osake":
                GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[3].srZoomRePas,
                    100, "RmItemGet", "Osake");
                break;
            case "Miyage":
                GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[4].srZoomRePas,
                    100, "RmItemGet", "Miyage");
                break;
            case "Miyage2":
                GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[5].srZoomRePas,
                    100, "RmItemGet", "Miyage2");
                break;
        }
    }

    protected override void RmItemGet(string ItemName)
    {
        bool BlItemGetCheck = GCgm.GCitemmanager.baseItemGet(ItemName);
		Debug.Log(ItemName + BlItemGetCheck);

        if (BlItemGetCheck == false)
        {
            return;
        }

        GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);

        switch (ItemName)
        {
            // Key does not simply close the zoom. It opens its own close-up that ends through
            // BaseZoomEnd with "Solo" and selects the Key icon, and the item sound plays a second
            // time.
            case "Key":
                GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
                GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmSt0ItemKey", 100, "BaseZoomEnd", "Solo");
                GCgm.GCitemmanager.baseIconItemChoiceOn("Key");
                break;
            case "shers":
                GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                break;
            case "Tong":
                GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                break;
            case "Osake":
				// Removes the St8ZmVi1Osake copy that View1ZoomUnderSpace spawned, found by its
				// clone name in the zoom panel.
				Destroy(GCgm.goPanelZoom.transform.FindChild("St8ZmVi1Osake(Clone)").gameObject);
                GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                break;
            case "Miyage":
                GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                View1FukidasiEnd();
                break;
            // Miyage2 comes from MiyageOpen with the zoom already closed, so only its icon is
            // selected.
            case "Miyage2":
                GCgm.GCitemmanager.baseIconItemChoiceOn("Miyage2");
                break;
        }
    }

    /// <summary>
    /// Called by Omiyage1Touch at stage 3. It swaps the Miyage icon for Miyage2 without a close-up
    /// and moves to stage 4, where Omiyage1Touch does nothing.
    /// </summary>
    public void MiyageOpen()
    {
        GCgm.GCitemmanager.BaseZoomEnd("Solo");
        GCgm.GCitemmanager.baseIconItemDelete("Miyage");
        mIntMiyageType = 4;
        RmItemGet("Miyage2");
    }

    void Omiyage1Touch()
    {
        switch (mIntMiyageType)
        {
            case 1://**********************************************************お土産ゲット後最初に棚に入る
                Destroy(GCgm.goPanelZoom.transform.FindChild("St8ZmMiyage1(Clone)/Kabusemono").gameObject);


                // Both the stored icon name and the sprite now in its frame are set, so the change
                // shows at once and stays in the item's data.
                GCgm.GCitemmanager.C_Item[4].stIconSpName = "stg08_itemicon_miyage1_1";
                GCgm.GCitemmanager.C_F_Icon[GCgm.GCitemmanager.C_Item[4].FrameIndex].Uis.spriteName ="stg08_itemicon_miyage1_1";
                
                mIntMiyageType = 2;
                GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
                break;
            case 2://**********************************************************お土産棚2回目に入る
                // At stage 2 the current close-up is replaced by St8ZmMIyageZoom.
                GCgm.GCitemmanager.BaseZoomEnd("Solo");
                GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/St8ZmMIyageZoom", 100, string.Empty, string.Empty);
                break;
            case 3://**********************************************************お土産獲得→棚に入る
                MiyageOpen();
				break;
        }
    }

    void Omiyage2Touch()
    {
        // Miyage2 is used up and Key is granted through RmItemGet, which opens the Key close-up.
        GCgm.GCitemmanager.BaseZoomEnd("Solo");

        GCgm.GCitemmanager.baseIconItemDelete("Miyage2");
        RmItemGet("Key");
    }

    protected override void View1Fukidasi()
    {
        // An empty step list disables the bubble. Tapping while Osake (C_Item[3]) is selected uses
        // it up, changes the Customer sprite, sets bOsakePurezento and restarts the count. The
        // same tap then goes on into the post-gift steps.
        if (stView1Fukidasi.Length == 0) { return; }

        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

        if (!GCgm.goView1Fukidasi.activeSelf)
        {
            GCgm.goView1Fukidasi.SetActive(true);
        }

        if (GCgm.GCitemmanager.C_Item[3].boChoiceFlg == true)
        {
            GCgm.GCitemmanager.baseIconItemDelete("Osake");
            GCgm.goPanelView[0].transform.FindChild("Customer").GetComponent<UISprite>().spriteName = "stg00_bg1_customer6_2";
            bOsakePurezento = true;
            intView1FukidasiCount = 0;
            GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
        }
        if (!bOsakePurezento)
        {
            // Before the gift: 0 shows entry 0, 1 shows entry 1, and 2 hides the bubble and starts
            // over.
            switch (intView1FukidasiCount)
            {
                case 0:
                    GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];
                    intView1FukidasiCount++;
                    break;
                case 1:
                    GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];
                    intView1FukidasiCount++;
                    break;
                case 2:
                    if (GCgm.goView1Fukidasi.activeSelf)
                    {
                        GCgm.goView1Fukidasi.SetActive(false);
                    }
                    intView1FukidasiCount = 0;
                    break;
            }
        }
        else
        {
            // After the gift: 0 jumps to 2, shows entry 2 and moves to 3; 3 shows entry 3 and
            // moves to 4. At 4, the bubble hides and restarts once Miyage is held; otherwise each
            // tap reopens the Miyage close-up. stView1Fukidasi needs at least four entries.
            switch (intView1FukidasiCount)
            {
                case 0:
                    intView1FukidasiCount = 2;
                    GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];
                    intView1FukidasiCount++;
                    break;
                case 3:
                    GCgm.uisView1Fukidasi.spriteName = stView1Fukidasi[intView1FukidasiCount];
                    intView1FukidasiCount++;
                    break;
                case 4:
                    if (GCgm.GCitemmanager.C_Item[4].boGetFlg)
                    {
                        if (GCgm.goView1Fukidasi.activeSelf)
                        {
                            GCgm.goView1Fukidasi.SetActive(false);
                        }
                        intView1FukidasiCount = 0;
                    }
                    else
                    {
                        RmGetItemZoomStart("Miyage");
                    }
                    break;
            }
        }
    }

    protected override void View1ZoomUnderSpace()
    {
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
        GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/ZmVi1UnderSpace", intObjZoomDepth, string.Empty, string.Empty);

        // Spawns Osake into the zoom only while Osake has not been obtained.
        if (!GCgm.GCitemmanager.C_Item[3].boGetFlg)
        {
            GCgm.ObjectInstanceStart("Prefabs/Zoom/St8ZmVi1Osake", GCgm.goPanelZoom.transform);
        }
    }
    protected override void View3AyaSerifuClick()
    {
        GCgm.goAya.SetActive(true);

		if (IntAyaSerifuCount == 0) {
			return;
		}

        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

        // With Miyage held, step 1 is skipped and the counter becomes 2.
        if (IntAyaSerifuCount == 1 && GCgm.GCitemmanager.C_Item[4].boGetFlg == true)
        {
            IntAyaSerifuCount = 2;
        }

        uisAyaSerifu.enabled = true;
        ClassAyaFase CSf = new ClassAyaFase();
        // Each shown step is followed by a tap that hides uisAyaSerifu and returns to 1. Step 1
        // goes to 4, which hides it; steps 2 and 3 go to 5, which hides it. While Miyage is held,
        // each return to 1 jumps to 2 again.
        switch (IntAyaSerifuCount)
        {
            case 1:
                uisAyaFase.spriteName = CSf.Face4;
                uisAyaSerifu.spriteName = "stg08_bg3_fukidashi1";
                IntAyaSerifuCount = 4;
                break;
            case 2:
                uisAyaFase.spriteName = CSf.Face2;
                uisAyaSerifu.spriteName = "stg08_bg3_fukidashi2";
                IntAyaSerifuCount++;
                break;
            case 3:
                uisAyaFase.spriteName = CSf.Face1;
                uisAyaSerifu.spriteName = "stg08_bg3_fukidashi3";
				IntAyaSerifuCount = 5;
                break;
			case 4:
                uisAyaFase.spriteName = CSf.Face4;
				uisAyaSerifu.enabled = false;
				IntAyaSerifuCount = 1;
				break;
			case 5:
				uisAyaFase.spriteName = CSf.Face1;
				uisAyaSerifu.enabled = false;
				IntAyaSerifuCount = 1;
				break;
        }
        CSf = null;
    }
}
