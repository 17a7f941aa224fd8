// Stand-in for NGUI's UICamera: the touch routing, driven by the host (Tap, Drag) instead of a real touch screen.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Vector2 lastTouchPosition;
	public static Camera currentCamera;

	/// <summary>A touch reaches go only when it is active and has an enabled collider.</summary>
	static bool Touchable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		Collider c = go.GetComponent<Collider>();
		return c != null && c.enabled;
	}

	static void Notify(GameObject go, string message, object arg)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}

	static Vector2 Press(GameObject go)
	{
		currentCamera = null;
		foreach (GameObject o in Host.Objects()) {
			Camera cam = o.GetComponent<Camera>();
			if (cam != null && cam.enabled && o.activeInHierarchy) { currentCamera = cam; break; }
		}
		lastTouchPosition = currentCamera != null ? (Vector2)currentCamera.WorldToScreenPoint(go.transform.position) : Vector2.zero;
		Notify(go, "OnPress", true);
		return lastTouchPosition;
	}

	public static bool Tap(GameObject go)
	{
		if (!Touchable(go)) return false;
		Press(go);
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
		return true;
	}

	public static bool Drag(GameObject go, Vector2 screen)
	{
		if (!Touchable(go)) return false;
		Vector2 start = Press(go);
		lastTouchPosition = screen;
		Notify(go, "OnDrag", screen - start);
		Notify(go, "OnPress", false);
		return true;
	}
}
