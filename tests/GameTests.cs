/*
 * Drives Baller and Baller_android through the scene's commands on the 1024x768 screen and checks
 * gameState, Punkte, Schuesse, what GUI recorded and which sounds were printed. dynamic reaches
 * the game's public fields, so a test can set the state, Punkte, Schuesse or timeCount and run
 * frames from there. Finger spots count from the bottom left, while GUI rects count from the top.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// goal1 aims at the goal marked on odd shots and goal2 at the one marked on even shots, as the
	/// six-hit run alternates them.
	/// </summary>
	const string goal1 = "down 448 183";
	const string goal2 = "down 584 148";

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void MenuStartsTheGameAndTheInstructionsReturnToItReset(bool android)
	{
		var scene = new Scene(android);
		dynamic game = scene.game;
		// A button fires only in the frame of the lift. The first tap closes the title; the
		// second, 668 from the top, leads to state 99.
		Run(scene, "down 100 100", "up", "down 500 100", "up");
		Assert.Equal(99, game.gameState);
		game.Punkte = 3;
		game.Schuesse = 4;
		scene.ball.transform.position = Vector3.zero;
		Run(scene, "down 500 300", "up");
		Assert.Equal(1, game.gameState);
		Assert.Equal(0, game.Punkte);
		Assert.Equal(1, game.Schuesse);
		Assert.Equal(Scene.kickSpot, scene.ball.transform.position);
		// One frame after the start tap, the bar reads 12.
		Run(scene, "down 500 250", "up", "frames 1");
		Assert.Equal(2, game.gameState);
		Assert.Equal(12, Power(android), 3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ArrowFollowsTheFingerAndTheMarkerPulsesOnTheShotsGoal(bool android)
	{
		var scene = Started(android);
		dynamic game = scene.game;
		Run(scene, "frames 1");
		// The blinker stands at shot 1's goal; with Schuesse 2 it moves to 953.776.
		Assert.Equal(991.38f, scene.blinker.transform.position.x);
		float scale = scene.blinker.transform.localScale.x;
		float power = Power(android);
		// Down and move use the same spot, so the finger doesn't move and the arrow's angles come
		// from the position alone; the two frames raise the bar by 4.
		Run(scene, goal1, "move 448 183");
		Assert.Equal(Quaternion.Euler(-3 * 1.3f + 92, 8 * 1.9f, 0), scene.arrow.transform.rotation);
		Assert.NotEqual(scale, scene.blinker.transform.localScale.x);
		Assert.Equal(power + 4, Power(android), 3);
		game.Schuesse = 2;
		Run(scene, "frames 1");
		Assert.Equal(953.776f, scene.blinker.transform.position.x);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LiftingFiresAlongTheArrowWithTheBarsForce(bool android)
	{
		var scene = Started(android);
		dynamic game = scene.game;
		Run(scene, "frames 20");
		Assert.Equal(2, game.gameState);
		Assert.Empty(Sounds());
		Run(scene, goal1, "frames 8", "up");
		Assert.Equal(4, game.gameState);
		// The stub's AddForce adds force times 0.02 at mass 1, so this is one push of (26, 3, 96)
		// times 5 + Bumm/12, with Bumm read from the bar drawn in the lift frame.
		float step = (5 + Power(android) / 12) * 0.02f;
		Vector3 velocity = scene.ball.GetComponent<Rigidbody>().velocity;
		Near(new[] { 26 * step, 3 * step, 96 * step }, velocity.x, velocity.y, velocity.z);
		Assert.Equal(new[] { "Ball" }, Sounds());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void HitScoresWithACheerMissBoosAndTheBallComesBack(bool android)
	{
		var scene = Started(android);
		dynamic game = scene.game;
		// Cheer is printed before Wall: the hit counts before the ball crosses the wall.
		Run(scene, goal1, "frames 8", "up", "frames 300");
		Assert.Equal(1, game.Punkte);
		Assert.Equal(new[] { "Ball", "Cheer", "Wall" }, Sounds());
		Run(scene, "frames 600");
		Assert.Equal(2, game.Schuesse);
		Assert.Equal(Scene.kickSpot, scene.ball.transform.position);
		Assert.Equal(2, GUI.calls.Count(call => call.kind == "Label" && (call.content == "1" || call.content == "2")));
		// No aiming frames, and on shot 2 goal1 is the unmarked goal, so the shot misses and Boo
		// plays.
		Run(scene, goal1, "up", "frames 1000");
		Assert.Equal(1, game.Punkte);
		Assert.Equal(3, game.Schuesse);
		Assert.Equal(new[] { "Ball", "Wall", "Boo" }, Sounds());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SixHitsWinAndTappingReturnsToTheMenuReset(bool android)
	{
		var scene = Started(android);
		dynamic game = scene.game;
		for (int shot = 1; shot <= 6; shot++)
		{
			Run(scene, shot % 2 == 1 ? goal1 : goal2, "frames 8", "up", "frames 1000");
		}
		Assert.Equal(8, game.gameState);
		Assert.Contains(GUI.calls, call => call.content.Contains("WELTMEISTERLICH GESCHOSSEN!!!"));
		// Six hits give six Cheers, and the win adds one more, as FiveHitsWinAndFourLose shows
		// with no hit.
		Assert.Equal(7, Sounds().Count(sound => sound == "Cheer"));
		Run(scene, "down 500 300", "up");
		Assert.Equal(1, game.gameState);
		Assert.Equal(0, game.Punkte);
		Assert.Equal(1, game.Schuesse);
	}

	[Theory]
	[InlineData(false, "fnt2", 32, 169)]
	[InlineData(true, "fnt3", 36, 144)]
	public void FontsAndBoardsFollowTheScreen(bool android, string labelFont, float x, float y)
	{
		var scene = new Scene(android);
		Run(scene, "screen 480 320", "down 100 100");
		Assert.Equal("fnt", Drawn("SPIEL STARTEN!").font);
		// On the 480x320 screen, the tap 220 from the top starts the game.
		Run(scene, "up", "down 240 100", "up", "frames 1");
		Assert.Equal(labelFont, Drawn("1").font);
		Rect bar = Drawn("balken1").rect;
		Near(new[] { x, y, 64, 256 }, bar.x, bar.y, bar.width, bar.height);
		Assert.Equal(android, GUI.calls.Any(call => call.content == "tafel"));
	}

	[Theory]
	[InlineData(false, 1024, 768, 60)]
	[InlineData(false, 960, 640, 55)]
	[InlineData(true, 1024, 768, 57)]
	[InlineData(true, 1280, 800, 51)]
	[InlineData(true, 1920, 1080, 47)]
	public void FieldOfViewFollowsTheScreen(bool android, int width, int height, float fov)
	{
		var scene = new Scene(android);
		Run(scene, $"screen {width} {height}", "frames 1");
		Assert.Equal(fov, scene.camera.GetComponent<Camera>().fov);
	}

	[Fact]
	public void BackKeyQuitsOnAndroid()
	{
		var scene = new Scene(true);
		// Quit in the stub sets Application.isPlaying to false; each new Scene sets it back to
		// true.
		Run(scene, "key Escape");
		Assert.False(Application.isPlaying);
	}

	[Theory]
	[InlineData(false, 1, 991, -3.6f, 1)]
	[InlineData(false, 2, 954, 18.5f, 1)]
	[InlineData(false, 2, 991, -3.6f, 0)]
	[InlineData(true, 1, 991, -3.6f, 1)]
	[InlineData(true, 2, 954, 18.5f, 1)]
	[InlineData(true, 2, 991, -3.6f, 0)]
	public void OnlyTheMarkedGoalScoresAndOnlyOncePerShot(bool android, int shot, float x, float y, int points)
	{
		var scene = Started(android);
		dynamic game = scene.game;
		game.Schuesse = shot;
		game.gameState = 4;
		game.timeCount = 1000;
		// At z 1190 with no velocity the ball sits past the wall for all 5 frames and never
		// crosses it, so a single Cheer shows that a goal counts once.
		scene.ball.transform.position = new Vector3(x, y, 1190);
		Run(scene, "frames 5");
		Assert.Equal(points, game.Punkte);
		Assert.Equal(points, Sounds().Count(sound => sound == "Cheer"));
	}

	[Theory]
	[InlineData(false, 847, 1000)]
	[InlineData(false, 972, 1)]
	[InlineData(true, 847, 1000)]
	[InlineData(true, 972, 1)]
	public void BallComesBackWhenItLeavesTheFieldOrTimesOut(bool android, float x, int timeCount)
	{
		var scene = Started(android);
		dynamic game = scene.game;
		game.gameState = 4;
		game.timeCount = timeCount;
		// Either way, whether off the field at x 847 with time left or at x 972 with timeCount 1,
		// one frame sets up the next shot.
		scene.ball.transform.position = new Vector3(x, 0, 1150);
		scene.ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
		Run(scene, "frames 1");
		Assert.Equal(2, game.gameState);
		Assert.Equal(2, game.Schuesse);
		Assert.Equal(Scene.kickSpot, scene.ball.transform.position);
		Assert.Equal(Vector3.zero, scene.ball.GetComponent<Rigidbody>().velocity);
	}

	[Theory]
	[InlineData(false, 5, 8, "WELTMEISTERLICH GESCHOSSEN!!!", 1)]
	[InlineData(false, 4, 9, "Übung macht den Meister!", 0)]
	[InlineData(true, 5, 8, "WELTMEISTERLICH GESCHOSSEN!!!", 1)]
	[InlineData(true, 4, 9, "Übung macht den Meister!", 0)]
	public void FiveHitsWinAndFourLose(bool android, int points, int state, string text, int cheers)
	{
		var scene = Started(android);
		dynamic game = scene.game;
		game.Punkte = points;
		game.Schuesse = 6;
		game.gameState = 4;
		// Schuesse 6 with timeCount 1 ends the last shot in this frame.
		game.timeCount = 1;
		Run(scene, "frames 1");
		Assert.Equal(state, game.gameState);
		Assert.Equal(6, game.Schuesse);
		Assert.Contains(GUI.calls, call => call.content.Contains(text));
		Assert.Equal(cheers, Sounds().Length);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PowerBarWrapsPast89(bool android)
	{
		var scene = Started(android);
		// 37 frames after the start tap the bar reads 89; the next frame wraps it to 1.
		Run(scene, "frames 37");
		Assert.Equal(89, Power(android), 3);
		Run(scene, "frames 1");
		Assert.Equal(1, Power(android), 3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ArrowTurnsOnlyInTheLowerThird(bool android)
	{
		var scene = Started(android);
		// 256 is a third of 768 counted from the bottom: the arrow keeps its start rotation there
		// and turns at 255.
		Run(scene, "down 448 256", "move 448 256");
		Assert.Equal(Quaternion.Euler(92, 0, 0), scene.arrow.transform.rotation);
		Run(scene, "move 448 255");
		Assert.NotEqual(Quaternion.Euler(92, 0, 0), scene.arrow.transform.rotation);
	}
}
