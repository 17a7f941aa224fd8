// Stand-in for the Unity 4 player itself: what the host program (example/, tests/) drives instead of the editor and
// the device: scene and prefab registration, frames, keys, pause/quit, restart, errors and the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameSeconds = 1f / 30f;
		public static Action<string> SceneLoaded;
		public static readonly List<string> Errors = new List<string>();
		public static string LoadedScene { get; internal set; }

		public static void RegisterScene(string name, Action build)
		{
			if (!Engine.scenes.ContainsKey(name)) Engine.sceneOrder.Add(name);
			Engine.scenes[name] = build;
		}

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			Engine.prefabs[path] = build;
			Engine.prefabCache.Remove(path);
		}

		public static void Frame()
		{
			Engine.frame++;
			Input.keys = Input.next;
			Input.next = new HashSet<KeyCode>();
			Engine.RunStarts();
			Engine.ForLive("Update", true);
			// OnGUI runs once per frame here, whereas Unity may call it several times a frame,
			// once for each GUI event.
			Engine.ForLive("OnGUI", true);
			Engine.RunRoutines();
			foreach (Behaviour b in Engine.behaviours.ToArray())
				if (b is Animation a && a.live) a.Advance(FrameSeconds);
			Engine.ProcessDestroys();
			if (Engine.pendingLoad != null) {
				Engine.Load(Engine.pendingLoad);
				Engine.ProcessDestroys();
			}
			Input.keys.Clear();
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / FrameSeconds - 1e-3); n > 0; n--) Frame();
		}

		public static void HoldKey(KeyCode key) => Input.next.Add(key);
		public static void Pause(bool paused) => Engine.ForLive("OnApplicationPause", false, paused);
		public static void Quit() => Engine.ForLive("OnApplicationQuit", false);

		public static void Reset()
		{
			Engine.Reset();
			Input.keys.Clear();
			Input.next.Clear();
			Errors.Clear();
			LoadedScene = null;
			Screen.SetResolution(640, 960, false);
		}

		public static IEnumerable<GameObject> Objects()
		{
			foreach (GameObject g in Engine.objects.ToArray()) if (!g.destroyed) yield return g;
		}

		public static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
			return path;
		}
	}
}
