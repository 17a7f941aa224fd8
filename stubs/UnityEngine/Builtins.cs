// Stand-in for Unity 4's built-in components and assets the scripts use: Camera (orthographic screen/world mapping),
// Collider/BoxCollider, Renderer and Material, AudioClip and AudioSource (silent; isPlaying follows game time).

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			float u = UnitsPerPixel;
			return new Vector3(c.x + (s.x - Screen.width / 2f) * u, c.y + (s.y - Screen.height / 2f) * u, c.z + s.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			float u = UnitsPerPixel;
			return new Vector3((w.x - c.x) / u + Screen.width / 2f, (w.y - c.y) / u + Screen.height / 2f, w.z - c.z);
		}
	}

	public class Collider : Behaviour { }

	/// <summary>A box in the object's own units: center and size, 1 x 1 x 1 by default as in Unity.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public class Material : Object
	{
		public int renderQueue = 2000;
	}

	public class Renderer : Component
	{
		Material m;
		public Material material => m ??= new Material { name = gameObject.name + " (Instance)" };
	}

	public class AudioClip : Object
	{
		public float length { get; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float startTime;

		public void Play()
		{
			playing = clip != null;
			startTime = Time.time;
		}

		public void Stop() => playing = false;

		public bool isPlaying => playing && clip != null && (loop || Time.time - startTime < clip.length - 1e-4f);
	}
}
