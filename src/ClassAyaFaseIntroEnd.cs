/*
 * Holds four face sprite names as public, overwritable string fields.
 */
using UnityEngine;

public class ClassAyaFaseIntroEnd
{
  public string Face1 = "aya02_face1";
  public string Face2 = "aya02_face2";
  public string Face3 = "aya02_face3";
  public string Face4 = "aya02_face4";
}
