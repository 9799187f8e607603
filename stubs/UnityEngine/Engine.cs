// Stand-in for the Unity engine's player: the host registers its scenes and runs frames of 0.02 s here; the scripts' messages go out by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static int pendingLevel = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static List<GUIItem> drawing = new List<GUIItem>();
		internal static bool building;

		// What the last frame drew, a click for the next frame (GUI pixels, y from the top), and whether the game quit
		public static List<GUIItem> screen = new List<GUIItem>();
		public static Vector2? click;
		public static bool quit;

		public static void AddScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		// A new run from the given scene
		public static void Start(int index)
		{
			foreach (GameObject o in objects) o.kept = false;
			started.Clear();
			Input.fingers.Clear();
			PlayerPrefs.values = null;
			Time.timeScale = 1;
			screen = new List<GUIItem>();
			click = null;
			quit = false;
			Load(index);
		}

		// The host's prefab: out of the scene until instantiated
		public static GameObject Prefab(GameObject root)
		{
			objects.RemoveAll(o => o.root == root);
			return root;
		}

		public static void Frame()
		{
			drawing = new List<GUIItem>();
			// Start, before the first frame of each behaviour and of what those Starts create
			List<MonoBehaviour> fresh;
			while ((fresh = Live().Where(b => !started.Contains(b)).ToList()).Count > 0)
			{
				foreach (MonoBehaviour b in fresh)
				{
					started.Add(b);
					Send(b, "Start");
				}
			}
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it as
				// many times as fixed steps have elapsed.
				SendAll("FixedUpdate");
				foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
					foreach (WheelCollider wheel in o.GetComponents<WheelCollider>()) wheel.Step();
			}
			SendAll("Update");
			SendAll("LateUpdate");
			foreach (MonoBehaviour b in Live().Where(started.Contains).ToList())
			{
				GUI.matrix = new Matrix4x4();
				// OnGUI is sent once per frame here, unlike Unity, which sends it once for each
				// GUI event.
				Send(b, "OnGUI");
			}
			screen = drawing;
			click = null;
			Input.NextFrame();
			foreach (GameObject o in objects)
				foreach (AudioSource a in o.GetComponents<AudioSource>()) a.framesLeft = Math.Max(0, a.framesLeft - 1);
			objects.RemoveAll(o => o.GetComponents<AudioSource>().Any(a => a.oneShot && !a.isPlaying));
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		// The physics reports that two objects met
		public static void Contact(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca.isTrigger || cb.isTrigger)
			{
				SendTo(a, "OnTriggerEnter", cb);
				SendTo(b, "OnTriggerEnter", ca);
			}
			else
			{
				SendTo(a, "OnCollisionEnter", new Collision { gameObject = b });
				SendTo(b, "OnCollisionEnter", new Collision { gameObject = a });
			}
		}

		internal static void LoadLevel(int index)
		{
			pendingLevel = index;
		}

		internal static int IndexOf(string name)
		{
			return scenes.First(s => s.Value.Key == name).Key;
		}

		internal static void Awake(IEnumerable<Component> components)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy)) Send(b, "Awake");
		}

		static void Load(int index)
		{
			pendingLevel = -1;
			foreach (GameObject o in objects.Where(o => !o.root.kept).ToList())
			{
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
				objects.Remove(o);
			}
			Application.loadedLevelName = scenes[index].Key;
			Console.WriteLine("load scene " + index + " " + scenes[index].Key);
			int first = objects.Count;
			building = true;
			scenes[index].Value();
			building = false;
			Awake(objects.Skip(first).SelectMany(o => o.components).ToList());
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>());
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour b in Live().Where(started.Contains).ToList())
				if (b.gameObject.activeInHierarchy) Send(b, message);
		}

		static void SendTo(GameObject o, string message, object arg)
		{
			if (o.activeInHierarchy)
				foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>()) Send(b, message, arg);
		}

		// Found by name at any access level
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame
		public static void LoadLevel(int index)
		{
			Engine.LoadLevel(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(Engine.IndexOf(name));
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// A fixed 0.02 s scaled by timeScale, unlike Unity, where deltaTime is the measured time
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen
	{
		public static int sleepTimeout;

		/// <summary>
		/// A fixed 1280 by 720, unlike Unity, which reports the actual screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Kept as key=value lines in the file that PLAYERPREFS names, else playerprefs.txt in the current folder
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values;

		static string path
		{
			get { string p = Environment.GetEnvironmentVariable("PLAYERPREFS"); return string.IsNullOrEmpty(p) ? "playerprefs.txt" : p; }
		}

		static Dictionary<string, int> saved
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
						foreach (string[] kv in File.ReadAllLines(path).Select(l => l.Split('=')).Where(kv => kv.Length == 2)) values[kv[0]] = int.Parse(kv[1]);
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			saved.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
			// Each SetInt rewrites the whole file at once, unlike Unity, which writes prefs to
			// disk on Save or on quit.
			File.WriteAllLines(path, saved.Select(kv => kv.Key + "=" + kv.Value));
		}
	}
}
