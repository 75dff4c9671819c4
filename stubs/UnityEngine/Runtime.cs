// Stand-in for the Unity engine API (UnityEngine), not the engine: GUI, screen, input and
// application, holding only the members the scripts in src/ and the start call. The start
// (example/) sets the screen, feeds the finger and keys, and prints what GUI records.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color backgroundColor;

		// What OnGUI drew in this frame, each with the font set at that moment.
		public static readonly List<GUICall> calls = new List<GUICall>();
		static bool used;

		public static void BeginFrame()
		{
			calls.Clear();
			used = false;
		}

		public static void Label(Rect position, string text) => Record("Label", text, position);

		// True in the frame in which the finger is lifted inside the rect. As in the engine, the
		// lift is used by the first button that takes it. GUI rects count y from the top.
		public static bool Button(Rect position, string text)
		{
			Record("Button", text, position);
			Vector3 finger = Input.mousePosition;
			float top = Screen.height - finger.y;
			if (used || !Input.lifted || finger.x < position.x || finger.x >= position.x + position.width || top < position.y || top >= position.y + position.height)
			{
				return false;
			}
			return used = true;
		}

		public static void DrawTexture(Rect position, Texture image) => Record("Texture", image.name, position);

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => DrawTexture(position, image);

		static void Record(string kind, string content, Rect position) => calls.Add(new GUICall(kind, content, position, skin.font?.name));
	}

	public readonly record struct GUICall(string kind, string content, Rect rect, string font)
	{
		public override string ToString() => $"{kind} \"{content.Replace("\n", " / ")}\" {rect} font {font}";
	}

	public class GUISkin
	{
		public Font font;
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static ScreenOrientation orientation;
		public static bool autorotateToLandscapeLeft;
		public static bool autorotateToLandscapeRight;
		public static bool autorotateToPortrait;
		public static bool autorotateToPortraitUpsideDown;
	}

	public enum ScreenOrientation
	{
		AutoRotation
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static RuntimePlatform platform;
		// Quit() ends the start, which runs frames while this is true.
		public static bool isPlaying = true;

		public static void Quit()
		{
			isPlaying = false;
		}
	}

	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android
	}

	public static class Debug
	{
		// The device log.
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		// The finger, in screen pixels from the bottom left.
		public static Vector3 mousePosition;
		public static int touchCount;
		internal static bool lifted;
		static Vector3 moved;
		static KeyCode held;

		// The start feeds each frame: whether the finger is down, where, and the key held.
		public static void Feed(bool down, Vector3 position, KeyCode key)
		{
			lifted = touchCount > 0 && !down;
			moved = touchCount > 0 && down ? new Vector3(position.x - mousePosition.x, position.y - mousePosition.y, 0) : Vector3.zero;
			touchCount = down ? 1 : 0;
			mousePosition = position;
			held = key;
		}

		public static bool GetButton(string buttonName) => buttonName == "Fire1" && touchCount > 0;

		// The finger's movement in this frame, times 0.1.
		public static float GetAxis(string axisName) => (axisName == "Mouse X" ? moved.x : axisName == "Mouse Y" ? moved.y : 0) * 0.1f;

		public static bool GetKey(KeyCode key) => key == held;
	}
}
