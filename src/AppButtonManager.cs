/*
 * On click, sends a named message to an object found by tag or assigned directly, with an int, a
 * string, both or no argument, as the use flags decide. The property setters keep each flag in
 * step with its value: 999 means no int and an empty string means no string.
 */
using UnityEngine;

public class AppButtonManager : MonoBehaviour {
	[HideInInspector] public enumTargetType TargetType;
	[HideInInspector] public GameObject TargetObj;
	[HideInInspector] public string functionName;
	public bool UseIntArg;
	public int intArg;
	public bool UsestrArg;
	public string strArg;
	[HideInInspector] public bool DoNotUseflags;


	public bool UseIntArgument {
		get{ return UseIntArg; }
		set {
			UseIntArg = value;
			if(value == false) {
				// Clearing the flag resets the int to 999, the value the intArgment setter treats
				// as no argument.
				intArg = 999;
			}
		}
	}

	public int intArgment {
		get{ return intArg; }
		set {
			// Any value other than 999, e.g. 3, is stored and turns the int flag on. A value of
			// 999 is stored and leaves the flag as it was.
			if(value != 999){
				intArg = value;
				UseIntArgument = true;
			} else {
				intArg = 999;
			}
		}
	}

	public bool UsestrArgument {
		get{ return UsestrArg; }
		set {
			UsestrArg = value;
			if(value == false) {
				strArg = string.Empty;
			}
		}
	}


	public string strArgument {
		get{ return strArg; }
		set {
			// A non-empty value turns the string flag on. An empty one is stored without touching
			// the flag.
			if(value != string.Empty ){
				strArg = value;
				UsestrArgument = true;
			} else {
				strArg = string.Empty;
			}
		}
	}

	public enum enumTargetType
	{
		AppManager,
		GameManager,
		ObjectDesignation,
	}

	//********************************************************
	private void OnClick()
	{
		// Clicks do nothing while the shared flag in AppMainManager is false, unless this button
		// sets DoNotUseflags.
		if(DoNotUseflags || AppMainManager.MsGameButtonFlg())
		{
			if(functionName == string.Empty){
				return;
			}

			// ObjectDesignation does no lookup, so TargetObj keeps whatever was assigned to it.
			switch(TargetType)
			{
			case enumTargetType.AppManager:
				TargetObj = GameObject.FindGameObjectWithTag("AppManager");
				break;
			case enumTargetType.GameManager:
				TargetObj = GameObject.FindGameObjectWithTag("GameManager");
				break;
			}

			if(null == TargetObj)
			{
				return;
			}

			// 引数を使用してる時
			if(UseIntArg  && UsestrArg && string.Empty != strArgument)
			{
				// Both arguments go as one string array with the int first as text, e.g. {"3",
				// "Solo"}.
				TargetObj.SendMessage(functionName, new string[]{intArg.ToString(),strArg});
				
				return;
			}
			if(UseIntArg)
			{
				TargetObj.SendMessage(functionName, intArg);
				
				return;
			}
			if(UsestrArg)
			{
				TargetObj.SendMessage(functionName, strArg);					
				
				return;
			}
			TargetObj.SendMessage(functionName);
		}
		
		
	}
}
