// Not part of Unity: the host's entry to the engine stand-in. The host (the example program, or a
// test) registers how scenes are built, loads one and runs frames; the stand-in keeps the objects
// of the loaded scene, runs their messages in Unity's order, their coroutines, deferred
// destruction and scene loads, and writes what the game does to a log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> Echo;                 // each log line, as it is written
		public static readonly List<string> Log = new List<string>();
		public static Func<string, int> SceneIndex;        // a scene's build index
		public static Func<int, string> SceneName;         // the scene at a build index
		public static Action<string> BuildScene;           // makes a scene's objects
		public static bool QuitRequested { get; private set; }

		sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public double wakeAt; public int frame; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> waking = new List<Component>();
		static readonly List<Object> dying = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static object pendingLoad;
		static int frame;
		static double fixedLeft;
		internal static double now;

		public static void Write (string line)
		{
			Log.Add(line);
			if (Echo != null) Echo(line);
		}

		internal static void Quit ()
		{
			QuitRequested = true;
			Write("quit");
		}

		// Starts afresh, as a new launch of the game: no objects, time 0, preferences unloaded, the
		// billing and sharing plug-ins as new.
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			waking.Clear(); dying.Clear(); routines.Clear(); Log.Clear();
			now = 0; frame = 0; fixedLeft = 0; pendingLoad = null; QuitRequested = false;
			Time.timeScale = 1; Time.deltaTime = 0;
			Application.loadedLevel = 0;
			Screen.width = 1280; Screen.height = 800;
			iPhoneSettings.internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			Input.Reset(); GUI.Reset(); Physics.Reset(); PlayerPrefs.Open(null);
			SmartIAP.Reset(); UniShare.SocialPlatform.Reset();
		}

		// Input for the next frame: the mouse (pixels, origin bottom-left), one touch, a key.
		public static void Mouse (float x, float y, bool held)
		{
			Input.mouse = new Vector3(x, y, 0);
			Input.held = held;
		}

		public static void Touch (float x, float y, bool down)
		{
			Input.touchAt = new Vector2(x, y);
			Input.touching = down;
		}

		public static void Key (KeyCode key, bool down)
		{
			if (down) Input.keys.Add(key); else Input.keys.Remove(key);
		}

		// Loads preferences from a file, and keeps them there; null keeps them in memory only.
		public static void UsePrefsFile (string path) { PlayerPrefs.Open(path); }

		// The saved preferences, a line each: kind, key and value, tab-separated.
		public static List<string> PrefsLines () { return new List<string>(PlayerPrefs.Lines()); }

		// Objects of the loaded scene and survivors of scene loads that are active, in creation order.
		public static List<GameObject> Live () { return objects.FindAll(g => g.active); }

		// What the GUI drew in the last frame.
		public static List<GUI.Drawn> Drawn { get { return GUI.drawn; } }

		// Takes an object tree out of the scene: it stays a prefab that Instantiate copies.
		public static void Prefab (GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
		}

		internal static void Register (GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		// Awake and OnEnable; while a scene is being built, once all its objects exist.
		internal static void Wake (Component c)
		{
			if (building) { waking.Add(c); return; }
			var b = c as MonoBehaviour;
			if (b == null || b.awake || !c.gameObject.inScene || !c.gameObject.active) return;
			b.awake = true;
			Call(b, "Awake", null);
			if (b.enabled) Call(b, "OnEnable", null);
		}

		static MethodInfo Method (Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == name);
				methods[(type, name)] = m;
			}
			return m;
		}

		// Calls a message on one behaviour, public or not; one that returns IEnumerator runs as a
		// coroutine. An exception is logged, as Unity does, and the game goes on.
		internal static bool Call (MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
				args = new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				if (m.Invoke(b, args) is IEnumerator routine) StartRoutine(b, routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, b, name); }
			return true;
		}

		static void Report (Exception e, MonoBehaviour b, string where)
		{
			string at = e.StackTrace == null ? string.Empty : e.StackTrace.Split('\n')[0].Trim();
			Write("exception in " + b.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message + " " + at);
		}

		internal static bool Message (GameObject go, string name, object arg)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && b) found |= Call(b, name, arg);
			return found;
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		// Runs a coroutine to its next yield; false once it has ended. WaitForSeconds waits in
		// scaled time; anything else waits for the next frame.
		static bool Step (Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e) { Report(e, r.owner, "coroutine"); return false; }
			var wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.wakeAt = now + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static void RunRoutines ()
		{
			foreach (Routine r in routines.ToArray())
				if (!r.owner || !r.owner.gameObject.active) routines.Remove(r);
				else if (r.frame < frame && now >= r.wakeAt - 1e-6 && !Step(r)) routines.Remove(r);
		}

		internal static void Destroy (Object o)
		{
			if (o) dying.Add(o);
		}

		static void FlushDestroyed ()
		{
			while (dying.Count > 0)
			{
				Object o = dying[0];
				dying.RemoveAt(0);
				if (o is GameObject go) Remove(go);
				else if (o) { ((Component)o).gameObject.components.Remove((Component)o); Dispose((Component)o); }
			}
		}

		static void Remove (GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			go.transform.parent = null;
			foreach (Component c in go.components) Dispose(c);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Dispose (Component c)
		{
			if (c is MonoBehaviour b && b.awake && b.enabled && !b.destroyed) Call(b, "OnDisable", null);
			c.destroyed = true;
		}

		internal static void RequestLoad (object level) { pendingLoad = level; }

		// Loads a scene now: every object but the survivors of scene loads goes, the host builds the
		// new one, then its objects wake.
		public static void Load (object level)
		{
			string name = level as string ?? SceneName((int)level);
			foreach (GameObject go in objects.ToArray())
			{
				Transform root = go.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.survivesLoad) Remove(go);
			}
			Application.loadedLevel = SceneIndex(name);
			Write("scene " + name);
			building = true;
			try { BuildScene(name); }
			finally { building = false; }
			Component[] built = waking.ToArray();
			waking.Clear();
			foreach (Component c in built) Wake(c);
			FlushDestroyed();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components)
					if (c is MonoBehaviour b && b.awake && b.enabled && !b.destroyed) list.Add(b);
			return list;
		}

		static void Broadcast (string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.active)
				{
					if (message == "OnGUI") GUI.BeginCall();
					Call(b, message, null);
				}
		}

		// Start runs before a behaviour's first Update, also for objects made by another's Start.
		static void RunStarts ()
		{
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour b in Behaviours())
					if (!b.started) { b.started = again = true; Call(b, "Start", null); }
			}
		}

		// One frame of the given length in seconds: Start, FixedUpdate in 0.02 s steps of scaled time
		// with physics, Update, coroutines, animations, LateUpdate, OnGUI, then destruction and a pending load.
		public static void Frame (float seconds)
		{
			frame++;
			float delta = seconds * Time.timeScale;
			now += delta;
			GUI.drawn.Clear();
			RunStarts();
			fixedLeft += delta;
			while (fixedLeft >= 0.02 - 1e-9)
			{
				fixedLeft -= 0.02;
				Time.deltaTime = 0.02f;
				Broadcast("FixedUpdate");
				Physics.Step();
			}
			Time.deltaTime = delta;
			Broadcast("Update");
			RunRoutines();
			foreach (GameObject go in Live())
				if (go.animation) go.animation.Advance(delta);
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			Broadcast("OnGUI");
			FlushDestroyed();
			if (pendingLoad != null)
			{
				object level = pendingLoad;
				pendingLoad = null;
				Load(level);
			}
			Input.EndFrame();
		}
	}
}
