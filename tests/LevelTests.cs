/*
 * Plays single levels end to end through Game.Level, which launches, enters the chosen level and
 * clicks past the tutorial. It then checks shots, scoring, the result screen, the clock, pause and
 * the tutorial against logged sounds and scenes, drawn GUI lines, saved prefs and scene objects.
 * Golfball.shotsRemaining, TargetCountManager.targetCount and GameLogicController.hitScore are
 * read directly, which holds because Game.Launch restores the game's static fields before each
 * test. Timing assertions count seconds of game time moved on by wait commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Counts drawn GUI lines that name ballTexture: 5 at the start, one fewer for each shot taken,
	/// and 0 once time runs out.
	/// </summary>
	static int Balls () { return Host.Look().Count(l => l.Contains("ballTexture")); }
	/// <summary>
	/// Fails with a null reference if no object has that name, since Find's result is used without
	/// a check.
	/// </summary>
	static string Text (string name) { return ((TextMesh)Game.Find(name).GetComponent(typeof(TextMesh))).text; }
	static string Texture (string name) { return Game.Find(name).renderer.material.mainTexture.name; }

	/// <summary>
	/// The drag and swipe forms of the same left pull must aim and launch the same way.
	/// </summary>
	[Theory]
	[InlineData(Game.Flat)]
	[InlineData("swipe 480 620 0 720")]
	public void ADragLeftAimsThenShootsAlongTheArrowAndUsesOneBall (string drag)
	{
		Game.Level();
		GameObject player = Game.Find("Player(Clone)");
		Game.Play(drag);
		// The arrow's z scale is the aim length, and the flat drag puts it just over 3.
		float length = GameObject.FindGameObjectWithTag("mock_arrow").transform.localScale.z;
		Assert.InRange(length, 3, 3.1f);
		Assert.True(Game.Until(() => Game.Logged("sound throwWhooshSound on Sound")));
		Vector3 v = Game.Find("Golfball(Clone)").rigidbody.velocity;
		// Launch speed is length times 150 times 0.02, within 0.3: a length of 3 gives 9, so the
		// ball must move at 8.7 to 9.3, up and to the right.
		Assert.InRange(v.magnitude, length * 150 * 0.02f - 0.3f, length * 150 * 0.02f + 0.3f);
		Assert.True(v.x > 0 && v.y > 0);
		Game.Play("wait 3");
		Assert.Equal(4, Golfball.shotsRemaining);
		Assert.Equal(4, Balls());
		// The player captured before the shot now compares equal to null while a new Player(Clone)
		// is found, so the shot replaces the player object.
		Assert.True(player == null && Game.Find("Player(Clone)") != null);
	}

	[Fact]
	public void ADragToTheRightShootsNothing ()
	{
		Game.Level();
		Game.Play(Game.Right, "wait 2");
		Assert.False(Game.Logged("sound throwWhooshSound on Sound"));
		Assert.Equal(5, Golfball.shotsRemaining);
		Assert.Equal(5, Balls());
	}

	[Fact]
	public void AShotSmashesATargetAndTheLastOneOpensTheResultScreen ()
	{
		Game.Level();
		Game.Play(Game.Flat);
		// Once the first target breaks, the last two log lines must be the glass break and then
		// the success clip, and each hit adds 20000.
		Assert.True(Game.Until(() => TargetCountManager.targetCount == 1));
		Assert.StartsWith("sound glassbreak", Engine.Log[Engine.Log.Count - 2]);
		Assert.Equal("sound sucessAudioClip on Sound", Engine.Log.Last());
		Assert.Equal(20000, GameLogicController.hitScore);
		Game.Play("wait 0.05");
		Assert.Equal("golfCharacterTex2", Texture("Player(Clone)"));
		// Target1 must still exist 1.45 seconds after its hit and be gone by 1.65.
		Game.Play("wait 1.4");
		Assert.NotNull(Game.Find("Target1"));
		Game.Play("wait 0.2");
		Assert.Null(Game.Find("Target1"));
		Game.Play("wait 1.5", Game.Steep);
		Assert.True(Game.Until(() => TargetCountManager.targetCount == 0));
		Assert.Equal(40000, GameLogicController.hitScore);
		// The result screen must open between 2.4 and 2.6 seconds after the last target breaks.
		Game.Play("wait 2.4");
		Assert.False(Game.Logged(Game.ResultShown));
		Game.Play("wait 0.2");
		Assert.True(Game.Logged(Game.ResultShown));
	}

	[Theory]
	[InlineData(0, 71090)]
	[InlineData(1, 61050)]
	public void AClearedLevelScoresHitsBallsLeftAndSecondsLeftAndUnlocksTheNext (int misses, int score)
	{
		Game.Level();
		// Each weak drag falls short, spends a ball and lets three seconds of clock run before the
		// clearing shots, which is why the score drops to 2 balls and 105 seconds.
		for (int i = 0; i < misses; i++) Game.Play(Game.Weak, "wait 3");
		Game.Clear();
		// 40000 for two hits, 10000 for each ball the counter leaves (3, or 2 after a miss), 10 a
		// second left (109, or 105).
		Assert.Equal(score.ToString(), Text("YourScore"));
		Assert.Equal(score, PlayerPrefs.GetInt("level5HighScore"));
		Assert.Equal(score.ToString(), Text("HighScore"));
		Assert.True(Game.Find("NewHighScore").renderer.enabled);
		Assert.Equal("levelClearedTexture", Texture("Heading"));
		// The first two entries of environment1 say levels 1 and 2 are open after a clear; a
		// failed level leaves the second at 0.
		Assert.Equal(new[] { 1, 1 }, PlayerPrefsX.GetIntArray("environment1").Take(2));
		Assert.True(Game.Find("Next").renderer.enabled && Game.Find("Next").collider.enabled);
	}

	[Fact]
	public void FiveMissedShotsEndTheLevelAsFailed ()
	{
		Game.Level();
		// Four misses leave one ball and no result screen; the fifth miss brings the screen up
		// with the sad clip.
		for (int i = 0; i < 4; i++) Game.Play(Game.Weak, "wait 3");
		Assert.False(Game.Logged(Game.ResultShown));
		Game.Play(Game.Weak);
		Assert.True(Game.Until(() => Game.Logged(Game.ResultShown)));
		Assert.True(Game.Logged("sound sadAudioClip on Sound"));
		Assert.Equal("levelFailedTexture", Texture("Heading"));
		Assert.False(Game.Find("NewHighScore").renderer.enabled);
		Assert.False(Game.Find("Next").renderer.enabled);
		Assert.Equal(new[] { 1, 0 }, PlayerPrefsX.GetIntArray("environment1").Take(2));
	}

	/// <summary>
	/// Result buttons by x: 480 goes to the menu, 640 restarts and 800 goes on; only going on moves
	/// the current level to 2.
	/// </summary>
	[Theory]
	[InlineData("click 640 560", "scene Level", 1)]
	[InlineData("click 800 560", "scene Scene_Loading", 2)]
	[InlineData("click 480 560", "scene Scene_LevelSelect", 1)]
	public void ResultButtonsRestartGoOnOrGoToTheMenu (string click, string scene, int level)
	{
		Game.Level();
		Game.Clear();
		Game.Play(click, "wait 0.1");
		Assert.Equal(scene, Game.Scene);
		Assert.Equal(level, PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL));
		// Entering the level logs scene Level once, and only the restart logs it a second time.
		Assert.Equal(scene == "scene Level" ? 2 : 1, Game.Count("scene Level"));
	}

	[Theory]
	[InlineData(false, "scene Scene_EnvironmentSelect", 1, 15)]
	[InlineData(true, "scene Scene_Loading", 2, 1)]
	public void NextOnTheLastLevelOpensTheNextEnvironmentOnlyWhenBought (bool bought, string scene, int environment, int level)
	{
		// Level 15 is this environment's last; clearing it must throw nothing and leave the saved
		// locked states at 1, 0, 0 even after a purchase.
		Game.Level(15);
		if (bought) SmartIAP.Instance().ReportPurchaseCompleted(Game.Sku);
		Game.Clear();
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("exception"));
		Assert.Equal(new[] { 1, 0, 0 }, PlayerPrefsX.GetIntArray(GameDataManger.KEY_ENV_LOCKED_STATE));
		// Next then loads environment 2 at level 1 when bought, or else returns to environment
		// select with environment 1 and level 15 kept.
		Game.Play("click 800 560", "wait 0.1");
		Assert.Equal(scene, Game.Scene);
		Assert.Equal(environment, PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER));
		Assert.Equal("environment" + environment, PlayerPrefs.GetString(GameDataManger.KEY_CURRENT_ENVIRONMENT));
		Assert.Equal(level, PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL));
	}

	[Fact]
	public void TheHudShowsLevelClockAndBallsAndTheClockRunsOutToTheTimeOutScreen ()
	{
		Game.Level(7);
		Assert.True(Game.Shows("levelDisplayStyle \"Level :7\""));
		// Game.Level leaves the clock at 01:58; a weak shot and three seconds bring it to 01:54,
		// 113 more seconds to 00:01, and one more second ends it.
		Assert.True(Game.Shows("timeStyle \"01:58\""));
		Assert.Equal(5, Balls());
		Game.Play(Game.Weak, "wait 3");
		Assert.Equal(4, Balls());
		Assert.True(Game.Shows("timeStyle \"01:54\""));
		Game.Play("wait 113");
		Assert.True(Game.Shows("timeStyle \"00:01\""));
		Assert.False(Game.Find("TimeOut").renderer.enabled);
		// When the clock runs out its label goes, the TimeOut sign shows, the result screen
		// follows within 1.1 seconds and no balls are drawn.
		Game.Play("wait 1");
		Assert.False(Game.Shows("timeStyle"));
		Assert.True(Game.Find("TimeOut").renderer.enabled);
		Assert.True(Game.Until(() => Game.Logged(Game.ResultShown), 1.1f));
		Assert.Equal(0, Balls());
	}

	[Fact]
	public void PauseSlidesThePanelInAndStopsTimeUntilResume ()
	{
		Game.Level();
		// Halfway through the pause panel's slide, Resume and the panel show while the background
		// and pause button are hidden; time stops only by 1.1 seconds.
		Game.Play("click 1235 755", "wait 0.5");
		Assert.True(Game.Find("Resume").renderer.enabled && Game.Find("Panel").renderer.enabled);
		Assert.False(Game.Find("Background").renderer.enabled);
		Assert.False(Game.Shows("pauseStyle"));
		Game.Play("wait 0.6");
		Assert.Equal(0, Time.timeScale);
		// With timeScale at 0, Time.time stays put through two seconds of waiting.
		float paused = Time.time;
		Game.Play("wait 2");
		Assert.Equal(paused, Time.time);
		// Resume restores timeScale at once; the panel slides out over the next 1.1 seconds and
		// the pause button returns.
		Game.Play("click 640 464");
		Assert.Equal(1, Time.timeScale);
		Game.Play("wait 1.1");
		Assert.True(Game.Shows("pauseStyle"));
		Assert.False(Game.Find("Resume").renderer.enabled || Game.Find("Panel").renderer.enabled);
		Assert.True(Game.Find("Background").renderer.enabled);
	}

	[Fact]
	public void PauseAndResumeMessagesStopTimeAndDarkenTheLight ()
	{
		Game.Level();
		// Pause must turn the ambient light black, and resume must put back exactly the color read
		// here.
		Color light = RenderSettings.ambientLight;
		Game.Play("send GameController OnPause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		Game.Play("send GameController OnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(light, RenderSettings.ambientLight);
	}

	[Theory]
	[InlineData("OnMenu", "scene Scene_LevelSelect")]
	[InlineData("OnRestart", "scene Level")]
	[InlineData("OnLoadingNextLevel", "scene Scene_Loading")]
	public void MenuMessagesLoadTheirScenes (string message, string scene)
	{
		Game.Level();
		// Each message is sent while paused; a scene load lands at the end of a frame, hence the
		// short wait.
		Game.Play("send GameController OnPause", "send GameController " + message, "wait 0.1");
		Assert.Equal(scene, Game.Scene);
	}

	[Fact]
	public void TheFirstPlayTutorialFreezesTheGameUntilItsLastPage ()
	{
		// Keeps the tutorial: its first page fills the rect at 101, 101, has no previous button
		// and freezes time.
		Game.Level(tutorial: true);
		Game.Play("wait 0.1");
		Assert.True(Game.Shows("texture (101, 101, 1080, 600) tutoImg0"));
		Assert.False(Game.Shows("PrevStyle"));
		Assert.Equal(0, Time.timeScale);
		// Next, next, previous goes from page 0 to 2 and back to 1; two more nexts reach page 3,
		// the last of four, which is why Game.Level clicks four times.
		Game.Play("click 1230 750", "click 1230 750", "click 60 740", "wait 0.1");
		Assert.True(Game.Shows("tutoImg1"));
		Game.Play("click 1230 750", "click 1230 750", "wait 0.1");
		Assert.True(Game.Shows("tutoImg3"));
		// FirstTime stays 0 until the last page is passed, then becomes 1 and time runs again.
		Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
		Game.Play("click 1230 750", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.Shows("tutoImg"));
		Assert.True(Game.Shows("Level :1"));
	}

	[Fact]
	public void TheIndicatorFollowsTheLeftmostTargetAfterIdleTimeAndHidesWhileAiming ()
	{
		Game.Level();
		GameObject indicator = GameObject.FindGameObjectWithTag("targetindicator");
		// The indicator stays hidden for 5.9 idle seconds, appears within the next second and sits
		// at the leftmost target's position.
		Game.Play("wait 5.9");
		Assert.False(indicator.renderer.enabled);
		Assert.True(Game.Until(() => indicator.renderer.enabled, 1));
		Game.Play("wait 0.1");
		Assert.Equal(new Vector3(2.5f, -1.9f, -3.5f).ToString(), indicator.transform.position.ToString());
		// Pressing on the player to aim hides it, and it stays hidden once the level is cleared.
		Game.Play("click 480 620");
		Assert.False(indicator.renderer.enabled);
		Game.Clear();
		Assert.False(indicator.renderer.enabled);
	}
}
