// Stand-in of the Unity engine's player loop, scene loading, input, physics picking, PlayerPrefs and
// the other static services that src/ calls, not the engine: frames run when the example asks.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<int, (string name, System.Action build)> levels = new Dictionary<int, (string, System.Action)>();
		public static int pending = -1;

		public static void add_level(int index, string name, System.Action build)
		{
			levels[index] = (name, build);
		}

		// One frame: Start before a script's first Update, every Update, then every OnGUI, for active
		// objects only; a load asked for is carried out at the end. Returns whether a scene was loaded.
		public static bool frame()
		{
			List<MonoBehaviour> live = objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in live)
			{
				if (!script.started && script.gameObject.active)
				{
					script.started = true;
					script.call("Start");
				}
			}
			foreach (MonoBehaviour script in live)
			{
				if (script.gameObject.active)
					script.call("Update");
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in live)
			{
				if (script.gameObject.active)
				{
					GUI.matrix = Matrix4x4.identity;
					script.call("OnGUI");
				}
			}
			Input.mouse_down = false;
			Input.touches = new Touch[0];
			if (pending < 0)
				return false;
			objects.RemoveAll(o => !o.kept);
			Application.loadedLevelName = levels[pending].name;
			System.Action build = levels[pending].build;
			pending = -1;
			build();
			return true;
		}
	}

	public static class Application
	{
		public static bool isEditor = false;
		public static string loadedLevelName;

		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void LoadLevel(string name)
		{
			Engine.pending = Engine.levels.First(level => level.Value.name == name).Key;
		}

		public static void LoadLevelAsync(string name)
		{
			LoadLevel(name);
		}

		public static void OpenURL(string url)
		{
			System.Console.WriteLine("OpenURL " + url);
		}
	}

	// Kept as key=value lines in the file named by PLAYERPREFS, else playerprefs.txt, so a save outlives the program.
	public static class PlayerPrefs
	{
		static string path { get { return System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> read()
		{
			if (!File.Exists(path))
				return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt(string key)
		{
			int value;
			return read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	// Set by the example for one frame: a click of the left button, or the fingers on the screen.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouse_down;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouse_down;
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum Space { World }

	public class ExecuteInEditModeAttribute : System.Attribute
	{
	}

	// A ray from the camera through a screen point; the UI is flat, so the point is all it holds.
	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 origin)
		{
			this.origin = origin;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// Hits the active object whose collider holds the ray's screen point.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector2 point = new Vector2(ray.origin.x, ray.origin.y);
			GameObject target = Engine.objects.Find(o => o.active && o.GetComponent<Collider>() != null && o.GetComponent<Collider>().screen_rect.Contains(point));
			if (target == null)
				return false;
			hit.transform = target.transform;
			return true;
		}
	}
}
