// The start's scene: builds in code what the game's scene holds (art and fonts are blank named
// placeholders), wires the scripts' public fields and does the engine's part of each frame.
// The console program and the tests both run the game through it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Scene
{
	public static readonly Vector3 kickSpot = new Vector3(972.512f, -6.7365f, 1124.484f);
	const float wallZ = 1189.066f;

	public readonly MonoBehaviour game;
	public readonly GameObject camera;
	public readonly GameObject ball;
	public readonly GameObject arrow;
	public readonly GameObject blinker;
	public readonly GameObject title;
	readonly GameObject wall;
	readonly List<GameObject> objects = new List<GameObject>();
	readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

	public Scene(bool android)
	{
		Screen.width = 1024;
		Screen.height = 768;
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.IPhonePlayer;
		Application.isPlaying = true;
		Input.Feed(false, Vector3.zero, KeyCode.None);

		camera = Add("Main Camera");
		camera.AddComponent<Camera>();
		game = android ? Script<Baller_android>(camera) : Script<Baller>(camera);
		Script<PlayerControls>(camera);
		ball = Add("Ball", kickSpot);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		arrow = Add("Pfeil", kickSpot);
		arrow.transform.rotation = Quaternion.Euler(92, 0, 0);
		arrow.transform.localScale = new Vector3(100, 100, 100);
		arrow.AddComponent<Renderer>();
		blinker = Add("Blinker");
		GameObject shadower = Add("shadower");
		shadower.AddComponent<Renderer>();
		title = Add("title");
		title.AddComponent<GUITexture>();
		GameObject cheer = Add("Cheer");
		GameObject boo = Add("Boo");
		wall = Add("Wall", new Vector3(kickSpot.x, 0, wallZ));
		wall.AddComponent<AudioSource>();
		Script<Colli>(wall);

		Wire("Ball", ball.GetComponent<Rigidbody>());
		Wire("BallSound", ball.GetComponent<AudioSource>());
		Wire("Pfeil", arrow);
		Wire("Cam", arrow);
		Wire("Blinker", blinker);
		Wire("shadower", shadower);
		Wire("title", title);
		Wire("Cheer", cheer.AddComponent<AudioSource>());
		Wire("Boo", boo.AddComponent<AudioSource>());
		foreach (string font in new[] { "fnt", "fnt2", "fnt3", "fnt4", "fnt5" })
		{
			Wire(font, new Font(font));
		}
		foreach (string texture in new[] { "balken1", "balken2", "tafel" })
		{
			Wire(texture, new Texture(texture));
		}
		Send("Awake");
	}

	GameObject Add(string name, Vector3 position = default)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.position = position;
		objects.Add(gameObject);
		return gameObject;
	}

	T Script<T>(GameObject gameObject) where T : MonoBehaviour, new()
	{
		T script = gameObject.AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	// Sets the game script's public field of that name, where it has one.
	void Wire(string field, object value) => game.GetType().GetField(field)?.SetValue(game, value);

	// Calls the method of that name on every script that has one, as the engine's messages do.
	void Send(string message)
	{
		foreach (MonoBehaviour script in scripts)
		{
			script.GetType().GetMethod(message)?.Invoke(script, null);
		}
	}

	// One frame: physics step, Update, then OnGUI, with the finger and the key held as given.
	public void Frame(bool down, Vector3 finger, KeyCode key = KeyCode.None)
	{
		Input.Feed(down, finger, key);
		Send("FixedUpdate");
		foreach (GameObject gameObject in objects)
		{
			Rigidbody body = gameObject.GetComponent<Rigidbody>();
			if (body == null)
			{
				continue;
			}
			float from = gameObject.transform.position.z;
			gameObject.transform.position = gameObject.transform.position + body.velocity * 0.02f;
			if (from < wallZ && gameObject.transform.position.z >= wallZ)
			{
				wall.GetComponent<Colli>().OnCollisionEnter(new Collision());
			}
		}
		Send("Update");
		GUI.BeginFrame();
		Send("OnGUI");
	}

	// screen W H, frames N, down X Y, move X Y, up, key Escape, show. The finger's position
	// counts from the bottom left; down, move, up and key run one frame each.
	public void Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		bool down = Input.touchCount > 0;
		switch (word.Length > 0 ? word[0] : "")
		{
			case "screen":
				Screen.width = int.Parse(word[1]);
				Screen.height = int.Parse(word[2]);
				break;
			case "frames":
				for (int n = int.Parse(word[1]); n > 0 && Application.isPlaying; n--)
				{
					Frame(down, Input.mousePosition);
				}
				break;
			case "down":
			case "move":
				Frame(true, new Vector3(int.Parse(word[1]), int.Parse(word[2]), 0));
				break;
			case "up":
				Frame(false, Input.mousePosition);
				break;
			case "key":
				Frame(down, Input.mousePosition, Enum.Parse<KeyCode>(word[1]));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("commands: screen W H, frames N, down X Y, move X Y, up, key Escape, show");
				break;
		}
	}

	void Show()
	{
		foreach (GUICall call in GUI.calls)
		{
			Console.WriteLine(call);
		}
		foreach (GameObject gameObject in objects)
		{
			Transform t = gameObject.transform;
			string shown = gameObject.renderer?.enabled == true ? ", renderer on" : gameObject.guiTexture?.enabled == true ? ", GUITexture on" : "";
			Console.WriteLine($"{gameObject.name}: position {t.position} rotation {Angles(t.rotation)} scale {t.localScale}{shown}");
		}
		Console.WriteLine($"camera fov {camera.GetComponent<Camera>().fov}");
	}

	// The Euler angles in degrees (x within -90..90) that give the rotation, z, then x, then y.
	public static Vector3 Angles(Quaternion q)
	{
		float x = MathF.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1));
		float y = MathF.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
		float z = MathF.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
		return new Vector3(x, y, z) * (180 / MathF.PI);
	}
}
