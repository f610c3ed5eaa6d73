// Stand-in for Unity 4's objects and components (UnityEngine): only the members the project
// calls. Physics, rendering and animation don't run: their components hold plain values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Clones a GameObject with its components; the clone's behaviours then wake.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach(Component c in source.components)
			{
				if(!(c is Transform))
				{
					// MemberwiseClone is shallow, so the clone shares reference-type fields, such
					// as a TerrainDescription, with its source; Unity gives the clone its own
					// copies.
					Component copy = (Component)c.MemberwiseClone();
					copy.gameObject = clone;
					clone.components.Add(copy);
				}
			}
			clone.components.ForEach(Engine.Wake);
			return clone;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach(GameObject g in Engine.scene)
			{
				if(g.activeSelf)
				{
					found.AddRange(g.components.FindAll(type.IsInstanceOfType));
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; private set; }

		public Transform transform { get; private set; }

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(activeSelf)
			{
				Engine.Wake(c);
			}
			return c;
		}

		// Made active again, it wakes as when it was instantiated.
		public void SetActive(bool value)
		{
			bool waking = value && !activeSelf;
			activeSelf = value;
			if(waking)
			{
				components.ForEach(Engine.Wake);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag just finds nothing here, whereas Unity throws.
			return Engine.scene.Find(g => g.activeSelf && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.GetComponent<Rigidbody>(); }
		}

		public Animation animation
		{
			get { return gameObject.GetComponent<Animation>(); }
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	// Plays no frames: the named animation counts as playing until another is played or it stops.
	public class Animation : Component
	{
		string playing;

		public bool Play(string animation)
		{
			playing = animation;
			// Always true here; Unity returns false when the animation cannot be played.
			return true;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}

		public void Stop()
		{
			playing = null;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
