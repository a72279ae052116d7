// The host's part, which Unity plays on a phone: starts the game on the engine stand-in by loading
// Scene_Splash, then plays one command a line from standard input, or from the file named as the
// first argument, logging what the game does. Saved preferences live in playerprefs.txt in the
// working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	const float Frame = 1 / 60f;
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static void Main (string[] args)
	{
		Engine.Echo = Console.WriteLine;
		Launch("playerprefs.txt");
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		for (string line; !Engine.QuitRequested && (line = input.ReadLine()) != null;)
			foreach (string output in Run(line))
				Console.WriteLine(output);
	}

	// Starts the game as a phone does: a new launch, with the preferences kept in the given file.
	public static void Launch (string prefsFile)
	{
		Engine.Reset();
		Engine.UsePrefsFile(prefsFile);
		Engine.SceneIndex = Scenes.Index;
		Engine.SceneName = Scenes.Name;
		Engine.BuildScene = Scenes.Build;
		Engine.Load("Scene_Splash");
	}

	// Plays one command; returns what it prints besides the log.
	public static List<string> Run (string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return new List<string>();
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, Invariant, out float f) ? f : 0).ToArray();
		switch (w[0])
		{
			case "wait": Wait(n[0]); break;
			case "click": Press(n[0], n[1], n[0], n[1], 0, false); break;
			case "drag": Press(n[0], n[1], n[2], n[3], 0.5f, false); break;
			case "tap": Press(n[0], n[1], n[0], n[1], 0, true); break;
			case "swipe": Press(n[0], n[1], n[2], n[3], 0.5f, true); break;
			case "key":
				Engine.Key(Enum.Parse<KeyCode>(w[1]), true);
				Step();
				Engine.Key(Enum.Parse<KeyCode>(w[1]), false);
				break;
			case "send": GameObject.Find(w[1]).SendMessage(w[2], w.Length > 3 ? Argument(w[3]) : null, SendMessageOptions.RequireReceiver); break;
			case "offline": iPhoneSettings.internetReachability = iPhoneNetworkReachability.NotReachable; break;
			case "online": iPhoneSettings.internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork; break;
			case "level":
				PlayerPrefs.SetInt(GameDataManger.KEY_CURRENT_LEVEL, (int)n[0]);
				Engine.Load("Level");
				break;
			case "scene": Engine.Load(w[1]); break;
			case "prefs": return Prefs();
			case "look": return Look();
			default: return new List<string> { "unknown command: " + line };
		}
		return new List<string>();
	}

	static object Argument (string s)
	{
		if (bool.TryParse(s, out bool b)) return b;
		if (int.TryParse(s, out int i)) return i;
		return s;
	}

	static void Step ()
	{
		Engine.Frame(Frame);
	}

	public static void Wait (float seconds)
	{
		for (int i = (int)Math.Round(seconds / Frame); i > 0 && !Engine.QuitRequested; i--)
			Step();
	}

	// Press at one point (pixels from the top left), move to the other over a time, hold as long,
	// release there: by mouse, or by touch.
	static void Press (float x1, float y1, float x2, float y2, float seconds, bool touch)
	{
		int moves = (int)Math.Round(seconds / Frame);
		for (int i = 0; i <= 2 * moves + 1; i++)
		{
			float t = moves == 0 ? 1 : Math.Min(1, i / (float)moves);
			Point(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t, i <= 2 * moves, touch);
			Step();
		}
	}

	static void Point (float x, float y, bool down, bool touch)
	{
		if (touch) Engine.Touch(x, Screen.height - y, down);
		else Engine.Mouse(x, Screen.height - y, down);
	}

	// The saved preferences; a string that holds a PlayerPrefsX int array shows it decoded too.
	public static List<string> Prefs ()
	{
		var lines = new List<string>();
		foreach (string line in Engine.PrefsLines())
		{
			string[] part = line.Split('\t', 3);
			string shown = part[1] + " = " + part[2];
			if (part[0] == "string" && IsIntArray(part[2]))
				shown += " " + string.Join(",", PlayerPrefsX.GetIntArray(part[1]));
			lines.Add(shown);
		}
		return lines;
	}

	static bool IsIntArray (string s)
	{
		try
		{
			byte[] bytes = Convert.FromBase64String(s);
			return bytes.Length % 4 == 1 && bytes[0] == (byte)ArrayType.Int32;
		}
		catch (FormatException) { return false; }
	}

	// The last frame's screen: the GUI drawn, then each visible object with its texture and offset,
	// and the texts.
	public static List<string> Look ()
	{
		var lines = Engine.Drawn.Select(d => "gui " + d).ToList();
		foreach (GameObject go in Engine.Live())
		{
			Renderer r = go.renderer;
			var text = (TextMesh)go.GetComponent(typeof(TextMesh));
			if (r && r.enabled)
			{
				Material m = r.material;
				lines.Add("object " + go.name + " at " + go.transform.position
					+ (m.mainTexture ? " texture " + m.mainTexture.name + " offset " + m.mainTextureOffset : string.Empty)
					+ (text ? " text \"" + (text.text ?? string.Empty).Replace("\n", "\\n") + "\"" : string.Empty));
			}
			if (go.guiText && go.guiText.enabled)
				lines.Add("guitext " + go.name + " \"" + go.guiText.text + "\"");
		}
		return lines;
	}
}
