// Stand-in for the Unity engine (4.x API): only the members that src/ and the example call.
// No physics and no rendering: the example plays the engine's part, building levels and running
// frames, and each GUI call adds one line to the frame's screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Camera : Behaviour { }

	public class GameObject : Object
	{
		// The objects of the loaded level, in the order they were made.
		public static List<GameObject> loaded = new List<GameObject>();
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			loaded.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			// As the engine's serializer does, a public field of a serializable class left null gets a new instance.
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue(component) == null && field.FieldType.IsSerializable && field.FieldType.GetConstructor(Type.EmptyTypes) != null)
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public static GameObject Find(string name)
		{
			return loaded.Find(o => o.active && o.name == name);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		public List<Transform> children = new List<Transform>();

		public Transform FindChild(string name)
		{
			// This stub matches only a direct child's exact name, unlike Unity, whose FindChild
			// also follows a slash-separated path down the hierarchy.
			return children.Find(c => c.gameObject.name == name);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public float drag;

		public void Sleep()
		{
			velocity = new Vector3(0, 0, 0);
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		// What was played, for the example to print.
		public List<string> played = new List<string>();

		public void Play() { isPlaying = true; played.Add(clip.name); }
		public void PlayDelayed(float delay) { isPlaying = true; played.Add(clip.name + " (delayed " + delay + ")"); }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot.name + " (one shot)"); }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float rpm, motorTorque, brakeTorque, steerAngle;
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public static class Resources
	{
		// Loads src/Resources/<name>.png, .wav or .ttf from the build output; null when there is none.
		public static Object Load(string name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", name);
			Object loaded = File.Exists(path + ".png") ? new Texture2D() : File.Exists(path + ".wav") ? new AudioClip() : File.Exists(path + ".ttf") ? new Font() : (Object)null;
			if (loaded != null)
				loaded.name = name;
			return loaded;
		}
	}

	public static class Time
	{
		public static float time, timeSinceLevelLoad, timeScale = 1;

		// The scaled clock: each frame's seconds count times timeScale.
		public static void Advance(float seconds)
		{
			time += seconds * timeScale;
			timeSinceLevelLoad += seconds * timeScale;
		}
	}

	public enum KeyCode { Space, Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && heldBefore.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// These are settable here, so the example can fix the screen at 800x480, unlike Unity,
		/// where both are read-only.
		/// </summary>
		public static int width, height;
	}

	public static class GUI
	{
		// The frame's screen, one line a call, and the click that the frame's buttons see.
		public static List<string> screen = new List<string>();
		public static Vector2? click;
		static Stack<Vector2> groups = new Stack<Vector2>();

		public static void Box(Rect position, string text) { screen.Add("Box " + position + " \"" + text + "\""); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			screen.Add("Button " + position + " " + (text != "" ? text : style.normal.background == null ? "" : style.normal.background.name));
			Vector2 offset = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			if (click == null || !position.Contains(click.Value - offset))
				return false;
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			screen.Add(image == null ? "error: null texture passed to GUI.DrawTexture" : "DrawTexture " + position + " " + image.name);
		}

		public static void BeginGroup(Rect position)
		{
			screen.Add("BeginGroup " + position);
			Vector2 offset = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			groups.Push(new Vector2(offset.x + position.x, offset.y + position.y));
		}

		public static void EndGroup()
		{
			screen.Add("EndGroup");
			groups.Pop();
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
	}

	public enum FontStyle { Normal, Bold }

	public struct Color
	{
		public float r, g, b, a;
		public static Color red = new Color { r = 1, a = 1 };
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		/// <summary>
		/// This stub prints (x,y,width,height) as plain numbers, which the tests match, unlike
		/// Unity, which labels each value and rounds it to two decimals.
		/// </summary>
		public override string ToString() { return "(" + x + "," + y + "," + width + "," + height + ")"; }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	}

	public static class Application
	{
		// The build list, which the example sets, and the level that LoadLevel asks for at the end of the frame.
		public static string[] levels;
		public static int loadedLevel;
		public static string pendingLevel;

		public static string loadedLevelName { get { return levels[loadedLevel]; } }
		public static void LoadLevel(string name) { pendingLevel = name; }
		public static void LoadLevel(int index) { pendingLevel = levels[index]; }
	}

	public static class PlayerPrefs
	{
		static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			// This stub rewrites every key to PlayerPrefs.txt in the working directory, unlike
			// Unity, which keeps prefs in a place that depends on the platform, such as the
			// registry or a preferences file.
			File.WriteAllLines("PlayerPrefs.txt", lines);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// This stub writes the message to standard output only, unlike Unity, which also sends it
		/// to the editor console and the player log.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
