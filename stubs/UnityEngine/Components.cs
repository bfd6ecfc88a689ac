// Stand-in for the Unity engine's built-in components and assets: camera, 2D physics bodies and
// colliders as state (no simulation), renderers, audio as state that prints what it plays, the
// animator with its clip's events, and Resources with blank placeholder assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		// An orthographic camera: the screen spans 2 * orthographicSize in height around its position.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize * 2f, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			// This ignores rect and the camera's rotation, unlike Unity, whose result follows the
			// camera's viewport and orientation.
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * w, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1f;
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class Collider2D : Behaviour
	{
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D body = t.GetComponent<Rigidbody2D>();
					if (body != null) return body;
				}
				return null;
			}
		}
	}
	public class BoxCollider2D : Collider2D { }

	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component { }

	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	// Plays nothing: it keeps the state and prints each sound started.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		private float endTime;
		private bool playing;

		public bool isPlaying { get { return playing && (loop || Time.time < endTime); } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			endTime = Time.time + clip.length;
			Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop() { playing = false; }

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null) Console.WriteLine("sound: " + oneShot.name);
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public AnimationEvent(float time, string functionName) { this.time = time; this.functionName = functionName; }
	}

	// Plays its one clip from the start when enabled or on Play, and sends the clip's events by name
	// to the object at their times.
	public class Animator : Behaviour
	{
		public List<AnimationEvent> events = new List<AnimationEvent>();
		private float clipTime = -1f;

		/// <summary>
		/// The state hash is ignored and the one clip restarts from its beginning, unlike Unity,
		/// which plays the state the hash names.
		/// </summary>
		public void Play(int stateNameHash) { clipTime = 0f; }
		/// <summary>
		/// Parameters are not stored in this stub, unlike Unity, where a set bool can drive state
		/// transitions.
		/// </summary>
		public void SetBool(string name, bool value) { }

		internal override void EngineTick()
		{
			if (!enabled) return;
			if (clipTime < 0f) clipTime = 0f;
			float before = clipTime;
			clipTime += Time.deltaTime;
			foreach (AnimationEvent e in events.ToList())
				if (e.time >= before && e.time < clipTime) gameObject.SendMessage(e.functionName);
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		private static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
		// The folder of blank placeholder assets, set by the host.
		public static string root = "Resources";

		public static void DefinePrefab(string path, Func<GameObject> factory) { prefabs[path] = factory; }
		internal static void Clear() { loaded.Clear(); }

		public static Object Load(string path) { return Load(path, null); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		private static Object Load(string path, Type type)
		{
			Func<GameObject> factory;
			if (prefabs.TryGetValue(path, out factory))
			{
				GameObject prefab;
				if (!loaded.TryGetValue(path, out prefab)) loaded[path] = prefab = Engine.BuildAsset(factory);
				return prefab;
			}
			string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
			return file == null ? null : Placeholder(file, type);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(root, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
				.Select(f => (T)Placeholder(f, typeof(T))).ToArray();
		}

		private static Object Placeholder(string file, Type type)
		{
			if (type == null)
			{
				string ext = Path.GetExtension(file).ToLowerInvariant();
				type = ext == ".wav" || ext == ".mp3" || ext == ".ogg" ? typeof(AudioClip) : typeof(Texture2D);
			}
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}
	}

	// Reads local files only; there is no network here.
	public class WWW
	{
		public byte[] bytes = new byte[0];
		public string error;
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (File.Exists(path)) bytes = File.ReadAllBytes(path);
			else error = "cannot reach " + url;
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	// Immediate-mode GUI calls draw nothing here.
	public class GUIStyle
	{
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public static class GUI
	{
		/// <summary>
		/// The scroll position comes back unchanged because nothing here scrolls, unlike Unity,
		/// which returns the position the user scrolled to.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontal, GUIStyle vertical) { return scrollPosition; }
		public static void EndScrollView() { }
		/// <summary>
		/// Never reports a click here, unlike Unity, which returns true on the frame the button is
		/// clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
