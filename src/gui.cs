/*
 * Runs the game's menu and scoring flow as a state machine held in the static state string, with
 * two front ends chosen by gui_3d. When gui_3d is set, Update polls the pressed flags on
 * hud_text_object instances and the switch_to_ methods toggle which of them are visible. Otherwise
 * OnGUI draws immediate-mode buttons laid out on a 960 by 640 grid and scaled by rect_adapt.
 * start_game is the shared way into play: it swaps to the gameplay camera and zeroes the static
 * timer and multiplier, which FixedUpdate and pickups then update and the score screens read.
 */
using UnityEngine;

public class gui : MonoBehaviour {
	public GUISkin skin;
	public GameObject camera_main;
	public GameObject camera_menu;
	public bool gui_3d = true;
	/// <summary>
	/// Seconds survived in the current run. Being static, it keeps its value across the scene
	/// reload done by restart_level and is zeroed only by start_game.
	/// </summary>
	static public float timer = 0;
	public Texture title_tex;
	/// <summary>
	/// Current screen, compared in Update and OnGUI against main_menu, upgrade, achievements,
	/// about, in_game and level_complete. Being static, it survives a scene reload, which is why
	/// Start writes main_menu back into it.
	/// </summary>
	static public string state = "main_menu";
		
	public hud_text_object display_title;
	public hud_text_object button_upgrade_menu;
	public hud_text_object display_credits;
	
	public hud_text_object button_start_game;
	
	public hud_text_object button_upgrade_alpha;
	public hud_text_object button_upgrade_bravo;
	public hud_text_object button_upgrade_charlie;
	public hud_text_object button_upgrade_delta;
	
	public hud_text_object display_upgrade_alpha_01;
	public hud_text_object display_upgrade_alpha_02;
	public hud_text_object display_upgrade_alpha_03;
	public hud_text_object display_upgrade_alpha_04;
	public hud_text_object display_upgrade_alpha_05;
		
	public hud_text_object display_upgrade_bravo_01;
	public hud_text_object display_upgrade_bravo_02;
	public hud_text_object display_upgrade_bravo_03;
	public hud_text_object display_upgrade_bravo_04;
	public hud_text_object display_upgrade_bravo_05;
	
	public hud_text_object display_upgrade_charlie_01;
	public hud_text_object display_upgrade_charlie_02;
	public hud_text_object display_upgrade_charlie_03;
	public hud_text_object display_upgrade_charlie_04;
	public hud_text_object display_upgrade_charlie_05;
	
	public hud_text_object display_upgrade_delta_01;
	public hud_text_object display_upgrade_delta_02;
	public hud_text_object display_upgrade_delta_03;
	public hud_text_object display_upgrade_delta_04;
	public hud_text_object display_upgrade_delta_05;
	
	public hud_text_object display_distance;
	
	public hud_text_object button_restart;
	public hud_text_object display_final_distance;
	
	/// <summary>
	/// Score factor: each multiplier pickup adds one and start_game sets it back to one. Score is
	/// timer times this value, so 12.5 s at 3x shows 37.50.
	/// </summary>
	static public int multiplier = 1;

	
	// Use this for initialization
	void Start () 
	{
		// Makes the menu camera the only live one at startup; switch_cameras reverses these two
		// calls when play begins.
		state = "main_menu";
		camera_main.SetActiveRecursively(false);
		camera_menu.SetActiveRecursively(true);
		
		if (gui_3d == true)
		{
			// Only the 3D front end needs its text objects set up front, because OnGUI draws from
			// state alone.
			switch_to_main_menu();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (gui_3d == true)
		{
			if(state == "main_menu")
			{
				// hud_text_object sets pressed when the object is clicked; this class reads the
				// flag but never clears it.
				if(button_upgrade_menu.pressed == true)
				{
					switch_to_upgrade();
				}
			}
			else if (state == "upgrade")
			{
				if(button_start_game.pressed == true)
				{
					// switch_to_in_game also runs start_game, so the timer and multiplier restart
					// here.
					switch_to_in_game();
				}
			}
			else if (state == "in_game")
			{
				// Refreshed every frame from the static timer; the text object copies display_text
				// into its TextMesh in its own Update.
				display_distance.display_text = ShowNumber(timer, 2);
			}
			else if (state == "level_complete")
			{
				// Runs on every frame spent in this state and reapplies the same visibility each
				// time, so entering level_complete only needs state to be set.
				switch_to_level_complete();
				display_final_distance.display_text = ShowNumber(timer, 2);
				
				if(button_restart.pressed == true)
				{
					// Reloading the scene rebuilds its objects, and Start then returns state to
					// main_menu.
					restart_level();
				}
			}
		}
	}

	void OnGUI()
	{
		if (gui_3d == true)
		{
			// In 3D mode no immediate-mode controls are drawn, so the two front ends never appear
			// together.
			return;
		}
		
		GUI.skin = skin;
		
		if(state == "main_menu")
		{
			// Coordinates are on the 960 by 640 layout: 395 plus half of 170 is 480, so this
			// button stays centred horizontally at any resolution.
			if (GUI.Button (rect_adapt(395, 331, 170, 80), "Start Playing"))
			{
				start_game();
			}
			
			if (GUI.Button (rect_adapt(395, 437, 170, 80), "About"))
			{
				state = "about";
			}
			
			if (GUI.Button (rect_adapt(10, 583, 200, 40), "M - Mute"))
			{
				sound_source.mute_sound = true;
			}
			
			GUI.DrawTexture (rect_adapt(96, 13, 768, 292), title_tex, ScaleMode.ScaleToFit);
			
			// GetFloat returns 0 for a missing key, so the box appears only once a positive value
			// has been stored under pref_highscore.
			if (PlayerPrefs.GetFloat("pref_highscore") > 0)
			{
				GUI.Box (rect_adapt(780, 543, 170, 80), "Highscore \n" + ShowNumber(PlayerPrefs.GetFloat("pref_highscore"), 2));
			}
		
		}
		else if(state == "upgrade")
		{
		
			if (GUI.Button (rect_adapt(780, 275, 170, 80), "New Game"))
			{
				start_game();
			}
			
			if (GUI.Button (rect_adapt(780, 543, 170, 80), "Back"))
			{
				state = "main_menu";
			}
			
			// Each upgrade button here, like New Game, just begins a run.
			if (GUI.Button (rect_adapt(10, 225, 170, 80), "Powerup-Length"))
			{
				start_game();
			}
			
			if (GUI.Button (rect_adapt(10, 331, 170, 80), "Turning-Speed"))
			{
				start_game();
			}
			
			if (GUI.Button (rect_adapt(10, 437, 170, 80), "Powerup-Length"))
			{
				start_game();
			}
		}
		
		else if(state == "achievements")
		{
			if (GUI.Button (rect_adapt(780, 543, 170, 80), "Back"))
			{
				state = "main_menu";
			}
		}
	
		else if(state == "about")
		{
			GUI.Box(rect_adapt(210, 69, 540, 80), "Created in 48 hours \n by");
			
			if (GUI.Button (rect_adapt(210, 175, 540, 80), "Jordan Sample \n of Example Studio"))
			{
				// ExternalEval runs script in the page hosting a web player build; here it opens a
				// new browser window.
				Application.ExternalEval("window.open('http://www.studio.example','_blank')");
			}

			GUI.Box(rect_adapt(210, 281, 540, 80), "for Ludum Dare \n and the GDC Pirate-Kart");
			
			if (GUI.Button (rect_adapt(210, 387, 540, 80), "Music by Alex Composer"))
			{
				Application.ExternalEval("window.open('http://www.music.example','_blank')");
			}
			
			if (GUI.Button (rect_adapt(10, 583, 200, 40), "M - Mute"))
			{
				sound_source.mute_sound = true;
			}
			
			if (GUI.Button (rect_adapt(395, 493, 170, 80), "Back"))
			{
				state = "main_menu";
			}
		}
		
		else if (state == "in_game")
		{
			// In this front end the score is shown live as timer times multiplier, while the 3D
			// HUD shows the raw timer.
			GUI.Box (rect_adapt(10, 13, 200, 80), "Score: " + ShowNumber(timer * multiplier, 2) + "\n Multiplier: " + multiplier + "x");
					
			if (GUI.Button (rect_adapt(10, 583, 200, 40), "M - Mute"))
			{
				sound_source.mute_sound = true;
			}
			
			// A click captures the cursor; pressing escape or ending the run with r releases it.
			if (Input.GetMouseButtonDown(0))
			{
				Screen.lockCursor = true;
			}
			
			if (Input.GetKey("r"))
			{
				// Pressing r ends the run at once through restart, which moves to the
				// level_complete screen.
				restart();
			}
			
			if (Input.GetKey("escape"))
			{
				Screen.lockCursor = false;
			}
		}
		
		else if (state == "level_complete")
		{				
			// Both buttons below reload the scene, so the two choices differ only in wording.
			GUI.Box (rect_adapt(210, 225, 540, 80), "Yay! You survived for " + ShowNumber(timer, 2) + " seconds! \n" + "Your score is " + ShowNumber(timer * multiplier, 2));
			
			if (GUI.Button (rect_adapt(395,331, 170, 80), "Improve"))
			{
				restart_level();
			}
			
			if (GUI.Button (rect_adapt(395,437, 170, 80), "Whatever"))
			{
				restart_level();
			}
		}
	}
	
	void FixedUpdate()
	{
		if (state == "in_game")
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step. The timer therefore
			// advances only while in_game and freezes once the run ends.
			timer = timer + Time.deltaTime;
		}
	}
	
	public void restart_level()
	{
		// Loads the named scene afresh; static fields such as state, timer and multiplier are not
		// reset by the load itself.
		Application.LoadLevel("level_fps_rocket");
	}
	
	public void start_game()
	{
		// After this, FixedUpdate counts up from zero and the score starts at 1x.
		state = "in_game";
		switch_cameras();
		timer = 0;
		multiplier = 1;
	}
	
	public void switch_cameras()
	{
		camera_menu.SetActiveRecursively(false);
		camera_main.SetActiveRecursively(true);
	}
	
	public void restart()
	{
		// Leaves timer untouched, so the level_complete screens can still show the final time.
		state = "level_complete";
		Screen.lockCursor = false;
	}
	
	public string ShowNumber(float number, int decimalPlaces){
		var d = 10;
		var w = decimalPlaces;
		if(decimalPlaces == 0)
			w = 0;
		
		// value is 10 to the power of decimalPlaces, for example 100 for two places. Its printed
		// digits later supply the padding zeros.
		var value = Mathf.Pow(d, w);
		
		// Scales up, rounds and scales back. For 3.14159 with two places, 31415.9 rounds to 31416,
		// dividing by 100 gives 314.16, that rounds to 314, and dividing by 100 gives 3.14. The
		// invariant culture keeps the separator a dot.
		string y = (((Mathf.Round(Mathf.Round(number * value * 100) / 100))/value)).ToString(System.Globalization.CultureInfo.InvariantCulture);
		
		
		if(y.IndexOf(".") < 0) // it has no decimals
		    return (y + "." + value.ToString().Substring(1));
		
		// Pads the missing decimals from value's digits. For 3.1, y.Length minus the dot index is
		// 2 and "100" from index 2 is "0", giving 3.10; for 3.14 the substring is empty.
		return (y + value.ToString().Substring(y.Length- y.IndexOf(".")));
	}
	
	/// <summary>
	/// Maps a rectangle given on the 960 by 640 reference layout onto the current screen. The
	/// products and divisions use integer arithmetic, so each result is truncated before it becomes
	/// a float: at 1000 pixels wide, x = 395 gives 395000 / 960 = 411.
	/// </summary>
	public Rect rect_adapt(int a, int b, int c, int d)
	{
		float x;
		float y;
		float w;
		float h;

		x = (a * Screen.width / 960);
		y = (b * Screen.height / 640);
		w = (c * Screen.width / 960);
		h = (d * Screen.height / 640);
		
		return new Rect(x, y, w, h);
	}
	
	/// <summary>
	/// Shows only the title, the upgrade-menu button and the credits text. Unlike the other
	/// switch_to_ methods, it leaves state unchanged, relying on Start having already set it.
	/// </summary>
	public void switch_to_main_menu()
	{
		display_title.activated = true;
		button_upgrade_menu.activated = true;
		display_credits.activated = true;
		
		button_start_game.activated = false;
		
		button_upgrade_alpha.activated = false;
		button_upgrade_bravo.activated = false;
		button_upgrade_charlie.activated = false;
		button_upgrade_delta.activated = false;
		
		display_upgrade_alpha_01.activated = false;
		display_upgrade_alpha_02.activated = false;
		display_upgrade_alpha_03.activated = false;
		display_upgrade_alpha_04.activated = false;
		display_upgrade_alpha_05.activated = false;
			
		display_upgrade_bravo_01.activated = false;
		display_upgrade_bravo_02.activated = false;
		display_upgrade_bravo_03.activated = false;
		display_upgrade_bravo_04.activated = false;
		display_upgrade_bravo_05.activated = false;
		
		display_upgrade_charlie_01.activated = false;
		display_upgrade_charlie_02.activated = false;
		display_upgrade_charlie_03.activated = false;
		display_upgrade_charlie_04.activated = false;
		display_upgrade_charlie_05.activated = false;
		
		display_upgrade_delta_01.activated = false;
		display_upgrade_delta_02.activated = false;
		display_upgrade_delta_03.activated = false;
		display_upgrade_delta_04.activated = false;
		display_upgrade_delta_05.activated = false;
		
		display_distance.activated = false;
		
		button_restart.activated = false;
		display_final_distance.activated = false;
	}
	
	/// <summary>
	/// Sets state first so that the next Update checks the start button. Shows the start button,
	/// the four upgrade buttons and their twenty display entries.
	/// </summary>
	public void switch_to_upgrade()
	{
		state = "upgrade";
		
		display_title.activated = false;
		button_upgrade_menu.activated = false;
		display_credits.activated = false;
		
		button_start_game.activated = true;
		
		button_upgrade_alpha.activated = true;
		button_upgrade_bravo.activated = true;
		button_upgrade_charlie.activated = true;
		button_upgrade_delta.activated = true;
		
		display_upgrade_alpha_01.activated = true;
		display_upgrade_alpha_02.activated = true;
		display_upgrade_alpha_03.activated = true;
		display_upgrade_alpha_04.activated = true;
		display_upgrade_alpha_05.activated = true;
			
		display_upgrade_bravo_01.activated = true;
		display_upgrade_bravo_02.activated = true;
		display_upgrade_bravo_03.activated = true;
		display_upgrade_bravo_04.activated = true;
		display_upgrade_bravo_05.activated = true;
		
		display_upgrade_charlie_01.activated = true;
		display_upgrade_charlie_02.activated = true;
		display_upgrade_charlie_03.activated = true;
		display_upgrade_charlie_04.activated = true;
		display_upgrade_charlie_05.activated = true;
		
		display_upgrade_delta_01.activated = true;
		display_upgrade_delta_02.activated = true;
		display_upgrade_delta_03.activated = true;
		display_upgrade_delta_04.activated = true;
		display_upgrade_delta_05.activated = true;
		
		display_distance.activated = false;
		
		button_restart.activated = false;
		display_final_distance.activated = false;
	}
	
	/// <summary>
	/// Leaves state as it is, because Update calls this only while already in level_complete. Shows
	/// just the restart button and the final distance.
	/// </summary>
	public void switch_to_level_complete()
	{
		display_title.activated = false;
		button_upgrade_menu.activated = false;
		display_credits.activated = false;
		
		button_start_game.activated = false;
		
		button_upgrade_alpha.activated = false;
		button_upgrade_bravo.activated = false;
		button_upgrade_charlie.activated = false;
		button_upgrade_delta.activated = false;
		
		display_upgrade_alpha_01.activated = false;
		display_upgrade_alpha_02.activated = false;
		display_upgrade_alpha_03.activated = false;
		display_upgrade_alpha_04.activated = false;
		display_upgrade_alpha_05.activated = false;
			
		display_upgrade_bravo_01.activated = false;
		display_upgrade_bravo_02.activated = false;
		display_upgrade_bravo_03.activated = false;
		display_upgrade_bravo_04.activated = false;
		display_upgrade_bravo_05.activated = false;
		
		display_upgrade_charlie_01.activated = false;
		display_upgrade_charlie_02.activated = false;
		display_upgrade_charlie_03.activated = false;
		display_upgrade_charlie_04.activated = false;
		display_upgrade_charlie_05.activated = false;
		
		display_upgrade_delta_01.activated = false;
		display_upgrade_delta_02.activated = false;
		display_upgrade_delta_03.activated = false;
		display_upgrade_delta_04.activated = false;
		display_upgrade_delta_05.activated = false;
		
		display_distance.activated = false;
		
		button_restart.activated = true;
		display_final_distance.activated = true;
	}
	
	/// <summary>
	/// start_game runs before the visibility changes, so state is already in_game and the cameras
	/// are swapped; only the distance display stays visible.
	/// </summary>
	public void switch_to_in_game()
	{
		start_game();
		
		display_title.activated = false;
		button_upgrade_menu.activated = false;
		display_credits.activated = false;
		
		button_start_game.activated = false;
		
		button_upgrade_alpha.activated = false;
		button_upgrade_bravo.activated = false;
		button_upgrade_charlie.activated = false;
		button_upgrade_delta.activated = false;
		
		display_upgrade_alpha_01.activated = false;
		display_upgrade_alpha_02.activated = false;
		display_upgrade_alpha_03.activated = false;
		display_upgrade_alpha_04.activated = false;
		display_upgrade_alpha_05.activated = false;
			
		display_upgrade_bravo_01.activated = false;
		display_upgrade_bravo_02.activated = false;
		display_upgrade_bravo_03.activated = false;
		display_upgrade_bravo_04.activated = false;
		display_upgrade_bravo_05.activated = false;
		
		display_upgrade_charlie_01.activated = false;
		display_upgrade_charlie_02.activated = false;
		display_upgrade_charlie_03.activated = false;
		display_upgrade_charlie_04.activated = false;
		display_upgrade_charlie_05.activated = false;
		
		display_upgrade_delta_01.activated = false;
		display_upgrade_delta_02.activated = false;
		display_upgrade_delta_03.activated = false;
		display_upgrade_delta_04.activated = false;
		display_upgrade_delta_05.activated = false;
		
		display_distance.activated = true;
		
		button_restart.activated = false;
		display_final_distance.activated = false;
	}
	
}
