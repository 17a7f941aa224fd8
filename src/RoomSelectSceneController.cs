/*
 * Builds the room-select grid. It reads the unlocked stage count from GameinfoScript and
 * instantiates 12 buttons under ParentPanle: open buttons carrying their room number and icon for
 * rooms up to that count, and closed buttons for the rest, in three columns.
 */
using UnityEngine;

public class RoomSelectSceneController : MonoBehaviour {
	#region GameObject変数

	[SerializeField]
	GameObject ParentPanle;

	#endregion

	const int MaxRoomCount = 12;

	GameinfoScript GC_GameinfoScript;

	// Use this for initialization
	void Start () {
		
		GC_GameinfoScript = GameObject.FindGameObjectWithTag("AppManager").GetComponent<GameinfoScript>();

		// Rooms numbered up to this value are open. With 0 all twelve are closed; with 12 or more
		// all are open.
		int InNowStage = GC_GameinfoScript.ReturnIntStageData;
		
		GameObject RoomSelectButton1 = Resources.Load("Prefabs/RoomSelectScene/OpenButton") as GameObject;
		GameObject RoomSelectButton2 = Resources.Load("Prefabs/RoomSelectScene/CloseButton") as GameObject;

		for(int i = 1; i <= MaxRoomCount; i++)
		{
			GameObject PanelObj;

			if(i <= InNowStage) {

				PanelObj = Instantiate(RoomSelectButton1) as GameObject;
				// intArgment gives the button its room number; for example, room 5 also gets icon
				// "icon_stageselect_05".
				PanelObj.GetComponent<AppButtonManager>().intArgment = i;

				PanelObj.GetComponent<UISprite>().spriteName = "icon_stageselect_" + i.ToString("00");
			} else {
				// Closed buttons copy this object's rotation. Their position is overwritten by the
				// localPosition set below.
				PanelObj = Instantiate(RoomSelectButton2, this.transform.position, this.transform.rotation) as GameObject;
			}
			PanelObj.transform.parent = ParentPanle.transform;

			// Three columns 180 apart and four rows 120 apart, all at z -500. Room 5 is column 1,
			// row 1, so it goes to (180, -120).
			switch(i)
			{
				case 1:
					PanelObj.transform.localPosition = new Vector3(0,0,-500);
					break;
				case 2:
					PanelObj.transform.localPosition = new Vector3(180,0,-500);
					break;
				case 3:
					PanelObj.transform.localPosition = new Vector3(360,0,-500);
					break;
				case 4:
					PanelObj.transform.localPosition = new Vector3(0,-120,-500);
					break;
				case 5:
					PanelObj.transform.localPosition = new Vector3(180,-120,-500);
					break;
				case 6:
					PanelObj.transform.localPosition = new Vector3(360,-120,-500);
					break;
				case 7:
					PanelObj.transform.localPosition = new Vector3(0,-240,-500);
					break;
				case 8:
					PanelObj.transform.localPosition = new Vector3(180,-240,-500);
					break;
				case 9:
					PanelObj.transform.localPosition = new Vector3(360,-240,-500);
					break;
				case 10:
					PanelObj.transform.localPosition = new Vector3(0,-360,-500);
					break;
				case 11:
					PanelObj.transform.localPosition = new Vector3(180,-360,-500);
					break;
				case 12:
					PanelObj.transform.localPosition = new Vector3(360,-360,-500);
					break;
			}
			// Reset after parenting so each button keeps the prefab's unit size under the panel.
			PanelObj.transform.localScale = new Vector3(1,1,1);

			PanelObj = null;
		}
		RoomSelectButton1 = null;
		RoomSelectButton2 = null;
	}
}
