// Stand-in for the Unity 4 player loop, its clock, input, console and Resources folder
// (UnityEngine). Engine is the host's part and not Unity's API: it starts an empty scene and
// runs frames, calling Awake and Update on behaviours as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> awake = new HashSet<MonoBehaviour>();
		public const float DefaultDeltaTime = 0.02f;

		public static void NewScene()
		{
			scene.Clear();
			awake.Clear();
			Resources.assets.Clear();
			Input.heldKeys.Clear();
			Input.keysDown.Clear();
			Input.touchCount = 0;
			Time.time = 0f;
			Time.deltaTime = DefaultDeltaTime;
		}

		// Advances the clock by deltaTime and updates every behaviour of every active object.
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach(GameObject g in scene.ToArray())
			{
				foreach(Component c in g.components.ToArray())
				{
					if(g.activeSelf && c is MonoBehaviour)
					{
						Call(c, "Update");
					}
				}
			}
			Input.keysDown.Clear();
		}

		public static void Frames(int count)
		{
			for(int i = 0; i < count; i++)
			{
				Frame();
			}
		}

		// Awake once in a behaviour's life; an audio source set to play on awake starts.
		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if(b != null && awake.Add(b))
			{
				Call(b, "Awake");
			}
			AudioSource a = c as AudioSource;
			if(a != null && a.playOnAwake)
			{
				a.Play();
			}
		}

		// As in Unity, an exception in a behaviour is printed and the frame goes on.
		static void Call(object target, string message)
		{
			MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if(m != null)
				{
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e);
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = Engine.DefaultDeltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public enum KeyCode
	{
		L,
		P
	}

	// Whoever plays the player sets the keys held, those pressed this frame and the touches.
	public static class Input
	{
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount;

		public static bool GetKey(KeyCode key)
		{
			return heldKeys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	// The host puts prefabs here, out of the scene, by name.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Put(GameObject prefab)
		{
			Engine.scene.Remove(prefab);
			assets[prefab.name] = prefab;
		}

		public static Object Load(string path)
		{
			Object asset;
			assets.TryGetValue(path, out asset);
			return asset;
		}
	}
}
