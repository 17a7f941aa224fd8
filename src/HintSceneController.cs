/*
 * Shows the hint for the current stage. Awake finds the game-info component and reads the stage
 * number, and Start uses it to pick the hint atlas and sprite, then spawns an effect prefab.
 */
using UnityEngine;

public class HintSceneController : MonoBehaviour {
	
	AudioManager GCaudiomanager;
	GameinfoScript GCgameinfo;

	[SerializeField]
	GameObject goEfect;

	[SerializeField]
	GameObject goHint;
	[SerializeField]
	UIAtlas[] UiaHint;
	
	UISprite UisHint;
	int IntStageNo;

	void Awake()
	{
		GCaudiomanager = GameObject.FindGameObjectWithTag("AppManager").GetComponent<AudioManager>();
		GCgameinfo = GameObject.FindGameObjectWithTag("AppManager").GetComponent<GameinfoScript>();

		UisHint = goHint.GetComponent<UISprite>();
		IntStageNo = GCgameinfo.ReturnIntNowStageNo;
	}

	// Use this for initialization
	void Start () {
		// Stage numbers start at 1, so stage 3 uses UiaHint[2] and sprite "hint_03"; UiaHint needs
		// an entry for every stage.
		UisHint.atlas = UiaHint[IntStageNo - 1];
		UisHint.spriteName = "hint_" + IntStageNo.ToString("00");
		ObjectInstanceStart("Prefabs/Efect/BrackEfect",goEfect.transform);
	}
	
	public void ObjectInstanceStart(string ResLoadName, Transform ParentTransform){
		
		// Loads a prefab by Resources path, parents it under ParentTransform, and resets local
		// position to zero and scale to one so it sits at the parent's origin.
		GameObject Obj = Instantiate(Resources.Load(ResLoadName)) as GameObject;
		Obj.transform.parent = ParentTransform;
		Obj.transform.localPosition = new Vector3(0,0,0);
		Obj.transform.localScale = new Vector3(1,1,1);
		Obj = null;
	}
}
