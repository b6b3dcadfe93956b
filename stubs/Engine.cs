// Stand-in for the Unity player (Unity can't run here): the frame loop that the host drives, and the
// engine services Angry Duck's scripts call (Time, Input, Screen, GUI, PlayerPrefs, Random, Application).
// Nothing is rendered: what GUI draws and what happens (sounds, scenes, URLs, quit) is written to Engine's log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		// The host's builder of each scene, by name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static readonly List<string> log = new List<string>();

		public static bool quit;

		internal static string nextScene;

		internal static readonly List<GameObject> doomed = new List<GameObject>();

		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Log(string line) => log.Add(line);

		public static void LoadScene(string name)
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			nextScene = null;
			scenes[name]();
			Log("scene loaded: " + name);
		}

		// One frame: Start where due, Update, a physics step, OnGUI; then what was destroyed goes and a new scene loads.
		public static void Frame()
		{
			Time.frameCount++;
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (MonoBehaviour script in Scripts())
				Send(script, "Update");
			foreach (GameObject o in objects.ToArray())
			{
				if (o.GetComponent(typeof(Rigidbody)) is Rigidbody body && !body.isKinematic && o.activeInHierarchy)
				{
					body.velocity = body.velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
					o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
				}
			}
			if (GUI.click != null)
			{
				foreach (MonoBehaviour script in Scripts())
					Send(script, "OnGUI");
				GUI.click = null;
			}
			GUI.drawn.Clear();
			GUI.repaint = true;
			foreach (MonoBehaviour script in Scripts())
				Send(script, "OnGUI");
			GUI.repaint = false;
			foreach (GameObject o in doomed.Distinct().ToArray())
				Remove(o);
			doomed.Clear();
			if (nextScene != null)
				LoadScene(nextScene);
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (GameObject o in objects.ToArray())
			{
				foreach (Component component in o.components.ToArray())
				{
					if (component is MonoBehaviour script && script.enabled && o.activeInHierarchy)
						yield return script;
				}
			}
		}

		// As Unity does, an exception in a script is written out and the frame goes on.
		static void Send(MonoBehaviour script, string message)
		{
			Type type = script.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
				messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				method?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Log("exception in " + type.Name + "." + message + ": " + e.InnerException);
			}
		}

		static void Remove(GameObject o)
		{
			Log("destroyed " + o.name);
			o.destroyed = true;
			objects.Remove(o);
			o.transform.SetParent(null, false);
			foreach (Transform child in o.transform.children.ToArray())
				Remove(child.gameObject);
		}
	}

	public static class Time
	{
		internal static int frameCount;

		public static float deltaTime => 1f / 60;

		public static float time => frameCount * deltaTime;
	}

	public enum KeyCode
	{
		Space,
		Escape,
		W,
		A,
		S,
		D
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// The keys held and the touches of this frame, as the host sets them.
	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKey(KeyCode key) => keys.Contains(key);

		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];
	}

	// A phone in landscape.
	public static class Screen
	{
		public static int width => 800;

		public static int height => 480;
	}

	// GUI.Button is true for the first button of the event pass whose rect holds this frame's tap, which uses it up;
	// the repaint pass records what is drawn.
	public static class GUI
	{
		public static Vector2? click;

		public static readonly List<string> drawn = new List<string>();

		internal static bool repaint;

		public static bool Button(Rect position, string text, GUIStyle style) => Press(position, "button \"" + text + "\"");

		public static bool Button(Rect position, Texture2D image, GUIStyle style) => Press(position, "button " + image?.name);

		public static void DrawTexture(Rect position, Texture2D image)
		{
			if (repaint)
				drawn.Add("texture " + image?.name + " " + position);
		}

		static bool Press(Rect position, string what)
		{
			if (repaint)
			{
				drawn.Add(what + " " + position);
				return false;
			}
			if (click == null || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}
	}

	// Floats kept in a file of "key=value" lines, so that they survive a restart.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AngryDuck.prefs");

		static Dictionary<string, float> values;

		static string loadedFrom;

		static Dictionary<string, float> Values()
		{
			if (loadedFrom == path)
				return values;
			loadedFrom = path;
			values = new Dictionary<string, float>();
			if (File.Exists(path))
			{
				foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=')))
					values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
			}
			return values;
		}

		public static float GetFloat(string key) => Values().GetValueOrDefault(key);

		public static void SetFloat(string key, float value)
		{
			if (Values().TryGetValue(key, out float old) && old == value)
				return;
			values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) => generator = new System.Random(seed);

		public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;

		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.nextScene = name;

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Log("quit");
		}

		public static void OpenURL(string url) => Engine.Log("URL opened (no browser here): " + url);
	}
}
