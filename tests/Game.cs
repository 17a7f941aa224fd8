using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>Starts the game as the example does, from a fresh restart, and plays typed commands.</summary>
public static class Game
{
	static bool registered;

	/// <summary>A restart: fresh engine, fresh statics, progress file with clearStage = cleared (none if negative), then TopScene.</summary>
	public static void Start(int cleared = -1, bool keepPrefs = false)
	{
		string prefs = Path.Combine(Path.GetTempPath(), "escape-tests-prefs-" + Environment.ProcessId + ".txt");
		if (!keepPrefs && File.Exists(prefs)) File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYER_PREFS", prefs);
		Host.Reset();
		AdsManager.bAdDataInit = false;
		typeof(ImobileIconController).GetField("mImobileIconID", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
		if (cleared >= 0) PlayerPrefs.SetInt("clearStage", cleared);
		if (!registered) {
			Layouts.RegisterAll();
			registered = true;
		}
		Application.LoadLevel("TopScene");
		Commands.Step();
	}

	/// <summary>Runs example commands and returns what they printed.</summary>
	public static string Play(params string[] lines)
	{
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try {
			foreach (string line in lines) Commands.Run(line);
		} finally {
			Console.SetOut(old);
		}
		return sw.ToString();
	}

	/// <summary>The first live object whose path is name or ends with "/name".</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Host.Objects()) {
			string path = Host.PathOf(go);
			if (path == name || path.EndsWith("/" + name)) return go;
		}
		return null;
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}
}
