/*
 * Sets up and runs one room on top of BassRoom: the gridiron, the beer, two speech bubbles and
 * Aya's talk. Zoom-start methods open an item close-up whose callback is RmItemGet with the item
 * name. RmItemGet grants the item and, for Net and Tansio, resets Aya's face, hand and talk
 * counter. The gridiron runs as a chain of shared flags: laying Net sets bAmiKoukanFlg, using
 * Tansio then sets mIntNikuOitaFlg to 1, View2OnikuComp moves it to 2, and tapping all four pieces
 * with Tong selected turns smoke B off.
 */
using UnityEngine;
using System;

public class Room07: BassRoom
{
    [SerializeField] private GameObject goAyaHand2;
    [SerializeField] private GameObject goAyaHand3;
    [SerializeField] private UIAtlas UiaSt0Bg2;

    /// <summary>
    /// Set once Net has replaced the gridiron sprite. View2Net and View3AyaSerifuClick branch on
    /// it.
    /// </summary>
    bool bAmiKoukanFlg = false;

    /// <summary>
    /// Counts the N1–N4 taps. The fourth one turns smoke B off.
    /// </summary>
    int NikuMekuriCount;
    [SerializeField] private GameObject goView2NamaNiku;
    [SerializeField] private GameObject goView2YakiNiku;
    [SerializeField] private GameObject goView2Beer;
    [SerializeField] private GameObject goView1Fukidasi2;

    private void Awake()
    {
        AwakeBassRoom();
        AwakeRoom();
    }
    public override void AwakeRoom()
    {
        Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Footer/BoxC").gameObject);
        Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Header/BoxC").gameObject);

        // Fire switch 3 is the state in which View2Net plays View2YakedoAnime. Net is only
        // accepted once the switch is 0.
        GCgm.ViewSetting(1);
        mEnFireType = enFireType.LoopFireA;
        mIntSwitchFire = 3;
        View2GridironFire(mIntSwitchFire);
        GCgm.bAyaViewFlg = false;
        bAmiKoukanFlg = false;

        NikuMekuriCount = 0;
    }

    /// <summary>
    /// Each name maps to a fixed C_Item slot (Key 0, shers 1, Tong 2, Net 3, Tansio 4). It opens
    /// that close-up with RmItemGet as the callback and the name as its argument. Unknown names
    /// only play the sound.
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
                			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[1].srZoomRePas, 
				 100, "RmItemGet", "shers");
                break;
            case "Tong":
                			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[2].srZoomRePas, 
				 100, "RmItemGet", "Tong");
                break;
            case "Net":
                			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[3].srZoomRePas, 
				 100, "RmItemGet", "Net");
                break;
            case "Tansio":
                			GCgm.GCitemmanager.BaseZoomStart(GCgm.GCitemmanager.C_Item[4].srZoomRePas, 
				 100, "RmItemGet", "Tansio");
                break;
        }
    }

    protected override void RmItemGet(string ItemName)
    {
        // When the item manager refuses the item, nothing else happens, not even the sound.
        bool BlItemGetCheck = GCgm.GCitemmanager.baseItemGet(ItemName);
		Debug.Log(ItemName + BlItemGetCheck);

        if (BlItemGetCheck == false)
        {
            return;
        }

        GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);



        switch (ItemName)
        {
            case "Key":
				GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                break;
            case "shers":
                GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                break;
            case "Tong":
                Destroy(GCgm.goPanelView[1].transform.FindChild("5_Tongs").gameObject);
                GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                break;
            case "Net":
            case "Tansio":
                // Both cases hide uisAyaSerifu and the hand object shown by the last talk step.
                // Net sets the counter to 1, so the next tap on Aya jumps to step 3. Tansio sets
                // it to 0, which ends the talk, and routes Aya's button to View3AyaSerifuClickLoop
                // instead.
                ClassAyaFase CAFs = new ClassAyaFase();

                if (ItemName == "Net")
                {
                    uisAyaFase.spriteName = CAFs.Face1;
                    CAFs = null;//克服プログラミングここまでは使ったら切る

                    uisAyaSerifu.enabled = false;
                    goAyaHand2.SetActive(false);
                    IntAyaSerifuCount = 1;

                    GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                }
                else if (ItemName == "Tansio")
                {
                    uisAyaFase.spriteName = CAFs.Face1;
                    CAFs = null;//克服プログラミングここまでは使ったら切る

                    uisAyaSerifu.enabled = false;
                    goAyaHand3.SetActive(false);
                    IntAyaSerifuCount = 0;

                    GCgm.goAya.GetComponent<AppButtonManager>().functionName = "View3AyaSerifuClickLoop";
                    GCgm.GCitemmanager.BaseZoomEnd("ItemGet");
                }
                break;
        }
    }
    protected override void View2Bear()
    {
		// Does nothing until mbNomaNomaFlg is set. mIntBearType rises by one per tap and stops at
		// 3. From 0, a tap shows beer2 with a sound; from 1, beer3. From 2 onward, every tap opens
		// the St7ZmVi2Beer close-up. Case 0 is reached only from -1.
		if(mbNomaNomaFlg==false){return;}

        UISprite Uis = goView2Beer.GetComponent<UISprite>();

        mIntBearType = (mIntBearType < 3) ? mIntBearType += 1 : mIntBearType = 3;

        switch (mIntBearType)
        {
            case 0:
                Uis.enabled = true;
                Uis.spriteName = "stg00_bg2_beer1";
                break;
            case 1:
                GCgm.GCaudiomanager.PlaySE(GCgm.SE_Beer);
                Uis.enabled = true;
                Uis.spriteName = "stg00_bg2_beer2";
                break;
            case 2:
                GCgm.GCaudiomanager.PlaySE(GCgm.SE_Beer);
                Uis.enabled = true;
                Uis.spriteName = "stg00_bg2_beer3";
                break;
            case 3:
                GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
                GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/St7ZmVi2Beer", intObjZoomDepth, string.Empty, string.Empty);
                break;
        }
        Uis = null;
    }

    void View1Fukidasi2()
    {
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

        // Each tap flips the bubble's visibility.
        if (!goView1Fukidasi2.activeSelf)
        {
            goView1Fukidasi2.SetActive(true);
        }
        else if (goView1Fukidasi2.activeSelf)
        {
            goView1Fukidasi2.SetActive(false);
        }
    }

    /// <summary>
    /// Only hides the bubble. The sound plays even when it is already hidden.
    /// </summary>
    void View1FukidasiEnd2()
    {
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

        if (goView1Fukidasi2.activeSelf)
        {
            goView1Fukidasi2.SetActive(false);
        }
    }


    protected override void View1ZoomWallPoster()
    {
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
        GCgm.GCitemmanager.BaseZoomStart("Prefabs/Zoom/St7ZmVi1Wall", intObjZoomDepth, string.Empty, string.Empty);
    }
    /// <summary>
    /// Acts only at flag 1, after Tansio has been used. Moving the flag to 2 makes later calls do
    /// nothing.
    /// </summary>
    protected override void View2OnikuComp()
    {
        if (mIntNikuOitaFlg == 1)
        {
            AppMainManager.MsGameButtonFlg(true);
            mIntNikuOitaFlg = 2;

            Destroy(goView2NamaNiku);
            goView2YakiNiku.SetActive(true);
            GCMCSmoke.SmokeB(true);

        }
    }
    protected override void View2Net()
     {
        // There are three stages in order. With fire switch 3, the net is refused with
        // View2YakedoAnime. With switch 0 and Net selected, the gridiron sprite comes from
        // UiaSt0Bg2 and Net is used up. After that, with Tansio selected, Tansio is used up and
        // goView2NamaNiku is shown.
        if ((bAmiKoukanFlg == false)&& ( mIntSwitchFire == 3))
        {
            View2YakedoAnime();
        }
        else if ((bAmiKoukanFlg == false) && (mIntSwitchFire == 0) && (GCgm.GCitemmanager.C_Item[3].boChoiceFlg  == true))
        {
            UISprite Uis = GCgm.goPanelView[1].transform.FindChild("2_Gridiron").GetComponent<UISprite>();
            Uis.atlas = null;
            Uis.atlas = UiaSt0Bg2;

            Uis.spriteName = "stg00_bg2_net";
            bAmiKoukanFlg = true;
            GCgm.GCitemmanager.baseIconItemDelete("Net");
            return;
        }
        else if ((bAmiKoukanFlg == true) && (GCgm.GCitemmanager.C_Item[4].boChoiceFlg == true))
        {
            GCgm.GCitemmanager.baseIconItemDelete("Tansio");
            goView2NamaNiku.SetActive(true);
            mIntNikuOitaFlg = 1;

            View2OnikuSetting();

        }
    }

    private void View2Niku(string Type)
    {
        // Works only while Tong (C_Item[2]) is selected. Any type string other than N1–N4 changes
        // nothing.
        if (GCgm.GCitemmanager.C_Item[2].boChoiceFlg == true)
        {
            switch (Type)
            {
                case "N1":
                    goView2YakiNiku.transform.FindChild("N1").GetComponent<UISprite>().spriteName = "stg07_bg2_tan3_1";
                    Destroy(goView2YakiNiku.transform.FindChild("N1/Botton").gameObject);
                    break;
                case "N2":
                    goView2YakiNiku.transform.FindChild("N2").GetComponent<UISprite>().spriteName = "stg07_bg2_tan3_2";
                    Destroy(goView2YakiNiku.transform.FindChild("N2/Botton").gameObject);
                    break;
                case "N3":
                    goView2YakiNiku.transform.FindChild("N3").GetComponent<UISprite>().spriteName = "stg07_bg2_tan3_3";
                    Destroy(goView2YakiNiku.transform.FindChild("N3/Botton").gameObject);
                    break;
                case "N4":
                    goView2YakiNiku.transform.FindChild("N4").GetComponent<UISprite>().spriteName = "stg07_bg2_tan3_4";
                    Destroy(goView2YakiNiku.transform.FindChild("N4/Botton").gameObject);
                    break;
            }
            // Every N1–N4 tap counts. The fourth switches smoke B off, reversing what
            // View2OnikuComp switched on.
            switch (Type)
            {
                case "N1":
                case "N2":
                case "N3":
                case "N4":
                    NikuMekuriCount++;
                    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

                    if (NikuMekuriCount == 4)
                    {
                        GCMCSmoke.SmokeB(false);
                    }
                    break;
            }

           }
    }


    protected override void View3AyaSerifuClick()
    {
        // Aya is shown on every tap. With the counter at 0, the talk is over and nothing else
        // happens, not even the sound.
        GCgm.goAya.SetActive(true);

		if (IntAyaSerifuCount == 0) {
			return;
		}

        GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

        // Once Net is laid or obtained, step 1 is skipped and the counter jumps to 3.
        if (bAmiKoukanFlg == true||GCgm.GCitemmanager.C_Item[3].boGetFlg==true)
        {
            if (IntAyaSerifuCount == 1)
            {
                IntAyaSerifuCount = 3;
            }
        }


        uisAyaSerifu.enabled = true;
        ClassAyaFase CSf = new ClassAyaFase();
        // Before Net: 1 shows fukidashi1 and moves to 2, then 2 shows fukidashi2 with goAyaHand2
        // and ends at 0. After RmItemGet("Net") sets 1, the jump gives 3, which shows fukidashi3
        // with goAyaHand3 and ends at 0.
        switch (IntAyaSerifuCount)
        {
            case 1:
                uisAyaFase.spriteName = CSf.Face5;
                uisAyaSerifu.spriteName = "stg07_bg3_fukidashi1";
                IntAyaSerifuCount++;
                break;
            case 2:
                uisAyaFase.spriteName = CSf.Face3;
                uisAyaSerifu.spriteName = "stg07_bg3_fukidashi2";
                goAyaHand2.SetActive(true);
                IntAyaSerifuCount = 0;
                break;
            case 3:
                uisAyaFase.spriteName = CSf.Face5;
                uisAyaSerifu.spriteName = "stg07_bg3_fukidashi3";
                goAyaHand3.SetActive(true);
                IntAyaSerifuCount = 0;
                break;
        }
        CSf = null;
    }
}
