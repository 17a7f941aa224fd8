// Stand-in for the i-mobile SDK's Unity plug-in: prints what was asked and keeps each icon view's id and visibility.
using System;
using System.Collections.Generic;

public class IMobileIconParams
{
	public int iconNumber;
	public bool iconTitleEnable;
}

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType { AT_ICON }

	public static Dictionary<int, bool> Icons = new Dictionary<int, bool>();
	static int lastId;

	public static void registerInline(string publisherId, string mediaId, string spotId)
	{
		Console.WriteLine("i-mobile register " + publisherId + " " + mediaId + " " + spotId);
	}

	public static void start(string spotId)
	{
		Console.WriteLine("i-mobile start " + spotId);
	}

	public static int show(string spotId, AdType type, int left, int top, IMobileIconParams param)
	{
		Icons[++lastId] = true;
		Console.WriteLine("i-mobile show " + type + " x" + param.iconNumber + " at " + left + "," + top + " -> id " + lastId);
		return lastId;
	}

	public static void setVisibility(int id, bool visible)
	{
		if (Icons.ContainsKey(id)) Icons[id] = visible;
		Console.WriteLine("i-mobile setVisibility " + id + " " + visible);
	}
}
