/*
 * Starts the looping title BGM in Start through the AudioManager that Awake finds on the
 * AppManager-tagged object.
 */
using UnityEngine;

public class TopSceneController : MonoBehaviour {

	[SerializeField]
	private AudioClip BGM_Title;
	[HideInInspector]
	public AudioManager GCaudiomanager;
	
	void Awake () {
		GCaudiomanager = GameObject.FindGameObjectWithTag("AppManager").GetComponent<AudioManager>();
	}
	
	// Use this for initialization
	void Start () {
		GCaudiomanager.PlayBGM(BGM_Title, 1.0f, true);
	}
}
