/*
 * Runs stage room 10 on top of BassRoom: view setup at wake, item zooms and pickups, a cycling
 * speech bubble in view 1, a few scene interactions and the exit. Picking up an item removes its
 * object from the view panel it sits in, and touching the first letter swaps it for the second.
 * The exit door works only once GCgm's escape flag is set, saving the stage and starting the outro
 * effect.
 */
using UnityEngine;

//HoverManager
using System.Collections.Generic;

public class Room10 : BassRoom
{
  //Room10で追加の変数---------------------------------
  [SerializeField]
  private GameObject goView1Fukidasi2;
  private UISprite uisView1Fukidasi2;

  [SerializeField]
  private string[] stView1Fukidasi2;
  private int intView1Fukidasi2Count;

  [SerializeField]
  private GameObject SaradaSara;

  static Dictionary<string, int> dicHoverA;

  static Dictionary<string, int> dicHoverB;

  void Awake()
  {
    AwakeBassRoom();

    AwakeRoom();
  }

  //----------------------------------------------
  public override void AwakeRoom()
  {
    // Cached first because the bubble methods set its sprite on every click.
    this.uisView1Fukidasi2 = this.goView1Fukidasi2.GetComponent<UISprite>();

    //4F
    Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Footer/BoxC").gameObject);
    Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Header/BoxC").gameObject);

    //中央4マス
    //中央3マスOFF ビューワ２の表示ON
    GCgm.ViewSetting(1);
    mEnFireType = enFireType.LoopFireA;
    mIntSwitchFire = 0;

    View2GridironFire(mIntSwitchFire);

    // Unlike Room09, the Aya view flag starts true here.
    GCgm.bAyaViewFlg = true;
  }

  //----------------------------------------------
  protected override void RmGetItemZoomStart(string ItemName)
  {
    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

    switch (ItemName)
    {
      case "Key":
        // Only the Key closes every open zoom before opening its own; the other items open without
        // closing.
        GCgm.GCitemmanager.BaseZoomEnd("ALL");

        GCgm.GCitemmanager.BaseZoomStart(
              GCgm.GCitemmanager.C_Item[0].srZoomRePas,
              100,
              "RmItemGet",
              "Key"
        );
        break;

      case "shers":

        break;

      case "Tong":

        break;

      //---------------------------
      case "Letter1":

        GCgm.GCitemmanager.BaseZoomStart(
              GCgm.GCitemmanager.C_Item[3].srZoomRePas,
              100,
              "RmItemGet",
              "Letter1"
        );
        break;

      //---------------------------
      case "Letter2":
        GCgm.GCitemmanager.BaseZoomStart(
              GCgm.GCitemmanager.C_Item[4].srZoomRePas,
              100,
              "RmItemGet",
              "Letter2"
        );
        break;

      //----------------------------

      //---------------------------
      case "Cigarette":
        GCgm.GCitemmanager.BaseZoomStart(
              GCgm.GCitemmanager.C_Item[5].srZoomRePas,
              100,
              "RmItemGet",
              "Cigarette"
        );
        break;

      //----------------------------
      case "NoteBook":

        // The notebook names "NoteBookGet" as its callback, with no argument, instead of
        // RmItemGet.
        GCgm.GCitemmanager.BaseZoomStart(
             GCgm.GCitemmanager.C_Item[6].srZoomRePas,
             100,
              "NoteBookGet",
              string.Empty
       );
        break;
    }
  }

  //-------------------------------------------------------
  //Room.csで用意してあるメソッド。ItemPanelClickで引用される。
  protected override void RmItemGet(string ItemName)
  {
    //アイテム取得できたか検証式
    bool status = GCgm.GCitemmanager.baseItemGet(ItemName);

    // A failed get stops here, so no object is destroyed and no zoom is closed.
    if (status == false)
    {
      return;
    }

    //アイテム使用効果音
    GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);

    switch (ItemName)
    {

      //-----------------
      case "Key":
        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;

      //-----------------
      case "shers":
        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;

      //-----------------
      case "Tong":
        // Each pickup destroys its scene object by child path in its view panel: index 1 for the
        // tongs, 0 for the letter and cigarette, 2 for the notebook.
        Destroy(GCgm.goPanelView[1].transform.FindChild("5_Tongs").gameObject);

        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;
      //-----------------
      case "Letter1":
        Destroy(GCgm.goPanelView[0].transform.FindChild("Letter").gameObject);

        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;

      case "Letter2":

        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;

      //-----------------
      case "Cigarette":
        Destroy(GCgm.goPanelView[0].transform.FindChild("Cigarette").gameObject);

        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;

      //--------NoteBook
      case "NoteBook":
        Destroy(GCgm.goPanelView[2].transform.FindChild("NoteBook").gameObject);

        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;
    }
  }

  //-----------------
  public void mNoteBookGet()
  {
    // Runs the same get path as a zoom click, including the baseItemGet check.
    RmItemGet("NoteBook");
  }

  private void Letter1Touch()
  {
    // Letter1's icon is deleted first, then Letter2 goes through the full get path with its sound
    // and zoom close.
    GCgm.GCitemmanager.baseIconItemDelete("Letter1");

    RmItemGet("Letter2");
  }

  protected override void RmExitDoorClick()
  {
    if (GCgm.EscapeFlg == true)
    {
      // Buttons are disabled and two view panels destroyed before saving, then unused assets are
      // unloaded and the outro effect is created under the effects panel.
      AppMainManager.MsGameButtonFlg(false);

      Destroy(GCgm.goPanelView[1]);
      Destroy(GCgm.goPanelView[2]);

      GCgm.GCgameinfo.SAVEGameData(IntStageNo);

      Resources.UnloadUnusedAssets();

      GCgm.ObjectInstanceStart(
          "Prefabs/Efect/OutroEfect1",
          GCgm.goPanelEfectS.transform
      );
    }
  }

  protected virtual void View1Fukidasi2()
  {
    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

    // With N names, clicks 1 to N show names 0 to N-1 and click N+1 hides the bubble and restarts;
    // e.g. 3 names need 4 clicks. An empty array makes every click just hide and reset.
    if (intView1Fukidasi2Count < this.stView1Fukidasi2.Length)
    {
      if (!goView1Fukidasi2.activeSelf)
      {
        this.goView1Fukidasi2.SetActive(true);
      }
      this.uisView1Fukidasi2.spriteName = this.stView1Fukidasi2[intView1Fukidasi2Count];
      intView1Fukidasi2Count++;
    }
    else
    {
      if (this.goView1Fukidasi2.activeSelf)
      {
        this.goView1Fukidasi2.SetActive(false);
      }
      intView1Fukidasi2Count = 0;
    }
  }

  private void View1FukidasiEnd2()
  {
    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

    if (this.goView1Fukidasi2.activeSelf)
    {
      this.goView1Fukidasi2.SetActive(false);
    }
    // Resetting the count makes the next View1Fukidasi2 click start again at the first name.
    intView1Fukidasi2Count = 0;
  }

  private void Sarada()
  {

    // Removes the salad object from view panel 1, then plays the common sound and shows
    // SaradaSara.
    Destroy(GCgm.goPanelView[1].transform.FindChild("5_Sarada").gameObject);

    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);
    this.SaradaSara.SetActive(true);
  }

  private void Otama()
  {
    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

    // Opens the St10Zmbg3Tana zoom at the room's object zoom depth with no callback name or
    // argument.
    GCgm.GCitemmanager.BaseZoomStart(

    "Prefabs/Zoom/St10Zmbg3Tana",
    intObjZoomDepth,
    string.Empty,
    string.Empty

    );
  }

  //----------------------------------------------------------------
}
