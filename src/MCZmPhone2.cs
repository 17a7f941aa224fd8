/*
 * Drives the phone zoom view, showing one of five panels chosen by Room09's phone type and, in
 * type 2, taking a four-digit code. The code is today's month and day. A correct entry advances
 * Room09 to type 3, while a wrong one clears the display after a short pause. Types 4 and 5 point
 * the button manager's function name at "PazzleZoomIn".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MCZmPhone2 : MonoBehaviour
{
  [SerializeField]
  private GameObject[] goNubere = new GameObject[4];
  /// <summary>
  /// Filled from goNubere only in InitPhone2, so digit sprites exist only after that panel has been
  /// set up.
  /// </summary>
  private UISprite[] uisNubere = new UISprite[4];

  [SerializeField]
  private GameObject[] goPhoneS = new GameObject[5];
  private int InputCount;
  private string stInputAnswer;
  private string stAnswer;
  private bool bAnswerFlg;

  private Room09 BRc;

  private AppButtonManager AbmPhone;

  public AudioClip SE_Toch;

  public AudioClip SE_NG;

  //----------------------------------------------------------------
  void Start()
  {
    AbmPhone = GetComponent<AppButtonManager>();

    BRc = GameObject
           .FindGameObjectWithTag("GameManager")
           .gameObject
           .GetComponent<Room09>();

    switch (BRc.mIntPhoneType)
    {
      case 1:
        InitPhone1();
        break;

      case 2:
        InitPhone2();
        break;

      case 3:
        InitPhone3();
        break;

      case 4:
        InitPhone4();
        break;

      case 5:
        InitPhone5();
        break;
    }
  }

  /// <summary>
  /// Shows only the panel at ActiveIndex and hides the rest; callers pass phone type minus one,
  /// e.g. type 2 shows goPhoneS[1].
  /// </summary>
  private void ActivePhone(int ActiveIndex)
  {
    for (int i = 0; i < goPhoneS.Length; i++)
    {
      if (i == ActiveIndex)
      {
        goPhoneS[i].SetActive(true);
      }
      else
      {
        goPhoneS[i].SetActive(false);
      }
    }
  }

  private void InitPhone1()
  {
    ActivePhone(0);
  }

  private void InitPhone2()
  {
    ActivePhone(1);

    System.DateTime dt = System.DateTime.Now;

    // Invariant "MMdd" gives the expected code, e.g. March 7 becomes "0307", so the answer follows
    // the device date.
    stAnswer = dt.ToString("MMdd",
            System.Globalization.DateTimeFormatInfo.InvariantInfo);

    Debug.Log("stAnswer=" + stAnswer);

    for (int i = 0; i < goNubere.Length; i++)
    {
      uisNubere[i] = goNubere[i].GetComponent<UISprite>();
      goNubere[i].SetActive(false);
    }

    InputCount = 0;
    stInputAnswer = string.Empty;
  }

  private void InitPhone3()
  {
    ActivePhone(2);
  }

  private void InitPhone4()
  {
    ActivePhone(3);

    AbmPhone.functionName = "PazzleZoomIn";
    AbmPhone.strArgument = string.Empty;
  }

  private void InitPhone5()
  {
    ActivePhone(4);

    AbmPhone.functionName = "PazzleZoomIn";
    AbmPhone.strArgument = string.Empty;
  }

  //----------------------------------------------------------------
  void PowerButton()
  {
    // The phone powers on only once item 3 has been obtained.
    if (BRc.GCgm.GCitemmanager.C_Item[3].boGetFlg == false)
    {
      return;
    }

    BRc.SwitchPhoneType(2);
    InitPhone2();
  }

  void InputPhonePanel(string stDigit)
  {

    if (InputCount >= 4)
    {
      return;
    }

    // Post-increment keeps the slot index at 0 to 3 while InputCount becomes the number of digits
    // entered.
    int intSosin = InputCount++;

    BRc.GCgm.GCaudiomanager.PlaySE(this.SE_Toch);

    if (InputCount == 1)
    {
      stInputAnswer = stDigit;
    }
    else
    {
      stInputAnswer = stInputAnswer + stDigit;
    }

    goNubere[intSosin].SetActive(true);
    this.uisNubere[intSosin].spriteName = "phone_number_" + stDigit;

    if (InputCount >= 4)
    {
      if (stInputAnswer == stAnswer)
      {
        BRc.SwitchPhoneType(3);
        InitPhone3();
      }
      else
      {
        // A wrong code leaves InputCount at 4 until StopTime resets it, so further digits are
        // ignored during the 0.2 second pause.
        StartCoroutine("StopTime");
      }
    }
  }

  private IEnumerator StopTime()
  {
    yield return new WaitForSeconds(0.2f);

    for (int i = 0; i < goNubere.Length; i++)
    {
      goNubere[i].SetActive(false);
    }

    InputCount = 0;
    stInputAnswer = string.Empty;
    BRc.GCgm.GCaudiomanager.PlaySE(this.SE_NG);
  }
}
