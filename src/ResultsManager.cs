using UnityEngine;


public class ResultsManager : MonoBehaviour
{
	private AudioManager GCaudiomanager;
	[SerializeField] private AudioClip BGM_CM;

	void Start()
	{
		GCaudiomanager =GameObject.FindGameObjectWithTag("AppManager").GetComponent<AudioManager>();
		// Plays the results music once, at full volume, without looping.
		GCaudiomanager.PlayBGM(BGM_CM,1f,false);
	}

}
