/*
 * Runs a four-digit combination panel whose digits and open state are kept on the Room08 component
 * of the GameManager-tagged object, so a newly created panel shows what was entered before. Awake
 * caches the four digit sprites and redraws them from Room08. LockPanelTouch steps one digit,
 * redraws it and, once every digit equals the stored combination, sets mIntMiyageType to 3 and
 * lights the lamp.
 */
using UnityEngine;
using System;
using System.Linq;

public class MCZmMiyageRock : MonoBehaviour
{
    Room08 BRc;

    public AudioClip SE_PanelToch;
    public AudioClip SE_RockOpen;

    /// <summary>
    /// Sprite i shows digit i of mIntOmiyageRockNumber, in the order of the Numbre1..4_UP children.
    /// </summary>
    UISprite[] uisNubere = new UISprite[4];

    void Awake()
    {
        BRc = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<Room08>();

        uisNubere[0] = transform.FindChild("Numbre1_UP").transform.GetComponent<UISprite>();
        uisNubere[1] = transform.FindChild("Numbre2_UP").transform.GetComponent<UISprite>();
        uisNubere[2] = transform.FindChild("Numbre3_UP").transform.GetComponent<UISprite>();
        uisNubere[3] = transform.FindChild("Numbre4_UP").transform.GetComponent<UISprite>();
        VireSetting();
    }

    void VireSetting()
    {
        if ((BRc.mIntMiyageType == 3))
        {
            UISprite uisLamp = transform.FindChild("Lamp").transform.GetComponent<UISprite>();
            uisLamp.spriteName = "stg08_zoom_miyage3";
        }

		///入力済みの暗証番号を表示に戻す
		for (int i = 0; i < uisNubere.Length; i++ )
		{
			uisNubere[i].spriteName = "miyage_number_" + BRc.mIntOmiyageRockNumber[i].ToString("0");
		}
    }

    void ViewOnLamp()
    {
        BRc.GCgm.GCaudiomanager.PlaySE(SE_RockOpen);
        UISprite uisLamp = transform.FindChild("Lamp").transform.GetComponent<UISprite>();
        uisLamp.spriteName = "stg08_zoom_miyage3";
    }
 
    /// <summary>
    /// Expects a digit index 0..3 and "UP" or "Down". UP wraps 9 to 0 and Down wraps 0 to 9. Any
    /// other direction leaves the digit as it is but still redraws it and checks the combination.
    /// </summary>
    void LockPanelTouch(string[] strarrArgument)
    {
		int     intRockNum   = int.Parse(strarrArgument[0]);//引数を数値型の変数に入れれる
		string  stDirection  = strarrArgument[1];
		if (3<=BRc.mIntMiyageType){return ;}//解錠済みなら以下の処理はとばす。

        switch (stDirection)
        {
            case "UP":
				BRc.GCgm.GCaudiomanager.PlaySE(SE_PanelToch);
                BRc.mIntOmiyageRockNumber[intRockNum] = (BRc.mIntOmiyageRockNumber[intRockNum] < 9) ? BRc.mIntOmiyageRockNumber[intRockNum] += 1 : 0;
                break;
            case "Down":
				BRc.GCgm.GCaudiomanager.PlaySE(SE_PanelToch);
                BRc.mIntOmiyageRockNumber[intRockNum] = (BRc.mIntOmiyageRockNumber[intRockNum] > 0) ? BRc.mIntOmiyageRockNumber[intRockNum] -= 1 : 9;
                break;
        }
        uisNubere[intRockNum].spriteName = "miyage_number_" + BRc.mIntOmiyageRockNumber[intRockNum].ToString("0");

        // SequenceEqual also compares lengths, so the serialized combination must hold exactly
        // four values to ever match.
        if (BRc.mIntOmiyageRockNumber.SequenceEqual(BRc.mIntOmiyageCorrectNumber))
        {
            BRc.mIntMiyageType = 3;
            ViewOnLamp();
        }
    }  
}
