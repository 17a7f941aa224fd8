/*
 * Makes one puzzle piece draggable and rotatable, starting from a random spot and quarter-turn. On
 * release it locks the piece once it is near its authored position and turned a full circle, then
 * reports to the MCPazzle on Room09's puzzle panel.
 */
using UnityEngine;

public class PieceControl : MonoBehaviour
{
  GameObject ParentObj;
  BoxCollider bcObj;
  UISprite uisObj;
  int IntTempDepth;
  private float ScreenWidth = 600.0f;
  private float ScreenHeight = 650.0f;
  private static float fSnapDistance = 0.1f;
  private Room09 BRc;
  bool bClear;

  Vector3 v3CorrectPos;

  int iShufleRotateNum;

  void Awake()
  {
    BRc = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<Room09>();

    ParentObj = gameObject.transform.parent.gameObject;
    bcObj = gameObject.GetComponent<BoxCollider>();
    uisObj = gameObject.GetComponent<UISprite>();

    IntTempDepth = uisObj.depth;

    // Halved to half-extents, giving a drag clamp of ±300 by ±325 in the parent's local space.
    ScreenWidth = ScreenWidth / 2f;
    ScreenHeight = ScreenHeight / 2f;

    //ランダムに設置
    v3CorrectPos = transform.position;
    float rangeX = 0.5f;
    float rangeY = 0.5f;

    float x = Random.Range(-rangeX, rangeX);
    float y = Random.Range(-rangeY, rangeY);

    // The authored position becomes the target; the piece is scattered within ±0.5 world units of
    // the origin, keeping its z.
    gameObject.transform.position = new Vector3(x, y, v3CorrectPos.z);
    // Integer Range excludes 5, so 1 to 4 clockwise quarter turns; 4 is a full turn, the pose
    // chkSnapRange needs.
    iShufleRotateNum = Random.Range(1, 5);
    gameObject.transform.rotation = Quaternion.Euler(0, 0, iShufleRotateNum * -90);
  }

  /**
  * ドラッグされた時の処理
  * @param	delta ドラッグされた座標【引数変更禁止】
  */
  void OnDrag(Vector2 delta)
  {
    if (bClear == false)
    {

      Vector2 v2 = UICamera.lastTouchPosition;

      //スクリーン座標からワールド座標を求める
      Vector3 v3   //指先座標 
          = UICamera
          .currentCamera
          .ScreenToWorldPoint(v2);

      // The touch point is moved into the parent's local space with z zeroed so the clamp below
      // compares against the half-extents.
      Vector3 v3LocalPos
          = ParentObj.transform
          .InverseTransformPoint(new Vector3(v3.x, v3.y, 0));

      if (v3LocalPos.x < this.ScreenWidth * (-1))
      {
        v3LocalPos.x = this.ScreenWidth * (-1);
      }
      else if (v3LocalPos.x > this.ScreenWidth)
      {
        v3LocalPos.x = this.ScreenWidth;
      }

      if (v3LocalPos.y < this.ScreenHeight * (-1))
      {
        v3LocalPos.y = this.ScreenHeight * (-1);
      }
      else if (v3LocalPos.y > this.ScreenHeight)
      {
        v3LocalPos.y = this.ScreenHeight;
      }

      transform.localPosition = new Vector3(v3LocalPos.x, v3LocalPos.y, 0);

    }
  }

  void OnClick()
  {
    if (bClear == false)
    {
      uisObj.depth = IntTempDepth + 10;

      // Cycles 1, 2, 3, 4, 1; each click turns the piece another 90 degrees clockwise.
      this.iShufleRotateNum
          = iShufleRotateNum >= 4 ? 1 : (iShufleRotateNum += 1);

      gameObject.transform.rotation = Quaternion.Euler(0, 0, iShufleRotateNum * -90);
    }
  }

  void OnPress(bool isDown)
  {
    if (bClear == false)
    {
      // Raised by 10 first; a press-down then resets it to the base, so only a release that does
      // not snap keeps the piece above its neighbours.
      uisObj.depth = IntTempDepth + 10;

      // もし指を離したら
      if (isDown == false)
      {

        if (chkSnapRange())
        {
          // Locking sets the exact target, clears rotation, drops depth below the unsolved pieces
          // and disables the collider so the piece takes no more input.
          bClear = true;

          uisObj.depth = IntTempDepth - 1;
          gameObject.transform.position = this.v3CorrectPos;
          gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);

          bcObj.enabled = false;

          BRc.goPazzlePanel.GetComponent<MCPazzle>().setPieceCorrect();
        }
      }
      else
      {
        //指が触れたとき
        uisObj.depth = IntTempDepth;
      }
    }
  }

  /**
    * 正規の位置にきたかをチェックする関数
    * @return	敷居値内く入っればtrue/違えばfalse
    * @break
    * 「transform.position」をワールド座標を、
    * オブジェクトの「transform.localPosition」はローカル座標を
    */
  private bool chkSnapRange()
  {
    //distanceは2点の座標の差を取得できます
    if (Vector3.Distance(transform.position, v3CorrectPos) < fSnapDistance && this.iShufleRotateNum == 4)
    {
      // Reached only when the world-space distance is under 0.1 and the rotation count is 4; the
      // count is checked, not the transform.
      return true;
    }
    else
    {

      return false;
    }
  }
  //---------------------------------------------------
}
