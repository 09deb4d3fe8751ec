// Stands in for UnityEngine (Unity's engine): the player loop, scene loading and the host's handle on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static Action<string> BuildScene;
		public static int ScreenWidth = Setting("SCREEN_WIDTH", 1280), ScreenHeight = Setting("SCREEN_HEIGHT", 720);
		public static Dictionary<string, int> Layers = new Dictionary<string, int> { ["Default"] = 0 };
		public static bool QuitRequested;
		public static List<string> OpenedURLs = new List<string>();
		// exceptions thrown by messages and coroutines (logged and skipped, as Unity does)
		public static List<Exception> Errors = new List<Exception>();

		static int Setting(string env, int def) { return int.TryParse(Environment.GetEnvironmentVariable(env), out int v) ? v : def; }

		static string dataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "net.alritor.games.preview.wildsword");
		public static string PersistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; PlayerPrefs.Reload(); }
		}

		public static void LoadLevel(string name)
		{
			Application.pendingLevel = null;
			foreach (GameObject g in LiveObjects.Where(g => g.transform.parent_ == null)) Engine.DestroyNow(g);
			Engine.destroyQueue.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.level = name;
			Build(() => BuildScene?.Invoke(name));
		}

		public static void Build(Action build) { using (Engine.Building()) build(); }

		public static GameObject Prefab(GameObject go) { go.prefabRoot = true; return go; }

		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }

		public static void Reset()
		{
			foreach (GameObject g in Engine.objects) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			Engine.objects.Clear(); Engine.destroyQueue.Clear(); Engine.coroutines.Clear(); Engine.touched.Clear();
			Application.level = ""; Application.pendingLevel = null;
			Input.held.Clear(); Input.pressed.Clear(); Input.touchList = new Touch[0];
			Advertisements.Advertisement.Reset();
			GUI.clicked = GUI.typed = null;
			Time.timeScale = 1; Time.timeSinceLevelLoad = 0; Time.frameCount = 0;
			QuitRequested = false; OpenedURLs.Clear(); Errors.Clear();
			Physics.ignored = new bool[32, 32]; Physics.touching.Clear();
			AudioSource.Played.Clear(); AudioListener.volume = 1;
			PlayerPrefs.Reload();
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down && Input.held.Add(key)) Input.pressed.Add(key);
			if (!down) Input.held.Remove(key);
		}
		public static void Touch(Vector2 position)
		{
			Input.touchList = new[] { new Touch { position = position } };
		}
		public static void Untouch() { Input.touchList = new Touch[0]; }
		public static void ClickGUIButton(string text) { GUI.clicked = text; }
		public static void TypeGUIText(string text) { GUI.typed = text; }

		public static IEnumerable<GameObject> LiveObjects => Engine.objects.Where(g => g.Live).ToList();

		// "name" or the end of a path "parent/child"
		public static GameObject Find(string nameOrPath)
		{
			string[] parts = nameOrPath.Split('/');
			return LiveObjects.FirstOrDefault(g =>
			{
				if (!g.activeInHierarchy) return false;
				Transform t = g.transform;
				for (int i = parts.Length - 1; i >= 0; i--, t = t.parent_)
					if (t == null || t.name != parts[i]) return false;
				return true;
			});
		}
	}

	// the engine's core: object registry, messages, coroutines and the frame
	static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<GameObject> touched = new HashSet<GameObject>();
		static int building;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// a method by name, private and inherited ones included, the most derived declaration first
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null || c.destroyed) return;
			try
			{
				object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException x) { Log(x.InnerException); }
		}

		static void Log(Exception x) { EngineHost.Errors.Add(x); Console.Error.WriteLine(x); }

		class Scope : IDisposable
		{
			internal int start;
			public void Dispose() { if (--building == 0) Sweep(start); }
		}
		static int serial;
		internal static int Serial() { return ++serial; }
		internal static IDisposable Building() { return new Scope { start = building++ == 0 ? serial : int.MaxValue }; }

		// what a scene load does: Awake and OnEnable of every object made (or changed) while building, in creation order
		static void Sweep(int start)
		{
			var list = objects.Where(g => g.serial > start || touched.Contains(g)).ToList();
			touched.Clear();
			foreach (GameObject g in list) ActivateOne(g);
		}

		// bring one object's components in line with its state: Awake, OnEnable, OnDisable
		internal static void ActivateOne(GameObject g)
		{
			if (!g.Live) return;
			// While a Build scope is open, Awake and OnEnable wait until the outermost scope ends,
			// whereas Unity's Instantiate runs Awake at once for an active object.
			if (building > 0) { touched.Add(g); return; }
			bool active = g.activeInHierarchy;
			foreach (Component c in g.components.ToArray())
			{
				if (c.destroyed || g.destroyed) return;
				bool on = active && (!(c is Behaviour b) || b.enabled);
				if (active && !c.awoken) { c.awoken = true; Call(c, "Awake"); }
				if (on && !c.onEnabled && c.awoken) { c.onEnabled = true; Call(c, "OnEnable"); }
				else if (!on && c.onEnabled) { c.onEnabled = false; Call(c, "OnDisable"); }
			}
		}
		internal static void Activate(GameObject g) { foreach (Transform t in g.transform.Tree()) ActivateOne(t.gameObject); }

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				var tree = g.transform.Tree().ToList();
				foreach (Transform t in tree) foreach (Component c in t.gameObject.components.ToArray()) Kill(c);
				foreach (Transform t in tree) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
				g.transform.parent_?.children.Remove(g.transform);
			}
			else if (o is Component c && !(c is Transform)) { Kill(c); c.gameObject.components.Remove(c); }
			else o.destroyed = true;
			Physics.Drop();
		}
		static void Kill(Component c)
		{
			if (c.onEnabled) { c.onEnabled = false; Call(c, "OnDisable"); }
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
		}

		internal static void Resume(Coroutine co)
		{
			co.frame = Time.frameCount;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception x) { Log(x); break; }
				if (!more) { co.stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.waitFor = top.Current;
				return;
			}
			co.done = true;
		}

		static void Each(string message, bool started)
		{
			foreach (GameObject g in objects.Where(g => g.Live && g.activeInHierarchy).ToList())
				foreach (Component c in g.components.ToArray())
					if (c is Behaviour b && b.enabled && c.started == started && !c.destroyed && g.activeInHierarchy)
					{
						if (!started) c.started = true;
						Call(c, message);
					}
		}

		internal static void Frame()
		{
			Time.frameCount++;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Each("Start", false);
			Physics.Step();
			Each("Update", true);
			foreach (Coroutine co in coroutines.ToList())
			{
				if (!co.done && (!co.owner || !co.owner.gameObject.activeInHierarchy)) co.done = true;
				if (co.done || co.frame == Time.frameCount || co.waitFor is Coroutine c && !c.done) continue;
				(co.waitFor as WWW)?.Wait();
				Resume(co);
			}
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate", true);
			Each("OnGUI", true);
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			Input.pressed.Clear();
			if (Application.pendingLevel != null) EngineHost.LoadLevel(Application.pendingLevel);
		}
	}
}
