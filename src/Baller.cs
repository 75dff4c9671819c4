/*
 * Runs a six-shot ball-shooting game as an integer state machine held in gameState. Update drives
 * the states: 0 is a loading countdown, 2 and 3 are aiming with a pulsing target marker, 4 is the
 * ball in flight with hit checks and respawn, and 8 or 9 is the result. OnGUI draws the menu (1),
 * the instructions (99), the power bar and the result buttons, and its buttons also change
 * gameState and reset the round. FixedUpdate cycles the power value Bumm while aiming; OnGUI uses
 * it for the bar height and the shot uses it for force.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Baller : MonoBehaviour {
	public Rigidbody Ball;
	public AudioSource BallSound;

	public GameObject Cam;

	public int shotForce = 5;
	public int countMax = 1000;

	/// <summary>
	/// Awake overwrites this with 0, so play starts in the loading state; the values 8 (won), 9
	/// (lost) and 99 (instructions) are also used below.
	/// </summary>
	public int gameState = 3; // 0= loader 1= title 2=powerbar 3=schussbereit 4=schuss
	public int timeCount;

	/// <summary>
	/// Counted down once per Update frame in state 0, so at the 60 fps target 1000 frames is about
	/// 16.7 seconds unless Fire1 is pressed first.
	/// </summary>
	public int startZaehler = 1000;

	public GameObject title;

	public Font fnt;
	public Font fnt2;
	public Font fnt3;

	/// <summary>
	/// Arrow aiming only follows the touch while this is 1; it is set after the aiming check, so
	/// the first frame in state 3 never rotates the arrow.
	/// </summary>
	private int shotter;

	private int xoff;
	private int yoff;
	private int zoff;

	/// <summary>
	/// Frames to count down in state 3 before a shot may fire; the menu start button sets it to 8.
	/// </summary>
	private int wait = 1;

	public GameObject shadower;
	public Texture balken1;
	public Texture balken2;
	public Texture weiter;
	public Texture gewonnen;
	public Texture verloren;
	public Texture anleitung;

	public Texture b_start;
	public Texture b_anleitung;


	/// <summary>
	/// Power value, raised by 2 per physics step while aiming and wrapped to 1 once above 89; from
	/// the reset value 10 it climbs 12, 14 … 90, then wraps to 1.
	/// </summary>
	private float Bumm = 15.0f;
	/// <summary>
	/// Set when the current shot scores; cleared when the ball is fired.
	/// </summary>
	private int Treffer;
	/// <summary>
	/// Blocks further scoring for this shot after a hit or once the ball passes z 1191.999, so one
	/// shot scores at most once.
	/// </summary>
	private int Trooper;

	public int Punkte;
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
	/// Set to 1 by the OnGUI reset buttons and cleared in state 3 only while Fire1 is not held; the
	/// fire check runs before the clear, so a click that closes a screen cannot also shoot.
	/// </summary>
	private int Sperre;
	public GameObject Blinker;

	public float sizer;
	
	public AudioSource Cheer;
	public AudioSource Boo;
	
	public int weiterCount;
	
	public void Awake() {
		
		gameState = 0;

		Schuesse = 1;
		
		// Update-based counters such as startZaehler and timeCount count frames, so their real
		// duration follows this frame rate.
		Application.targetFrameRate = 60;
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	}
	
	public void FixedUpdate() {
		
		// Ruderbar-Bewegung
		
		if (gameState == 2 || gameState == 3) {
			// FixedUpdate runs once per physics step, so the bar speed depends on the fixed
			// timestep, not on the frame rate.
			Bumm = Bumm + 2.0f;
			if (Bumm > 89)Bumm = 1;
		}
		
	}
	
	public virtual void Loader() {
	}
	
	public void Update() {
		
		// loading
		
		if (gameState == 0) {
			startZaehler--;
			
			if (startZaehler < 1) {
				// Either the countdown ending or Fire1 leaves loading, and both hide the title
				// texture.
				title.guiTexture.enabled = false;
				gameState = 1;
			}
			
			if (Input.GetButton("Fire1")) {
				title.guiTexture.enabled = false;
				gameState = 1;
			}
		}
		
		
		// blinker off on state 1
		
		if (gameState == 1) {
			// Keeps the marker's x and z and drops it far below the scene to hide it.
			Vector3 hidden = Blinker.transform.position;
			hidden.y = -1000;
			Blinker.transform.position = hidden;
		}
		
		if (gameState == 2) {
			
			// blinker platz je nach schuss nummer
			
			if (Schuesse == 1 || Schuesse == 3 || Schuesse == 5) { // Tor 1
				// Odd shots aim at goal 1 and even shots at goal 2; these positions lie inside the
				// hit boxes checked in state 4.
				Blinker.transform.position = new Vector3(991.38f, -3.932f, 1189.066f);
			} else { // Tor 2
				Blinker.transform.position = new Vector3(953.776f, 18.72f, 1189.066f);
			}
			
			
			sizer = sizer + 0.2f;
			// The scale swings between -10 and 10; at 0.2 per frame one full pulse takes about 31
			// frames.
			float scale = Mathf.Sin(sizer)*10;
			Blinker.transform.localScale = new Vector3(scale, scale, scale);
			
			
			
			Cam.renderer.enabled = true;
			shadower.renderer.enabled = true;
			
			// Holding Fire1 moves the game to aiming.
			if (Input.GetButton("Fire1")) gameState = 3;
		}
		
		// schussbereit (state3)
		
		if (gameState == 3) {

			// blinker platz je nach schuss nummer
			
			if (Schuesse == 1 || Schuesse == 3 || Schuesse == 5) { // Tor 1
				Blinker.transform.position = new Vector3(991.38f, -3.932f, 1189.066f);
			} else {  // Tor 2
				Blinker.transform.position = new Vector3(953.776f, 18.72f, 1189.066f);
			}
			
			sizer = sizer + 0.2f;
			float scale = Mathf.Sin(sizer)*10;
			Blinker.transform.localScale = new Vector3(scale, scale, scale);
			
			// ziel-input
			
			touch = Input.mousePosition;
			
			// Mouse position is in pixels measured from the bottom-left corner.
			xt = (int)touch.x;
			yt = (int)touch.y;
			
			// invert
			
			ytt = Screen.height-yt;
			
			// rotate arrow depending on touch-position
			
			if (yt < Screen.height/3 && shotter == 1) {
				
				// Only input in the bottom third of the screen aims. On 1024×768, xt 515 gives f
				// 465, so xer is 0 and the yaw is 0; yt 92 gives g 100, yer 40 and a pitch of
				// -52+92 = 40.
				float f = xt - 50;
				float g = (Screen.height/4) - yt;
				
				if (g < 0) g = 0;
				
				xer = (int)((f-Screen.width/2.2f)/8);
				yer = (int)(g/2.5f);
				
				// rotate
				
				Pfeil.transform.rotation = Quaternion.Euler(-yer*1.3f+92, -xer*1.9f, 0);
				
				
			}
			
			// Enable render
			
			Cam.renderer.enabled = true;
			shadower.renderer.enabled = true;
			
			// decrease wait
			
			if (wait > 0) wait--;
			
			shotter = 1;

			// figure and fire ...
			
			if (Input.touchCount == 0 && wait==0 && Sperre == 0 && shotter == 1) {
				
				// The shot fires on the first frame with no active touch once wait has run out and
				// Sperre is clear.
				gameState = 4;
				
				// Example: shotForce 5 with Bumm 60 gives a force of 10.
				float force = shotForce + (Bumm/12);
				
				// The difference is the camera's local up axis in world space, and the int cast
				// truncates each component toward zero.
				xoff = (int)(Cam.transform.TransformPoint(0,1,0).x - Cam.transform.position.x);
				yoff = (int)(Cam.transform.TransformPoint(0,1,0).y - Cam.transform.position.y);
				zoff = (int)(Cam.transform.TransformPoint(0,1,0).z - Cam.transform.position.z);

				

				Ball.AddForce(new Vector3(xoff, yoff, zoff) * force);
				
				Ball.angularVelocity = new Vector3(5f, 0, 0.2f);
				
				// Frames the ball may fly before it is respawned.
				timeCount = countMax;
				Treffer = 0;
				Trooper = 0;
				
				// ich schieße ...
				
				BallSound.audio.Play();
				
			}
			
			if (!Input.GetButton("Fire1")) Sperre = 0;
			
		}
		
		// du hast gefeuert (state4)
		
		if (gameState == 4){
			
			Vector3 hidden = Blinker.transform.position;
			hidden.y = -1000;
			Blinker.transform.position = hidden;
			
			// tor cam an, blinker weg, ball sichtbar
			
			Cam.renderer.enabled = false;
			shadower.renderer.enabled = false;
			
			timeCount--;
			
			
			// respawn ball if time's over or the ball left the field
			
			if (timeCount < 1 || Ball.transform.position.z > 1275 || Ball.transform.position.x < 848 || Ball.transform.position.x > 1096 || Ball.transform.position.z < 1108){
				
				// The ball respawns when the timer runs out or it leaves the box x 848–1096, z
				// 1108–1275.
				shotter = 0;
				
				// After the sixth shot this reaches 7 and ends the game; more than 4 points (5 or
				// 6 hits) wins, and the count is then held at 6 for the display.
				Schuesse++;
				
				if (Schuesse < 7) {
					gameState = 2;
				} else {
					
					if (Punkte > 4) {
						gameState = 8;
						Cheer.audio.Play();
					}
					else gameState = 9;
					
					Schuesse = 6;
				}
				
				// Stops the ball and puts it back at the spawn point with the power reset for the
				// next shot.
				Bumm = 10.0f;
				
				Ball.velocity = new Vector3(0, 0, 0);
				Ball.angularVelocity = new Vector3(0, 0, 0);
				Ball.transform.position = new Vector3(972.512f, -6.7365f, 1124.484f);
				
				
				
			}
			
			// punktvergabe -> ich habe tor 1 getroffen!
			
			if (Treffer == 0
				&& Trooper == 0 // kein doppelaufruf erlaubt
				&& Ball.transform.position.z > 1187 
				&& Ball.transform.position.z < 1196 
				&& (Schuesse == 1 || Schuesse == 3 || Schuesse == 5)
				&& Ball.transform.position.x > 988.2f
				&& Ball.transform.position.x < 994.4f
				&& Ball.transform.position.y < -0.6f
				&& Ball.transform.position.y > -6.6f)
				
			{
				// Checked every frame: z 1187–1196 is the goal plane, and the x and y bounds match
				// goal 1.
				Treffer = 1;
				Trooper = 1;
				Punkte++;
				Cheer.audio.Play();
			}


			// tor 2 getroffen
			
			if (Treffer == 0
				&& Trooper == 0 // kein doppelaufruf erlaubt
				&& Ball.transform.position.z > 1187 
				&& Ball.transform.position.z < 1196 
				&& (Schuesse == 2 || Schuesse == 4  || Schuesse == 6)
				&& Ball.transform.position.x > 950.8f
				&& Ball.transform.position.x < 957
				&& Ball.transform.position.y > 15.4f
				&& Ball.transform.position.y < 21.71f)
				
			{
				// Same test for goal 2, which is used on even shots.
				Treffer = 1;
				Trooper = 1;
				Punkte++;
				Cheer.audio.Play();
			}
			
			
			// fliegt am tor vorbei
			
			if (Ball.transform.position.z > 1191.999f && Trooper == 0){
				// Past the goal line a hit can no longer be counted, and the boo plays once, only
				// when no goal was scored this shot.
				Trooper = 1;
 				if (Treffer == 0)this.Boo.audio.Play();
			}
			
			if (weiterCount > 0) weiterCount--;

			
		}
		
		// blinker weg (state 8+9: abspann)
		
		if (gameState == 8 || gameState == 9) {
			Vector3 hidden = Blinker.transform.position;
			hidden.y = -1000;
			Blinker.transform.position = hidden;
		}
		
		// ipad fov fix
		
		if (Screen.width > 999) camera.fov = 60; else camera.fov = 55;
		
	}
	
	/// <summary>
	/// Draws the score and shot count on every GUI pass, choosing the font by screen width.
	/// </summary>
	public void OnGUI()
		{

		// ipad kleinerer font
		
		if (Screen.width < 540) GUI.skin.font = fnt2; else GUI.skin.font = fnt3;
		
		GUI.backgroundColor = Color.red;
		
		// aktivierung screenRect

		float mult = 0;

		// On screens wider than 999 px the labels move down by 3.7% of the screen height.
		if (Screen.width > 999) mult = 0.037f;

		GUI.Label(screenRect(0.8f, 0.12f+mult, 0.1f, 0.1f), "" + Punkte);
		GUI.Label(screenRect(0.92f, 0.12f+mult, 0.1f, 0.1f), "" + Schuesse);


		// ipad groesserer font
		
		if (Screen.width > 900) GUI.skin.font = fnt2; else GUI.skin.font = fnt;
		
		// state1 Hauptmenue
		
		if (gameState == 1) {
			if (GUI.Button(screenRect(0.35f, 0.58f, 0.3f, 0.18f), "SPIEL STARTEN!")){
					
					// wait 8 delays the first shot by 8 frames in state 3, and sizer 10 restarts
					// the marker pulse.
					gameState = 2;
					wait = 8;
					shotter = 0;
					
					sizer = 10;

					
			}
			
			if (GUI.Button(screenRect(0.35f, 0.8f, 0.3f, 0.15f), "Anleitung")){
				gameState = 99;
			}
		}

		// state99 Anleitung

		if (gameState == 99)
		{
			if (GUI.Button(screenRect (0.05f,0.35f,0.9f,0.55f), " \nANLEITUNG\n \nBerühren Sie den Screen und bewegen Sie Ihren Finger,\num zu zielen. Beim Loslassen wird der Ball geschossen.\nDie Stärke des Schusses ist hierbei von der Länge des roten\nPower-Balkens abhängig.\nBitte hier klicken, um zum Menü zurückzukehren"))
			{
				// The same reset as the result buttons: shot 1, score 0, Sperre set, power 10, and
				// the ball stopped at the spawn point.
				Schuesse = 1;
				Punkte = 0;
				Sperre = 1;
				gameState = 1;
				Bumm = 10.0f;
				Ball.velocity = new Vector3(0, 0, 0);
				Ball.angularVelocity = new Vector3(0, 0, 0);
				Ball.transform.position = new Vector3(972.512f, -6.7365f, 1124.484f);
			}
		}
		
		
		// state 2 powerbars
		
		if (gameState == 2 || gameState == 3 || gameState == 4) {
				
				// powerbars
				
				if (Screen.height < 512) {
					// The red bar grows upward from a fixed bottom edge at y 284; balken1 is drawn
					// afterwards, so it sits over the bar. The larger layouts double the height:
					// Bumm 40 at height 600 gives y 339 and height 80.
					GUI.DrawTexture(new Rect(58,284-Bumm,14,Bumm), balken2);
					GUI.DrawTexture(new Rect(32,169,64,256), balken1);
				}
				else if (Screen.height < 760) {
					GUI.DrawTexture(new Rect(84,419-Bumm*2,28,Bumm*2), balken2);
					GUI.DrawTexture(new Rect(32,189,128,512), balken1);
				}
				else {
					GUI.DrawTexture(new Rect(84,519-Bumm*2,28,Bumm*2), balken2);
					GUI.DrawTexture(new Rect(32,289,128,512), balken1);
				} // ipad
		}
		
		
		// state 8 gewonnen
		
		if (gameState == 8){
			
			// Win screen; clicking it resets the round and returns to the menu.
			if (GUI.Button(screenRect(0.2f, 0.4f,0.6f,0.38f), " \nWELTMEISTERLICH GESCHOSSEN!!!\n \nBitte hier klicken\num nochmal zu spielen"))
				
			{
				Schuesse = 1;
				Punkte = 0;
				Sperre = 1;
				gameState = 1;
				Bumm = 10.0f;
				Ball.velocity = new Vector3(0, 0, 0);
				Ball.angularVelocity = new Vector3(0, 0, 0);
				Ball.transform.position = new Vector3(972.512f, -6.7365f, 1124.484f);
			}
			
		}

		// state9 verloren
		
		if (gameState == 9)
		{
			
			// Loss screen, with the same reset as the win screen.
			if (GUI.Button(screenRect(0.2f, 0.4f, 0.6f, 0.38f), " \nÜbung macht den Meister!\n \nBitte hier klicken\num nochmal zu spielen"))
				
			{
				Schuesse = 1;
				Punkte = 0;
				Sperre = 1;
				gameState = 1;
				Bumm = 10.0f;
				Ball.velocity = new Vector3(0, 0, 0);
				Ball.angularVelocity = new Vector3(0, 0, 0);
				Ball.transform.position = new Vector3(972.512f, -6.7365f, 1124.484f);
			}
		}
		
		
	}
	
	// screenRect - set GUI position and size
	
	public Rect screenRect(float tx, float ty, float tw, float th){
		// Scales fractional values to pixels: tx 0.8 on a 1024 px wide screen gives x 819.2.
		float px = tx*Screen.width;
		float py = ty*Screen.height;
		float sx = tw*Screen.width;
		float sy = th*Screen.height;
		
		return new Rect (px, py, sx, sy);
		
	}
	
	public virtual void Main() {
	}
}
