using UnityEngine;

/// <summary>
/// Formats the countdown for the HUD's "Time : " box.
/// </summary>
public class TimerFormat
{
	// Scales a size from the 800-wide reference layout to the screen, as dumperscript.GetWidth does.
	public static int getFontSize(int value)
	{
		float percent = (value*100/800f);
		return (int)(Screen.width*percent/100);
	}
	
	// 160 seconds gives "02:40".
	public static string FormatTime(int seconds)
	{
		return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}
}
