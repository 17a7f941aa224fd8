// Stand-in for Unity 4's UnityEngine.Object: name, destroyed-means-null comparison, Destroy (at the end of the frame),
// DontDestroyOnLoad and Instantiate (a copy of the hierarchy with its serialized fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool destroyed;

		public virtual string name { get => m_Name; set => m_Name = value; }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj) && !Engine.toDestroy.Contains(obj)) Engine.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			Transform t = go.transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return copy;
		}

		public static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (IsNull(src)) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject root;
			Engine.deferDepth++;
			try {
				root = CopyTree(src, map, pairs);
				root.name = src.name + "(Clone)";
				foreach (var (a, b) in pairs)
					for (Type t = a.GetType(); t != typeof(Component); t = t.BaseType) CopyFields(a, b, t, map);
			} finally {
				Engine.EndDefer();
			}
			return original is Component c ? (Object)map[c] : root;
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, activeSelfField = src.activeSelf };
			Transform st = src.transform, t = go.transform;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.comps.ToArray()) {
				if (c is Transform) continue;
				Component n = go.AddComponent(c.GetType());
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform ch in st.children.ToArray()) CopyTree(ch.gameObject, map, pairs).transform.SetParent(t, false);
			return go;
		}

		static void CopyFields(object from, object to, Type t, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
				if (Serialized(f.FieldType)) f.SetValue(to, Copy(f.GetValue(from), map));
			}
		}

		static bool PlainClass(Type t) => t.IsClass && t.IsDefined(typeof(SerializableAttribute), false)
			&& !typeof(Object).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

		static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

		static bool Serialized(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || PlainClass(t)
			|| t.IsArray && t.GetArrayRank() == 1 && Serialized(t.GetElementType())
			|| IsList(t) && Serialized(t.GetGenericArguments()[0]);

		static object Copy(object v, Dictionary<object, object> map)
		{
			switch (v) {
			// A null field stays null in the copy here, while Unity's serializer gives a new empty
			// instance for a null array, List or [Serializable] class field.
			case null: return null;
			case Object o: return map.TryGetValue(o, out object r) ? r : o;
			case string or ValueType: return v;
			case Array a:
				Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
				return na;
			case IList l when IsList(v.GetType()):
				IList nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) nl.Add(Copy(e, map));
				return nl;
			}
			object n = Activator.CreateInstance(v.GetType(), true);
			for (Type t = v.GetType(); t != null; t = t.BaseType) CopyFields(v, n, t, map);
			return n;
		}
	}
}
