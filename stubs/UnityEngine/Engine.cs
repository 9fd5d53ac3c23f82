// Stand-in for the Unity engine's player loop and its services: Time, Input, Screen, Application,
// PlayerPrefs, Resources and Debug. Engine is the host's part: it holds the scene, takes the
// input a player would give, runs frames and records what the game asked of the outside world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool loadingAsset;
		internal static int frame;
		internal static int? pendingLevel;
		internal static bool mouseWasHeld;

		// What the game asked of the outside world, in order: levels, URLs, sounds, draws, SDK calls.
		public static readonly List<string> log = new List<string>();
		// Builds the scene that Application.LoadLevel asks for.
		public static Action<int> sceneBuilder;
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 acceleration;

		public static void Record(string entry) => log.Add(entry);

		public static void Reset()
		{
			scene.Clear();
			destroyQueue.Clear();
			log.Clear();
			touches.Clear();
			keys.Clear();
			PlayerPrefs.ints.Clear();
			PlayerPrefs.strings.Clear();
			frame = 0;
			pendingLevel = null;
			sceneBuilder = null;
			mouseHeld = mouseWasHeld = false;
			mousePosition = acceleration = Vector3.zero;
			Time.timeScale = 1;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Screen.width = 800;
			Screen.height = 480;
			Application.platform = RuntimePlatform.WindowsEditor;
			Application.loadedLevel = 0;
			RenderSettings.fogDensity = 0;
		}

		// Calls a message method, private or public, as the engine does; null when there is none.
		internal static object Send(Component target, string method, params object[] args)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(i => i.Name == method && i.GetParameters().Length == args.Length);
				if (m == null)
					continue;
				try
				{
					return m.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			return null;
		}

		// Sends a message to every behaviour on the object, as GameObject.SendMessage does.
		public static void Message(GameObject target, string method, params object[] args)
		{
			// A message that no behaviour has is dropped silently; Unity's SendMessage logs an
			// error by default when nothing receives it.
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
				Send(b, method, args);
		}

		static List<MonoBehaviour> Live() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
			.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList();

		static void Each(List<MonoBehaviour> behaviours, string method)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Send(b, method);
		}

		// One frame of the player loop, dt seconds long before timeScale.
		public static void Frame(float dt = 0.02f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.mouseDown = mouseHeld && !mouseWasHeld;
			Input.mouseUp = !mouseHeld && mouseWasHeld;
			mouseWasHeld = mouseHeld;
			GUI.enabled = true;

			List<MonoBehaviour> behaviours = Live();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				// An IEnumerator Start only builds its iterator here, so its body never runs;
				// Unity runs such a Start as a coroutine.
				Send(b, "Start");
			}
			if (Time.timeScale > 0)
				Each(behaviours, "FixedUpdate");
			Each(behaviours, "Update");
			// Routines of an inactive object are skipped and resume once it is active again; Unity
			// stops coroutines when their object is deactivated.
			foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy))
				foreach (MonoBehaviour.Routine r in b.routines.ToList())
					if (r.frame < frame && r.resumeAt <= Time.time + 1e-4f)
						b.Step(r);
			foreach (Animation a in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Animation>())
				a.Advance();
			Each(behaviours, "LateUpdate");
			foreach (Camera c in Camera.allCameras)
				foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled))
					Send(b, "OnRenderImage", new RenderTexture(), new RenderTexture());
			// Sent once a frame; Unity calls OnGUI several times a frame, once for each GUI event
			// such as layout and repaint.
			Each(behaviours, "OnGUI");
			EndFrame();
		}

		static void EndFrame()
		{
			foreach (Object o in destroyQueue.ToList())
				Remove(o);
			destroyQueue.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
			keys.Clear();
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				foreach (GameObject g in scene.ToList())
					Remove(g);
				Application.loadedLevel = level;
				Time.timeSinceLevelLoad = 0;
				sceneBuilder?.Invoke(level);
			}
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove(c);
			if (o is GameObject g)
			{
				scene.Remove(g);
				foreach (Component part in g.components)
					part.destroyed = true;
				foreach (Transform child in g.transform.children.ToList())
					Remove(child.gameObject);
			}
		}

		// Host helpers: a click of mouse button 0 at a screen point, and a touch that begins.
		public static void Click(Vector3 screenPoint)
		{
			mousePosition = screenPoint;
			mouseHeld = true;
			Frame();
			mouseHeld = false;
			Frame();
		}

		public static void Touch(Vector2 position, TouchPhase phase) => touches.Add(new Touch { position = position, phase = phase });
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
		internal static float time;
	}

	public enum KeyCode { C = 99, R = 114, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool mouseDown, mouseUp;
		public static Vector3 mousePosition => Engine.mousePosition;
		public static Vector3 acceleration => Engine.acceleration;
		/// <summary>
		/// Buttons other than 0 always read as up here; Unity reports the right and middle buttons
		/// too.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
		public static int touchCount => Engine.touches.Count;
		public static Touch GetTouch(int index) => Engine.touches[index];
	}

	public enum ScreenOrientation { LandscapeLeft = 3, Landscape = 3 }

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static bool isEditor => platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor;
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			Engine.Record("LoadLevel " + index);
			Engine.pendingLevel = index;
		}

		/// <summary>
		/// Only recorded; Unity opens the URL in the system's browser or handler.
		/// </summary>
		public static void OpenURL(string url) => Engine.Record("OpenURL " + url);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static string GetString(string key) => strings.TryGetValue(key, out string v) ? v : "";
		/// <summary>
		/// Does nothing, and values live only in memory until Engine.Reset; Unity writes the prefs
		/// to disk.
		/// </summary>
		public static void Save() { }
	}

	// Loads from the Resources folder beside the build: .png textures (their size read from the
	// header), .wav sounds, .guiskin skins (the button background's width and height) and .prefab
	// objects (one component type name a line).
	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type type)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			Object asset = Path.GetExtension(file) switch
			{
				".png" => Texture2D.FromPng(File.ReadAllBytes(file)),
				".wav" => new AudioClip(),
				".guiskin" => GUISkin.FromText(File.ReadAllText(file)),
				".prefab" => Prefab(path, File.ReadAllLines(file)),
				_ => null
			};
			if (asset == null || !type.IsInstanceOfType(asset))
				return null;
			asset.name = Path.GetFileName(path);
			return asset;
		}

		static GameObject Prefab(string name, string[] componentTypes)
		{
			Engine.loadingAsset = true;
			try
			{
				GameObject g = new GameObject(name);
				foreach (string typeName in componentTypes.Where(l => l.Trim() != ""))
					g.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName.Trim())).First(t => t != null));
				return g;
			}
			finally
			{
				Engine.loadingAsset = false;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Engine.Record("Log " + message);
		}

		/// <summary>
		/// Draw nothing; Unity draws these lines in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
