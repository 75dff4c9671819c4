using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps the screen, input and GUI in statics: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game through the start's scene and frame loop, and hears the sounds it prints.
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play()
	{
		Console.SetOut(output);
	}

	public void Dispose() => Console.SetOut(console);

	protected string[] Sounds()
	{
		string[] sounds = output.ToString().Split('\n').Where(line => line.StartsWith("♪ ")).Select(line => line[2..]).ToArray();
		output.GetStringBuilder().Clear();
		return sounds;
	}

	protected static void Run(Scene scene, params string[] commands)
	{
		foreach (string command in commands)
		{
			scene.Command(command);
		}
	}

	// Closes the title and taps SPIEL STARTEN! on the 1024x768 screen.
	protected static Scene Started(bool android)
	{
		var scene = new Scene(android);
		Run(scene, "down 100 100", "up", "down 500 250", "up");
		return scene;
	}

	protected static void Near(float[] expected, params float[] actual) => Assert.Equal(expected, actual, (a, b) => MathF.Abs(a - b) < 0.01f);

	protected static GUICall Drawn(string content) => GUI.calls.Single(call => call.content == content);

	// Bumm, read off the power bar's fill on the 1024x768 screen.
	protected static float Power(bool android)
	{
		float height = Drawn("balken2").rect.height;
		return android ? height * 340 / Screen.height : height / 2;
	}
}
