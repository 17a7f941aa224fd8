/*
 * Button handler that spawns a copy of the prefab, or destroys the copy it last spawned when more
 * than one AllocMem-tagged object already exists.
 */
using UnityEngine;

public class AllocMemMg : MonoBehaviour {
	[SerializeField] private GameObject goAllocMem; 
	private GameObject TempObj;

	private void AllocMemBUtton(){
		GameObject[] AllocMemObj = GameObject.FindGameObjectsWithTag("AllocMem");

		if(1 < AllocMemObj.Length){
			Destroy(TempObj);
			return;
		}
		TempObj = Instantiate(goAllocMem) as GameObject;
	}
}
