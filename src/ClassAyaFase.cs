/*
 * Holds five sprite-name strings as public fields with preset defaults; it has no behavior.
 */
using UnityEngine;

public class ClassAyaFase {
	public string Face1	= "stg00_bg3_ayaface1";
	public string Face2	= "stg00_bg3_ayaface2";
	public string Face3	= "stg00_bg3_ayaface3";
	public string Face4	= "stg00_bg3_ayaface4";
	public string Face5	= "stg00_bg3_ayaface5";
}
