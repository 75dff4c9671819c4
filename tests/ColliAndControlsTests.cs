/*
 * Checks the wall sound on a real shot and on wall crossings set up by hand, and checks how finger
 * movement turns the camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ColliAndControlsTests : Play
{
	[Fact]
	public void ShotIntoTheWallPlaysItsSoundOnce()
	{
		var scene = Started(false);
		Run(scene, "down 700 200", "frames 8", "up", "frames 1000");
		Assert.Equal(1, Sounds().Count(sound => sound == "Wall"));
	}

	[Fact]
	public void WallStaysSilentFor50PhysicsSteps()
	{
		var scene = new Scene(false);
		void Cross()
		{
			scene.ball.transform.position = new Vector3(972, 0, 1189);
			scene.ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
			scene.Command("frames 1");
		}
		// Cross starts 0.066 short of wallZ at a speed of 10, so its one frame of 0.02 s crosses.
		// The second crossing comes 49 steps after the first and stays silent; the third comes 50
		// after and plays.
		Cross();
		Run(scene, "frames 48");
		Cross();
		Assert.Equal(new[] { "Wall" }, Sounds());
		Cross();
		Assert.Equal(new[] { "Wall" }, Sounds());
	}

	[Fact]
	public void FingerMovementTurnsTheCamera()
	{
		var scene = new Scene(false);
		Run(scene, "down 500 300", "move 550 300");
		Vector3 angles = Scene.Angles(scene.camera.transform.rotation);
		Near(new[] { -4.7575f, -10, 50 }, angles.x, angles.y, angles.z);
	}

	[Fact]
	public void YawIsHeldAt19EitherWay()
	{
		var scene = new Scene(false);
		// In the stub a 300-pixel move reads as an axis of 30, and the held frames add no
		// movement, so the yaw stops at its limit.
		Run(scene, "down 500 300", "move 800 300", "frames 3");
		Assert.Equal(-19, Scene.Angles(scene.camera.transform.rotation).y, 3);
		Run(scene, "move 100 300", "frames 3");
		Assert.Equal(19, Scene.Angles(scene.camera.transform.rotation).y, 3);
	}
}
