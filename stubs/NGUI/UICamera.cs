// Stand-in for NGUI's UICamera: the touch routing, driven by the host (Tap, Drag) instead of a real touch screen.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Vector2 lastTouchPosition;
	public static Camera currentCamera;

	/// <summary>go's collider when go is active and its collider enabled; else null.</summary>
	static BoxCollider Touchable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return null;
		BoxCollider c = go.GetComponent<BoxCollider>();
		return c != null && c.enabled ? c : null;
	}

	/// <summary>What a finger at go's point touches: the frontmost enabled collider whose box holds the point,
	/// by its widget's depth (0 without one); go itself among equals. Null when go can't be touched.</summary>
	static GameObject Hit(GameObject go)
	{
		if (Touchable(go) == null) return null;
		Vector3 point = go.transform.position;
		GameObject hit = go;
		int front = Depth(go);
		foreach (GameObject o in Host.Objects()) {
			BoxCollider box = Touchable(o);
			if (box == null) continue;
			int depth = Depth(o);
			if (depth <= front) continue;
			Vector3 local = o.transform.InverseTransformPoint(point) - box.center;
			if (System.Math.Abs(local.x) <= box.size.x / 2 && System.Math.Abs(local.y) <= box.size.y / 2) {
				hit = o;
				front = depth;
			}
		}
		return hit;
	}

	static int Depth(GameObject go)
	{
		UIWidget w = go.GetComponent<UIWidget>();
		return w != null ? w.depth : 0;
	}

	static void Notify(GameObject go, string message, object arg)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}

	static Vector2 Press(GameObject go, Vector3 point)
	{
		currentCamera = null;
		foreach (GameObject o in Host.Objects()) {
			Camera cam = o.GetComponent<Camera>();
			if (cam != null && cam.enabled && o.activeInHierarchy) { currentCamera = cam; break; }
		}
		lastTouchPosition = currentCamera != null ? (Vector2)currentCamera.WorldToScreenPoint(point) : Vector2.zero;
		Notify(go, "OnPress", true);
		return lastTouchPosition;
	}

	/// <summary>A tap at go's point; returns the object that took it (a cover over go takes it), or null.</summary>
	public static GameObject Tap(GameObject go)
	{
		GameObject hit = Hit(go);
		if (hit == null) return null;
		Press(hit, go.transform.position);
		Notify(hit, "OnPress", false);
		Notify(hit, "OnClick", null);
		return hit;
	}

	/// <summary>A drag from go's point to a screen point; returns the object that took it, or null.</summary>
	public static GameObject Drag(GameObject go, Vector2 screen)
	{
		GameObject hit = Hit(go);
		if (hit == null) return null;
		Vector2 start = Press(hit, go.transform.position);
		lastTouchPosition = screen;
		Notify(hit, "OnDrag", screen - start);
		Notify(hit, "OnPress", false);
		return hit;
	}
}
