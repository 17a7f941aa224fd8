// Stand-in for Unity 4's GameObject: components, tag, active state (with the lifecycle calls it causes),
// Find / FindGameObjectWithTag(s) over the scene's active objects and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool activeSelfField = true, asset, dying, kept;
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
		/// in the tag manager is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.prefabDepth > 0;
			if (!asset) Engine.objects.Add(this);
			Transform t = new Transform();
			t.gameObject = this;
			comps.Add(t);
		}

		public Transform transform => (Transform)comps[0];
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfField;
		public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			Engine.ActiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			comps.Add(c);
			if (c is Behaviour b && !asset) {
				Engine.behaviours.Add(b);
				if (Engine.deferDepth > 0) Engine.deferred.Add(b);
				else if (activeInHierarchy && !dying) Engine.Activate(b);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in comps) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in comps) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}

		public void SendMessage(string methodName) => Send(methodName, null, false, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Send(methodName, value, true, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Send(methodName, value, true, options);

		internal bool Send(string methodName, object value, bool hasValue, SendMessageOptions options, string what = "SendMessage")
		{
			bool received = false;
			if (activeInHierarchy && !destroyed)
				foreach (Component c in comps.ToArray()) {
					if (c is not MonoBehaviour mb || c.destroyed) continue;
					MethodInfo m = Engine.FindMethod(mb.GetType(), methodName, value);
					if (m == null) continue;
					received = true;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) Engine.Call(mb, m);
					else if (ps.Length == 1 && hasValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
						Engine.Call(mb, m, value);
					else Debug.LogError("Failed to call function " + methodName + " of class " + mb.GetType().Name
						+ (hasValue ? " with a " + (value?.GetType().Name ?? "null") + " argument" : " with no argument"));
				}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError(what + " " + methodName + " has no receiver!");
			return received;
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.objects) {
				if (go.destroyed || go.name != parts[0] || (parts.Length > 1 && go.transform.parent != null)) continue;
				Transform t = parts.Length > 1 ? go.transform.FindChild(string.Join("/", parts, 1, parts.Length - 1)) : go.transform;
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from
		/// FindGameObjectWithTag, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Engine.objects) if (!go.destroyed && go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}
}
