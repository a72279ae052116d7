// Stand-in for UnityEngine's static services (Unity 4): Application, Screen, Time, PlayerPrefs,
// Input, Debug, RenderSettings, iPhoneSettings, WaitForSeconds and the small enums and attributes
// the game names. The host sets input, the screen and the network state; scene loads, quitting,
// opened URLs and log messages reach the host through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		static int frameRate;
		public static int targetFrameRate { get { return frameRate; } set { frameRate = value; Engine.Write("target frame rate " + value); } }
		// The load happens at the end of the frame.
		public static void LoadLevel (string name) { Engine.RequestLoad(name); }
		public static void LoadLevel (int index) { Engine.RequestLoad(index); }
		public static void Quit () { Engine.Quit(); }
		public static void OpenURL (string url) { Engine.Write("open URL " + url); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public static class Time
	{
		// Time, deltaTime and smoothDeltaTime are scaled by timeScale; at 0 nothing advances.
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		// One line a key: its kind, name and value, tab-separated.
		internal static void Open (string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t', 3);
				values[part[1]] = part[0] == "int" ? (object)int.Parse(part[2]) : part[2];
			}
		}

		internal static IEnumerable<string> Lines ()
		{
			return values.Select(v => (v.Value is int ? "int" : "string") + "\t" + v.Key + "\t" + v.Value);
		}

		static void Save ()
		{
			if (file != null) File.WriteAllLines(file, Lines());
		}

		// A missing key reads as the default: 0, or an empty string.
		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString (string key) { return values.TryGetValue(key, out object v) && v is string s ? s : string.Empty; }
		public static void SetInt (string key, int value) { values[key] = value; Save(); }
		public static void SetString (string key, string value) { values[key] = value; Save(); }
		public static void DeleteAll () { values.Clear(); Save(); }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, wasHeld, touching, wasTouching;
		internal static Vector2 touchAt, touchWas;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static void Reset ()
		{
			mouse = Vector3.zero;
			held = wasHeld = touching = wasTouching = false;
			keys.Clear();
		}

		internal static void EndFrame ()
		{
			wasHeld = held;
			wasTouching = touching;
			touchWas = touchAt;
		}

		// While a touch lasts, including its last frame, the mouse position follows it.
		public static Vector3 mousePosition { get { return touchCount == 1 ? (Vector3)touchAt : mouse; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touching || wasTouching ? 1 : 0; } }

		public static Touch GetTouch (int index)
		{
			TouchPhase phase = !touching ? TouchPhase.Ended : !wasTouching ? TouchPhase.Began
				: touchAt.x != touchWas.x || touchAt.y != touchWas.y ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { position = touchAt, phase = phase };
		}

		// A GUI button takes a mouse press and release, or the start and end of a touch.
		internal static bool press { get { return GetMouseButtonDown(0) || (touching && !wasTouching); } }
		internal static bool click { get { return GetMouseButtonUp(0) || (wasTouching && !touching); } }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Write("log " + message); }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public enum iPhoneNetworkReachability { NotReachable, ReachableViaWiFiNetwork }

	public static class iPhoneSettings
	{
		public static iPhoneNetworkReachability internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum ScaleMode { StretchToFill }

	public enum ForceMode { Force }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
