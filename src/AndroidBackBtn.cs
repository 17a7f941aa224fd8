using UnityEngine;

public class AndroidBackBtn : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// GetKey stays true every frame while held, so the ad call repeats until the key is
		// released.
		if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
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
