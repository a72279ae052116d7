using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's scenes and input, as a phone would.
static class Game
{
	public const string Sku = "org.game.golfsmashing.inapp_removeads_unlockenvironments";
	// Drags from the player: a flat shot reaches the lower target, a steep one the upper, a weak one
	// falls short, and one to the right shoots nothing.
	public const string Flat = "drag 480 620 0 720", Steep = "drag 480 620 0 800", Weak = "drag 480 620 320 620", Right = "drag 480 620 700 620";
	static Dictionary<FieldInfo, object> fresh;

	// A new launch: the game's static fields as in a new process, then the example's start.
	public static void Launch (string prefsFile = null)
	{
		if (fresh == null)
		{
			fresh = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GameLogicController).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) fresh[f] = f.GetValue(null);
			}
		}
		foreach (var field in fresh) field.Key.SetValue(null, field.Value);
		Host.Launch(prefsFile);
	}

	public static void Play (params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	// From a new launch to the home screen.
	public static void Home ()
	{
		Launch();
		Play("wait 2.5");
	}

	// From the home screen into a level of an environment (2 and 3 after the store reports a
	// completed purchase), with the first-play tutorial finished unless asked to leave it.
	public static void Level (int level = 1, int environment = 1, bool tutorial = false)
	{
		Home();
		if (environment > 1) SmartIAP.Instance().ReportPurchaseCompleted(Sku);
		Play("click 640 400", "wait 0.1", "click " + (environment * 400 - 200) + " 400", "level " + level);
		if (!tutorial) Play("click 1230 750", "click 1230 750", "click 1230 750", "click 1230 750", "wait 1.5");
	}

	// Runs frames until the condition holds, for at most the given seconds; whether it came to hold.
	public static bool Until (Func<bool> condition, float seconds = 5)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) Host.Wait(1 / 60f);
		return condition();
	}

	// Smashes both targets, then waits for the result screen to slide in.
	public static void Clear ()
	{
		Play(Flat, "wait 3", Steep);
		Assert.True(Until(() => Logged(ResultShown), 6));
		Play("wait 1.1");
	}

	public const string ResultShown = "animation Anim_ResultScreen on ResultMenu from 0 at speed 1";

	public static bool Logged (string line) { return Engine.Log.Contains(line); }
	public static int Count (string line) { return Engine.Log.Count(l => l == line); }
	public static bool Shows (string part) { return Host.Look().Any(l => l.Contains(part)); }
	public static string Scene { get { return Engine.Log.LastOrDefault(l => l.StartsWith("scene ")); } }
	public static GameObject Find (string name) { return GameObject.Find(name); }
}
