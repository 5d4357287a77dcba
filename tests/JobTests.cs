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
}
