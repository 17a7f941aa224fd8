// Stand-in for Unity 4's legacy Animation: clips with events and active-state curves, AnimationState time,
// Play/Stop, auto-play of the default clip; played by advancing game time each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		[SerializeField] List<AnimationClip> clips = new List<AnimationClip>();
		[SerializeField] List<string> names = new List<string>();
		Dictionary<string, AnimationState> states;

		public void AddClip(AnimationClip clip, string newName)
		{
			clips.Add(clip);
			names.Add(newName);
			states?.Remove(newName);
		}

		public AnimationState this[string name] => State(name);

		AnimationState State(string name)
		{
			states ??= new Dictionary<string, AnimationState>();
			if (states.TryGetValue(name, out AnimationState s)) return s;
			int i = names.LastIndexOf(name);
			AnimationClip c = i >= 0 ? clips[i] : clip != null && clip.name == name ? clip : null;
			return c == null ? null : states[name] = new AnimationState { name = name, clip = c };
		}

		public bool Play(string name)
		{
			AnimationState s = State(name);
			if (s == null) {
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in states.Values) if (o != s && o.playing) Rewind(o);
			s.playing = true;
			s.version++;
			return true;
		}

		public void Stop(string name)
		{
			AnimationState s = State(name);
			if (s != null) Rewind(s);
		}

		static void Rewind(AnimationState s)
		{
			s.playing = false;
			s.time = 0;
		}


		internal override void Callback(string name, params object[] args)
		{
			if (name == "Start" && playAutomatically && clip != null) Play(clip.name);
		}

		internal void Advance(float dt)
		{
			if (states == null) return;
			foreach (AnimationState s in new List<AnimationState>(states.Values)) {
				if (!s.playing) continue;
				float prev = s.time, len = s.clip.length, cur = prev + dt;
				bool end = cur >= len - 1e-4f;
				if (end) cur = len;
				s.time = cur;
				int v = s.version;
				foreach (AnimationEvent e in s.clip.events.ToArray()) {
					if (e.time < prev || e.time > cur || (e.time == cur && !end)) continue;
					// Unity picks the argument by the receiving method's parameter type; this stub
					// sends stringParameter when it is set, else intParameter.
					object arg = string.IsNullOrEmpty(e.stringParameter) ? e.intParameter : e.stringParameter;
					gameObject.Send(e.functionName, arg, true, SendMessageOptions.RequireReceiver, "AnimationEvent");
					if (s.version != v || destroyed || !gameObject.activeInHierarchy) break;
				}
				if (s.version != v) continue;
				foreach (var (path, curve) in s.clip.curves) {
					Transform t = path == "" ? transform : transform.FindChild(path);
					if (t != null) t.gameObject.SetActive(curve.Evaluate(cur) > 0.5f);
				}
				// Every clip ends as WrapMode.Once does in Unity, stopped with its time back at 0;
				// this stub has no wrapMode, so nothing loops or holds.
				if (end) Rewind(s);
			}
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;
		internal int version;
		float t;
		public string name { get; internal set; }
		public float time { get => t; set { t = value; version++; } }
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		internal readonly List<(string, AnimationCurve)> curves = new List<(string, AnimationCurve)>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
			events.Sort((a, b) => a.time.CompareTo(b.time));
		}

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			// Only GameObject active-state curves are kept; curves for any other type or property
			// are dropped, where Unity would animate them.
			if (type == typeof(GameObject) && propertyName == "m_IsActive") curves.Add((relativePath, curve));
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
		public int intParameter;
	}

	public class AnimationCurve
	{
		readonly Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		// Stepped: the value of the last key at or before time.
		public float Evaluate(float time)
		{
			// Unity interpolates between keys along their tangents instead.
			float v = keys.Length > 0 ? keys[0].value : 0;
			foreach (Keyframe k in keys) if (k.time <= time + 1e-4f) v = k.value;
			return v;
		}
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}
}
