using System;
using System.Globalization;
using UnityEngine;

/// <summary>The typed commands (README, "Play"); tests run the same lines.</summary>
public static class Commands
{
	const string Usage = "commands: tap NAME [N] | drag NAME X Y | wait SECONDS | key Escape|Menu|Home | pause | quit | show";

	static int loads;

	/// <summary>Host.SceneLoaded: prints the load and counts it.</summary>
	public static void SceneLoaded(string name)
	{
		Console.WriteLine("scene " + name);
		loads++;
	}

	/// <summary>One frame; when it loads a scene, the new scene's first frame too, so its Starts have run (as a player sees it).</summary>
	public static void Step()
	{
		for (int l = -1; l != loads;) {
			l = loads;
			Host.Frame();
		}
	}

	/// <summary>Runs one command line; false after quit.</summary>
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		int n = 1;
		float x = 0, y = 0, secs = 0;
		switch (w[0]) {
		case "tap" when w.Length > 1: {
			int end = w.Length > 2 && int.TryParse(w[w.Length - 1], out n) && n > 0 ? w.Length - 1 : w.Length;
			if (end == w.Length) n = 1;
			string name = string.Join(" ", w, 1, end - 1);
			GameObject go = Match(name, n);
			Took(name, go, go != null ? UICamera.Tap(go) : null, "not tappable ");
			Step();
			return true;
		}
		case "drag" when w.Length > 3 && Num(w[w.Length - 2], out x) && Num(w[w.Length - 1], out y): {
			string name = string.Join(" ", w, 1, w.Length - 3);
			GameObject go = Match(name, 1);
			Took(name, go, go != null ? UICamera.Drag(go, new Vector2(x, y)) : null, "not draggable ");
			Step();
			return true;
		}
		case "wait" when w.Length == 2 && Num(w[1], out secs):
			if (secs > 0) {
				Host.Run(secs - Host.FrameSeconds);
				Step();
			}
			return true;
		case "key" when w.Length == 2 && (w[1] == "Escape" || w[1] == "Menu" || w[1] == "Home"):
			Host.HoldKey(Enum.Parse<KeyCode>(w[1]));
			Step();
			return true;
		case "pause":
			Host.Pause(true);
			return true;
		case "quit":
			Host.Quit();
			return false;
		case "show":
			Show();
			return true;
		}
		Console.WriteLine(Usage);
		return true;
	}

	/// <summary>Says when nothing took the touch, or when a cover over NAME took it.</summary>
	static void Took(string name, GameObject go, GameObject hit, string none)
	{
		if (hit == null) Console.WriteLine(none + name);
		else if (hit != go) Console.WriteLine(name + " was under " + hit.name);
	}

	static bool Num(string s, out float f)
	{
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	/// <summary>The n-th (1-based) active object whose path is name or ends with "/name".</summary>
	static GameObject Match(string name, int n)
	{
		foreach (GameObject go in Host.Objects()) {
			if (!go.activeInHierarchy) continue;
			string path = Host.PathOf(go);
			if ((path == name || path.EndsWith("/" + name)) && --n == 0) return go;
		}
		return null;
	}

	static void Show()
	{
		foreach (GameObject go in Host.Objects()) {
			if (!go.activeInHierarchy) continue;
			UISprite s = go.GetComponent<UISprite>();
			if (s != null && s.enabled) Console.WriteLine(Host.PathOf(go) + " = " + s.spriteName);
			UILabel l = go.GetComponent<UILabel>();
			if (l != null && l.enabled) Console.WriteLine(Host.PathOf(go) + " = \"" + l.text + "\"");
		}
		GameObject am = GameObject.FindGameObjectWithTag("AppManager");
		AudioSource bgm = am != null ? am.GetComponent<AudioSource>() : null;
		if (bgm != null && bgm.isPlaying && bgm.clip != null) Console.WriteLine("bgm " + bgm.clip.name);
	}
}
