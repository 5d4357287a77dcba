using System;
using System.IO;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md: each loads a level through the example and types its commands.
public class JobTests
{
	// Types the commands into the example and returns what it printed.
	static string Feed(params string[] commands)
	{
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

	static dumperscript Truck { get { return Example.truck.GetComponent<dumperscript>(); } }

	[Fact]
	public void LevelStartResetsTheFlagsLoadsArtAndSoundsAndShowsTheClock()
	{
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
		Assert.Equal(-5, Truck.FrontLeftWheel.steerAngle, 3);
		Assert.Equal(-5, Truck.FrontRightWheel.steerAngle, 3);
		Feed("touch 0 400 100", "run 1 0.5");
		Assert.Equal(0, Truck.FrontLeftWheel.steerAngle);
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
			string shown = Feed("touch 0 " + buttons[i], "run 1 0.5", "lift 0", "run 1 0.5");
			Assert.Equal(torques[i], Truck.EngineTorque);
			Assert.Contains("\"" + names[i] + "\"", shown);
		}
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
		Assert.Equal(0.2f, Truck.rigidbody.drag, 5);
	}

	[Fact]
	public void LiftingOneFingerEndsOnlyWhatThatFingerHeld()
	{
		Example.Begin("level1");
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
}
