using UnityEngine;

public class AndroidBackBtn : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only on the frame the key goes down: one ad call a press.
		if(Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
		{
			GameObject obFurikun = GameObject.Find("AdfurikunUtility");
			if (null != obFurikun)
			{
				obFurikun.GetComponent<AdfurikunUtility>().showIntersAd(obFurikun, 0);
			}
			obFurikun = null;
		}
	}

	void OnApplicationPause(bool pause)
	{
		if(pause) 
		{
		}
	}
	
	void OnApplicationQuit() 
	{
	}
}
