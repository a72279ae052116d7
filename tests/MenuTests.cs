/*
 * Drives the launch and menu scenes: splash timing, saved states that persist through a prefs
 * file, how PlayerPrefsX encodes int arrays, the home and settings buttons, environment select
 * with and without a purchase, and the audio objects carried across scenes. Clicks and taps are
 * coordinates on the 1280 by 800 screen. Scene changes are read from the last scene line in the
 * engine log after a short wait.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashFillsTheScreenThenOpensHomeAfterTwoSeconds ()
	{
		Game.Launch();
		Game.Play("wait 1.9");
		// At 1.9 seconds the splash still fills the whole screen; by 2.1 the home scene has
		// loaded.
		Assert.True(Game.Shows("gui texture (0, 0, 1280, 800) splashScreen"));
		Assert.Equal("scene Scene_Splash", Game.Scene);
		Game.Play("wait 0.2");
		Assert.Equal("scene Scene_Home", Game.Scene);
	}

	[Fact]
	public void FirstLaunchSeedsTheSavedStatesAndTheNextKeepsThem ()
	{
		// A unique temp file lets two launches share prefs; Game.Launch resets static state, so
		// only this file carries data to the second launch, and it is deleted even when an
		// assertion fails.
		string file = Path.Combine(Path.GetTempPath(), "golf-prefs-" + Guid.NewGuid() + ".txt");
		try
		{
			Game.Launch(file);
			// A first launch unlocks only environment 1 and gives each environment 15 level flags
			// with only the first set.
			Assert.Equal(new[] { 1, 0, 0 }, PlayerPrefsX.GetIntArray(GameDataManger.KEY_ENV_LOCKED_STATE));
			for (int env = 1; env <= 3; env++)
				Assert.Equal(new[] { 1 }.Concat(new int[14]), PlayerPrefsX.GetIntArray("environment" + env));
			// Picking environment 1 saves it as current, and the second launch must read it back
			// with the arrays still at 15 entries.
			Game.Play("scene Scene_EnvironmentSelect", "click 200 400");
			Game.Launch(file);
			Assert.Equal("environment1", PlayerPrefs.GetString(GameDataManger.KEY_CURRENT_ENVIRONMENT));
			Assert.Equal(15, PlayerPrefsX.GetIntArray("environment1").Length);
		}
		finally { File.Delete(file); }
	}

	[Fact]
	public void IntArraysKeepTheirTypeByteAndIntsInOneStringAndAMissingKeyReadsEmpty ()
	{
		Game.Launch();
		PlayerPrefsX.SetIntArray("k", new[] { 3, -1, 70000 });
		Assert.Equal(new[] { 3, -1, 70000 }, PlayerPrefsX.GetIntArray("k"));
		// The array is stored as one Base64 string: a type byte, then four bytes for each int, 13
		// bytes for these three.
		byte[] bytes = Convert.FromBase64String(PlayerPrefs.GetString("k"));
		Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 255, 255, 255, 255, 112, 17, 1, 0 }, bytes);
		// A key that was never set reads as an empty array, not null.
		Assert.Empty(PlayerPrefsX.GetIntArray("missing"));
	}

	[Theory]
	[InlineData("click 640 400")]
	[InlineData("tap 640 400")]
	public void PlayButtonClicksGrowsAndOpensEnvironmentSelect (string press)
	{
		Game.Home();
		GameObject button = Game.Find("PlayButton");
		// A mouse click and a touch tap both count as a press; the button plays its click and
		// grows to 4.5 at once, and the scene changes just after.
		Game.Play(press);
		Assert.True(Game.Logged("play click on Sound"));
		Assert.Equal(4.5f, button.transform.localScale.x);
		Game.Play("wait 0.1");
		Assert.Equal("scene Scene_EnvironmentSelect", Game.Scene);
	}

	[Fact]
	public void AClickBesideThePlayButtonDoesNothingAndEscapeQuits ()
	{
		Game.Home();
		// A click off the button stays on the home scene; only Escape requests a quit.
		Game.Play("click 200 400", "wait 0.5");
		Assert.Equal("scene Scene_Home", Game.Scene);
		Assert.False(Engine.QuitRequested);
		Game.Play("key Escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void SettingsToggleSoundAndMusicRateAndShowTheTutorial ()
	{
		Game.Home();
		// Settings needs 1.5 seconds to slide in; at x 55 the buttons are rate at 350, sound at
		// 450, music at 550 and tutorial at 650.
		Game.Play("click 55 745", "wait 1.5");
		Assert.True(Game.Shows("gui button (21, 417.7, 70, 70) soundButtonStyle [soundOnTexture]"));
		Game.Play("click 55 450");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Game.Play("click 55 550", "wait 0.1");
		Assert.True(Game.Shows("soundButtonStyle [soundOffTexture]") && Game.Shows("musicButtonStyle [musicOffTexture]"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.True(Game.Logged("pause music on Music"));
		// Turning music and sound back on must end with the music playing, and the rate button
		// must open the store page.
		Game.Play("click 55 550", "click 55 450", "click 55 350");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("play music on Music", Engine.Log.Last(l => l.Contains("music on")));
		Assert.True(Game.Logged("open URL market://details?id=org.game.golfsmashing"));
		// The settings tutorial uses next at 1220 740 and previous at 60 740; three nexts from
		// page 1 close it and bring back the settings button.
		Game.Play("click 55 650", "click 1220 740", "click 1220 740", "wait 0.1");
		Assert.True(Game.Shows("tutoImg2"));
		Game.Play("click 60 740", "wait 0.1");
		Assert.True(Game.Shows("tutoImg1"));
		Game.Play("click 1220 740", "click 1220 740", "click 1220 740", "wait 0.1");
		Assert.False(Game.Shows("tutoImg"));
		Assert.True(Game.Shows("settingsButtonStyle"));
	}

	[Fact]
	public void EnvironmentSelectGoesBackOpensTheFirstAndIgnoresALockedOne ()
	{
		Game.Home();
		// Back at 55 745 returns home; a click at 600 200 must neither leave environment select
		// nor hide ads.
		Game.Play("click 640 400", "wait 0.1", "click 55 745", "wait 0.1");
		Assert.Equal("scene Scene_Home", Game.Scene);
		Game.Play("click 640 400", "wait 0.1", "click 600 200", "wait 0.1");
		Assert.Equal("scene Scene_EnvironmentSelect", Game.Scene);
		Assert.False(Game.Logged("ads hidden"));
		Game.Play("click 200 400");
		Assert.Equal("scene Scene_LevelSelect", Game.Scene);
		Assert.Equal("environment1", PlayerPrefs.GetString(GameDataManger.KEY_CURRENT_ENVIRONMENT));
		Assert.Equal(1, PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER));
	}

	[Theory]
	[InlineData(600, 2)]
	[InlineData(1000, 3)]
	public void APurchaseOpensEnvironmentsTwoAndThreeAndHidesAds (int x, int environment)
	{
		Game.Home();
		SmartIAP.Instance().ReportPurchaseCompleted(Game.Sku);
		// After the purchase report, the buttons at x 600 and 1000 open environments 2 and 3, and
		// ads are hidden.
		Game.Play("click 640 400", "wait 0.1", "click " + x + " 400");
		Assert.True(Game.Logged("log ads hidden"));
		Assert.Equal("scene Scene_LevelSelect", Game.Scene);
		Assert.Equal("environment" + environment, PlayerPrefs.GetString(GameDataManger.KEY_CURRENT_ENVIRONMENT));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void OneMusicAndOneSoundObjectLiveOnAndMusicFollowsTheSetting (int music)
	{
		Game.Home();
		if (music == 0) Game.Play("click 55 745", "wait 1.5", "click 55 550");
		// After several scene loads, exactly one object carries each audio tag, and the Music
		// object plays only when the music setting is on.
		Game.Play("click 640 400", "wait 0.1", "click 55 745", "wait 0.6", "click 200 400", "level 1", "wait 0.1");
		Assert.Single(GameObject.FindGameObjectsWithTag("musicsource"));
		Assert.Single(GameObject.FindGameObjectsWithTag("soundsource"));
		Assert.Equal(music == 1, Game.Find("Music").audio.isPlaying);
	}
}
