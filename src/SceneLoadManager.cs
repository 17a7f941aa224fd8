/*
 * Frees unused assets and runs garbage collection, then loads the scene named in
 * AppMainManager.LoadSceneName.
 */
using UnityEngine;

public class SceneLoadManager : MonoBehaviour {

	void Start () {
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();
		Application.LoadLevel(AppMainManager.LoadSceneName);
	}
}
