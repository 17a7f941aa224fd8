// Stand-in for Unity 4's player loop: object and script lists, lifecycle calls, coroutines, end-of-frame destroys
// and scene loading. Host (Host.cs) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Behaviour> deferred = new List<Behaviour>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> sceneOrder = new List<string>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();
		internal static int deferDepth, prefabDepth, frame;
		internal static string pendingLoad;

		internal static bool Eligible(GameObject g) => g != null && !g.asset && !g.dying && deferDepth == 0;

		// Lifecycle ------------------------------------------------------------------------------------------------

		internal static void Activate(Behaviour b)
		{
			if (b.destroyed || b.gameObject.dying) return;
			if (!b.awoken) {
				b.awoken = true;
				b.Callback("Awake");
			}
			if (b.enabled && !b.live && !b.destroyed && b.gameObject.activeInHierarchy) {
				b.live = true;
				b.Callback("OnEnable");
			}
		}

		internal static void Deactivate(Behaviour b)
		{
			if (!b.live) return;
			b.live = false;
			b.Callback("OnDisable");
		}

		internal static void EndDefer()
		{
			if (--deferDepth > 0) return;
			List<Behaviour> list = deferred;
			deferred = new List<Behaviour>();
			foreach (Behaviour b in list) if (Eligible(b.gameObject) && b.gameObject.activeInHierarchy) Activate(b);
		}

		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (Eligible(g) && g.activeInHierarchy != was) Walk(g, !was);
		}

		static void Walk(GameObject g, bool on)
		{
			foreach (Component c in g.comps.ToArray())
				if (c is Behaviour b && g.activeInHierarchy == on) {
					if (on) Activate(b); else Deactivate(b);
				}
			if (!on) foreach (Coroutine r in routines) if (r.owner.gameObject == g) r.done = true;
			foreach (Transform t in g.transform.children.ToArray()) if (t.gameObject.activeSelf) Walk(t.gameObject, on);
		}

		internal static void ForLive(string callback, bool started, params object[] args)
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (b.live && (b.started || !started) && b.gameObject.activeInHierarchy) b.Callback(callback, args);
		}

		internal static void RunStarts()
		{
			for (bool any = true; any;) {
				any = false;
				foreach (Behaviour b in behaviours.ToArray())
					if (b.live && !b.started && !b.destroyed) {
						b.started = any = true;
						b.Callback("Start");
					}
			}
		}

		// Reflection -----------------------------------------------------------------------------------------------

		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// The method of that name declared nearest to the script's own type; among overloads, one that takes value.
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo found = null;
				foreach (MethodInfo m in t.GetMethods(Flags)) {
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (found == null || ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value)) found = m;
				}
				if (found != null) return found;
			}
			return null;
		}

		internal static MethodInfo Lifecycle(Type type, string name)
		{
			if (!cache.TryGetValue((type, name), out MethodInfo m)) cache[(type, name)] = m = FindMethod(type, name, null);
			return m;
		}

		internal static void Call(MonoBehaviour target, MethodInfo m, params object[] args)
		{
			object r;
			try {
				r = m.Invoke(target, args);
			} catch (Exception e) {
				Report(e is TargetInvocationException ? e.InnerException : e);
				return;
			}
			if (r is IEnumerator e2) StartRoutine(target, e2, null);
		}

		internal static void Report(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			int i = at.IndexOf(" in ");
			if (i > 0) at = at.Substring(0, i + 4) + System.IO.Path.GetFileName(at.Substring(i + 4));
			string line = "Exception: " + e.GetType().Name + ": " + e.Message + (at.Length > 0 ? " (" + at + ")" : "");
			Console.WriteLine(line);
			Host.Errors.Add(line);
		}

		// Coroutines -----------------------------------------------------------------------------------------------

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string name)
		{
			if (e == null) return null;
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, name = name };
			c.stack.Push(e);
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = frame;
			c.wake = 0;
			c.waitFor = null;
			while (!c.done) {
				IEnumerator top = c.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception ex) {
					Report(ex);
					c.done = true;
					return;
				}
				if (!more) {
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				switch (top.Current) {
				case IEnumerator inner: c.stack.Push(inner); continue;
				case WaitForSeconds w: c.wake = Time.time + w.seconds; break;
				case Coroutine other: c.waitFor = other; break;
				}
				return;
			}
		}

		internal static void RunRoutines()
		{
			foreach (Coroutine c in routines.ToArray()) {
				if (c.done || c.frame == frame || c.owner.destroyed || Time.time + 1e-4f < c.wake) continue;
				if (c.waitFor != null && !c.waitFor.done) continue;
				Step(c);
			}
			routines.RemoveAll(c => c.done);
		}

		// Destroys and scenes --------------------------------------------------------------------------------------

		internal static void ProcessDestroys()
		{
			while (toDestroy.Count > 0) {
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (o is GameObject g) DestroyNow(g);
				else if (o is Component c && !(c is Transform) && !c.destroyed) {
					if (c is Behaviour b) Gone(b);
					c.gameObject.comps.Remove(c);
					c.destroyed = true;
				}
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void Gone(Behaviour b)
		{
			Deactivate(b);
			foreach (Coroutine r in routines) if (r.owner == b) r.done = true;
			if (b.awoken && !b.gameObject.asset) b.Callback("OnDestroy");
		}

		internal static void DestroyNow(GameObject g)
		{
			if (g.destroyed) return;
			var all = new List<GameObject>();
			Collect(g, all);
			foreach (GameObject x in all) x.dying = true;
			foreach (GameObject x in all) foreach (Component c in x.comps.ToArray()) if (c is Behaviour b) Deactivate(b);
			foreach (GameObject x in all) foreach (Component c in x.comps.ToArray()) if (c is Behaviour b) Gone(b);
			g.transform.p?.children.Remove(g.transform);
			g.transform.p = null;
			foreach (GameObject x in all) {
				x.destroyed = true;
				foreach (Component c in x.comps) c.destroyed = true;
			}
		}

		static void Collect(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform t in g.transform.children) Collect(t.gameObject, all);
		}

		internal static void Load(string name)
		{
			pendingLoad = null;
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parent == null && !g.kept) DestroyNow(g);
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			Behaviour[] kept = behaviours.ToArray();
			deferDepth++;
			try {
				// A name that was never registered throws KeyNotFoundException here, where Unity
				// only logs an error that the level is not in the build settings.
				scenes[name]();
			} finally {
				EndDefer();
			}
			foreach (Behaviour b in kept) if (b.live) b.Callback("OnLevelWasLoaded", sceneOrder.IndexOf(name));
			Host.LoadedScene = name;
			Host.SceneLoaded?.Invoke(name);
		}

		internal static void Reset()
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.comps) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			deferred.Clear();
			toDestroy.Clear();
			routines.Clear();
			prefabCache.Clear();
			deferDepth = prefabDepth = frame = 0;
			pendingLoad = null;
		}
	}
}
