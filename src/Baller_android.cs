/*
 * Runs a six-shot ball-shooting game as a frame-driven state machine held in gameState, which
 * Update and OnGUI both read and change. Update handles the countdown, the pulsing target marker,
 * aiming, launch, flight, hit detection and camera field of view, while OnGUI draws the scoreboard
 * and power bar and handles the menu and end-screen buttons that move between states. FixedUpdate
 * cycles the power value Bumm that both the bar and the launch force use. Odd shots aim at one
 * target box and even shots at another; more than four hits out of six leads to state 8, otherwise
 * state 9.
 */
using UnityEngine;
using System;

[Serializable]
#pragma warning disable 168, 219, 414
public partial class Baller_android : MonoBehaviour
{
	public Rigidbody Ball;

	public AudioSource BallSound;

	public GameObject Cam;

	public int shotForce = 5;

	public int countMax = 1000;

	/// <summary>
	/// Phases used here: 0 countdown, 1 menu, 2 waiting for a press, 3 aiming, 4 ball in flight, 8
	/// and 9 end screens, 99 instructions; Awake sets it to 0 whatever the inspector holds.
	/// </summary>
	public int gameState = 3;

	public int timeCount;

	/// <summary>
	/// Frames spent in state 0 before the menu opens on its own; with the 60 fps target, 1000
	/// frames is about 16.7 seconds.
	/// </summary>
	public int startZaehler = 1000;

	public GameObject title;

	public Font fnt;

	public Font fnt2;

	public Font fnt3;

	public Font fnt4;

	public Font fnt5;

	/// <summary>
	/// Zero until the first frame of state 3 has run, so the arrow is not turned on that frame; set
	/// back to 0 when a shot ends and when the start button is pressed.
	/// </summary>
	private int shotter;

	private int xoff;

	private int yoff;

	private int zoff;

	/// <summary>
	/// Frames state 3 must count down before a release can launch; the start button sets it to 8.
	/// </summary>
	private int wait = 1;

	public GameObject shadower;

	public Texture balken1;

	public Texture balken2;

	public Texture tafel;

	/// <summary>
	/// Shot power, raised by FixedUpdate and reset to 10 after each shot and on every return to the
	/// menu; it sets both the red bar height and the launch force.
	/// </summary>
	private float Bumm = 15f;

	/// <summary>
	/// Treffer marks that the current shot hit; Trooper marks that the shot is decided, so the hit
	/// checks and the boo run at most once per shot.
	/// </summary>
	private int Treffer;

	private int Trooper;

	public int Punkte;

	/// <summary>
	/// Shot number from 1 to 6; its parity picks the marker position and which hit box is tested.
	/// </summary>
	public int Schuesse = 1;

	private int i;

	private int j;

	private Vector3 touch;

	private int xer;

	private int yer;

	public GameObject Pfeil;

	public int xt;

	public int yt;

	public int ytt;

	/// <summary>
	/// Set to 1 on each return to the menu and cleared in state 3 only on a frame where Fire1 is
	/// not held, so a launch waits for that release.
	/// </summary>
	private int Sperre;

	public GameObject Blinker;

	/// <summary>
	/// Phase of the marker pulse; scale is sin(sizer) * 10, so it swings between -10 and 10.
	/// </summary>
	public float sizer;

	public AudioSource Cheer;

	public AudioSource Boo;

	public int weiterCount;

	public virtual void Awake()
	{
		gameState = 0;
		Schuesse = 1;
		Application.targetFrameRate = 60;
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	}

	public virtual void FixedUpdate()
	{
		// Power rises by 2 per physics step while waiting or aiming and wraps after passing 89;
		// from 10 it takes 40 steps to reach 90, which is reset to 1.
		if (gameState == 2 || gameState == 3)
		{
			Bumm += 2f;
			if (!(Bumm <= 89))
			{
				Bumm = 1;
			}
		}
	}

	public virtual void Loader()
	{
	}

	public virtual void Update()
	{
		// The countdown or a Fire1 press hides the title image and opens the menu.
		if (gameState == 0)
		{
			startZaehler--;
			if (startZaehler < 1)
			{
				title.guiTexture.enabled = false;
				gameState = 1;
			}
			if (Input.GetButton("Fire1"))
			{
				title.guiTexture.enabled = false;
				gameState = 1;
			}
		}
		if (gameState == 1)
		{
			// Moving the marker to y -1000 hides it below the scene.
			Vector3 hidden = Blinker.transform.position;
			hidden.y = -1000;
			Blinker.transform.position = hidden;
		}
		if (gameState == 2)
		{
			// Odd shots put the marker at the low target and even shots at the high one, matching
			// the hit boxes tested in state 4.
			if (Schuesse == 1 || Schuesse == 3 || Schuesse == 5)
			{
				Vector3 position = Blinker.transform.position;
				position.x = 991.38f;
				Blinker.transform.position = position;
				position = Blinker.transform.position;
				position.y = -3.932f;
				Blinker.transform.position = position;
				position = Blinker.transform.position;
				position.z = 1189.066f;
				Blinker.transform.position = position;
			}
			else
			{
				Vector3 position = Blinker.transform.position;
				position.x = 953.776f;
				Blinker.transform.position = position;
				position = Blinker.transform.position;
				position.y = 18.72f;
				Blinker.transform.position = position;
				position = Blinker.transform.position;
				position.z = 1189.066f;
				Blinker.transform.position = position;
			}
			// At 0.2 per frame the pulse completes a cycle about every 31 frames (2π / 0.2).
			sizer += 0.2f;
			Vector3 scale = Blinker.transform.localScale;
			scale.x = Mathf.Sin(sizer) * 10;
			Blinker.transform.localScale = scale;
			scale = Blinker.transform.localScale;
			scale.y = Mathf.Sin(sizer) * 10;
			Blinker.transform.localScale = scale;
			scale = Blinker.transform.localScale;
			scale.z = Mathf.Sin(sizer) * 10;
			Blinker.transform.localScale = scale;
			Cam.renderer.enabled = true;
			shadower.renderer.enabled = true;
			// A Fire1 press moves from the waiting state to aiming.
			if (Input.GetButton("Fire1"))
			{
				gameState = 3;
			}
		}
		if (gameState == 3)
		{
			if (Schuesse == 1 || Schuesse == 3 || Schuesse == 5)
			{
				Vector3 position = Blinker.transform.position;
				position.x = 991.38f;
				Blinker.transform.position = position;
				position = Blinker.transform.position;
				position.y = -3.932f;
				Blinker.transform.position = position;
				position = Blinker.transform.position;
				position.z = 1189.066f;
				Blinker.transform.position = position;
			}
			else
			{
				Vector3 position = Blinker.transform.position;
				position.x = 953.776f;
				Blinker.transform.position = position;
				position = Blinker.transform.position;
				position.y = 18.72f;
				Blinker.transform.position = position;
				position = Blinker.transform.position;
				position.z = 1189.066f;
				Blinker.transform.position = position;
			}
			sizer += 0.2f;
			Vector3 scale = Blinker.transform.localScale;
			scale.x = Mathf.Sin(sizer) * 10;
			Blinker.transform.localScale = scale;
			scale = Blinker.transform.localScale;
			scale.y = Mathf.Sin(sizer) * 10;
			Blinker.transform.localScale = scale;
			scale = Blinker.transform.localScale;
			scale.z = Mathf.Sin(sizer) * 10;
			Blinker.transform.localScale = scale;
			touch = Input.mousePosition;
			xt = ((int)touch.x);
			yt = ((int)touch.y);
			ytt = Screen.height - yt;
			// Aiming is read only in the bottom third of the screen (mouse y counts from the
			// bottom). Example at 1280x720 with the pointer at (690, 80): num20 = 640, xer = (640
			// - 581.8) / 8 = 7, num21 = 180 - 80 = 100, yer = 40, giving an arrow rotation of (40,
			// -13.3, 0).
			if (yt < Screen.height / 3 && shotter == 1)
			{
				int num20 = xt - 50;
				int num21 = Screen.height / 4 - yt;
				// A pointer above the quarter-height line would give a negative lift, so it is
				// held at 0.
				if (num21 < 0)
				{
					num21 = 0;
				}
				xer = ((int)((num20 - Screen.width / 2.2f) / 8));
				yer = ((int)(num21 / 2.5f));
				Pfeil.transform.rotation = Quaternion.Euler(-yer * 1.3f + 92, -xer * 1.9f, 0);
			}
			Cam.renderer.enabled = true;
			shadower.renderer.enabled = true;
			if (wait > 0)
			{
				wait--;
			}
			// Set after the aiming check, so the check above is skipped on the first aiming frame
			// when shotter was still 0.
			shotter = 1;
			// Launch fires when no finger touches the screen, the wait has run out and Sperre is
			// clear. Force is shotForce + Bumm / 12; with Bumm at 89 that is 5 + 7.4 = 12.4.
			if (Input.touchCount == 0 && wait == 0 && Sperre == 0 && shotter == 1)
			{
				gameState = 4;
				float force = shotForce + Bumm / 12;
				// Direction is the camera's local up axis in world space, each component truncated
				// toward zero to an int.
				xoff = ((int)(Cam.transform.TransformPoint(0, 1, 0).x - Cam.transform.position.x));
				yoff = ((int)(Cam.transform.TransformPoint(0, 1, 0).y - Cam.transform.position.y));
				zoff = ((int)(Cam.transform.TransformPoint(0, 1, 0).z - Cam.transform.position.z));
				Ball.AddForce(new Vector3(xoff, yoff, zoff) * force);
				Ball.angularVelocity = new Vector3(5, 0, 0.2f);
				// Flight is limited to countMax frames; timeCount counts them down in state 4.
				timeCount = countMax;
				Treffer = 0;
				Trooper = 0;
				BallSound.audio.Play();
			}
			if (!Input.GetButton("Fire1"))
			{
				Sperre = 0;
			}
		}
		if (gameState == 4)
		{
			Vector3 hidden = Blinker.transform.position;
			hidden.y = -1000;
			Blinker.transform.position = hidden;
			Cam.renderer.enabled = false;
			shadower.renderer.enabled = false;
			timeCount--;
			// A shot ends on timeout or when the ball leaves the box z 1108 to 1275, x 848 to
			// 1096. Before shot 7 play returns to state 2; after the sixth shot the result screen
			// is chosen and Schuesse is held at 6 for the scoreboard. Power, ball motion and ball
			// position are then reset for the next shot.
			if (timeCount < 1 || Ball.transform.position.z > 1275 || Ball.transform.position.x < 848 || Ball.transform.position.x > 1096 || Ball.transform.position.z < 1108)
			{
				shotter = 0;
				Schuesse++;
				if (Schuesse < 7)
				{
					gameState = 2;
				}
				else
				{
					// More than four hits, that is five or six of six, gives state 8 and a cheer;
					// otherwise state 9.
					if (Punkte > 4)
					{
						gameState = 8;
						Cheer.audio.Play();
					}
					else
					{
						gameState = 9;
					}
					Schuesse = 6;
				}
				Bumm = 10f;
				Ball.velocity = new Vector3(0, 0, 0);
				Ball.angularVelocity = new Vector3(0, 0, 0);
				Ball.transform.position = new Vector3(972.512f, -6.7365f, 1124.484f);
			}
			// Hit box for odd shots: z 1187 to 1196, x 988.2 to 994.4, y -6.6 to -0.6. A hit
			// scores a point once, since Treffer and Trooper block further checks for this shot.
			if (Treffer == 0)
			{
				if (Trooper == 0)
				{
					if (Ball.transform.position.z > 1187)
					{
						if (Ball.transform.position.z < 1196)
						{
							if (Schuesse == 1 || Schuesse == 3 || Schuesse == 5)
							{
								if (Ball.transform.position.x > 988.2f)
								{
									if (Ball.transform.position.x < 994.4f)
									{
										if (Ball.transform.position.y < -0.6f)
										{
											if (Ball.transform.position.y > -6.6f)
											{
												Treffer = 1;
												Trooper = 1;
												Punkte++;
												Cheer.audio.Play();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Hit box for even shots: same z band, x 950.8 to 957, y 15.4 to 21.71.
			if (Treffer == 0)
			{
				if (Trooper == 0)
				{
					if (Ball.transform.position.z > 1187)
					{
						if (Ball.transform.position.z < 1196)
						{
							if (Schuesse == 2 || Schuesse == 4 || Schuesse == 6)
							{
								if (Ball.transform.position.x > 950.8f)
								{
									if (Ball.transform.position.x < 957)
									{
										if (Ball.transform.position.y > 15.4f)
										{
											if (Ball.transform.position.y < 21.71f)
											{
												Treffer = 1;
												Trooper = 1;
												Punkte++;
												Cheer.audio.Play();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Once the ball passes z 1192 without a hit, the shot is marked as decided and a boo
			// plays once. Trooper stops any later hit from counting, and the boo from playing again
			// in later frames.
			if (Ball.transform.position.z > 1191.999f && Trooper == 0)
			{
				Trooper = 1;
				if (Treffer == 0)
				{
					this.Boo.audio.Play();
				}
			}
			if (weiterCount > 0)
			{
				weiterCount--;
			}
		}
		if (gameState == 8 || gameState == 9)
		{
			Vector3 hidden = Blinker.transform.position;
			hidden.y = -1000;
			Blinker.transform.position = hidden;
		}
		// Field of view follows the aspect ratio: 16:9 (1.78) gives 47, 16:10 (1.6) gives 51, 4:3
		// (1.33) gives 57.
		float aspect = 1f * Screen.width / Screen.height;
		Debug.Log(aspect);
		if (!(aspect <= 1.45f))
		{
			if (!(aspect <= 1.75f))
			{
				this.camera.fov = 47;
			}
			else
			{
				this.camera.fov = 51;
			}
		}
		else
		{
			this.camera.fov = 57;
		}
		// On Android the back key, read as Escape, quits the app.
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public virtual void OnGUI()
	{
		// Scoreboard font is picked by screen width: under 550, under 800, otherwise the largest.
		if (Screen.width < 550)
		{
			GUI.skin.font = fnt3;
		}
		else
		{
			if (Screen.width < 800)
			{
				GUI.skin.font = fnt4;
			}
			else
			{
				GUI.skin.font = fnt5;
			}
		}
		GUI.backgroundColor = Color.red;
		// The board uses scRect, whose height also scales with screen width, so it keeps its shape
		// on any aspect.
		GUI.DrawTexture(scRect(0.7f, 0, 0.3f, 0.21f), tafel, ScaleMode.StretchToFill, true, 0);
		// Score and shot labels are placed as fractions of the board's size; the shot label sits
		// 1.5 label widths right of the score.
		float labelX = scRect(0.7f, 0, 0.3f, 0.21f).width / 3.5f;
		labelX += scRect(0.68f, 0, 0.3f, 0.21f).x;
		float labelWidth = scRect(0.7f, 0, 0.3f, 0.21f).width / 3.2f;
		float labelY = scRect(0.7f, 0, 0.3f, 0.21f).height / 1.8f;
		float labelHeight = scRect(0.7f, 0, 0.3f, 0.21f).height / 1.8f;
		string text = string.Empty + Punkte;
		GUI.Label(new Rect(labelX - 10, labelY, labelWidth, labelHeight), text);
		string text2 = string.Empty + Schuesse;
		GUI.Label(new Rect(labelX + labelWidth * 1.5f, labelY, labelWidth, labelHeight), text2);
		// A second width-based font choice applies to the menu and end-screen buttons drawn below.
		if (Screen.width > 1100)
		{
			GUI.skin.font = fnt4;
		}
		else
		{
			if (Screen.width > 1010)
			{
				GUI.skin.font = fnt3;
			}
			else
			{
				if (Screen.width > 780)
				{
					GUI.skin.font = fnt2;
				}
				else
				{
					GUI.skin.font = fnt;
				}
			}
		}
		if (gameState == 1)
		{
			// Starting play sets an 8-frame wait, clears shotter and restarts the marker pulse at
			// phase 10.
			if (GUI.Button(screenRect(0.35f, 0.58f, 0.3f, 0.18f), "SPIEL STARTEN!"))
			{
				gameState = 2;
				wait = 8;
				shotter = 0;
				sizer = 10f;
			}
			if (GUI.Button(screenRect(0.35f, 0.8f, 0.3f, 0.15f), "Anleitung"))
			{
				gameState = 99;
			}
		}
		if (gameState == 99)
		{
			if (GUI.Button(screenRect(0.05f, 0.35f, 0.9f, 0.55f), " \nANLEITUNG\n \nBer\u00fchren Sie den Screen und bewegen Sie Ihren Finger,\num zu zielen. Beim Loslassen wird der Ball geschossen.\nDie St\u00e4rke des Schusses ist hierbei von der L\u00e4nge des roten\nPower-Balkens abh\u00e4ngig.\nBitte hier klicken, um zum Men\u00fc zur\u00fcckzukehren"))
			{
				// Returning to the menu clears shots and score, sets Sperre, resets power to 10
				// and puts the ball back at rest at its start point; both end-screen buttons
				// repeat the same reset.
				Schuesse = 1;
				Punkte = 0;
				Sperre = 1;
				gameState = 1;
				Bumm = 10f;
				Ball.velocity = new Vector3(0, 0, 0);
				Ball.angularVelocity = new Vector3(0, 0, 0);
				Ball.transform.position = new Vector3(972.512f, -6.7365f, 1124.484f);
			}
		}
		if (gameState == 2 || gameState == 3 || gameState == 4)
		{
			// Bar height is Bumm / 340 of the screen height with its bottom fixed at 0.8; at Bumm
			// 89 it spans about 0.26, from y 0.54 to 0.8.
			float barHeight = Bumm / 340;
			GUI.DrawTexture(bummRect(0.075f, 0.8f - barHeight, 0.128f, barHeight), balken2);
			GUI.DrawTexture(bummRect(0.075f, 0.45f, 0.2f, 0.8f), balken1);
		}
		if (gameState == 8)
		{
			if (GUI.Button(screenRect(0.2f, 0.4f, 0.6f, 0.38f), " \nWELTMEISTERLICH GESCHOSSEN!!!\n \nBitte hier klicken\num nochmal zu spielen"))
			{
				Schuesse = 1;
				Punkte = 0;
				Sperre = 1;
				gameState = 1;
				Bumm = 10f;
				Ball.velocity = new Vector3(0, 0, 0);
				Ball.angularVelocity = new Vector3(0, 0, 0);
				Ball.transform.position = new Vector3(972.512f, -6.7365f, 1124.484f);
			}
		}
		if (gameState == 9)
		{
			if (GUI.Button(screenRect(0.2f, 0.4f, 0.6f, 0.38f), " \n\u00dcbung macht den Meister!\n \nBitte hier klicken\num nochmal zu spielen"))
			{
				Schuesse = 1;
				Punkte = 0;
				Sperre = 1;
				gameState = 1;
				Bumm = 10f;
				Ball.velocity = new Vector3(0, 0, 0);
				Ball.angularVelocity = new Vector3(0, 0, 0);
				Ball.transform.position = new Vector3(972.512f, -6.7365f, 1124.484f);
			}
		}
	}

	/// <summary>
	/// Every argument is a fraction of the screen, width values of Screen.width and height values
	/// of Screen.height.
	/// </summary>
	public virtual Rect screenRect(float tx, float ty, float tw, float th)
	{
		float x = tx * Screen.width;
		float y = ty * Screen.height;
		float width = tw * Screen.width;
		float height = th * Screen.height;
		return new Rect(x, y, width, height);
	}

	/// <summary>
	/// Width scales with screen height, so the power bar keeps its proportions as the aspect
	/// changes.
	/// </summary>
	public virtual Rect bummRect(float tx, float ty, float tw, float th)
	{
		float x = tx * Screen.width;
		float y = ty * Screen.height;
		float width = tw * Screen.height;
		float height = th * Screen.height;
		return new Rect(x, y, width, height);
	}

	/// <summary>
	/// Height scales with screen width; on a 1280-wide screen a height of 0.21 is 268.8 pixels.
	/// </summary>
	public virtual Rect scRect(float tx, float ty, float tw, float th)
	{
		float x = tx * Screen.width;
		float y = ty * Screen.height;
		float width = tw * Screen.width;
		float height = th * Screen.width;
		return new Rect(x, y, width, height);
	}
	public virtual void Main()
	{
	}
}
#pragma warning restore 168, 219, 414
