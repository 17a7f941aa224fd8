using UnityEngine;

/// <summary>The ad scripts and helper scripts, placed where the code shows they act.</summary>
public static class AdsLayout
{
	/// <summary>Called by every scene's build (a room's early, so AdsManager wakes before the room hides the icons): the UI Root fits the screen; the title, the room
	/// select and the rooms show the ads and hold the Adfurikun object that the back key uses.</summary>
	public static void Scene(string sceneName, GameObject uiRoot)
	{
		uiRoot.AddComponent<NGUIUtilScalableUIRoot>();
		bool room = sceneName.StartsWith("Room") && sceneName != "RoomSleectScene";
		if (!room && sceneName != "TopScene" && sceneName != "RoomSleectScene") return;
		Build.Obj("AdsManager").AddComponent<AdsManager>();
		Build.Obj("AdfurikunUtility").AddComponent<AdfurikunUtility>();
		if (room) Build.Obj("RoomAdController").AddComponent<RoomAdController>();
		else Build.Obj("AndroidBackBtn").AddComponent<AndroidBackBtn>();
	}
}
