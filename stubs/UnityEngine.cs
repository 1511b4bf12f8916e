// Stand-in for the Unity engine (UnityEngine): the members the scripts call, and the engine's
// own part, which sends Awake, Start and Update to the scripts by name. Nothing is rendered and no
// physics runs; the host sets input, screen and wheel state as a device and physics would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();

		// One frame: a Unity Ads ad fetched since Initialize arrives, Start runs for each script not
		// yet started, then Update for every script.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Advertisements.Advertisement.ready = Advertisements.Advertisement.initialized;
			List<MonoBehaviour> scripts = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				script.Send("Start");
			}
			foreach (MonoBehaviour script in scripts)
				script.Send("Update");
		}

		// A fresh start of the player: no objects and nothing saved.
		public static void Reset()
		{
			scene.Clear();
			PlayerPrefs.values.Clear();
			Advertisements.Advertisement.initialized = Advertisements.Advertisement.ready = false;
		}
	}

	public class GameObject
	{
		public string name;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(o => o.name == name);
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, null);
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		/// <summary>
		/// Adds each angle to the stored Euler angles, with no wrap into 0 to 360, unlike Unity,
		/// which turns the rotation about the object's own axes and reports angles in 0 to 360.
		/// </summary>
		public void Rotate(float x, float y, float z)
		{
			localEulerAngles = new Vector3(localEulerAngles.x + x, localEulerAngles.y + y, localEulerAngles.z + z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	public class WheelCollider : Component
	{
		public float rpm;
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
	}

	public class Material
	{
		public string name;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class GUITexture : Component
	{
		// Screen pixels the texture covers.
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition)
		{
			return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
				&& screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Values live only in memory for the run, unlike Unity, which saves them on the device.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// Only records and prints the name; the scene is left as it is, unlike Unity, which loads
		/// the named scene.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("Loading scene " + name);
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}
}
