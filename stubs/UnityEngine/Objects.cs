// Stand-in for the Unity engine API (UnityEngine), not the engine: scene objects and components,
// holding only the members the scripts in src/ and the start call. No rendering, no real physics;
// the start (example/) moves the bodies and calls the scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Renderer renderer => GetComponent<Renderer>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Camera camera => gameObject.GetComponent<Camera>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 TransformPoint(float x, float y, float z)
		{
			return position + rotation * new Vector3(x * localScale.x, y * localScale.y, z * localScale.z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;

		// The default force mode: the force acts for one physics step of 0.02 s.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (0.02f / mass);
		}
	}

	public class AudioSource : Behaviour
	{
		// No speakers: each call prints the sound's name, that of its GameObject.
		public void Play()
		{
			Console.WriteLine("♪ " + gameObject.name);
		}
	}

	public class Renderer : Behaviour
	{
	}

	public class GUITexture : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float fov = 60;
	}

	public class Collision
	{
	}

	// Blank named placeholders for the art and the fonts.
	public class Font
	{
		public string name;

		public Font(string name)
		{
			this.name = name;
		}
	}

	public class Texture
	{
		public string name;

		public Texture(string name)
		{
			this.name = name;
		}
	}
}
