using UnityEngine;

/// <summary>
/// The truck's touch steering wheel. A finger on the wheel sets dumperscript.xAxis from -1 at the
/// wheel's left edge to 1 at its right; with no finger on it, xAxis goes back to 0.
/// </summary>
public class dumpertuchsteering : MonoBehaviour
{
	public Texture SteeringWheelText;
	public Rect SteeringRect;
	
	public void Start ()
	{
		dumperscript truck = GetComponent<dumperscript>();
		SteeringWheelText = (Texture)Resources.Load("steering_wheel");
		// The free bottom-left of the reference layout.
		SteeringRect = new Rect(truck.GetWidth(20), truck.GetHeight(290), truck.GetWidth(180), truck.GetHeight(180));
	}
	
	public void Update ()
	{
		dumperscript.xAxis = 0;
		foreach (Touch t in Input.touches)
		{
			// Touch y grows upward but the rect is in GUI space, so y is flipped as in dumperTouchTracker.
			Vector2 position = new Vector2(t.position.x, Screen.height - t.position.y);
			if (SteeringRect.Contains(position))
			{
				dumperscript.xAxis = (position.x - SteeringRect.x) / SteeringRect.width * 2 - 1;
			}
		}
	}
	
	public void OnGUI ()
	{
		GUI.DrawTexture(SteeringRect, SteeringWheelText);
	}
}
