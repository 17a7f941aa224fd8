/*
 * Toggles a wall sprite in a zoom view on each touch. When the wall is peeled it reveals goKey2,
 * but only while item slot 2 has not been obtained, and it hides goKey2 again when the wall is
 * restored.
 */
using UnityEngine;

public class MCSt6ZmKabe : MonoBehaviour {

	[SerializeField]
	private GameObject goKey2;

	private UISprite uisKabe;

	private Room06 BRc;
	private bool bLabeMekureFlg;
	// Use this for initialization
	void Start () {
		BRc = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<Room06>();
		// Requires a child named Wall2 under this object; without one this line throws.
		uisKabe = this.gameObject.transform.FindChild("Wall2").GetComponent<UISprite>();
		bLabeMekureFlg = false;
	}

	/// <summary>捲る操作</summary>
	private void Touch() {
		BRc.GCgm.GCaudiomanager.PlaySE(BRc.GCgm.SE_Common);
		if(!bLabeMekureFlg) {
			bLabeMekureFlg =!bLabeMekureFlg;
			uisKabe.spriteName = "stg06_bg1_zoom_wall2_1";

			//子供プレゼントフラグOn
			if(!BRc.GCgm.GCitemmanager.C_Item[2].boGetFlg) {
				goKey2.SetActive(true);
			}
		}
		else {
			bLabeMekureFlg =!bLabeMekureFlg;
			if(goKey2.activeSelf) {
				goKey2.SetActive(false);
			}
			uisKabe.spriteName = "stg06_bg1_zoom_wall1";
		}
	}
}
