// Stand-in for the iTween plug-in: MoveTo and RotateTo in local space (every call in src/ passes "islocal" true),
// linear over "time", then the oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	bool rotate;
	float time, elapsed;
	Vector3 from, to;
	string oncomplete;
	object oncompleteparams;
	GameObject oncompletetarget;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static object Arg(Hashtable args, string key)
	{
		foreach (DictionaryEntry e in args)
			if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
		return null;
	}

	/// <summary>
	/// Always linear and always local here, while iTween defaults to easeOutExpo in world space;
	/// "easetype", "delay", "speed" and "islocal" are ignored.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		iTween t = target.AddComponent<iTween>();
		t.rotate = rotate;
		object time = Arg(args, "time");
		t.time = time != null ? Convert.ToSingle(time) : 1f;
		t.oncomplete = Arg(args, "oncomplete") as string;
		t.oncompleteparams = Arg(args, "oncompleteparams");
		t.oncompletetarget = Arg(args, "oncompletetarget") as GameObject ?? target;
		t.from = t.Current();
		float[] v = { t.from.x, t.from.y, t.from.z };
		string[] axes = { "x", "y", "z" };
		for (int i = 0; i < 3; i++) {
			object a = Arg(args, axes[i]);
			if (a == null) continue;
			float d = Convert.ToSingle(a) - v[i];
			if (rotate) d = ((d % 360f) + 540f) % 360f - 180f;  // the shorter way round, as iTween turns
			v[i] += d;
		}
		t.to = new Vector3(v[0], v[1], v[2]);
	}

	Vector3 Current() => rotate ? transform.localEulerAngles : transform.localPosition;

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = time > 0f && elapsed < time ? elapsed / time : 1f;
		Vector3 v = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
		if (rotate) transform.localRotation = Quaternion.Euler(v.x, v.y, v.z);
		else transform.localPosition = v;
		if (k < 1f) return;
		Destroy(this);
		if (oncomplete != null && oncompletetarget != null)
			oncompletetarget.SendMessage(oncomplete, oncompleteparams, SendMessageOptions.DontRequireReceiver);
	}
}
