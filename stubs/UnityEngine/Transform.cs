// Stand-in for Unity 4's Transform: the hierarchy (parent, FindChild) and local/world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;

		public Transform parent { get => p; set => SetParent(value, true); }

		internal void SetParent(Transform value, bool worldStays)
		{
			for (Transform t = value; t != null; t = t.p) if (t == this) return;
			bool was = gameObject.activeInHierarchy;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			p?.children.Remove(this);
			p = value;
			p?.children.Add(this);
			if (worldStays) {
				position = wp;
				rotation = wr;
				ls = p == null ? ws : Vector3.Divide(ws, p.lossyScale);
			}
			Engine.ActiveChanged(gameObject, was);
		}

		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		internal Vector3 lossyScale => p == null ? ls : Vector3.Scale(p.lossyScale, ls);

		public Vector3 position
		{
			get => p == null ? lp : p.TransformPoint(lp);
			set => lp = p == null ? value : p.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => p == null ? lr : p.rotation * lr;
			set => lr = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}

		public Vector3 TransformPoint(Vector3 v)
		{
			Vector3 w = lp + lr * Vector3.Scale(ls, v);
			return p == null ? w : p.TransformPoint(w);
		}

		public Vector3 InverseTransformPoint(Vector3 v)
		{
			Vector3 l = p == null ? v : p.InverseTransformPoint(v);
			return Vector3.Divide(Quaternion.Inverse(lr) * (l - lp), ls);
		}
	}
}
