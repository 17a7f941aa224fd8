/*
 * Counts pieces reported as placed; when the count reaches the total it destroys goPuzzlePiece,
 * shows the finished image and moves Room09 to phone type 5.
 */
using UnityEngine;

public class MCPazzle : MonoBehaviour
{
  [SerializeField]
  private GameObject goImgCorrect;

  [SerializeField]
  private GameObject goPuzzlePiece;

  private Room09 BRc;

  private int iCorrectPieceNum;

  private int iPieceNum = 25;
  //---------------------------------------------------
  void Start()
  {
    this.BRc = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<Room09>();
  }

  public void setPieceCorrect()
  {
    this.iCorrectPieceNum++;

    // Equality rather than greater-or-equal makes the finish step run once, on the 25th report.
    if (this.iCorrectPieceNum == this.iPieceNum)
    {
      Destroy(goPuzzlePiece);
      this.goImgCorrect.SetActive(true);

      this.BRc.SwitchPhoneType(5);
    }
  }
}
