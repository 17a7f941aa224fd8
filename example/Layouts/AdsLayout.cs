using UnityEngine;

/// <summary>The UI Root's scaler and the ad scripts, placed where the code shows they act.</summary>
public static class AdsLayout
{
	/// <summary>Called by every scene's build (a room's early, so AdsManager wakes before the room hides the icons): every UI Root
	/// gets the scaler (NGUIUtilScalableUIRoot); the title, the room select and the rooms get AdsManager and the Adfurikun object, and for the back key
	/// AndroidBackBtn (title, room select) or RoomAdController (a room).</summary>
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
