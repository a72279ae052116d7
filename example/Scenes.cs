// The scenes, as Unity's editor would hold them: each has only the objects, tags, names and
// inspector fields that the game's scripts look up, with blank placeholder textures, styles and
// clips named after their fields. The build order gives Application.loadedLevel; the one level
// layout stands at a build index of its own for every level of every environment.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Build indices and scene contents for the engine: Index and Name convert between a scene name and
/// its build index, and Build fills a freshly loaded scene with the objects that scene's scripts
/// look up.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The position in this array is the build index, so Scene_Splash is 0 and Scene_Loading is 4;
	/// a name not listed here gets -1 from Index.
	/// </summary>
	static readonly string[] Order = { "Scene_Splash", "Scene_Home", "Scene_EnvironmentSelect", "Scene_LevelSelect", "Scene_Loading" };
	const int FirstLevel = 5;

	public static int Index (string name)
	{
		if (name != "Level") return Array.IndexOf(Order, name);
		// Levels run 15 to an environment from index 5: environment 2, level 3 gives 5 + 1 * 15 +
		// 3 - 1 = 22.
		return FirstLevel + (PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER) - 1) * 15 + PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL) - 1;
	}

	/// <summary>
	/// Every index from FirstLevel up maps back to the one shared layout, "Level"; Index is what
	/// tells the levels apart.
	/// </summary>
	public static string Name (int index) { return index >= FirstLevel ? "Level" : Order[index]; }

	public static void Build (string name)
	{
		switch (name)
		{
			case "Scene_Splash": Splash(); break;
			case "Scene_Home": Home(); break;
			case "Scene_EnvironmentSelect": EnvironmentSelect(); break;
			case "Level": Level(); break;
			// Scene_LevelSelect and Scene_LevelLoading both end here, so loading them leaves an
			// empty scene and a log line.
			default: Engine.Write(name + " has no script in this code: the scene is empty"); break;
		}
	}

	static GameObject Make (string name, string tag, float x, float y, float z, GameObject parent)
	{
		var go = new GameObject(name) { tag = tag };
		// The parent is set before localPosition, so x, y and z are offsets from the parent.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0) { return Make(name, tag, x, y, z, null); }

	/// <summary>
	/// A 1×1 texture that carries only a name; Look prints that name.
	/// </summary>
	static Texture2D Texture (string name) { return new Texture2D(1, 1) { name = name }; }

	/// <summary>
	/// With a null texture the renderer still counts as visible, so Look lists the object and any
	/// TextMesh text without a texture part; enabled false keeps a part hidden until the game shows
	/// it.
	/// </summary>
	static Renderer Show (GameObject go, string texture, bool enabled = true)
	{
		var r = go.AddComponent<Renderer>();
		r.material.mainTexture = texture == null ? null : Texture(texture);
		r.enabled = enabled;
		return r;
	}

	static BoxCollider Solid (GameObject go, float width, float height)
	{
		var c = go.AddComponent<BoxCollider>();
		// Depth is always 1, because the physics and ray tests use only x and y.
		c.size = new Vector3(width, height, 1);
		return c;
	}

	static Rigidbody Body (GameObject go, bool gravity)
	{
		var b = go.AddComponent<Rigidbody>();
		// A body without gravity does not fall, but it still moves by its velocity and still lets
		// its collider take part in collisions.
		b.useGravity = gravity;
		return b;
	}

	static AudioSource Source (GameObject go, string clip)
	{
		var s = go.AddComponent<AudioSource>();
		s.clip = new AudioClip { name = clip };
		return s;
	}

	// Blank placeholders, named after their fields, for every texture, clip and style the
	// inspector leaves empty; arrays get the given number of entries.
	static T Fill<T> (T component, int arrays = 4) where T : Component
	{
		// Only public instance fields of T are scanned; a field whose type is, or is an array of,
		// Texture (or a subclass), AudioClip or GUIStyle gets a placeholder, and any other field
		// is skipped.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = f.FieldType, element = type.IsArray ? type.GetElementType() : type;
			Func<string, object> make = null;
			if (typeof(Texture).IsAssignableFrom(element)) make = n => Texture(n);
			else if (element == typeof(AudioClip)) make = n => new AudioClip { name = n };
			else if (element == typeof(GUIStyle)) make = n => new GUIStyle { name = n };
			// A value that is already set is kept.
			if (make == null || f.GetValue(component) != null) continue;
			if (!type.IsArray) { f.SetValue(component, make(f.Name)); continue; }
			Array items = Array.CreateInstance(element, arrays);
			// Entries are named after the field plus an index: with arrays 5, a field named
			// "icons" gets "icons0" to "icons4".
			for (int i = 0; i < arrays; i++) items.SetValue(make(f.Name + i), i);
			f.SetValue(component, items);
		}
		return component;
	}

	// The music object and the sound object, which live on from scene to scene.
	static AudioSource Music ()
	{
		// The music object is tagged "musicsource" and holds BgMusic, a source with clip "music",
		// and SoundManager; the source is returned so HomeManager can be given it.
		GameObject music = Make("Music", "musicsource");
		music.AddComponent<BgMusic>();
		AudioSource source = Source(music, "music");
		music.AddComponent<SoundManager>();
		return source;
	}

	static AudioSource Sound ()
	{
		// The sound object is tagged "soundsource" and holds Sfx and a source whose clip is
		// "click".
		GameObject sound = Make("Sound", "soundsource");
		sound.AddComponent<Sfx>();
		return Source(sound, "click");
	}

	static void Camera ()
	{
		// At z -10 the camera's rays start at z -10, so Raycast reaches every collider whose z is
		// -10 or more.
		Make("Main Camera", "MainCamera", 0, 0, -10).AddComponent<Camera>();
	}

	static void Splash ()
	{
		GameObject splash = Make("Splash");
		Fill(splash.AddComponent<SplashScreenLevel>());
		splash.AddComponent<EnvironmentManager>();
		Make("SmartIAP").AddComponent<SmartIAPListener>();
		Make("InappDetails", "inapppricedetails").AddComponent<InappDetails>();
	}

	static void Home ()
	{
		Camera();
		GameObject play = Make("PlayButton", "play_button");
		Show(play, "playButton");
		// The collider lets a click ray through the button's centre hit it.
		Solid(play, 1, 1);
		GameObject share = Make("SocialNetworkManager");
		ShareMeUnishare sharing = Fill(share.AddComponent<ShareMeUnishare>());
		GameObject status = Make("StatusText", "Untagged", 0, -3.5f, 0);
		// Renderer without a texture, so Look prints the share status text.
		Show(status, null);
		sharing.displayStatusText = status.AddComponent<TextMesh>();
		GameObject home = Make("HomeManager");
		HomeManager manager = Fill(home.AddComponent<HomeManager>(), 5);
		manager.playButton = play;
		manager.musicAudioSource = Music();
		manager.soundAudioSource = Sound();
		manager.socialNetworkManager = share;
		// The field name abmob is used as it stands; the object tagged "admob" only needs to take
		// hide.
		manager.abmob = Make("AdMob", "admob");
		manager.abmob.AddComponent<AdStandIn>();
	}

	static void EnvironmentSelect ()
	{
		Fill(Make("EnvironmentSelection").AddComponent<EnvironmentSelection>(), 3);
		Sound();
		Make("AdMob", "admob").AddComponent<AdStandIn>();
	}

	// Props named as Ball_SoundManager expects them in each environment.
	static readonly string[][] PropNames =
	{
		new[] { "Prefab_RemoteCar1", "Prefab_Dustbin", "Prefab_GolfKart1", "Prefab_GolfKart2", "Prefab_Hat", "Prefab_Rock", "Prefab_Rock2", "Prefab_Rock3" },
		new[] { "PrefabRubberDuck", "PrefabTube", "PrefabBall", "PrefabBoat", "PrefabFrog", "PrefabBasketball", "PrefabFlowerPot", "PrefabPlate" },
		new[] { "Prefab_RepairingCar", "Prefab_Tyre", "Prefab_CarBattery", "Prefab_Sofa", "Prefab_ToolBox", "Prefab_GasCylinder", "Prefab_OilTin", "Prefab_NOS" },
	};

	static GameObject Prop (string name, float x, float y, float angle = 0)
	{
		GameObject prop = Make(name, "Untagged", x, y, 0);
		prop.transform.rotation = Quaternion.Euler(0, 0, angle);
		Show(prop, name);
		Solid(prop, 0.6f, 0.6f);
		return prop;
	}

	static T Mover<T> (string name, float x, float y, float angle, float speed, float range) where T : MonoBehaviour
	{
		T mover = Prop(name, x, y, angle).AddComponent<T>();
		foreach (string field in new[] { "speed", "shootUpForce", "rotationSpeed" })
			if (typeof(T).GetField(field) != null) typeof(T).GetField(field).SetValue(mover, speed);
		foreach (string field in new[] { "maxDist", "maxHeight" })
			if (typeof(T).GetField(field) != null) typeof(T).GetField(field).SetValue(mover, range);
		return mover;
	}

	static void Level ()
	{
		int environment = PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER);
		// Environment 1 uses the first name set, 2 the second, 3 the third and 4 the first again;
		// 0 or lower also falls to the first.
		string[] names = PropNames[Math.Max(0, environment - 1) % 3];
		Camera();
		Music();
		Sound();
		Show(Make("Background", "unpaused", 0, 0, 5), "background");
		Show(Make("MockGolfBall", "mockGolfBall", -1.4f, -2.2f, -1), "mockGolfBall");
		Show(Make("TargetIndicator", "targetindicator", 0, 0, -3.5f), "targetIndicator").gameObject.AddComponent<TargetInspector>();
		GameObject ground = Make("Ground", "ground", 0, -4.6f, 0);
		Solid(ground, 40, 1);

		// The result and pause menu slides down from above the screen.
		GameObject menu = Make("ResultMenu", "Untagged", 0, 10, -5);
		// Collider.extent uses lossyScale, so a button box of 0.12 by 0.08 becomes 1.2 by 0.8
		// world units.
		menu.transform.localScale = new Vector3(10, 10, 1);
		// The first clip added is the one Play runs, moving the menu from y 10 to y 0 in one
		// second.
		var slide = new AnimationClip { name = "Anim_ResultScreen", length = 1, from = new Vector3(0, 10, -5), to = new Vector3(0, 0, -5) };
		menu.AddComponent<Animation>().AddClip(slide, slide.name);
		Show(Make("Panel", "paused", 0, 0, 0.05f, menu), "pauseBGTexture", false);
		Show(Make("Heading", "Untagged", 0, 0.25f, 0, menu), "heading");
		Show(Make("TimeOut", "Untagged", 0, 0.15f, 0, menu), "timeOut", false);
		Show(Make("YourScore", "yourscore", 0, 0.1f, 0, menu), null).gameObject.AddComponent<TextMesh>();
		Show(Make("HighScore", "highscore", 0, 0.03f, 0, menu), null).gameObject.AddComponent<TextMesh>();
		Show(Make("NewHighScore", "newhighscorebadge", 0.2f, 0.1f, 0, menu), "newHighScore", false);
		foreach (string button in new[] { "Resume", "Menu", "Restart", "Next" })
		{
			// Menu sits at x -0.2 and Next at 0.2, with Restart at 0 below Resume.
			float x = button == "Menu" ? -0.2f : button == "Next" ? 0.2f : 0;
			GameObject b = Make(button, "Untagged", x, button == "Resume" ? -0.08f : -0.2f, 0, menu);
			Show(b, button);
			Solid(b, 0.12f, 0.08f);
		}
		GameObject resume = GameObject.Find("Resume");
		// Turning off the collider as well as the renderer keeps Resume out of Physics.Colliders,
		// so a ray cannot hit it while it is hidden.
		resume.renderer.enabled = resume.collider.enabled = false;

		// Prefabs: the ball, the arrows and the player character that Instantiate copies.
		GameObject ball = Make("Golfball", "ball");
		ball.AddComponent<Golfball>();
		Fill(ball.AddComponent<Ball_SoundManager>());
		Body(ball, true);
		Solid(ball, 0.3f, 0.3f);
		Show(ball, "golfball");
		GameObject arrow = Make("BallArrow", "aim_arrow2");
		Show(arrow, "ballArrow");
		GameObject mock = Make("MockArrow", "mock_arrow");
		// Turned 90° about y, so the children set along local z stand in a row, with the tip at 1
		// and the drawing halfway.
		mock.transform.rotation = Quaternion.Euler(0, 90, 0);
		Show(Make("ArrowDrawing", "Untagged", 0, 0, 0.5f, mock), "arrow", false);
		Make("ArrowTip", "Untagged", 0, 0, 1, mock);
		GameObject player = Make("Player", "PlayerTag");
		Show(player, null);
		Solid(player, 1.2f, 2);
		CharacterControl character = Fill(player.AddComponent<CharacterControl>());
		character.prefabGolfball = ball;
		// Placed at z -0.1 in front of Player: from the camera at -10 its distance is 9.9 against
		// Player's 10, so a ray through both hits PlayerHit.
		Solid(Make("PlayerHit", "player", 0, 0, -0.1f, player), 1.2f, 2);
		character.targetObj = Make("AimTarget", "Untagged", 0, 0, 0, player).transform;
		foreach (GameObject prefab in new[] { ball, arrow, mock, player })
			Engine.Prefab(prefab);

		GameObject controller = Make("GameController", "GameController");
		GameLogicController logic = Fill(controller.AddComponent<GameLogicController>(), 5);
		logic.prefabPlayerDummy = Make("PlayerDummy", "Untagged", -2, -2.5f, 0);
		logic.prefabPlayerCharacter = player;
		logic.prefabGolfball = ball;
		logic.prefabBallArrow = arrow;
		logic.prefabMockBallArrow = mock;
		logic.menuPrefab = menu;
		controller.AddComponent<TargetCountManager>();

		// Two glass targets, each on a stand.
		for (int i = 1; i <= 2; i++)
		{
			// Stand 1 is at (2.5, -2.4) and stand 2 at (2.8, -1.6).
			GameObject stand = Make("TargetStand" + i, "Untagged", i == 1 ? 2.5f : 2.8f, i == 1 ? -2.4f : -1.6f, 0);
			Body(stand, false);
			Solid(stand, 0.6f, 0.6f);
			GameObject target = Make("Target" + i, "target", 0, 0, 0, stand);
			Fill(target.AddComponent<TargetCollisionManager>(), 3);
			target.AddComponent<AnimatedTile>();
			Solid(target, 0.6f, 0.6f);
			// The target and its stand share a position and both have bodies, so on the first
			// physics step they overlap and each gets OnCollisionEnter from the other.
			Body(target, false);
			Show(target, "glass");
		}

		// Props in the way of a shot, and moving props above.
		GameObject car = Prop(names[0], 4, -3, 0);
		Body(car, false);
		// This car runs on row y -3; the stop at x 6.5 on the same row lies to its right.
		car.AddComponent<RemoteCarMove>().mode = Mode.Move_Right;
		Prop(names[1], 5, -3.6f).AddComponent<TubeColliderVanish>();
		GameObject leftCar = Prop(names[2], 5, -2.6f);
		Body(leftCar, false);
		// The left-moving car is at x 5 on row y -2.6, with a stop at x 3.4 to its left.
		leftCar.AddComponent<RemoteCarMove>().mode = Mode.Move_Left;
		Solid(Make("RemoteControlStop", "remotecontrolstop", 6.5f, -3, 0), 0.4f, 0.6f);
		Solid(Make("RemoteControlStop", "remotecontrolstop", 3.4f, -2.6f, 0), 0.4f, 0.6f);
		// Mover sets speed 2 on speed, shootUpForce or rotationSpeed, and range 3 on maxDist or
		// maxHeight, wherever T declares those fields.
		Mover<RemoteCarMove>(names[3], -6, 3.5f, 0, 2, 3);
		Mover<Boat>(names[4], -6, 2.5f, 0, 2, 3);
		Mover<VerticalMoving>(names[5], 4.5f, 1, 90, 1, 2);
		Mover<VerticalMoving_Topdown>(names[6], 5.5f, 1, -90, 1, 2);
		Mover<VerticalMoving_ball>(names[7], 6.5f, 1, 0, 1, 2);
		// The name is not from PropNames, and range 0 is set only if Rotate has a range field.
		Mover<Rotate>("Prop_Spinner", 0.5f, -2.0f, 0, 2, 0);
		GameObject orbiter = Make("Orbiter", "Untagged", 0, 4, 0);
		Show(orbiter, "orbiter");
		orbiter.AddComponent<RotateAround>();
		if (environment == 2)
			Solid(Make("Water", "water", 4.5f, -3.3f, 0), 3, 0.4f);
		Show(Make("WaterTile", "Untagged", -6, 4.4f, 1), "waterTile").gameObject.AddComponent<AnimatedTile_NEW>();
		Show(Make("Ripple", "Untagged", -5, 4.4f, 1), "ripple", false).gameObject.AddComponent<AnimationOnce>();
		GameObject counter = Make("FPS", "Untagged", -7, 4.8f, 0);
		counter.AddComponent<GUIText>();
		// GUIText is added first, so Look shows the counter's text as guitext.
		counter.AddComponent<fps>();
	}
}

// Stand-in for the ad plug-in, whose object the game only tells to hide: it says so once.
public class AdStandIn : MonoBehaviour
{
	/// <summary>
	/// Stays false until the first hide call.
	/// </summary>
	bool hidden;

	void hide ()
	{
		// Only the first call logs; later calls do nothing visible.
		if (!hidden) Debug.Log("ads hidden");
		hidden = true;
	}
}
