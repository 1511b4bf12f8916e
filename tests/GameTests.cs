// The scripts in the example's scene, driven by the stand-in engine as a device would drive them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-ins' state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so this constructor gives every test an empty scene,
/// no saved values and a 1024 by 768 screen; Race then covers x 824 to 1023 and y 0 to 199, Brake x
/// and y 0 to 199.
/// </summary>
public class GameTests
{
	public GameTests()
	{
		Engine.Reset();
		Screen.width = 1024;
		Screen.height = 768;
	}

	static Touch At(float x, float y, TouchPhase phase)
	{
		return new Touch { position = new Vector2(x, y), phase = phase };
	}

	/// <summary>
	/// Returns what the action wrote to the console; the finally puts the console back even when an
	/// assertion or script throws, so later output is not lost.
	/// </summary>
	static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>
	/// Builds a scene and runs one frame so the menu script's Start has run before the flags are
	/// read.
	/// </summary>
	static bool[] Unlocked()
	{
		Program.Build();
		Program.Frame(0, 0);
		return Program.menu.LevelsButton.Select(b => b.GetComponent<Button>().interactable).ToArray();
	}

	[Fact]
	public void LockLevelsUnlocksSavedProgress()
	{
		Assert.Equal(new[] { false, false, false, false, false }, Unlocked());
		// Build adds to the static scene, so without this reset the first scene's objects would
		// still get frames.
		Engine.Reset();
		PlayerPrefs.SetInt("levelsUnlocked", 3);
		Assert.Equal(new[] { true, true, true, false, false }, Unlocked());
	}

	[Fact]
	public void LockLevelsLoadsEachScene()
	{
		Program.Build();
		locklevels menu = Program.menu;
		menu.level1();
		Assert.Equal("howtoplay", Application.loadedLevelName);
		menu.level2();
		Assert.Equal("level2", Application.loadedLevelName);
		menu.level3();
		Assert.Equal("level3", Application.loadedLevelName);
		menu.level4();
		Assert.Equal("level4", Application.loadedLevelName);
		menu.level5();
		Assert.Equal("level5", Application.loadedLevelName);
	}

	static void AssertFitted(ResolutionFixer fixer, float scaleX, float scaleY, float x, float y)
	{
		Assert.Equal(scaleX, fixer.transform.localScale.x, 4);
		Assert.Equal(scaleY, fixer.transform.localScale.y, 4);
		Assert.Equal(x, fixer.transform.position.x, 4);
		Assert.Equal(y, fixer.transform.position.y, 4);
	}

	[Fact]
	public void ResolutionFixerScalesAndShiftsByScreenOverDesign()
	{
		// The fixers follow flags: ChangeX, ChangeY, ChangeXRotated, ChangeYRotated.
		Program.Build();
		Program.Frame(0, 0);
		// 1024 x 9 over 768 x 16 is 0.75; each object starts at (4,3,0), the camera at the origin.
		AssertFitted(Program.fixers[0], 0.75f, 1, 3, 3);
		AssertFitted(Program.fixers[1], 1, 1 / 0.75f, 4, 4);
		AssertFitted(Program.fixers[2], 1, 0.75f, 3, 3);
		AssertFitted(Program.fixers[3], 1 / 0.75f, 1, 4, 4);
	}

	[Fact]
	public void AdmobShowsInterstitialAfterAdsshowAndLoadsNext()
	{
		Program.Build();
		Assert.DoesNotContain("interstitial shown", Printed(() => Program.Frame(0, 0)));
		Program.admob.adsshow();
		Assert.Contains("AdMob: interstitial shown", Printed(() => Program.Frame(0, 0)));
		// The request is cleared once the interstitial has shown, and a second adsshow shows again
		// even though the stub's Show marked the last ad not loaded.
		Assert.False(Program.admob.showAd);
		Program.admob.adsshow();
		Assert.Contains("AdMob: interstitial shown", Printed(() => Program.Frame(0, 0)));
	}

	[Fact]
	public void AdsUnityShowsAdWithGamePausedOnceReady()
	{
		// Engine.Frame makes the ad ready only from the first frame after Initialize, so Build
		// prints nothing, the first frame shows the ad with the game paused and later frames show
		// none.
		Assert.DoesNotContain("Unity Ads", Printed(Program.Build));
		Assert.Contains("Unity Ads: ad shown, game paused", Printed(() => Program.Frame(0, 0)));
		Assert.DoesNotContain("Unity Ads", Printed(() => Program.Frame(0, 0)));
	}

	[Fact]
	public void CarRacesSteersAndTurnsWheels()
	{
		Program.Build();
		Program.Frame(0, 0);
		carbasiccontrol car = Program.car;
		Assert.Equal(new Vector3(0, -1, 0), car.rigidbody.centerOfMass);

		// (900,100) lies on Race and (100,100) on Brake.
		Program.Frame(0, 0, At(900, 100, TouchPhase.Began));
		Assert.Equal(400, car.wheelRL.motorTorque);
		Assert.Equal(400, car.wheelRR.motorTorque);
		// A touch over neither button changes nothing.
		Program.Frame(0, 0, At(900, 100, TouchPhase.Stationary), At(500, 500, TouchPhase.Ended));
		Assert.Equal(400, car.wheelRL.motorTorque);
		Program.Frame(0, 0, At(900, 100, TouchPhase.Ended));
		Assert.Equal(0, car.wheelRL.motorTorque);
		Assert.Equal(0, car.wheelRR.motorTorque);
		// A finger that slides off Race before lifting lets go.
		Program.Frame(0, 0, At(900, 100, TouchPhase.Began));
		// x 600 is left of Race's 824.
		Program.Frame(0, 0, At(600, 100, TouchPhase.Moved));
		Assert.Equal(0, car.wheelRL.motorTorque);

		// Tilt 0.5 with every wheel at 60 rpm; the test expects 10 degrees of steer on both front
		// wheels and 2 degrees of turn about x on the rear-left mesh.
		Program.Frame(0.5f, 60);
		Assert.Equal(10, car.wheelFL.steerAngle, 4);
		Assert.Equal(10, car.wheelFR.steerAngle, 4);
		Assert.Equal(2, car.WheelRLTransform.transform.localEulerAngles.x, 4);
	}

	[Fact]
	public void CarBrakesAndLightsOnlyWhileBrakeHeld()
	{
		Program.Build();
		Program.Frame(0, 0);
		carbasiccontrol car = Program.car;
		Program.Frame(0, 0, At(100, 100, TouchPhase.Began));
		Assert.Equal(500, car.wheelRL.brakeTorque);
		Assert.Equal(500, car.wheelRR.brakeTorque);
		Assert.Equal("brakelight", car.Backlight.renderer.material.name);
		Program.Frame(0, 0, At(100, 100, TouchPhase.Ended));
		Assert.Equal(0, car.wheelRL.brakeTorque);
		Assert.Equal(0, car.wheelRR.brakeTorque);
		Assert.Equal("idle", car.Backlight.renderer.material.name);

		// Race and Brake held together, then Brake let go while racing.
		Program.Frame(0, 0, At(900, 100, TouchPhase.Began), At(100, 100, TouchPhase.Began));
		Program.Frame(0, 0, At(900, 100, TouchPhase.Stationary), At(100, 100, TouchPhase.Ended));
		// Motor torque stays while Brake's release clears the brake and the light.
		Assert.Equal(400, car.wheelRL.motorTorque);
		Assert.Equal(0, car.wheelRL.brakeTorque);
		Assert.Equal("idle", car.Backlight.renderer.material.name);
	}
}
