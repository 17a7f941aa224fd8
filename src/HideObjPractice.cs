/*
 * When disabled, sends the configured message to the GameManager-tagged object, and does nothing
 * if no such object exists.
 */
using UnityEngine;

public class HideObjPractice : MonoBehaviour {
	[SerializeField] private string functionName;

	void OnDisable() {
		if(null == GameObject.FindGameObjectWithTag("GameManager")){
			return;
		}
		GameObject GCObj = GameObject.FindGameObjectWithTag("GameManager");
		GCObj.SendMessage(functionName);
	}
}
