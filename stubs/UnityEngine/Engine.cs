// Stand-in for the Unity engine's player loop, driven by the host: object registry, Awake/OnEnable/
// Start/Update/OnDisable/OnDestroy, end-of-frame Destroy and scene loads, plus Time, Input, Screen,
// Application and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Component> pendingAwake = new List<Component>();
		private static readonly HashSet<Component> awoken = new HashSet<Component>();
		private static readonly HashSet<Component> started = new HashSet<Component>();
		private static readonly List<Object> destroyQueue = new List<Object>();
		private static List<Action> later = new List<Action>();
		private static int deferDepth;
		internal static bool buildingAsset;
		private static string pendingScene;

		// Runs the action at the start of the next frame (SDK stand-ins answer this way).
		public static void Later(Action action) { later.Add(action); }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> LiveObjects()
		{
			return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();
		}

		// Every object of the running game, active or not (for the host's show command).
		public static List<GameObject> AllObjects() { return objects.Where(g => !g.destroyed && !g.isAsset).ToList(); }

		internal static bool IsAwake(Component c) { return awoken.Contains(c); }

		// Builds objects as one batch: their Awake and OnEnable run once all of them exist.
		public static GameObject Build(Func<GameObject> factory)
		{
			deferDepth++;
			GameObject root;
			try { root = factory(); }
			finally { deferDepth--; }
			if (deferDepth == 0) FlushAwake();
			return root;
		}

		internal static GameObject BuildAsset(Func<GameObject> factory)
		{
			bool was = buildingAsset;
			buildingAsset = true;
			try { GameObject asset = factory(); asset.factory = factory; return asset; }
			finally { buildingAsset = was; }
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour) || c.gameObject.isAsset) return;
			if (deferDepth > 0) pendingAwake.Add(c);
			else if (c.gameObject.activeInHierarchy) AwakeAndEnable(c);
		}

		private static void FlushAwake()
		{
			List<Component> batch = pendingAwake.ToList();
			pendingAwake.Clear();
			foreach (Component c in batch)
				if (!c.destroyed && !awoken.Contains(c) && c.gameObject.activeInHierarchy) AwakeAndEnable(c);
		}

		private static void AwakeAndEnable(Component c)
		{
			awoken.Add(c);
			Call(c, "Awake");
			if (((Behaviour)c).enabled && !c.destroyed) Call(c, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (Transform t in go.transform.SelfAndDescendants().ToList())
			{
				if (t.gameObject != go && !t.gameObject.activeSelf) continue;
				foreach (Component c in t.gameObject.components.ToList())
				{
					if (!(c is MonoBehaviour mb) || c.destroyed || go.isAsset) continue;
					if (nowActive)
					{
						if (!awoken.Contains(c)) { if (deferDepth > 0) pendingAwake.Add(c); else AwakeAndEnable(c); }
						else if (mb.enabled) Call(c, "OnEnable");
					}
					else if (awoken.Contains(c) && mb.enabled) Call(c, "OnDisable");
				}
			}
		}

		internal static void QueueDestroy(Object obj) { if (!ReferenceEquals(obj, null)) destroyQueue.Add(obj); }

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				bool active = go.activeInHierarchy;
				foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
				{
					foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c, active && t.gameObject.activeInHierarchy);
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (go.transform.parent != null) go.transform.SetParent(null, false);
			}
			else if (obj is Component comp)
			{
				DestroyComponent(comp, comp.gameObject.activeInHierarchy);
				comp.gameObject.components.Remove(comp);
			}
		}

		private static void DestroyComponent(Component c, bool active)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb && awoken.Contains(c))
			{
				if (active && mb.enabled) Call(c, "OnDisable");
				Call(c, "OnDestroy");
			}
			c.destroyed = true;
			awoken.Remove(c);
			started.Remove(c);
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		// One frame: time, the answers posted for this frame, Start, Update, engine components, then
		// Destroy and a requested scene load at the end of the frame.
		public static void Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			List<Action> now = later;
			later = new List<Action>();
			foreach (Action a in now) Guard(a);
			foreach (MonoBehaviour mb in Running())
				if (!started.Contains(mb)) { started.Add(mb); Call(mb, "Start"); }
			foreach (MonoBehaviour mb in Running())
				if (started.Contains(mb) && IsRunning(mb)) Call(mb, "Update");
			foreach (GameObject go in LiveObjects())
				foreach (Component c in go.components.ToList())
					if (!c.destroyed && !(c is MonoBehaviour)) c.EngineTick();
			EndOfFrame();
			Input.EndFrame();
		}

		private static bool IsRunning(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && awoken.Contains(mb); }

		private static List<MonoBehaviour> Running()
		{
			return LiveObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(IsRunning).ToList();
		}

		private static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				List<Object> queue = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (Object o in queue) DestroyNow(o);
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadSceneNow(name);
			}
		}

		private static void LoadSceneNow(string name)
		{
			Action builder;
			if (!SceneManager.builders.TryGetValue(name, out builder))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build");
				return;
			}
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.isAsset && !g.keptOnLoad && !g.destroyed).ToList())
				DestroyNow(go);
			Time.timeSinceLevelLoad = 0;
			SceneManager.activeScene = name;
			Console.WriteLine("scene loaded: " + name);
			Build(() => { builder(); return null; });
		}

		// Forgets every object (their OnDisable run first) and all engine state, for a new start.
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.isAsset && !g.destroyed).ToList())
				DestroyNow(go);
			objects.Clear(); pendingAwake.Clear(); awoken.Clear(); started.Clear(); destroyQueue.Clear();
			later = new List<Action>();
			pendingScene = null;
			deferDepth = 0;
			SceneManager.activeScene = null;
			Resources.Clear();
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Input.EndFrame();
		}

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				MethodInfo withArg = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
				MethodInfo noArg = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
				MethodInfo found = withArg ?? noArg ?? ms.FirstOrDefault(m => value == null && !m.GetParameters()[0].ParameterType.IsValueType);
				if (found != null) return found;
			}
			return null;
		}

		internal static void Call(Component c, string name)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				// Only parameterless methods are found, and an IEnumerator Start is invoked but
				// its body never runs in this stub, unlike Unity, which runs such a Start as a
				// coroutine.
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) { Invoke(c, m, null); return; }
			}
		}

		// An exception in a script is printed and the frame goes on, as in the engine.
		internal static void Invoke(object target, MethodInfo m, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		private static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}

	public static class Time
	{
		/// <summary>
		/// Plain fields here, advanced only by Engine.Frame and zeroed by Reset, unlike Unity,
		/// where these are read-only properties kept by the engine.
		/// </summary>
		public static float time;
		public static float deltaTime;
		public static float timeSinceLevelLoad;
	}

	public enum KeyCode { None, Escape, Home, Menu }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	// Set by the host before a frame and cleared after it.
	public static class Input
	{
		public static bool mouseButton0Down;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;

		/// <summary>
		/// Only the left button can ever be down in this stub, unlike Unity, which reports other
		/// button numbers too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButton0Down; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		internal static void EndFrame()
		{
			mouseButton0Down = false;
			keysHeld.Clear();
			touchList.Clear();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The host may set these fields, unlike Unity, where Screen's size and dpi are read-only
		/// values from the device.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
		public static float dpi = 320;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		private static string dataPath;
		/// <summary>
		/// Always Android in this stub, unlike Unity, which reports the platform the player
		/// actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string streamingAssetsPath = "StreamingAssets";

		// The host's data folder, created if missing.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		/// <summary>
		/// Prints the link instead of opening it, unlike Unity, which hands the URL to the system.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
		/// <summary>
		/// Prints a line and the program keeps running, unlike Unity, where Quit closes the player.
		/// </summary>
		public static void Quit() { Console.WriteLine("application quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
		/// <summary>
		/// Only the type name and message are printed, with no stack trace, unlike Unity, which
		/// logs the exception with its trace.
		/// </summary>
		public static void LogException(Exception e) { Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string activeScene;

		// The host's definition of a scene: the builder creates its objects.
		public static void Define(string name, Action builder) { builders[name] = builder; }

		public static void LoadScene(string name) { Engine.RequestScene(name); }
		public static Scene GetActiveScene() { return new Scene { name = activeScene }; }
	}
}
