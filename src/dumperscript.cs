/*
 * Drives a wheeled vehicle through a timed parking level and draws its on-screen controls and
 * end-of-level dialogs. Each frame, Update reads keyboard and touch input and checks whether
 * "parkingcar" is within half a unit of "parkingarea". It then applies torque, steering and
 * braking to the front wheels from static values (simplevaue, xAxis, brakevaue) that other
 * components can write. OnGUI computes the remaining time and calls showgui, which draws the HUD
 * through playstate; depending on levelCompleted, isCrashed, timeOver and isPaused, it freezes
 * time, sleeps the rigidbody and shows one dialog. Start resets every static flag, loads assets
 * and lays out all rectangles on an 800x480 reference grid scaled by GetWidth and GetHeight.
 */
using UnityEngine;
using System.Collections;

using System;

[Serializable]
public class dumperscript : MonoBehaviour
{

	/// <summary>
	/// Only the two front wheels get motor torque, steering and brake torque in this file; the back
	/// wheels are assigned but never read here.
	/// </summary>
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel ;
	public WheelCollider BackRightWheel ;
	
	public Texture Accelerator;
	public Texture Brake; 
	
	/// <summary>
	/// Set false after the first display ad is requested from the success or pause dialog, so the
	/// ad loads at most once per scene instance. isDeathAds does the same for the interstitial
	/// shown on crash or time-over.
	/// </summary>
	private bool isleadAds =  true;
	public bool isDeathAds = true;
	
	/// <summary>
	/// Update indexes GearRatio[CurrentGear] every frame and divides torque by it, so the array
	/// needs at least one nonzero entry and CurrentGear must stay in range.
	/// </summary>
	public float[] GearRatio;
	public int CurrentGear = 0 ;
	
	public float EngineTorque = 30.0f;
	public float MaxEngineRPM = 1500.0f;
	public float MinEngineRPM = 900.0f;
	
	/// <summary>
	/// Throttle multiplier for motor torque; brakevaue is the brake torque. These are static so
	/// input scripts can set them without a reference, and Start clears them because statics keep
	/// their values across scene loads.
	/// </summary>
	[NonSerialized]
	public static float simplevaue = 0f;
	[NonSerialized]
	public static float brakevaue = 0f;
	
	private float EngineRPM;
	[NonSerialized]
	public static float xAxis = 0;
	[NonSerialized]
	public static bool reverse = false;
	/// <summary>
	/// One tracker per active finger. trackerLookup maps a fingerId to its tracker, and EndTracking
	/// sets that entry to null.
	/// </summary>
	public ArrayList trackers = new ArrayList();
	public Hashtable trackerLookup = new Hashtable();
	
	public Texture ForwardButtonNormalText ; //for forward movement
	public Texture ForwardButtonActiveText;
	
	public Texture BrakeButtonNormalText; //for brakes
	public Texture BrakeButtonActiveText;
	
	public GUIStyle CameraButtonStyle;
	public GUIStyle PauseButtonStyle;
	
	public Texture ParkingToggleBtn; //for toggling parking
	public Texture mediamBtn; //for toggling mediam
	public Texture fastBtn; //for toggling fast
	public Texture ReverseToggleBtn; //for getting in reverse gear
	
	public Texture Geartet;
	
	private Rect CameraRect;
	private Rect PauseRect;

	[NonSerialized]
	public static bool ForwardButtonPressed = false;
	[NonSerialized]
	public static bool BackwardButtonPressed = false;
	[NonSerialized]
	public static bool BrakeButtonPressed = false;

	[NonSerialized]
	public static bool isParkingGear = true;
	[NonSerialized]
	public static bool fastbool;
	[NonSerialized]
	public static bool mediambool;
	[NonSerialized]
	public static bool slowbool = true;
	[NonSerialized]
	public static bool reversebool = false;
	public bool isSteerView = false;
	
	[NonSerialized]
	public static Rect btnForwardRect;//for forward movement
	[NonSerialized]
	public static Rect btnForwardRect1;//for forward movement
	[NonSerialized]
	public static Rect btnBrakeRect ;//for brakes
	[NonSerialized]
	public static Rect btnBrakeRect1 ;//for brakes
	[NonSerialized]
	public static Rect tglbtnParkingRect ;//for parking toggle
	
	[NonSerialized]
	public static Rect ReverseRect;
	
	[NonSerialized]
	public static Rect mediambtnRect;
	[NonSerialized]
	public static Rect fastbtnRect;
	[NonSerialized]
	public static Rect Gear;
	
	/// <summary>
	/// startTime is the elapsed whole seconds plus one and is set in playstate. Etimer is the
	/// seconds left shown on the HUD, and timer keeps startTime from the moment a pause began.
	/// timeDuration is the limit in seconds and grows on resume.
	/// </summary>
	public int startTime, Etimer, timer ;
	public double timeDuration = 160;
	public GUIStyle labels;//for lables
	
	public GameObject Car_Camera;
	
	private CameraAngles cameraCurrentView = CameraAngles.Normal;
	
	public Texture GameOverText;
	public Rect GameOverRect;
	public GameObject forwardLight;
	public GameObject backwardLight;
	
	[NonSerialized]
	public static bool isCrashed;
	public bool levelCompleted = false;
	public bool timeOver = false;
	
	private Rect GroupRect;
	
	public GUIStyle RestartButtonStyle;
	public GUIStyle LevelsButtonStyle;
	public GUIStyle NextButtonStyle;
	public GUIStyle ResumeButtonStyle;
	public GUIStyle Levelsmallstyle;
	public Texture2D levelfailedtxture,LevelPausedTexture,TitleTexture;
	
	public bool isPaused =false;
	
	private gamestate gmstate = gamestate.play;

	//sounds
	public AudioClip diconnectbodysounds;
	[NonSerialized]
	public static AudioClip diconnectbodysoun;//for the time of connecting the components of body of car atone
	public AudioClip enginstartsound;
	public AudioClip Idlesound; 
	//sounds are finished
	
	public void    Awake()
	{
		// Seeds startTime so the first OnGUI has a value before playstate overwrites it.
		startTime = (int)Time.time;
	}

	public void  Start ()
	{
		// Statics outlive a scene reload, so restarting a level would otherwise keep the crash,
		// input and gear state from the previous run.
		xAxis = 0;
		reverse  =false;
		simplevaue = 0;
		brakevaue = 0;
		isCrashed = false;
		ForwardButtonPressed = false;
		BackwardButtonPressed = false;
		BrakeButtonPressed = false;
		
		isParkingGear = true;
		
		slowbool = true;
		fastbool = false;
		mediambool = false;
		reversebool = false;


		Car_Camera =GameObject.Find("Camera");
		// Moving the centre of mass 0.5 units below the body origin makes the vehicle harder to
		// tip over.
		rigidbody.centerOfMass = new Vector3(0, -0.5f, 0);
		
		ForwardButtonNormalText = (Texture)Resources.Load("race_pedal"); //for forward movement
		ForwardButtonActiveText = (Texture)Resources.Load("race_pedal_pressed");
		btnForwardRect = new Rect(GetWidth(720) ,  GetHeight(325),  GetWidth(70),  GetHeight(149));
		// Only the rectangles ending in 1 are drawn in this file; the others are public statics
		// kept alongside them.
		btnForwardRect1 = new Rect(GetWidth(720) ,  GetHeight(360),  GetWidth(70),  GetHeight(110));

		CameraRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
		PauseRect = new Rect(GetWidth(10), GetHeight(10), GetWidth(60), GetHeight(59));
		
		BrakeButtonNormalText = (Texture)Resources.Load("brake_pedal"); //for brakes
		BrakeButtonActiveText = (Texture)Resources.Load("brake_pedal_pressed");
		btnBrakeRect = new Rect(GetWidth(600) ,  GetHeight(395),  GetWidth(60),  GetHeight(80));
		btnBrakeRect1 = new Rect(GetWidth(610) ,  GetHeight(405),  GetWidth(90),  GetHeight(70));

		labels.normal.textColor = Color.red;//just to show color 
		labels.fontSize = GetWidth(42);
		
		// Dialogs set timeScale to 0 and the value carries over into a freshly loaded level, so it
		// is restored here.
		Time.timeScale = 1.0f;
		labels.font = (Font)Resources.Load("28 Days Later_0");
		labels.fontStyle = FontStyle.Bold;

		
		ParkingToggleBtn = (Texture)Resources.Load("slow"); //for toggling parking
		mediamBtn = (Texture)Resources.Load("mediam"); //for toggling mediam
		fastBtn = (Texture)Resources.Load("fast"); //for toggling fast
		ReverseToggleBtn = (Texture)Resources.Load("gear_reverse"); //for getting in reverse gear
		
		CameraButtonStyle.normal.background = (Texture2D)Resources.Load("cam_btn"); 
		CameraButtonStyle.hover.background =  (Texture2D)Resources.Load("cam_btn_pressed");
		CameraButtonStyle.active.background = (Texture2D)Resources.Load("cam_btn_pressed");
		
		PauseButtonStyle.normal.background = (Texture2D)Resources.Load("pause_btn"); 
		PauseButtonStyle.hover.background =  (Texture2D)Resources.Load("pause_btn_pressed");
		PauseButtonStyle.active.background = (Texture2D)Resources.Load("pause_btn_pressed");
		
		//parking
		tglbtnParkingRect = new Rect(GetWidth(705), GetHeight(210), GetWidth(80), GetHeight(60));
		fastbtnRect = new Rect(GetWidth(705), GetHeight(110), GetWidth(80), GetHeight(80));
		mediambtnRect = new Rect(GetWidth(705), GetHeight(150), GetWidth(80), GetHeight(60));
		ReverseRect = new Rect(GetWidth(705), GetHeight(270), GetWidth(80), GetHeight(40));
		Gear = new Rect(GetWidth(700), GetHeight(90), GetWidth(90), GetHeight(240));
		
		GameOverText = (Texture)Resources.Load("Game_over");
		GameOverRect = new Rect(GetWidth(70),GetHeight(70),GetWidth(500),GetHeight(500));
		LevelPausedTexture = (Texture2D)Resources.Load("pause_bg");
		
		ResumeButtonStyle.normal.background = (Texture2D)Resources.Load("resumepause_btn"); 
		ResumeButtonStyle.active.background = (Texture2D)Resources.Load("resumepause_btn_pressed");
		ResumeButtonStyle.hover.background =  (Texture2D)Resources.Load("resumepause_btn_pressed");
		
		RestartButtonStyle.normal.background = (Texture2D)Resources.Load("replaypause_btn"); 
		RestartButtonStyle.active.background = (Texture2D)Resources.Load("replaypause_btn_pressed");
		RestartButtonStyle.hover.background =  (Texture2D)Resources.Load("replaypause_btn_pressed");
		
		LevelsButtonStyle.normal.background = (Texture2D)Resources.Load("menupause_btn"); 
		LevelsButtonStyle.active.background = (Texture2D)Resources.Load("menupause_btn_pressed");
		LevelsButtonStyle.hover.background =  (Texture2D)Resources.Load("menupause_btn_pressed");
		
		levelfailedtxture = (Texture2D)Resources.Load("popupfail_bg");
		
		Levelsmallstyle.normal.background = (Texture2D)Resources.Load("menucomp_btn"); 
		Levelsmallstyle.active.background = (Texture2D)Resources.Load("menucomp_btn_pressed");
		Levelsmallstyle.hover.background =  (Texture2D)Resources.Load("menucomp_btn_pressed");
		
		TitleTexture = (Texture2D)Resources.Load("popupcomplete_bg");
		
		NextButtonStyle.normal.background = (Texture2D)Resources.Load("next_btn"); 
		NextButtonStyle.active.background = (Texture2D)Resources.Load("next_btn_pressed");
		NextButtonStyle.hover.background =  (Texture2D)Resources.Load("next_btn_pressed");
		
		GroupRect = new Rect(0,0,GetWidth(800),GetHeight(480));
		
		diconnectbodysounds = (AudioClip)Resources.Load("Car-Crash-Sound");
		enginstartsound = (AudioClip)Resources.Load("Bensound");
		Idlesound = (AudioClip)Resources.Load("Bensound");
		// The start clip plays as a one-shot while the idle clip becomes the source's own clip, so
		// both can sound at once.
		audio.PlayOneShot(enginstartsound);
		audio.clip = Idlesound;
		audio.PlayDelayed(0f);
		audio.volume = 1f;
		
		cameraCurrentView = CameraAngles.Normal;
		isSteerView = true;
		
		// This initial setup matches the Normal branch of setCameraView, so the state is left at
		// steeringview and the first camera-button press moves on to Driver_Camera.
		Car_Camera.active = false;
		transform.FindChild("Camera").active = true;
		transform.FindChild("top_Camera").active = false;
		transform.FindChild("Side_Camera").active = false;
		transform.FindChild("Driver_Camera").active = false;
		
		cameraCurrentView = CameraAngles.steeringview;
		
		// With only slowbool set, this applies torque 70 and an RPM band of 900 to 1000.
		setEnginSetting();
		
	}
	
	public static void crashsound()
	{
	}
	
	/// <summary>
	/// Any contact with a collider tagged "car" or "crash_collider" plays the crash clip and sets
	/// isCrashed, which showgui turns into the crash dialog on the next GUI pass. Several matching
	/// contacts in one collision play the clip several times.
	/// </summary>
	public void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
		if (contact.otherCollider.tag.Equals("car") || contact.otherCollider.tag.Equals("crash_collider"))
		{
			
			
			audio.PlayOneShot( diconnectbodysounds);
			isCrashed = true;
			
		}
				
		}
		
	}
	public   void Update ()
	{
		// Holding Space applies 200 brake torque. The key-up check is reached only when Space is
		// not held, which is true on the release frame.
		if (Input.GetKey(KeyCode.Space))
		{
			brakevaue  =200;
		}
		else
			if (Input.GetKeyUp(KeyCode.Space))
			{
			brakevaue  = 0;
			}
		// During play, Escape pauses the same way the pause button does; once any dialog has
		// switched gmstate, it loads the menu scene instead.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(gmstate == gamestate.play)
			{
				isPaused = true;
				audio.Pause();
				timer = startTime;
				transform.rigidbody.Sleep();
			}
			else
			{
				Application.LoadLevel("menu");
			}
		}
		
		// Each tracker is cleaned first and then updated by this frame's touches. Any tracker
		// whose isDirty is still false afterwards has no finger and is ended below.
		foreach (dumperTouchTracker tracker in trackers)
		{
			tracker.Clean();
		}
		
		
	//for touch
		
		foreach (Touch t in Input.touches)
		{
		dumperTouchTracker tracker = (dumperTouchTracker)trackerLookup[t.fingerId];
		if (tracker != null)
		{
			tracker.Update(t);
		}
		else
		{
		tracker = BeginTracking(t);
		}
		}
		// Ended trackers are gathered into a separate list first, because removing from trackers
		// while enumerating it would throw.
		ArrayList lostTrackers = new ArrayList();
		foreach (dumperTouchTracker tracker in trackers)
		{
		if (!tracker.isDirty)
		{
		lostTrackers.Add(tracker);
		}
		}
		foreach (dumperTouchTracker lost in lostTrackers)
		{
		EndTracking(lost);
		}
		
	
		
		//for parking
		GameObject parking = GameObject.Find("parkingarea");
		GameObject car = GameObject.Find("parkingcar");
		
		if(car.transform.position.x > parking.transform.position.x+0.5f)
		{
		}
		else  if(car.transform.position.x < parking.transform.position.x-0.5f)
		{
		}
		else  if(car.transform.position.z > parking.transform.position.z+0.5f)
		{
		}
		else  if(car.transform.position.z < parking.transform.position.z-0.5f)
		{
		}
		else
		{
		Debug.Log("level completed");
		levelCompleted =true;
		
		}
		
		
		// Drag rises with speed: 25 units per second gives a drag of 0.1.
		rigidbody.drag  = rigidbody.velocity.magnitude / 250;
		
		// Average front-wheel rpm times the current ratio. For example, wheels at 300 and 340 rpm
		// in a gear with ratio 4 give 1280.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear] ;
		
		ShiftGears();
		
		// A higher ratio gives less torque. In the slow gear (torque 70) with a ratio of 2 and
		// full throttle of 1, each wheel gets 35; a negative simplevaue drives backwards.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * simplevaue;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * simplevaue;
		
		FrontLeftWheel.steerAngle = 10 * xAxis;
		FrontRightWheel.steerAngle =10 * xAxis;
		FrontLeftWheel.brakeTorque =  brakevaue ;  
		FrontRightWheel.brakeTorque =  brakevaue;  		
	}
	
	
	//ongui method
	public void  OnGUI ()
	{
		// This runs before showgui calls playstate, so it uses the startTime from the previous GUI
		// pass. OnGUI runs more than once per frame (layout and repaint events), so the lag is
		// small.
		Etimer = (int)(timeDuration - startTime);

		showgui();
		
	}
	
	//shifting the gears
	public void  ShiftGears (){
		// Shifting uses only the front-left wheel's rpm. Above the band, it picks the lowest index
		// whose ratio brings the rpm under MaxEngineRPM; below the band, it picks the highest
		// index whose ratio lifts it over MinEngineRPM. If no ratio fits, the gear stays as it is.
		// For example, with ratios {4,3,2}, a max of 1000 and the wheel at 300 rpm: index 0 gives
		// 1200 and fails, and index 1 gives 900, so gear 1 is chosen.
		int AppropriateGear ;
		
		if  (EngineRPM >= MaxEngineRPM ) {
			AppropriateGear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i ++ ) {
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) {
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		
		if (EngineRPM <= MinEngineRPM ) {
			AppropriateGear = CurrentGear;
			
			for (int j = GearRatio.Length-1; j >= 0; j -- ) {
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM ) {
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
	//tracking the touches on screen
	public dumperTouchTracker BeginTracking (Touch touch) {
	dumperTouchTracker tracker = new dumperTouchTracker(touch);
	trackers.Add(tracker);
	// Registered in both collections so Update can find this finger's tracker on the next frame by
	// fingerId.
	trackerLookup[touch.fingerId] = tracker;
	return tracker;
	}
	public void EndTracking(dumperTouchTracker tracker) {
	tracker.End();
	trackers.Remove(tracker);
	// The lookup entry is set to null rather than removed, so a finger that returns with the same
	// id fails the null check in Update and starts a new tracker.
	trackerLookup[tracker.fingerId] = null;
	}
	
	/*give resolution for all platform*/
	public int GetHeight(float value)
	{
	// Scales a value from the 480-high reference layout to the real screen and truncates. For
	// example, 240 on a 1080-high screen is 50%, which gives 540.
	float percent=(value*100/480);
	return (int)(Screen.height*percent/100);
	}
	
	public int GetWidth(float value)
	{
	// The same scaling against an 800-wide reference: 400 on a 1920-wide screen gives 960.
	float percent = (value*100/800);
	return (int)(Screen.width*percent/100);
	}
	
	public void showgui()
	{
		if(gmstate == gamestate.play)
		{
		// playstate runs before timeScale is reset to 1, so a time-over it detects is undone here
		// but applied again by the time-over branch later in this same call.
		playstate();
		Time.timeScale  = 1.0f;
		GetComponent<dumpertuchsteering>().enabled = true;
		}
		
		// The success branch runs only while not crashed and not paused. A crash that happens on
		// the same frame as parking, or while parked, gives the crash dialog.
		if(levelCompleted == true && isCrashed == false && !isPaused)
		{
		Time.timeScale  = 0.0f;
		transform.rigidbody.Sleep(); 
		
			
		// Stores the next build index under a key built from that index. In build index 2, for
		// example, this writes LockedLevel3 = 3. It runs on every GUI pass while this branch
		// holds.
		PlayerPrefs.SetInt("LockedLevel"+(Application.loadedLevel+1),Application.loadedLevel+1);
		PlayerPrefs.Save();	
			
		audio.Pause();
		GetComponent<dumpertuchsteering>().enabled = false;
		
		gmstate = gamestate.nonplay;
		
		if (isleadAds)
		{
		leadboltwall();
		isleadAds = false; 
		}
		
		// level6 gets a dialog without a Next button, and levels 1 to 5 share the standard success
		// dialog. Any other scene name freezes time here but shows no dialog.
		if(Application.loadedLevelName.Equals("level6"))
		{
		ShowDialog(Dialogs.Successlevel6);
		}
		
		else if(Application.loadedLevelName.Equals("level5"))
		{
		ShowDialog(Dialogs.Success);
		}
		else if(Application.loadedLevelName.Equals("level4"))
		{
		ShowDialog(Dialogs.Success);
		}
		else if(Application.loadedLevelName.Equals("level3"))
		{
		ShowDialog(Dialogs.Success);
		}
		else if(Application.loadedLevelName.Equals("level2"))
		{
		ShowDialog(Dialogs.Success);
		}
		else if(Application.loadedLevelName.Equals("level1"))
		{
		ShowDialog(Dialogs.Success);
		}
		
		
		}
		else if(isCrashed == true && !isPaused)
		{
		Debug.Log("crashed");
		transform.rigidbody.Sleep();
		audio.Pause();
		Time.timeScale  = 0.0f;
		GetComponent<dumpertuchsteering>().enabled = false;
		if(isDeathAds)
		{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show( "" );		
		isDeathAds = false;
		}
		
		gmstate = gamestate.nonplay;
			
		ShowDialog(Dialogs.Crashed);
		}
		
		
		
		
		
		// This check is independent of the branches above. A crash suppresses it, so a crash after
		// time runs out still shows only the crash dialog.
		if( timeOver == true && isCrashed == false)
		{
		audio.Pause();
		transform.rigidbody.Sleep();
		
		Time.timeScale  = 0.0f;
		GetComponent<dumpertuchsteering>().enabled = false;
		gmstate = gamestate.nonplay;
		ShowDialog(Dialogs.TimeOver);
		
			
			if(isDeathAds)
			{
			HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZInterstitialAd.show( "" );		
			 isDeathAds = false;
			}
		}
		
		// Only a pause without time-over or a crash shows the pause dialog. playstate is skipped
		// once gmstate leaves play, so the HUD stops drawing.
		if(isPaused && !timeOver &&  !isCrashed)
		{
		audio.Pause();
		transform.rigidbody.Sleep();
		
		Time.timeScale  = 0.0f;
		GetComponent<dumpertuchsteering>().enabled = false;
		gmstate = gamestate.nonplay;
		ShowDialog(Dialogs.Paused);
		Debug.Log("Paused");
		
			
			
		if (isleadAds)
		{
		leadboltwall();
		isleadAds = false; 
		}
			
			
		}
	
		
	}
		
	
	public void playstate()
	{
	// Restarts the audio that a pause or dialog stopped once play resumes.
	if(!audio.isPlaying)audio.Play();
	// The +1 lets the counter reach timeDuration on whole seconds. The time-over check below
	// fires once startTime reaches it.
	startTime = (int)(Time.timeSinceLevelLoad+1);
	
	labels.fontSize  = TimerFormat.getFontSize (22); //new function for time format
	
	GUI.Box(new Rect(0.75f*Screen.width,0.02f*Screen.height, 200 , 40),("Time : " +TimerFormat.FormatTime(Etimer )),labels);	
	
	// Pausing records startTime in timer so that Resume can extend timeDuration by the seconds
	// spent paused.
	if( GUI.Button (PauseRect,"", PauseButtonStyle))
	{
	isPaused = true;
	audio.Pause();
	timer=startTime;
	transform.rigidbody.Sleep();
	}
	
	//for handling of forward button
	if(ForwardButtonPressed == true)
	{
	
	Debug.Log(ForwardButtonPressed);
	GUI.DrawTexture(btnForwardRect1,ForwardButtonActiveText);
	}
	else
	{
	GUI.DrawTexture(btnForwardRect1 ,ForwardButtonNormalText);
	}
	if (BrakeButtonPressed == true)
	{
	GUI.DrawTexture(btnBrakeRect1,BrakeButtonActiveText);
	}
	else
	{
	GUI.DrawTexture(btnBrakeRect1 ,BrakeButtonNormalText);
	}

	GUI.BeginGroup(GroupRect);
	
	{
	// Each recognised gear mode labels its box, draws its texture over the shared Gear rect and
	// reapplies the engine settings on every GUI pass.
	if(isParkingGear == true && fastbool == true && mediambool ==false && slowbool == false && reversebool == false)
	{
	GUI.Box(fastbtnRect , "fast");
	GUI.DrawTexture(Gear , fastBtn );//for pafking button
	setEnginSetting ();
	}
	else if(isParkingGear == true && fastbool == false && mediambool == true && slowbool == false && reversebool == false)
	{
	GUI.Box(mediambtnRect , "mediam");
	
	GUI.DrawTexture(Gear , mediamBtn );//for pafking button
	setEnginSetting ();
	
	}
	if(isParkingGear == true && fastbool == false && mediambool ==false && slowbool == true  && reversebool == false)
	{
	GUI.Box(tglbtnParkingRect , "slow");
	
	GUI.DrawTexture(Gear , ParkingToggleBtn );//for pafking button
	setEnginSetting ();
	}
	
	else if( isParkingGear == false && fastbool == false && mediambool == false && slowbool ==false && reversebool == true)
	{
	GUI.Box(ReverseRect , "reverse");
	GUI.DrawTexture(Gear , ReverseToggleBtn );//for pafking button
	setEnginSetting ();
	}
	}
	
	GUI.EndGroup();
	
	// Time is over once the rounded-up elapsed seconds reach timeDuration.
	if(timeDuration <= startTime)
	{
	Time.timeScale  = 0.0f;
	timeOver = true;
	}
	
	// Each press advances the camera cycle by one step.
	if( GUI.Button ( CameraRect, "", CameraButtonStyle))
	{
	setCameraView();
	}
	
	return ;
	}
	
	
	/// <summary>
	/// Each call activates one view and stores the next state: Normal turns on Camera, steeringview
	/// turns on Driver_Camera, topview turns on top_Camera, and sideview turns on Side_Camera
	/// together with the scene camera Car_Camera. The cycle then returns to Normal.
	/// </summary>
	public void setCameraView(){
	if (cameraCurrentView == CameraAngles.Normal){
	
	isSteerView = true;	
	Car_Camera.active = false;
	transform.FindChild("Camera").active  = true;
	transform.FindChild("top_Camera").active = false;
	transform.FindChild("Side_Camera").active = false;
	transform.FindChild("Driver_Camera").active = false;
	cameraCurrentView = CameraAngles.steeringview; 	
	}
	else if (cameraCurrentView == CameraAngles.steeringview){
	
	isSteerView = true;	
	Car_Camera.active = false;
	transform.FindChild("Driver_Camera").active = true;
	transform.FindChild("Side_Camera").active = false;	
	transform.FindChild("Camera").active = false;
	transform .FindChild("top_Camera").active =false;
	cameraCurrentView = CameraAngles.topview; 
	
	}
	else if (cameraCurrentView == CameraAngles.topview){
	
	isSteerView = true;	
	Car_Camera.active = false;
	transform.FindChild("top_Camera").active  = true;
	transform.FindChild("Side_Camera").active = false;	
	transform.FindChild("Camera").active = false;
	transform.FindChild("Driver_Camera").active = false;
	cameraCurrentView = CameraAngles.sideview; 
	
	
	
	}
	else if(cameraCurrentView == CameraAngles.sideview){
	
	isSteerView = true;	
	Car_Camera.active = true;
	transform.FindChild("Side_Camera").active =true;	
	transform.FindChild("top_Camera").active	 = false;
	transform.FindChild("Camera").active =false;
	transform.FindChild("Driver_Camera").active = false;
	cameraCurrentView = CameraAngles.Normal; 
	}
	
	
	}
	
	/// <summary>
	/// This is immediate-mode GUI, so a dialog stays visible only while showgui keeps calling this
	/// method on each OnGUI pass. Every button either loads a scene or, for Resume, clears the
	/// pause. Next loads build index + 1.
	/// </summary>
	public void ShowDialog(Dialogs dialog)
	{
	
	
	if(dialog == Dialogs.Success)
	{
	GUI.BeginGroup(GroupRect );
	
	
	GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(65), GetWidth(440) , GetHeight(280)), TitleTexture );
	
	
	if (GUI.Button(new Rect(GetWidth(205), GetHeight(170), GetWidth(110) , GetHeight(110)),"", Levelsmallstyle))
	{
	
	
	Application.LoadLevel("menu");
	
	}
	if (GUI.Button(new Rect(GetWidth(345), GetHeight(170), GetWidth(110) , GetHeight(110)),"", RestartButtonStyle))
	{
	
	Application.LoadLevel(Application.loadedLevelName);
	}
	
	if (GUI.Button(new Rect(GetWidth(485), GetHeight(170), GetWidth(110) , GetHeight(110)),"", NextButtonStyle))
	{
	
	Application.LoadLevel(Application.loadedLevel+1);
	}
	
	
	
	GUI.EndGroup();
	}
	else if(dialog == Dialogs.Successlevel6)
	{
	GUI.BeginGroup(GroupRect );
	
	
	GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(65), GetWidth(440) , GetHeight(280)), TitleTexture );
	
	
	if (GUI.Button(new Rect(GetWidth(205), GetHeight(170), GetWidth(110) , GetHeight(110)),"", Levelsmallstyle))
	{
	
	
	Application.LoadLevel("menu");
	
	}
	if (GUI.Button(new Rect(GetWidth(345), GetHeight(170), GetWidth(110) , GetHeight(110)),"", RestartButtonStyle))
	{
	
	Application.LoadLevel(Application.loadedLevelName);
	}
	
	
	
	GUI.EndGroup();
	}
	
	else if(dialog == Dialogs.Crashed)
	{
	GUI.BeginGroup(GroupRect);
	
	
	GUI.DrawTexture(new Rect(GetWidth(220), GetHeight(65), GetWidth(360) , GetHeight(280)),levelfailedtxture);
	
	if (GUI.Button(new Rect(GetWidth(270), GetHeight(170), GetWidth(110) , GetHeight(110)),""  , RestartButtonStyle))
	{

	Application.LoadLevel(Application.loadedLevelName);
	// LoadLevel takes effect at the end of the frame, and Start clears isCrashed again in the
	// reloaded scene.
	isCrashed = false;
	}
	if (GUI.Button(new Rect(GetWidth(420), GetHeight(170), GetWidth(110) , GetHeight(110)),"", Levelsmallstyle))
	{
	
	Application.LoadLevel("menu");
	}

	GUI.EndGroup();
	
	}
	
	else if( dialog == Dialogs.TimeOver)
	{
	GUI.BeginGroup(GroupRect);
	
	
	GUI.DrawTexture(new Rect(GetWidth(220), GetHeight(65), GetWidth(360) , GetHeight(280)), levelfailedtxture);
	
	if (GUI.Button(new Rect(GetWidth(270), GetHeight(170), GetWidth(110) , GetHeight(110)),""  , RestartButtonStyle))
	{

	
	Application.LoadLevel(Application.loadedLevelName);
	isCrashed = false;
	}
	if (GUI.Button(new Rect(GetWidth(420), GetHeight(170), GetWidth(110) , GetHeight(110)),"", Levelsmallstyle))
	{
	
	Application.LoadLevel("menu");
	}

	GUI.EndGroup();
	}
	
	else if(dialog == Dialogs.Paused)

	{
	
	Debug.Log("Dialoge");
	GUI.BeginGroup(GroupRect);
	
	
	GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(65), GetWidth(440) , GetHeight(280)), LevelPausedTexture);
	
	if (GUI.Button(new Rect(GetWidth(485), GetHeight(170), GetWidth(110) , GetHeight(110)),""  , ResumeButtonStyle))
	{
	// Resume returns to play state; on the next GUI pass, showgui re-enables steering and
	// playstate restarts the timer display.
	isPaused = false;
	Time.timeScale  = 1.0f;
	gmstate = gamestate.play;
	audio.Play();
	// On resume, the seconds spent paused are added to the duration so the countdown does not lose
	// them. timer holds the elapsed whole seconds from when the pause began, counted as startTime is.
	timeDuration += (int)(Time.timeSinceLevelLoad+1) - timer;
	
	}
	if (GUI.Button(new Rect(GetWidth(345), GetHeight(170), GetWidth(110) , GetHeight(110)),"", RestartButtonStyle))
	{
	Application.LoadLevel(Application.loadedLevelName);

	
	}
	if (GUI.Button(new Rect(GetWidth(205), GetHeight(170), GetWidth(110) , GetHeight(110)),"", LevelsButtonStyle))
	{
	
	Application.LoadLevel("menu");
	}
	

	GUI.EndGroup();
	}
	
	
	}
	
	
	public void leadboltwall()
	{
	// Initialises the display ad for its section, caches it and then loads it. showgui calls this
	// at most once per scene, guarded by isleadAds.
	AdController.initAdWithSectionId("YOUR_LEADBOLT_SECTION_ID", AdController.TYPE_DISPLAY);
	AdController.loadAdToCache(); 
	AdController.loadAd();
	}
	
	/// <summary>
	/// The first flag that is true, in the order fast, medium, slow, reverse, decides the values;
	/// if none is set, the current values stay. A lower MinEngineRPM lets ShiftGears hold a gear
	/// longer before shifting down: fast shifts at 800, medium at 850 and slow or reverse at 900.
	/// </summary>
	public void setEnginSetting()
	{
	if(fastbool)
	{
	EngineTorque= 90;
	MaxEngineRPM =1000;
	MinEngineRPM= 800;
	}
	else if(mediambool)
	{
	EngineTorque= 80;
	MaxEngineRPM =1000;
	MinEngineRPM= 850;
	}
	else if(slowbool)
	{
	EngineTorque= 70;
	MaxEngineRPM =1000;
	MinEngineRPM= 900;
	}
	else if(reversebool)
	{
	EngineTorque= 70;
	MaxEngineRPM =1000;
	MinEngineRPM= 900;
	
	}

	}
}
