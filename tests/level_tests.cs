/*
 * Drives the example level the way a player would, through the Input stubs and Host.Step, with
 * Time.deltaTime fixed at 0.02 s. Mouse buttons and keys are held for a single frame each. The
 * tests then read back GUI controls, live objects, PlayerPrefs and the page calls that Application
 * records. Every test loads the level itself, either through load or through start_run, which also
 * clicks Start, so a test's frame counts begin there. GUI coordinates count from the top of the
 * 960 by 640 screen and are flipped into Input.mousePosition, which counts from the bottom.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The tunnel game's jobs through the level that example/ builds, driven as a player would.</summary>
public class level_tests : world
{
	/// <summary>
	/// gui_3d is static and is set before the level is registered and loaded, so each load builds
	/// with the value passed here. The single Step gives the new level's objects their first frame.
	/// </summary>
	static void load(bool gui_3d = false)
	{
		level_fps_rocket.gui_3d = gui_3d;
		Host.RegisterLevel("level_fps_rocket", level_fps_rocket.build);
		Application.LoadLevel("level_fps_rocket");
		Host.Step(1);
	}

	static void press(float x, float y)
	{
		// GUI y counts from the top and mousePosition from the bottom, so with a height of 640, y
		// 371 becomes 269.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		// The button is held for exactly one Step, so a down check sees it on that frame only: it
		// is in the held set but not in the previous frame's set.
		Input.SetMouseButton(0, true);
		Host.Step(1);
		Input.SetMouseButton(0, false);
	}

	static void click(float x, float y)
	{
		press(x, y);
		// The extra Step runs a frame with the button released, so the frame after the click shows
		// what it changed before the test reads the controls.
		Host.Step(1);
	}

	static void key(string name)
	{
		// The key is held for one Step like press, so it counts as newly down on that frame only.
		Input.SetKey(name, true);
		Host.Step(1);
		Input.SetKey(name, false);
	}

	/// <summary>
	/// Picks the index-th control of a kind, in the order the controls were recorded. If there are
	/// fewer controls of that kind, ElementAt throws and the test fails.
	/// </summary>
	static string text(string kind, int index = 0) => GUI.controls.Where(c => c.kind == kind).ElementAt(index).text;
	static bool shown(string text) => GUI.controls.Any(c => c.text == text);
	static GameObject player => GameObject.Find("player");
	static int count(string name) => Host.liveObjects.Count(g => g.name == name);

	// Starts a run from the OnGUI menu, with the player moved away from the track's walls.
	static void start_run()
	{
		load();
		// The press frame starts the run with the timer at 0, so one frame of the run has already
		// passed when start_run returns.
		click(480, 371);
		player.transform.position = new Vector3(0, 500, 0);
	}

	/// <summary>
	/// Puts a copy of the segment's obstacle prefab exactly where the player is, so the next Step
	/// finds the player inside it.
	/// </summary>
	static void crash() => Object.Instantiate(GameObject.Find("segment_straight").GetComponent<segment_straight>().obstacle, player.transform.position, Quaternion.identity);

	[Fact]
	public void main_menu_starts_a_run_shows_credits_mutes_and_shows_the_highscore()
	{
		load();
		Assert.True(shown("Start Playing") && shown("About"));
		// Before any button is clicked, no box control is shown.
		Assert.DoesNotContain(GUI.controls, c => c.kind == "box");

		// 480, 477 opens the credits. 215 and 427 are the two link buttons there, each posting a
		// window.open script, and 533 returns to the menu.
		click(480, 477);
		Assert.Equal("Created in 48 hours \n by", text("box"));
		click(480, 215);
		click(480, 427);
		// ExternalEval stores each script as given, so the two opens appear in click order.
		Assert.Equal(new[] { "window.open('http://www.studio.example','_blank')", "window.open('http://www.music.example','_blank')" }, Application.pageCalls.Where(c => c.StartsWith("window")));
		click(480, 533);
		Assert.True(shown("Start Playing"));

		// The mute button near the bottom left sets the music volume to 0.
		click(110, 603);
		Assert.Equal(0, GameObject.Find("music").GetComponent<AudioSource>().volume);

		// GetFloat returns a value only if it was stored as a float. One frame later the menu
		// shows it with two decimals.
		PlayerPrefs.SetFloat("pref_highscore", 3.5f);
		Host.Step(1);
		Assert.Equal("Highscore \n3.50", text("box"));

		// These non-zero values show that starting a run resets the timer to 0 and the multiplier
		// to 1.
		gui.timer = 9;
		gui.multiplier = 4;
		press(480, 371);
		Assert.Equal("in_game", gui.state);
		Assert.True(player.activeInHierarchy);
		Assert.False(GameObject.Find("camera_menu"));
		Assert.Equal(0, gui.timer);
		Assert.Equal(1, gui.multiplier);
	}

	[Fact]
	public void hud_shows_score_and_multiplier_and_keys_lock_unlock_and_end_the_run()
	{
		start_run();
		gui.multiplier = 2;
		// The click's second frame plus these 49 make 50 frames of 0.02 s, so the timer reads
		// 1.00. The score is timer times multiplier: 1.00 × 2 = 2.00.
		Host.Step(49);
		Assert.Equal(1, gui.timer, 3);
		Assert.Equal("Score: 2.00\n Multiplier: 2x", text("box"));
		Assert.True(Screen.lockCursor);

		// Escape frees the cursor, and a click inside the screen locks it again.
		key("escape");
		Assert.False(Screen.lockCursor);
		press(700, 300);
		Assert.True(Screen.lockCursor);

		// The r key ends the run at once and frees the cursor.
		key("r");
		Assert.Equal("level_complete", gui.state);
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void level_complete_shows_time_and_score_and_both_buttons_reload_the_level()
	{
		// Each of the two level_complete buttons, at y 371 and y 477, is checked on a fresh run.
		foreach (float button_y in new[] { 371f, 477f })
		{
			start_run();
			gui.multiplier = 3;
			// One frame from start_run, these 48 and the r key's frame make 50, so the run lasts
			// 1.00 s and scores 3.00 with multiplier 3.
			Host.Step(48);
			key("r");
			Host.Step(1);
			Assert.Equal("Yay! You survived for 1.00 seconds! \nYour score is 3.00", text("box"));

			// Keeping the old player shows that the reload destroyed it, since a destroyed object
			// tests false.
			GameObject old_player = player;
			click(480, button_y);
			Assert.False(old_player);
			Assert.Equal("main_menu", gui.state);
			Assert.True(shown("Start Playing"));
		}
	}

	/// <summary>
	/// Returns the texts of the visible 3D labels in live-object order, and the asserts compare
	/// them in that order.
	/// </summary>
	static string[] labels() => Host.liveObjects.Where(g => g.activeInHierarchy && g.GetComponent<hud_text_object>() && g.GetComponent<Renderer>().enabled).Select(g => g.GetComponent<TextMesh>().text).ToArray();

	static void click_label(string text)
	{
		GameObject label = Host.liveObjects.Find(g => g.GetComponent<hud_text_object>() && g.GetComponent<TextMesh>().text == text);
		// WorldToScreenPoint gives y from the bottom while click expects it from the top, hence
		// the flip.
		Vector3 at = Camera.mainCamera.WorldToScreenPoint(label.transform.position);
		click(at.x, Screen.height - at.y);
	}

	[Fact]
	public void three_d_menu_leads_through_upgrades_to_a_run_and_restarts_after_a_crash()
	{
		load(true);
		Assert.Equal(new[] { "title", "upgrade menu", "credits" }, labels());

		click_label("upgrade menu");
		Assert.Equal("upgrade", gui.state);
		// The upgrade screen shows 25 visible labels, and start game is one of them.
		Assert.Equal(25, labels().Length);
		Assert.Contains("start game", labels());

		click_label("start game");
		Assert.Equal("in_game", gui.state);
		player.transform.position = new Vector3(0, 500, 0);
		// With the start click's extra frame this makes 50 frames, so the HUD label reads 1.00.
		Host.Step(49);
		Assert.Equal(new[] { "1.00" }, labels());

		crash();
		// The crash frame still adds 0.02 s before the run ends, which is why 1.02 shows beside
		// restart.
		Host.Step(1);
		Assert.Equal(new[] { "restart", "1.02" }, labels());
		click_label("restart");
		Assert.Equal(new[] { "title", "upgrade menu", "credits" }, labels());
	}

	[Fact]
	public void rocket_flies_faster_and_steers_only_during_a_run()
	{
		load();
		// Before a run starts, ten frames pass without the cursor locking.
		Host.Step(10);
		Assert.False(Screen.lockCursor);

		click(480, 371);
		Vector3 from = player.transform.position = new Vector3(0, 500, 0);
		// After the two click frames, four more frames pass unlocked and the fifth locks the
		// cursor.
		Host.Step(4);
		Assert.False(Screen.lockCursor);
		Host.Step(1);
		Assert.True(Screen.lockCursor);
		Host.Step(45);
		fps_rocket rocket = player.GetComponent<fps_rocket>();
		// After these 50 frames the forward speed is about 21 and the rocket has covered about
		// 20.5 along z. fps_rocket.player_position trails it by at most 0.5.
		Assert.Equal(21, rocket.speed_forward, 1);
		Assert.Equal(20.5f, player.transform.position.z - from.z, 1);
		Assert.InRange(player.transform.position.z - fps_rocket.player_position.z, 0, 0.5f);

		// Each axis holds its value until set again: Mouse Y alone pitches the nose up, then Mouse
		// X alone turns it right.
		Input.SetAxis("Mouse Y", 1);
		Host.Step(10);
		Assert.True(player.transform.forward.y > 0.2f);
		Input.SetAxis("Mouse Y", 0);
		Input.SetAxis("Mouse X", 1);
		Host.Step(10);
		Assert.True(player.transform.forward.x > 0.2f);

		// Once r ends the run, the speed is 0 and the rocket stays put for five frames.
		key("r");
		Vector3 stop = player.transform.position;
		Host.Step(5);
		Assert.Equal(0, rocket.speed_forward);
		Assert.Equal(stop, player.transform.position);
	}

	[Fact]
	public void a_crash_ends_the_run_and_saves_only_a_best_time()
	{
		start_run();
		// These 49 frames plus the one from start_run make a 1.00 s run before the crash frame.
		// The run's time then becomes the stored best and is submitted.
		Host.Step(49);
		crash();
		Host.Step(1);
		Assert.Equal("level_complete", gui.state);
		Assert.False(Screen.lockCursor);
		Assert.Equal(gui.timer, PlayerPrefs.GetFloat("pref_highscore"));
		// ExternalCall quotes string arguments and formats numbers with the invariant culture, so
		// the expected text is built the same way.
		Assert.Equal("kongregate.stats.submit(\"highscore\", " + gui.timer.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")", Application.pageCalls.Last());

		// A stored best of 100 beats the short second run, so the best stays and no second submit
		// is sent.
		PlayerPrefs.SetFloat("pref_highscore", 100);
		start_run();
		Host.Step(10);
		crash();
		Host.Step(1);
		Assert.Equal("level_complete", gui.state);
		Assert.Equal(100, PlayerPrefs.GetFloat("pref_highscore"));
		Assert.Single(Application.pageCalls, c => c.StartsWith("kongregate.stats"));
	}

	[Fact]
	public void each_segment_spawns_one_successor_when_the_player_comes_near()
	{
		load();
		creator first = GameObject.Find("segment_straight").GetComponent<creator>();
		// Within five frames the first segment spawns exactly one successor, placed and turned as
		// its creation_point_01.
		Host.Step(5);
		creator[] track = Host.liveObjects.Select(g => g.GetComponent<creator>()).Where(c => c).ToArray();
		Assert.Equal(2, track.Length);
		Assert.Equal(first.creation_point_01.position, track[1].transform.position);
		Assert.Equal(first.creation_point_01.rotation, track[1].transform.rotation);
		Assert.Equal(0, first.creation_point_01.eulerAngles.z % 15);

		// player_position is a static that the segments read. Setting it 10 units into the
		// successor makes that segment spawn the next one without moving any player.
		fps_rocket.player_position = track[1].transform.position + track[1].transform.forward * 10;
		Host.Step(5);
		Assert.Equal(3, Host.liveObjects.Count(g => g.GetComponent<creator>()));
	}

	[Fact]
	public void segments_place_their_contents_by_type_and_roll_away_from_walls()
	{
		load();
		string[] types = { "straight", "curve", "fork_2x", "fork_4x", "curve_half" };
		creator first = GameObject.Find("segment_straight").GetComponent<creator>();
		GameObject[] prefabs = { first.segment_straight, first.segment_curved, first.segment_fork_2x, first.segment_fork_4x, first.segment_curved_half };
		var segments = new GameObject[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			// The segments sit 1000 units apart along x, so the 150-unit radius around each one
			// counts only its own contents.
			var at = new Vector3(1000 * (i + 1), 0, 0);
			segments[i] = (GameObject)Object.Instantiate(prefabs[i], at, Quaternion.identity);
			Host.Step(1);
			var near = Host.liveObjects.Where(g => g.transform.parent == null && Vector3.Distance(g.transform.position, at) < 150).Select(g => g.name).ToList();
			// fork_4x gets two pieces of each kind and every other type gets one, where an
			// obstacle or a disc counts as a piece. Only the straight segment must get a
			// multiplier, and at most two.
			int pieces = types[i] == "fork_4x" ? 2 : 1;
			Assert.Equal(pieces, near.Count(n => n == "obstacle(Clone)" || n == "disc(Clone)"));
			Assert.Equal(pieces, near.Count(n => n.StartsWith("crystal")));
			Assert.InRange(near.Count(n => n == "multiplier(Clone)"), i == 0 ? 1 : 0, i == 0 ? 2 : 1);
			if (pieces == 2)
			{
				Assert.Contains("obstacle(Clone)", near);
				Assert.Contains("crystal_red(Clone)", near);
			}
		}

		GameObject segment = segments[1];
		// An obstacle inside the curved segment rolls it to 30 degrees within one frame.
		GameObject wall = (GameObject)Object.Instantiate(first.GetComponent<segment_straight>().obstacle, segment.transform.position, Quaternion.identity);
		Host.Step(1);
		Assert.Equal(30, segment.transform.localEulerAngles.z, 3);

		Object.Destroy(wall);
		// With the segment's collider made solid and a solid wall inside it, three frames roll it
		// to 90 degrees.
		segment.GetComponent<Collider>().isTrigger = false;
		GameObject solid = make("solid", segment.transform.position, "wall");
		collider<Collider>(solid, 1);
		Host.Step(3);
		Assert.Equal(90, segment.transform.localEulerAngles.z, 3);
	}

	[Fact]
	public void pickups_multipliers_and_segment_ends_go_when_the_player_reaches_them()
	{
		start_run();
		segment_straight contents = GameObject.Find("segment_straight").GetComponent<segment_straight>();
		// Placing the multiplier 50 units to the side keeps it out of the player's reach while the
		// test checks that it spins.
		Vector3 far = player.transform.position + new Vector3(50, 0, 0);
		GameObject spinner = (GameObject)Object.Instantiate(contents.multiplier, far, Quaternion.identity);
		Host.Step(2);
		Assert.NotEqual(Quaternion.identity, spinner.transform.rotation);

		// With the multiplier and a green crystal both on the player, one frame takes both: the
		// multiplier goes from 1 to 2 and the crystal leaves one remains object.
		spinner.transform.position = player.transform.position;
		Object crystal = Object.Instantiate(contents.crystal_green, player.transform.position, Quaternion.identity);
		Host.Step(1);
		Assert.False(spinner);
		Assert.Equal(2, gui.multiplier);
		Assert.False(crystal);
		Assert.Equal(1, count("crystal_green_remains(Clone)"));

		// Finds the segment end whose parent is the first segment; moving the player onto it
		// destroys that segment.
		GameObject end = Host.liveObjects.Find(g => g.GetComponent<segment_destruct>() && g.GetComponent<segment_destruct>().parent == contents.gameObject);
		player.transform.position = end.transform.position;
		Host.Step(1);
		Assert.False(contents);
	}

	[Fact]
	public void music_lives_across_loads_and_the_m_key_switches_it_at_most_every_0_35_s()
	{
		load();
		AudioSource music = GameObject.Find("music").GetComponent<AudioSource>();
		// The music object survives a LoadLevel and no second copy appears, since only one
		// AudioSource is live.
		Host.Step(10);
		Application.LoadLevel("level_fps_rocket");
		Host.Step(2);
		Assert.True(music);
		Assert.Single(Host.liveObjects, g => g.GetComponent<AudioSource>());

		// The second and third m presses come 6 and 27 frames after the first. At 0.12 s the
		// second falls inside the 0.35 s lock and is ignored; at 0.54 s the third is past it and
		// unmutes.
		key("m");
		Assert.Equal(0, music.volume);
		Host.Step(5);
		key("m");
		Assert.Equal(0, music.volume);
		Host.Step(20);
		key("m");
		Assert.Equal(1, music.volume);

		music.gameObject.SendMessage("start_audio", null);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void portal_connects_on_the_page_reply_and_submits_the_debug_stat()
	{
		load();
		// Loading twice still leaves a single API object and a single initAPI script on the page.
		Host.Step(10);
		Application.LoadLevel("level_fps_rocket");
		Host.Step(10);
		Assert.Equal(1, count("KongregateAPI(Clone)"));
		Assert.Equal("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('KongregateAPI(Clone)', 'OnKongregateAPILoaded');}", Assert.Single(Application.pageCalls));

		// The reply carries the id, the name and the token separated by '|', and the labels show
		// them after one frame.
		GameObject.Find("KongregateAPI(Clone)").SendMessage("OnKongregateAPILoaded", "7|alice|tok");
		Host.Step(1);
		Assert.Equal(new[] { "Connected!", "UserID: 7", "UserName: alice", "gameAuthToken: tok" }, GUI.controls.Where(c => c.kind == "label").Take(4).Select(c => c.text));

		// The click at x 150 on row 90 makes the fifth label read 0.
		click(150, 90);
		Assert.Equal("0", text("label", 4));
		click(350, 90);
		click(50, 90);
		// inputString holds one frame's typing, and '\b' deletes one character, so "xy" with a
		// backspace leaves "x". The button at x 450 then submits statx with value 1.
		Input.inputString = "xy\b";
		Host.Step(1);
		click(450, 90);
		Assert.Equal("kongregate.stats.submit(\"statx\", 1)", Application.pageCalls.Last());
	}

	[Fact]
	public void store_label_shows_after_its_delay_changes_on_hover_and_opens_the_store_once_per_2_s()
	{
		// The pref is stored before the load, so the level can read it while it is being built.
		PlayerPrefs.SetInt("pref_main_menu_load_external", 1);
		load(true);
		TextMesh label = GameObject.Find("iphone_button").GetComponent<TextMesh>();
		// Counting the load's frame, the label is still empty at 36 frames (0.72 s) and shows text
		// by 41 frames (0.82 s).
		Host.Step(35);
		Assert.Equal("", label.text);
		Host.Step(5);
		string standard = label.text;
		Assert.NotEqual("", standard);

		Vector3 at = Camera.mainCamera.WorldToScreenPoint(label.transform.position);
		// mousePosition takes the screen point from the bottom as WorldToScreenPoint gives it, so
		// hovering needs no flip.
		Input.mousePosition = at;
		Host.Step(1);
		Assert.Equal("Get it \n in the AppStore!", label.text);
		Input.mousePosition = Vector3.zero;
		Host.Step(1);
		Assert.Equal(standard, label.text);

		int calls = Application.pageCalls.Count;
		// Two clicks within four frames open the store only once.
		click(at.x, Screen.height - at.y);
		click(at.x, Screen.height - at.y);
		Assert.Single(Application.pageCalls.Skip(calls), c => c.StartsWith("window.open('http://itunes.apple.com"));
		// 100 frames are 2 s, after which a click opens the store again, for two page calls in all
		// since the count was taken.
		Host.Step(100);
		click(at.x, Screen.height - at.y);
		Assert.Equal(2, Application.pageCalls.Skip(calls).Count());
	}
}
