/*
 * Runs stage room 9 on top of BassRoom: view setup at wake, item zooms and pickups, and a
 * five-step phone state in mIntPhoneType. Apart from the reset to 1 in AwakeRoom, SwitchPhoneType
 * changes that state and the phone's inventory icon (item 3); MCZmPhone2 calls it for types 2 and
 * 3, CardTouch for type 4 and MCPazzle for type 5. Types 4 and 5 open the puzzle panel, whose exit
 * restores the phone icon's handler. Receiving the Cald item resets a three-step dialogue driven
 * by View3AyaSerifuClick.
 */
using UnityEngine;

//HoverManager
using System.Collections.Generic;

public class Room09 : BassRoom
{
    //Room09で追加の変数---------------------------------

  [SerializeField]
  private GameObject goAyaHand2;

  [HideInInspector]
  public int mIntPhoneType;

  [SerializeField]
  private GameObject gobg1Phone;

  [SerializeField]
  public GameObject goPazzlePanel;

  public AudioClip SE_QR;

  //HoverArray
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
    //4F
    Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Footer/BoxC").gameObject);
    Destroy(GCgm.goPanelHeaderFooter.transform.FindChild("Header/BoxC").gameObject);

    //中央4マス
    //中央3マスOFF ビューワ２の表示ON
    GCgm.ViewSetting(1);
    mEnFireType = enFireType.LoopFireB;
    mIntSwitchFire = 0;

    View2GridironFire(mIntSwitchFire);

    GCgm.bAyaViewFlg = false;

    // Every wake starts the phone at type 1, which MCZmPhone2 maps to its first panel.
    mIntPhoneType = 1;
  }

  //----------------------------------------------
  protected override void RmGetItemZoomStart(string ItemName)
  {

    // The common sound plays for every name, including shers and Tong, which start no zoom here.
    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

    switch (ItemName)
    {
      case "Key":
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
      case "Phone":

        GCgm.GCitemmanager.BaseZoomStart(
            GCgm.GCitemmanager.C_Item[3].srZoomRePas,
            100,
            "RmItemGet",
            "Phone"
        );
        break;

      //---------------------------
      case "Cald":
        GCgm.GCitemmanager.BaseZoomStart(
            GCgm.GCitemmanager.C_Item[4].srZoomRePas,
            100,
            "RmItemGet",
            "Cald"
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
    Debug.Log(ItemName + status);

    // When baseItemGet reports failure nothing else happens, not even the item sound.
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
        //アイテム使用
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);

        // The Key opens a second zoom from a fixed prefab and then marks the key as the chosen
        // item.
        GCgm.GCitemmanager.BaseZoomStart(

        //引用したいPrefabsのパスを記載
        "Prefabs/Zoom/ZmSt0ItemKey",
        100,
        "BaseZoomEnd",
        "Solo"

        );

        GCgm.GCitemmanager.baseIconItemChoiceOn("Key");
        break;

      //-----------------
      case "shers":
        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;

      //-----------------
      case "Tong":
        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;

      //-------------------
      case "Phone":
        // The scene phone is destroyed on pickup; View1Zabuton toggles it only while item 3's get
        // flag is false.
        Destroy(gobg1Phone);

        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;

      //-------------------
      case "Cald":
        // Receiving the card resets the face, hides the speech bubble and hand, zeroes the
        // dialogue count and routes goAya clicks to View3AyaSerifuClickLoop.
        ClassAyaFase cAyaFase = new ClassAyaFase();
        this.uisAyaFase.spriteName = cAyaFase.Face1;
        cAyaFase = null;

        this.uisAyaSerifu.enabled = false;

        goAyaHand2.SetActive(false);

        IntAyaSerifuCount = 0;

        GCgm.goAya.GetComponent<AppButtonManager>().functionName
                                  = "View3AyaSerifuClickLoop";

        GCgm.GCitemmanager.BaseZoomEnd("ItemGet");

        break;
    }
  }

  public void PhoneTouch()
  {
    // Only types 4 and 5 react to a touch, both by opening the puzzle; types 1 to 3 do nothing
    // here.
    switch (mIntPhoneType)
    {
      case 1:

        break;

      case 2:

        break;

      case 3:


        break;

      case 4:
        PazzleZoomIn();
        break;

      case 5:
        PazzleZoomIn();
        break;
    }
  }

  public void SwitchPhoneType(int IntSwitchType)
  {
    // Index 3 is the phone slot; its frame index picks which footer icon sprite to update
    // alongside the item's own icon name.
    int intPhone = 3;
    int intPhoneFrameIndex = GCgm.GCitemmanager.C_Item[intPhone].FrameIndex;
    // The state is stored before the switch, so type 1 or any unlisted value is still recorded.
    mIntPhoneType = IntSwitchType;

    switch (IntSwitchType)
    {
      case 1:

        break;

      case 2:
        GCgm.GCitemmanager.C_Item[intPhone].stIconSpName = "stg09_itemicon_phone2";
        GCgm.GCitemmanager.C_F_Icon[intPhoneFrameIndex].Uis.spriteName = "stg09_itemicon_phone2";

        //SE
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
        break;

      case 3:
        // Type 3 closes the current zoom and reopens the phone from its prefab, then sets the
        // item's zoom type to NoZoom and selects it; type 4 sets it back to Normal.
        GCgm.GCitemmanager.BaseZoomEnd("Solo");

        GCgm.GCitemmanager.BaseZoomStart(

        //引用したいPrefabsのパスを記載
        "Prefabs/Zoom/St9ZmItemPhone",
        100,
        "BaseZoomEnd",
        "Solo"

        );

        GCgm.GCitemmanager.C_Item[intPhone].stIconSpName = "stg09_itemicon_phone3";
        GCgm.GCitemmanager.C_F_Icon[intPhoneFrameIndex].Uis.spriteName = "stg09_itemicon_phone3";

        GCgm.GCitemmanager.C_Item[intPhone].ItemZoomType = enItemZoomType.NoZoom;
        GCgm.GCitemmanager.baseIconItemChoiceOn("Phone");

        //SE
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
        break;

      case 4:
        GCgm.GCitemmanager.C_Item[intPhone].stIconSpName = "stg09_itemicon_phone4";
        GCgm.GCitemmanager.C_F_Icon[intPhoneFrameIndex].Uis.spriteName = "stg09_itemicon_phone4";

        GCgm.GCitemmanager.C_Item[intPhone].ItemZoomType = enItemZoomType.Normal;
        GCgm.GCitemmanager.baseIconItemChoiceOn("Phone");


        // Type 4 plays the room's own SE_QR clip; the other changing types use the shared item
        // sound.
        GCgm.GCaudiomanager.PlaySE(this.SE_QR);
        break;

      case 5:
        GCgm.GCitemmanager.C_Item[intPhone].stIconSpName = "stg09_itemicon_phone5";
        GCgm.GCitemmanager.C_F_Icon[intPhoneFrameIndex].Uis.spriteName = "stg09_itemicon_phone5";

        //SE
        GCgm.GCaudiomanager.PlaySE(GCgm.SE_ItemAct);
        break;
    }
  }


  private void CardTouch()
  {
    // The card works only while the phone is the chosen item and in type 3; the card is then
    // removed from the inventory and the phone moves to type 4.
    if (GCgm.GCitemmanager.C_Item[3].boChoiceFlg && this.mIntPhoneType == 3)
    {
      GCgm.GCitemmanager.BaseZoomEnd("Solo");

      GCgm.GCitemmanager.baseIconItemDelete("Cald");
      GCgm.GCitemmanager.BaseIconItemChoiceOff(false);
      SwitchPhoneType(4);
    }
  }

  private void PazzleZoomIn()
  {

    // Every open zoom is closed before the panel appears; both footer arrows and the phone's icon
    // button are then redirected to PazzleZoomOut, which undoes each of these steps.
    GCgm.GCitemmanager.BaseZoomEnd("ALL");
    this.goPazzlePanel.SetActive(true);

    GCgm.GCitemmanager.IconItemSelect("Phone");

    GCgm.C_FooterBtnLeft.ArrowZoomIn("PazzleZoomOut", string.Empty);
    GCgm.C_FooterBtnRight.ArrowZoomIn("PazzleZoomOut", string.Empty);

    GCgm.GCitemmanager.C_F_Icon[GCgm.GCitemmanager.C_Item[3].FrameIndex].Abm.functionName = "PazzleZoomOut";
  }

  private void PazzleZoomOut(string Type)
  {
    this.goPazzlePanel.SetActive(false);
    GCgm.GCitemmanager.C_F_Icon[GCgm.GCitemmanager.C_Item[3].FrameIndex].Abm.functionName = "baseIconItemChoiceOn";

    GCgm.C_FooterBtnLeft.ArrowZoomOut();
    GCgm.C_FooterBtnRight.ArrowZoomOut();

    GCgm.GCitemmanager.baseIconItemChoiceOn("Phone");
  }

  protected override void View1Zabuton()
  {
    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Zabuton);

    // Each call flips the cushion sprite; the phone object is shown or hidden with it until item 3
    // has been obtained.
    if (bZabutonType)
    {
      bZabutonType = false;
      GCgm.uisView1Zabuton.spriteName = "stg00_bg1_zabuton";

      if (!GCgm.GCitemmanager.C_Item[3].boGetFlg)
      {
        gobg1Phone.SetActive(false);
      }
    }
    else
    {
      bZabutonType = true;
      GCgm.uisView1Zabuton.spriteName = "stg00_bg1_zabuton2";

      if (!GCgm.GCitemmanager.C_Item[3].boGetFlg)
      {
        gobg1Phone.SetActive(true);
      }
    }
  }

  protected override void View3AyaSerifuClick()
  {
    GCgm.goAya.SetActive(true);

    // Count 0 only shows goAya; the dialogue advances from 1 to 2 to 3, and step 3 shows the hand
    // and returns the count to 0, ending the sequence.
    if (IntAyaSerifuCount == 0)
    {
      return;
    }

    GCgm.GCaudiomanager.PlaySE(GCgm.SE_Common);

    this.uisAyaSerifu.enabled = true;

    ClassAyaFase cAyaFase = new ClassAyaFase();

    switch (IntAyaSerifuCount)
    {

      case 1:
        this.uisAyaFase.spriteName = cAyaFase.Face3;
        this.uisAyaSerifu.spriteName = "stg09_bg3_fukidashi1";
        IntAyaSerifuCount++;
        break;

      case 2:
        this.uisAyaFase.spriteName = cAyaFase.Face5;
        this.uisAyaSerifu.spriteName = "stg09_bg3_fukidashi2";
        IntAyaSerifuCount++;
        break;

      case 3:
        //ほんと大事。毎度これで止める。
        goAyaHand2.SetActive(true);
        IntAyaSerifuCount = 0;
        break;
    }

    cAyaFase = null;
  }

  //----------------------------------------------------------------
}
