/*
 * Runs each job through the example's command reader and checks the results: wheel torques and
 * angles, gear, drag, the printed HUD and camera lines, the level names and the saved prefs file.
 * Every test starts with Example.Begin, which resets the clock, input and loaded objects, then
 * sends command lines through Feed, which captures what the commands print. Finger and key state
 * stays set across Feed calls within a test until a lift or unkey command. Input only takes effect
 * at the next run command, because a frame happens only on a run command. LastFrame cuts the
 * captured text down to the final run, and Count counts lines such as an ad request.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md: each loads a level through the example and types its commands.
public class JobTests
{
	// Types the commands into the example and returns what it printed.
	static string Feed(params string[] commands)
	{
		// Console.Out is swapped for a StringWriter, so everything the commands print, Print's
		// output and the ad calls included, lands in the returned text; the finally puts the real
		// writer back even when a command throws, so a failed test does not leave later output
		// captured.
		StringWriter printed = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(printed);
		try
		{
			foreach (string command in commands)
				Example.Command(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>
	/// Read anew on each use because every level load builds a new truck object and reassigns
	/// Example.truck.
	/// </summary>
	static dumperscript Truck { get { return Example.truck.GetComponent<dumperscript>(); } }

	[Fact]
	public void LevelStartResetsTheFlagsLoadsArtAndSoundsAndShowsTheClock()
	{
		// These static flags survive level loads, so they are first set opposite to a fresh
		// level's values, and the asserts then show that starting level1 sets them back.
		dumperscript.isCrashed = true;
		dumperscript.fastbool = true;
		dumperscript.slowbool = false;
		dumperscript.ForwardButtonPressed = true;
		dumperscript.simplevaue = -0.7f;
		Example.Begin("level1");
		string shown = Feed("run 1 0.5");
		Assert.False(dumperscript.isCrashed);
		Assert.False(dumperscript.fastbool);
		Assert.True(dumperscript.slowbool);
		Assert.Equal(0, Truck.FrontLeftWheel.motorTorque);
		Assert.Equal(70, Truck.EngineTorque);
		Assert.Contains("\"Time : 02:40\"", shown);
		Assert.Contains("audio played: Bensound (one shot), Bensound (delayed 0)  (playing)", shown);
		Assert.Contains("cameras: parkingcar/Camera\n", shown);
		Assert.Contains("DrawTexture (720,360,70,110) race_pedal\n", shown);
		Assert.Contains("\"slow\"", shown);
		Assert.DoesNotContain("error", shown);
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheelsStraightensOffItAndIsOffUnderADialog()
	{
		Example.Begin("level1");
		// The wheel is (20,290,180,180) in GUI space; x 65 is a quarter of its width in from the left.
		Feed("touch 0 65 100", "run 1 0.5");
		// The touch at (65,100) becomes GUI point (65,380), so xAxis = (65 - 20) / 180 * 2 - 1 =
		// -0.5, which the test expects to turn into a -5 steer angle on both front wheels.
		Assert.Equal(-5, Truck.FrontLeftWheel.steerAngle, 3);
		Assert.Equal(-5, Truck.FrontRightWheel.steerAngle, 3);
		// x 400 lies outside the wheel's 20 to 200 span, so no touch counts and xAxis falls back
		// to 0.
		Feed("touch 0 400 100", "run 1 0.5");
		Assert.Equal(0, Truck.FrontLeftWheel.steerAngle);
		// The click at GUI (40,40) opens the dialog in the first of the two frames; only the text
		// of the last run is searched, where the wheel texture must no longer be drawn.
		string shown = Feed("click 40 40", "run 2 0.5");
		Assert.False(Example.truck.GetComponent<dumpertuchsteering>().enabled);
		Assert.DoesNotContain("steering_wheel", shown.Substring(shown.LastIndexOf("==")));
	}

	// Screen points of the reference layout's buttons, with touch y up from the bottom.
	const string Pedal = "755 80", BrakePedal = "630 50", Fast = "745 350", Mediam = "745 280", Slow = "745 240", Reverse = "745 190";

	[Fact]
	public void AcceleratorPedalDrivesBothFrontWheelsThroughTheGearRatio()
	{
		Example.Begin("level1");
		// Pedal's point 755 80 becomes GUI (755,400), inside the pedal's (720,360,70,110) box; the
		// expected torque is 70 / 4.31 * -0.7, about -11.37.
		string shown = Feed("touch 0 " + Pedal, "run 1 0.5");
		Assert.Equal(70 / 4.31f * -0.7f, Truck.FrontLeftWheel.motorTorque, 3);
		Assert.Equal(70 / 4.31f * -0.7f, Truck.FrontRightWheel.motorTorque, 3);
		Assert.Contains("DrawTexture (720,360,70,110) race_pedal_pressed", shown);
		Feed("lift 0", "run 1 0.5");
		Assert.Equal(0, Truck.FrontLeftWheel.motorTorque);
		Assert.Equal(0, Truck.FrontRightWheel.motorTorque);
	}

	[Fact]
	public void BrakePedalGives90AndSpaceGives200()
	{
		Example.Begin("level1");
		Feed("touch 0 " + BrakePedal, "run 1 0.5");
		Assert.Equal(90, Truck.FrontLeftWheel.brakeTorque);
		Assert.Equal(90, Truck.FrontRightWheel.brakeTorque);
		Feed("lift 0", "run 1 0.5");
		Assert.Equal(0, Truck.FrontLeftWheel.brakeTorque);
		// A key command changes nothing until the next frame, when Frame copies the held keys into
		// Input.held.
		Feed("key Space", "run 2 0.5");
		Assert.Equal(200, Truck.FrontRightWheel.brakeTorque);
		Feed("unkey Space", "run 1 0.5");
		Assert.Equal(0, Truck.FrontRightWheel.brakeTorque);
	}

	[Fact]
	public void GearButtonsSetTheEngineAndTheGearBoxAndReverseDrivesBackward()
	{
		Example.Begin("level1");
		string[] buttons = { Fast, Mediam, Slow, Reverse };
		string[] names = { "fast", "mediam", "slow", "reverse" };
		float[] torques = { 90, 80, 70, 70 };
		for (int i = 0; i < 4; i++)
		{
			// Each button is held for one frame and released for one, so the next button's touch
			// starts as a fresh press; the expected EngineTorque is 90, 80, 70 and 70 in turn.
			string shown = Feed("touch 0 " + buttons[i], "run 1 0.5", "lift 0", "run 1 0.5");
			Assert.Equal(torques[i], Truck.EngineTorque);
			Assert.Contains("\"" + names[i] + "\"", shown);
		}
		// After reverse, the pedal gives the same size of torque as in the pedal test but
		// positive: 70 / 4.31 * 0.7, about 11.37.
		Feed("touch 1 " + Pedal, "run 1 0.5");
		Assert.Equal(70 / 4.31f * 0.7f, Truck.FrontLeftWheel.motorTorque, 3);
	}

	[Fact]
	public void AutomaticGearsPickTheLowestGearUnderTheMaximumAndTheHighestOverTheMinimum()
	{
		Example.Begin("level1");
		// Gear ratios 4.31, 2.71, 1.88, 1.41, 1.13, 0.93; slow gear shifts outside 900 to 1000 rpm.
		Feed("wheels 300 300", "run 1 0.5");
		Assert.Equal(1, Truck.CurrentGear);
		Feed("wheels 1000 1000", "run 1 0.5");
		Assert.Equal(5, Truck.CurrentGear);
		Feed("wheels 400 400", "run 1 0.5");
		Assert.Equal(1, Truck.CurrentGear);
		Feed("speed 50", "run 1 0.5");
		// "speed 50" sets a velocity of 50 along z only, so its magnitude is 50; the test expects
		// a drag of 0.2 for that.
		Assert.Equal(0.2f, Truck.rigidbody.drag, 5);
	}

	[Fact]
	public void LiftingOneFingerEndsOnlyWhatThatFingerHeld()
	{
		Example.Begin("level1");
		// Two finger ids are held at once, and Input.touches carries both touches in the same
		// frame.
		Feed("touch 0 " + Pedal, "touch 1 " + BrakePedal, "run 1 0.5");
		Assert.NotEqual(0, Truck.FrontLeftWheel.motorTorque);
		string shown = Feed("lift 0", "run 1 0.5");
		Assert.Equal(0, Truck.FrontLeftWheel.motorTorque);
		Assert.Equal(90, Truck.FrontLeftWheel.brakeTorque);
		Assert.Contains("brake_pedal_pressed", shown);
		Assert.DoesNotContain("race_pedal_pressed", shown);
	}

	[Fact]
	public void CameraButtonMovesOnToTheNextOfTheFourCameras()
	{
		Example.Begin("level1");
		Assert.Contains("cameras: parkingcar/Driver_Camera\n", Feed("click 760 40", "run 1 0.5"));
		Assert.Contains("cameras: parkingcar/top_Camera\n", Feed("click 760 40", "run 1 0.5"));
		Assert.Contains("cameras: Camera, parkingcar/Side_Camera\n", Feed("click 760 40", "run 1 0.5"));
		Assert.Contains("cameras: parkingcar/Camera\n", Feed("click 760 40", "run 1 0.5"));
	}

	/// <summary>
	/// Splitting on the whole line gives one more piece than it has occurrences: "a x a" split on
	/// "a" gives 3 pieces, so the count is 2.
	/// </summary>
	static int Count(string printed, string line) { return printed.Split(line).Length - 1; }

	/// <summary>
	/// Print starts each run's text with "==", so this keeps only what the last run command
	/// printed.
	/// </summary>
	static string LastFrame(string printed) { return printed.Substring(printed.LastIndexOf("==")); }

	// Dialog buttons at the reference layout's GUI points: left, middle and right of the success and
	// pause dialogs, and left and right of the crash and time-over dialogs.
	const string Left = "click 260 225", Middle = "click 400 225", Right = "click 540 225", FailLeft = "click 325 225", FailRight = "click 475 225";

	[Fact]
	public void CountdownRunsOutIntoTheTimeOverDialogAlsoAfterAPauseAndResume()
	{
		Example.Begin("level1");
		// 20 frames of 0.5 seconds make 10 seconds, and the box shows 02:30, ten seconds under a
		// fresh level's 02:40.
		Assert.Contains("\"Time : 02:30\"", Feed("run 20 0.5"));
		// 296 more frames bring the total to 316 frames, or 158 seconds, with no fail dialog yet;
		// the next 2 frames reach 159 seconds.
		string shown = Feed("run 296 0.5");
		Assert.DoesNotContain("popupfail_bg", shown);
		shown = Feed("run 2 0.5");
		Assert.Contains("popupfail_bg", LastFrame(shown));
		Assert.Contains("replaypause_btn", LastFrame(shown));
		Assert.Contains("menucomp_btn", LastFrame(shown));
		// Adding two more frames to the count shows that the ad is asked for once, not once for
		// each frame that the dialog stays up.
		Assert.Equal(1, Count(shown + Feed("run 2 0.5"), "ad: HZInterstitialAd.show"));

		Example.Begin("level1");
		// Paused at 10.5 and 20.5 seconds and resumed: the time runs out at 159 seconds all the same.
		Feed("run 20 0.5", "click 40 40", "run 3 0.5", Right, "run 1 0.5");
		Assert.Equal(1, Time.timeScale);
		Feed("run 19 0.5", "click 40 40", "run 3 0.5", Right, "run 1 0.5");
		Assert.DoesNotContain("popupfail_bg", Feed("run 276 0.5"));
		shown = Feed("run 2 0.5");
		Assert.Contains("popupfail_bg", LastFrame(shown));
		Assert.Equal(1, Count(shown, "ad: HZInterstitialAd.show"));
	}

	[Fact]
	public void PauseShowsTheDialogOnceAskedForAdAndResumeRestartMenuAndEscapeWork()
	{
		Example.Begin("level1");
		string shown = Feed("click 40 40", "run 1 0.5");
		Assert.Contains("pause_bg", LastFrame(shown));
		Assert.DoesNotContain("pause_bg", LastFrame(Feed(Right, "run 2 0.5")));
		Assert.Equal(1, Time.timeScale);
		shown += Feed("key Escape", "run 1 0.5");
		Assert.Contains("pause_bg", LastFrame(shown));
		Assert.Equal(1, Count(shown, "ad: AdController.loadAd\n"));
		Feed(Middle, "run 1 0.5");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.False(Truck.isPaused);
		// GetKeyDown compares this frame's held keys with the last frame's, so each fresh Escape
		// press needs an unkey and a run first.
		Feed("unkey Escape", "run 1 0.5", "key Escape", "run 1 0.5");
		Assert.True(Truck.isPaused);
		Feed("unkey Escape", "run 1 0.5", "key Escape", "run 1 0.5");
		// A second Escape press while paused is expected to leave for the menu.
		Assert.Equal("menu", Application.loadedLevelName);

		Example.Begin("level2");
		Feed("click 40 40", "run 1 0.5", Left, "run 1 0.5");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ParkingCompletesTheLevelSavesTheUnlockAndItsDialogLeadsOn()
	{
		Example.Begin("level1");
		// The parking area sits at (0,0,20): 0.6 off in x is expected not to complete the level,
		// while (0.3,19.6) completes it.
		Assert.DoesNotContain("popupcomplete_bg", Feed("move 0.6 20", "run 1 0.5"));
		string shown = Feed("move 0.3 19.6", "run 2 0.5");
		Assert.Contains("popupcomplete_bg", LastFrame(shown));
		Assert.Equal(1, Count(shown, "ad: AdController.loadAd\n"));
		// The file is what PlayerPrefs.Save writes to the working directory.
		Assert.Contains("LockedLevel2=2", File.ReadAllText("PlayerPrefs.txt"));
		Feed(Right, "run 1 0.5");
		Assert.Equal("level2", Application.loadedLevelName);
		Feed("move 0 20", "run 1 0.5", Middle, "run 1 0.5");
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.False(Truck.levelCompleted);
		Feed("move 0 20", "run 1 0.5", Left, "run 1 0.5");
		Assert.Equal("menu", Application.loadedLevelName);

		Example.Begin("level6");
		// Level6's success dialog has no next button, so the right-side click leaves the level
		// loaded while the unlock for 7 is still saved.
		shown = Feed("move 0 20", "run 1 0.5", Right, "run 1 0.5");
		Assert.Contains("popupcomplete_bg", LastFrame(shown));
		Assert.DoesNotContain("next_btn", shown);
		Assert.Equal("level6", Application.loadedLevelName);
		Assert.Contains("LockedLevel7=7", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void CrashShowsTheDialogOnceAskedForAdAndRestartResetsEveryFlag()
	{
		Example.Begin("level1");
		// A hit tagged "wall" gives no fail dialog, unlike "car" here and "crash_collider" below.
		Assert.DoesNotContain("popupfail_bg", Feed("hit wall", "run 1 0.5"));
		Feed("touch 0 " + Fast, "touch 1 " + Pedal, "run 1 0.5");
		string shown = Feed("hit car", "run 2 0.5");
		Assert.Contains("Car-Crash-Sound (one shot)", shown);
		Assert.Contains("popupfail_bg", LastFrame(shown));
		Assert.Equal(1, Count(shown, "ad: HZInterstitialAd.show"));
		// Level loads keep the fingers held, so both are lifted first to start the restarted level
		// with no pedal or gear button pressed.
		Feed("lift 0", "lift 1", "run 1 0.5", FailLeft, "run 1 0.5");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.False(dumperscript.isCrashed);
		Assert.True(dumperscript.slowbool);
		Assert.False(dumperscript.fastbool);
		Assert.False(dumperscript.ForwardButtonPressed);
		Assert.Equal(0, dumperscript.simplevaue);
		Assert.Contains("popupfail_bg", Feed("hit crash_collider", "run 1 0.5"));
		Feed(FailRight, "run 1 0.5");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
