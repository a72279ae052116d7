/*
 * Checks a level's moving and animated props: the clips a ball sets off in each environment,
 * vehicles and platforms going back and forth, spinners and orbiters, cars driven off by a hit,
 * sprite sheet timing and the frame counter. Positions, angles and texture offsets are sampled
 * after fixed waits and compared within tolerances, so timing changes in the props show up here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PropTests
{
	[Theory]
	[InlineData(1, "env1RemoteCar", "env1Dustbin")]
	[InlineData(2, "env2Duck", "env2Water", "env2Tube")]
	[InlineData(3, "env3Car", "env3Tyre")]
	public void TheBallPlaysEachPropsEnvironmentClipAndNothingForAnUnknownName (int environment, params string[] clips)
	{
		Game.Level(1, environment);
		// A flat shot plus 2.5 seconds carries the ball past the props on its path; only sound
		// lines starting with env are compared, in order.
		Game.Play(Game.Flat, "wait 2.5");
		// The ball also passes Prop_Spinner, whose name no environment knows.
		Assert.Equal(clips.Select(c => "sound " + c + " on Sound"), Engine.Log.Where(l => l.StartsWith("sound env")));
	}

	// Positions of a prop every 0.25 s for the given seconds.
	static List<Vector3> Track (string name, float seconds)
	{
		Transform prop = Game.Find(name).transform;
		var track = new List<Vector3>();
		// Each sample is taken after its wait, so five seconds gives 20 positions, the first a
		// quarter second in.
		for (float t = 0; t < seconds; t += 0.25f)
		{
			Game.Play("wait 0.25");
			track.Add(prop.position);
		}
		return track;
	}

	[Theory]
	[InlineData("Prefab_GolfKart2", true, -6, -3)]
	[InlineData("Prefab_Hat", true, -6, -3)]
	[InlineData("Prefab_Rock", false, 1, 3)]
	[InlineData("Prefab_Rock2", false, 1, 3)]
	[InlineData("Prefab_Rock3", false, 1, 3)]
	public void CarsBoatsAndPlatformsGoBackAndForthOverTheirRange (string name, bool across, float from, float to)
	{
		Game.Level();
		// Vehicles move along x and platforms along y; the extremes must come within 0.3 inside or
		// 0.1 beyond each end.
		List<float> track = Track(name, 5).Select(p => across ? p.x : p.y).ToList();
		Assert.InRange(track.Min(), from - 0.1f, from + 0.3f);
		Assert.InRange(track.Max(), to - 0.3f, to + 0.1f);
		// A turn is a sample where the step before and the step after have opposite signs; one to
		// three turns must occur in five seconds.
		int turns = Enumerable.Range(1, track.Count - 2).Count(i => (track[i] - track[i - 1]) * (track[i + 1] - track[i]) < 0);
		Assert.InRange(turns, 1, 3);
	}

	/// <summary>
	/// Signed shortest turn in degrees, from -180 up to but not including 180: from 350 to 10 gives
	/// ((-340 % 360) + 540) % 360 - 180 = 20.
	/// </summary>
	static double Turn (double from, double to) { return ((to - from) % 360 + 540) % 360 - 180; }

	[Fact]
	public void RotatorsSpin ()
	{
		Game.Level();
		Transform spinner = Game.Find("Prop_Spinner").transform, orbiter = Game.Find("Orbiter").transform;
		float spin = spinner.localEulerAngles.z;
		Vector3 at = orbiter.position;
		Game.Play("wait 0.5");
		// Two degrees a frame; 140 degrees a second around the world origin.
		Assert.Equal(60, Turn(spin, spinner.localEulerAngles.z), 1);
		// Checked to 1, 2 and 0 decimal places: 60 degrees of spin, a radius of 4 and 70 degrees
		// of orbit over the half second.
		Assert.Equal(4, orbiter.position.magnitude, 2);
		Assert.Equal(70, Turn(System.Math.Atan2(at.y, at.x) * 180 / System.Math.PI, System.Math.Atan2(orbiter.position.y, orbiter.position.x) * 180 / System.Math.PI), 0);
	}

	[Fact]
	public void HitCarsDriveUntilAStopMarkerAndAHitTubeVanishes ()
	{
		Game.Level();
		Transform right = Game.Find("Prefab_RemoteCar1").transform, left = Game.Find("Prefab_GolfKart1").transform;
		Game.Play("wait 1");
		// Unhit, the right car sits at x 4; after the flat shot the dustbin is gone and the car
		// has reached 6, and after the steep one the left kart stops near 3.9.
		Assert.Equal(4, right.position.x);
		Game.Play(Game.Flat, "wait 3");
		Assert.Null(Game.Find("Prefab_Dustbin"));
		Assert.Equal(6, right.position.x, 1);
		Game.Play(Game.Steep, "wait 3");
		Assert.Equal(3.9f, left.position.x, 1);
	}

	[Fact]
	public void SpriteSheetsStepByTimeOnceAndHoldLoopOrPlayOnceAndHide ()
	{
		Game.Level();
		Material glass = Game.Find("Target1").renderer.material, tile = Game.Find("WaterTile").renderer.material;
		Game.Play(Game.Flat);
		Assert.True(Game.Until(() => TargetCountManager.targetCount == 1));
		var frames = new List<string>();
		for (int i = 0; i < 6; i++)
		{
			frames.Add(glass.mainTextureOffset.ToString());
			Game.Play("wait 0.1");
		}
		// Distinct offsets give the frame order across four quarters of the sheet, and the
		// repeated last sample shows the sheet holds its final frame.
		Assert.Equal(new[] { "(0, 0)", "(0.25, 0)", "(0.5, 0)", "(0.75, 0)", "(0.75, 0)" }, frames.Distinct().Concat(new[] { frames.Last() }));
		Assert.Equal(new Vector2(0.25f, 1).ToString(), glass.mainTextureScale.ToString());
		float u = tile.mainTextureOffset.x;
		Game.Play("wait 0.4");
		// The looping water tile must be back at the same offset after 0.4 seconds.
		Assert.Equal(u, tile.mainTextureOffset.x, 3);
		Renderer ripple = Game.Find("Ripple").renderer;
		Assert.False(ripple.enabled);
		// The ripple stays hidden until told to play, sits at offset 0.5 after 0.25 seconds, and
		// hides once done.
		Game.Play("send Ripple CommenceRippleEffect true", "wait 0.25");
		Assert.True(ripple.enabled);
		Assert.Equal("(0.5, 0)", ripple.material.mainTextureOffset.ToString());
		Game.Play("wait 0.2");
		Assert.False(ripple.enabled);
	}

	[Fact]
	public void TheFrameCounterShowsTheRateAndTurnsOffWithoutAText ()
	{
		Game.Level();
		Assert.Equal("60.00", Game.Find("FPS").guiText.text);
		// A frame counter added to an object without a text disables itself within a tenth of a
		// second.
		fps bare = new GameObject("Bare").AddComponent<fps>();
		Game.Play("wait 0.1");
		Assert.False(bare.enabled);
	}
}
