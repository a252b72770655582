// Stand-in of the Unity engine's objects and components, not the engine: only what src/ calls, plus
// what the example needs to build scenes. The life cycle is run by Engine.frame.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// The object outlives every later scene load.
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public bool active = true;
		public bool kept;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.active && o.name == name);
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		// Awake runs as the component is added, as when the engine loads it with a scene.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.call("Awake");
			return component;
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public string name { get { return gameObject.name; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Transform : Component
	{
		public Quaternion rotation = Quaternion.identity;

		// Turns about the world axes by the given degrees.
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			rotation = Quaternion.Euler(eulers.x, eulers.y, eulers.z) * rotation;
		}
	}

	public class MonoBehaviour : Component
	{
		public bool started;

		// The engine finds Awake, Start, Update and OnGUI among the script's own private methods.
		public void call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
		}
	}

	public class Camera : Component
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(position);
		}
	}

	// A button's collider: the screen rectangle it covers, y counted from the bottom.
	public class Collider : Component
	{
		public Rect screen_rect;
	}

	public class AudioSource : Component
	{
		public bool mute;
	}

	public class GUITexture : Component
	{
		public Rect screen_rect;

		public bool HitTest(Vector2 screenPosition)
		{
			return screen_rect.Contains(screenPosition);
		}
	}

	public class Texture2D : Object
	{
	}
}
