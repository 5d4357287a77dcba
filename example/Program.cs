// The start: a console program that does the engine's part, and no more. It builds a level's
// objects, runs frames from the commands typed on standard input (README.md lists them) and, after
// each run, prints what the last frame shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
	public static readonly string[] BuildList = { "menu", "level1", "level2", "level3", "level4", "level5", "level6" };
	public static GameObject truck;
	static Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();
	static HashSet<KeyCode> keys = new HashSet<KeyCode>();

	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Begin(args.Length > 0 ? args[0] : "level1");
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	// Starts the engine on a level: an 800x480 screen, the clock at 0, no finger down and no key held.
	public static void Begin(string level)
	{
		Screen.width = 800;
		Screen.height = 480;
		Application.levels = BuildList;
		Time.time = 0;
		Time.timeScale = 1;
		fingers.Clear();
		keys.Clear();
		Input.held.Clear();
		GUI.click = null;
		Load(level);
	}

	// Loads a level as its scene would: the menu is not part of this code and leaves an empty level.
	public static void Load(string level)
	{
		GameObject.loaded.Clear();
		Application.loadedLevel = Array.IndexOf(BuildList, level);
		Time.timeSinceLevelLoad = 0;
		truck = null;
		if (level == "menu")
			return;
		new GameObject("Camera").AddComponent<Camera>();
		truck = new GameObject("parkingcar");
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		// The wheel's script runs first, so that its reading steers in the same frame.
		truck.AddComponent<dumpertuchsteering>();
		dumperscript script = truck.AddComponent<dumperscript>();
		script.FrontLeftWheel = Child("FrontLeftWheel").AddComponent<WheelCollider>();
		script.FrontRightWheel = Child("FrontRightWheel").AddComponent<WheelCollider>();
		script.BackLeftWheel = Child("BackLeftWheel").AddComponent<WheelCollider>();
		script.BackRightWheel = Child("BackRightWheel").AddComponent<WheelCollider>();
		script.GearRatio = new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		foreach (string camera in new[] { "Camera", "top_Camera", "Side_Camera", "Driver_Camera" })
			Child(camera).AddComponent<Camera>();
		new GameObject("parkingarea").transform.position = new Vector3(0, 0, 20);
		Send(GameObject.loaded, "Awake");
		Send(GameObject.loaded, "Start");
	}

	static GameObject Child(string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = truck.transform;
		truck.transform.children.Add(child.transform);
		return child;
	}

	// Calls a message method on each enabled script of the active objects, as the engine does.
	static void Send(IEnumerable<GameObject> objects, string message, params object[] args)
	{
		foreach (GameObject o in objects.ToArray())
			foreach (Component c in o.components.ToArray())
				if (o.active && c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					c.GetType().GetMethod(message)?.Invoke(c, args);
	}

	// One frame of the given seconds: clock, input, Update, OnGUI, then a pending level load.
	public static void Frame(float seconds)
	{
		Time.Advance(seconds);
		Input.heldBefore = Input.held;
		Input.held = new HashSet<KeyCode>(keys);
		Input.touches = fingers.Select(f => new Touch { fingerId = f.Key, position = f.Value }).ToArray();
		GUI.screen.Clear();
		Send(GameObject.loaded, "Update");
		Send(GameObject.loaded, "OnGUI");
		GUI.click = null;
		if (Application.pendingLevel != null)
		{
			string level = Application.pendingLevel;
			Application.pendingLevel = null;
			Load(level);
		}
	}

	public static void Command(string line)
	{
		string[] word = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		dumperscript script = truck == null ? null : truck.GetComponent<dumperscript>();
		switch (word[0])
		{
			case "touch": fingers[int.Parse(word[1])] = new Vector2(Number(word[2]), Number(word[3])); break;
			case "lift": fingers.Remove(int.Parse(word[1])); break;
			case "key": keys.Add(Enum.Parse<KeyCode>(word[1])); break;
			case "unkey": keys.Remove(Enum.Parse<KeyCode>(word[1])); break;
			case "click": GUI.click = new Vector2(Number(word[1]), Number(word[2])); break;
			case "wheels": script.FrontLeftWheel.rpm = Number(word[1]); script.FrontRightWheel.rpm = Number(word[2]); break;
			case "speed": truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, Number(word[1])); break;
			case "move": truck.transform.position = new Vector3(Number(word[1]), 0, Number(word[2])); break;
			case "hit":
				GameObject other = new GameObject(word[1]);
				other.tag = word[1];
				Collision collision = new Collision { contacts = new[] { new ContactPoint { otherCollider = other.AddComponent<Collider>() } } };
				Send(new[] { truck }, "OnCollisionEnter", collision);
				break;
			case "run":
				for (int i = 0; i < int.Parse(word[1]); i++)
					Frame(Number(word[2]));
				Print();
				break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Print()
	{
		Console.WriteLine("== " + Application.loadedLevelName + "  time " + Time.time + "  since level load " + Time.timeSinceLevelLoad + "  timeScale " + Time.timeScale);
		if (truck != null)
		{
			dumperscript script = truck.GetComponent<dumperscript>();
			WheelCollider left = script.FrontLeftWheel, right = script.FrontRightWheel;
			Console.WriteLine("gear " + script.CurrentGear + "  EngineTorque " + script.EngineTorque + "  motorTorque " + left.motorTorque + "/" + right.motorTorque
				+ "  brakeTorque " + left.brakeTorque + "/" + right.brakeTorque + "  steerAngle " + left.steerAngle + "/" + right.steerAngle + "  drag " + truck.GetComponent<Rigidbody>().drag);
			Console.WriteLine("cameras: " + string.Join(", ", GameObject.loaded.Where(o => o.active && o.GetComponent<Camera>() != null)
				.Select(o => o.transform.parent == null ? o.name : o.transform.parent.gameObject.name + "/" + o.name)));
			AudioSource audio = truck.GetComponent<AudioSource>();
			Console.WriteLine("audio played: " + string.Join(", ", audio.played) + (audio.isPlaying ? "  (playing)" : "  (paused)"));
			audio.played.Clear();
		}
		foreach (string line in GUI.screen)
			Console.WriteLine("  " + line);
	}
}
