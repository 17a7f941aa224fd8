// Stand-in for Unity 4's static services: Application, Resources, PlayerPrefs (a key=value text file), Input, Screen,
// Time, Random, Debug, GUI, Profiler, SystemInfo, and the [SerializeField] / [HideInInspector] attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static void LoadLevel(string name)
		{
			if (Engine.scenes.ContainsKey(name)) Engine.pendingLoad = name;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>
		/// Only prints the URL here; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			if (Engine.prefabCache.TryGetValue(path, out GameObject go)) return go;
			if (!Engine.prefabs.TryGetValue(path, out var build)) return null;
			Engine.prefabDepth++;
			try {
				go = build();
			} finally {
				Engine.prefabDepth--;
			}
			return Engine.prefabCache[path] = go;
		}

		/// <summary>
		/// Empty here; Unity unloads assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		static string FilePath => Environment.GetEnvironmentVariable("PLAYER_PREFS") is string p && p != "" ? p : "PlayerPrefs.txt";

		static Dictionary<string, string> Read()
		{
			var d = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath)) {
					int i = line.IndexOf('=');
					if (i > 0) d[line.Substring(0, i)] = line.Substring(i + 1);
				}
			return d;
		}

		static void Write(Dictionary<string, string> d)
		{
			var lines = new List<string>();
			foreach (var kv in d) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}

		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;

		/// <summary>
		/// Written to the file at once here; Unity holds changes in memory until PlayerPrefs.Save
		/// or quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			var d = Read();
			d[key] = value.ToString();
			Write(d);
		}

		public static void DeleteKey(string key)
		{
			var d = Read();
			if (d.Remove(key)) Write(d);
		}
	}

	public enum KeyCode { None = 0, Escape = 27, Home = 278, Menu = 319 }

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
		// A key is held for one frame here, so it goes down on the frame it is held.
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public static class Screen
	{
		public static int width { get; private set; } = 640;
		public static int height { get; private set; } = 960;

		/// <summary>
		/// Applied at once with fullscreen ignored here; Unity switches resolution after the
		/// current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Advances a fixed 1/30 s per frame here, not by real elapsed time as in Unity.
		/// </summary>
		public static float time => (float)(Engine.frame * (1.0 / 30));
		public static float deltaTime => Host.FrameSeconds;
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message ?? "Null");

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
			Host.Errors.Add(message?.ToString());
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and returns the text unchanged, unlike Unity's editable field.
		/// </summary>
		public static string TextField(Rect position, string text) => text;
	}

	public static class Profiler
	{
		public static uint usedHeapSize => (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue);
	}

	public static class SystemInfo
	{
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1048576);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
