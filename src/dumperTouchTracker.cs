/*
 * Tracks one screen finger and turns it into driving input by writing dumperscript's static
 * fields. The constructor runs Begin and then Update on the first touch. Begin hit-tests the touch
 * against dumperscript's button rectangles and sets the gear or held-button flags. Update turns
 * those flags into throttle and brake values on each call, and End clears what the finger held.
 * The gear buttons set isParkingGear, which also decides throttle direction, so a gear change
 * while the throttle finger is down flips the direction on its next Update.
 */
using UnityEngine;

[System.Serializable] public class dumperTouchTracker 
{
	public int fingerId;      		// unique ID of this finger
	public Touch touch;       		// last reported data for this finger
	public bool isDirty;      		// marks whether anything has updated
	public float totalTime;   		// total time finger has been touching screen
	public Touch firstTouch;  		// data for the first instance of this finger
	
	Transform cube;           		//transform
	Camera cameraC;
	public bool gearChanged;
	public Transform target;
	public bool moveForward;
	public bool moveBackward;
	public bool brake;
	public dumperscript player;
	public bool Accelerate;
	public bool isSteering;
	public bool steer;
	public bool m = true;
	public bool cs;

	/// <summary>
	/// Begin runs before Update so that the flags set by the hit test already drive the first
	/// throttle and brake values.
	/// </summary>
	public dumperTouchTracker(Touch firstTouch) 
	{
		fingerId = firstTouch.fingerId;
		this.firstTouch = firstTouch;
		Begin(firstTouch);          //begin is like any regular touch phase
		Update(firstTouch);         //update gives the same arguments as Touch
	}
	
	public virtual void Begin(Touch touch) 
	{
		// The touch y is flipped before the rectangle tests, so on a 1080-pixel-high screen a
		// touch at y 100 is tested at y 980.
		Vector2 position = new Vector2(touch.position.x, Screen.height - touch.position.y);

		if (dumperscript.btnForwardRect.Contains(position))
		{
			dumperscript.ForwardButtonPressed = true;
			// isParkingGear picks the direction: the fast, medium and slow buttons set it true,
			// which gives moveForward, and the reverse button sets it false, which gives
			// moveBackward.
			if (dumperscript.isParkingGear == true && dumperscript.ForwardButtonPressed == true) 
			{
				moveForward = true;
			}
			
			else if (dumperscript.isParkingGear == false && dumperscript.ForwardButtonPressed == true) 
			{
				moveBackward = true;
			}
		}
		
		if (dumperscript.btnBrakeRect.Contains(position)) 
		{
			dumperscript.BrakeButtonPressed = true;
			brake = true;
		}
		
		// Each gear rectangle sets exactly one of the four speed flags and sets isParkingGear.
		if (dumperscript.fastbtnRect.Contains(position)) 
		{
			dumperscript.slowbool = false;
			dumperscript.fastbool = true;
			dumperscript.reversebool = false;
			dumperscript.mediambool = false;
			
			isSteering = true;
			dumperscript.isParkingGear = true;
		}

		if (dumperscript.mediambtnRect.Contains(position)) 
		{
			dumperscript.slowbool = false;
			dumperscript.fastbool = false;
			dumperscript.reversebool = false;
			dumperscript.mediambool = true;
			
			isSteering = true;
			dumperscript.isParkingGear = true;
		}

		if (dumperscript.tglbtnParkingRect.Contains(position)) 
		{
			dumperscript.slowbool=true;
			dumperscript.fastbool = false;
			dumperscript.reversebool = false;
			dumperscript.mediambool = false;

			isSteering = true;
			dumperscript.isParkingGear = true;
		}
		
		if (dumperscript.ReverseRect.Contains(position)) 
		{
			dumperscript.slowbool = false;
			dumperscript.fastbool = false;						
			dumperscript.reversebool = true;
			dumperscript.mediambool = false;
			
			isSteering = true;
			dumperscript.isParkingGear = false;
		}
	}
	
	public virtual void Update(Touch touch) 
	{
		this.touch = touch;
		
		//till touch is ending set perticulor things as 'true'
		isDirty = true;
		
		// If the gear reads false while moveForward is held, the flags swap and the moveBackward
		// block below runs in this same call, so simplevaue becomes 0.7 at once. The opposite swap
		// waits for the next Update, because this block has already run by then.
		if (moveForward) 
		{
			if (dumperscript.isParkingGear == true) 
			{
				dumperscript.simplevaue = -0.7f;
			}
			
			else 
			{
				dumperscript.isParkingGear = false;
				moveForward = false;
				moveBackward = true;
			}
		}
		
		if (moveBackward) 
		{
			if (dumperscript.isParkingGear == false) 
			{
				dumperscript.simplevaue = 0.7f;
			}
			
			else
			{
				dumperscript.isParkingGear = true;	
				moveForward = true;
				moveBackward = false;
			}
		}
		
		if (brake == true) 
		{
			// Brake stays at 90 on every Update while held, and End sets it back to 0.
			dumperscript.brakevaue = 90;
		}
	}
	
	/// <summary>
	/// Clean only clears isDirty, which the next Update sets again.
	/// </summary>
	public virtual void Clean()
	{
		isDirty = false;
	}
	
	/// <summary>
	/// End resets only throttle and brake state; the speed flags and isParkingGear set in Begin are
	/// kept.
	/// </summary>
	public virtual void End() 
	{
		if (moveForward) 
		{
			moveForward = false;
			dumperscript.ForwardButtonPressed = false;
			dumperscript.simplevaue = 0;
		}
		
		if (moveBackward) 
		{
			moveBackward = false;
			dumperscript.ForwardButtonPressed = false;
			dumperscript.simplevaue = 0;
		}
		
		if (brake)
		{
			brake = false;
			dumperscript.BrakeButtonPressed = false;
			dumperscript.brakevaue = 0;
		}
	}
	[System.Serializable]
	public enum eDirections 
	{ 
		Right,
		Left,
		Down,
		Up,
	}
}
