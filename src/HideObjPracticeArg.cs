/*
 * When disabled, sends the configured message to the GameManager-tagged object, with the string
 * argument if one is set. Nothing happens when no such object exists.
 */
using UnityEngine;

public class HideObjPracticeArg : MonoBehaviour {
	[SerializeField] private string functionName;
	[SerializeField] private string stringArgument;

	void OnDisable() {
		GameObject GCObj = GameObject.FindGameObjectWithTag("GameManager");

		if(null == GCObj){
			return;
		}
		if(stringArgument != string.Empty) {
			GCObj.SendMessage(functionName,stringArgument);
		} else {
			GCObj.SendMessage(functionName);
		}
		GCObj = null;
	}
}
