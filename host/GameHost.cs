using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	// The engine's part of the game: it defines the scenes and prefabs, starts the title scene, runs
	// frames at 60 per second and carries out the typed commands of the README.
	public class GameHost
	{
		public const float FrameTime = 1f / 60f;

		public static string RepositoryRoot()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && Directory.Exists(Path.Combine(d.FullName, "src")))
					return d.FullName;
			throw new DirectoryNotFoundException("Resources/ not found above " + AppContext.BaseDirectory);
		}

		// A new start: every object of an earlier start is gone and the game's static state is new,
		// as in a new process.
		public void Start(string dataFolder, int seed)
		{
			Engine.Reset();
			foreach (Type t in typeof(AppPrefController).Assembly.GetTypes())
				if (t.TypeInitializer != null && !t.ContainsGenericParameters) t.TypeInitializer.Invoke(null, null);
			TapjoyUnity.Tapjoy.ResetForTest();
			GoogleIAB.ResetForTest();
			Maio.ResetForTest();
			GoogleMobileAds.Api.RewardBasedVideoAd.ResetForTest();
			com.unity3d.player.UnityPlayer.currentActivity = new android.app.Activity();
			string root = RepositoryRoot();
			Application.persistentDataPath = Path.GetFullPath(dataFolder);
			Application.streamingAssetsPath = Path.Combine(root, "StreamingAssets");
			Resources.root = Path.Combine(root, "Resources");
			UnityEngine.Random.InitState(seed);
			Scenes.Define();
			SceneManager.LoadScene("title");
			Engine.Frame(FrameTime);
		}

		public void Execute(string line)
		{
			string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) return;
			string arg = words.Length > 1 ? words[1] : null;
			try
			{
				switch (words[0])
				{
					case "tap": Tap(string.Join(" ", words.Skip(1))); break;
					case "click": Input.mouseButton0Down = true; Engine.Frame(FrameTime); break;
					case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
					case "key": Input.keysHeld.Add((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); Engine.Frame(FrameTime); break;
					case "trigger": Trigger(words[1], words[2]); break;
					case "send": Send(line); break;
					case "drag": Drag(Number(words[1]), Number(words[2])); break;
					case "pinch": Pinch(Number(arg)); break;
					case "pause": Broadcast("OnApplicationPause", true); Engine.Frame(FrameTime); break;
					case "resume": Broadcast("OnApplicationPause", false); Engine.Frame(FrameTime); break;
					case "show": Console.Write(Display.Describe(string.Join(" ", words.Skip(1)))); break;
					case "scene": Console.WriteLine("scene: " + SceneManager.GetActiveScene().name); break;
					default: Console.WriteLine("unknown command: " + words[0]); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
			}
		}

		// NAME, or NAME#N: the Nth active object of that name (the rows a list makes from one prefab share theirs).
		public static GameObject Find(string name)
		{
			int hash = name.LastIndexOf('#'), n;
			if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out n)) return GameObject.Find(name);
			return Engine.AllObjects().Where(g => g.activeInHierarchy && g.name == name.Substring(0, hash)).Skip(n - 1).FirstOrDefault();
		}

		private static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public void Wait(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Engine.Frame(FrameTime);
		}

		// A tap as the engine and NGUI deliver it: the touch on the screen, then OnMouseDown,
		// OnMouseUp and OnClick on the object, refused while its collider is off or its widget hidden.
		private void Tap(string name)
		{
			GameObject go = Find(name);
			if (go == null) { Console.WriteLine("tap refused: no active object " + name); return; }
			Behaviour collider = (Behaviour)go.GetComponent<Collider>() ?? go.GetComponent<Collider2D>();
			if (collider == null || !collider.enabled) { Console.WriteLine("tap refused: the collider of " + name + " is off"); return; }
			UIWidget widget = go.GetComponent<UIWidget>();
			if (widget != null && !widget.enabled) { Console.WriteLine("tap refused: the widget of " + name + " is hidden"); return; }
			Input.mouseButton0Down = true;
			Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			foreach (string message in new[] { "OnMouseDown", "OnMouseUp", "OnClick" })
				go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			Engine.Frame(FrameTime);
		}

		// A native SDK's message (UnitySendMessage): METHOD on NAME, with the rest of the line as its argument.
		private void Send(string line)
		{
			string[] parts = line.Trim().Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries);
			GameObject go = Find(parts[1]);
			if (go == null) { Console.WriteLine("send refused: no object " + parts[1]); return; }
			go.SendMessage(parts[2], parts.Length > 3 ? parts[3].Trim() : null);
			Engine.Frame(FrameTime);
		}

		private void Trigger(string name, string otherName)
		{
			GameObject go = GameObject.Find(name), other = GameObject.Find(otherName);
			Collider2D collider = other == null ? null : other.GetComponent<Collider2D>();
			if (go == null || collider == null || !collider.enabled) { Console.WriteLine("no contact: " + name + " " + otherName); return; }
			go.SendMessage("OnTriggerEnter2D", collider, SendMessageOptions.DontRequireReceiver);
			Engine.Frame(FrameTime);
		}

		private void Drag(float dx, float dy)
		{
			Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
			Input.touchList.Add(new Touch { position = start, phase = TouchPhase.Began });
			Engine.Frame(FrameTime);
			Input.touchList.Add(new Touch { position = new Vector2(start.x + dx, start.y + dy), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved });
			Engine.Frame(FrameTime);
		}

		// Two fingers spreading (or closing) over ten frames until their distance is multiplied by factor.
		private void Pinch(float factor)
		{
			const int steps = 10;
			float distance = 200f;
			for (int i = 0; i <= steps; i++)
			{
				float d = distance * (float)Math.Pow(factor, i / (double)steps);
				TouchPhase phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved;
				Input.touchList.Add(new Touch { fingerId = 0, position = new Vector2(Screen.width / 2f - d / 2, Screen.height / 2f), phase = phase });
				Input.touchList.Add(new Touch { fingerId = 1, position = new Vector2(Screen.width / 2f + d / 2, Screen.height / 2f), phase = phase });
				Engine.Frame(FrameTime);
			}
		}

		private static void Broadcast(string message, object value)
		{
			foreach (GameObject go in Engine.AllObjects().Where(g => g.activeInHierarchy))
				go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
