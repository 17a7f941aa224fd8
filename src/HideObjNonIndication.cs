/*
 * On disable, also deactivates its own object if that object is still active itself.
 */
using UnityEngine;

public class HideObjNonIndication : MonoBehaviour {
	void OnDisable(){
		if(gameObject.activeSelf == true){
			gameObject.SetActive(false);
		}
	}
}
