/*
 * Builds the level's scene in code. It makes prefabs for walls, crystals, the multiplier and the
 * five tunnel pieces, one live starting piece, the player with its camera, a menu camera,
 * generated text labels for the gui script, music, the Kongregate objects and a store button.
 * Every tunnel piece, prefabs included, gets references to all five piece prefabs and to the
 * obstacle and pickup prefabs. Each label gets its text and position from the gui field it fills.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part for level_fps_rocket: builds the level as its scene would hold it, with the
/// objects, prefabs and field values that the scripts use. Art is a blank placeholder; every
/// collider is a sphere.
/// </summary>
public static class level_fps_rocket
{
	/// <summary>The scene's choice of menu: the code's default, the 3D one.</summary>
	public static bool gui_3d = true;

	public static void build()
	{
		// First in the scene, so that its Start sets up the menu before the player's scripts start.
		GameObject gui_object = new GameObject("gui");
		GameObject obstacle = wall("obstacle"), disc = wall("disc");
		GameObject crystal_green = crystal("crystal_green"), crystal_red = crystal("crystal_red");
		GameObject multiplier = Host.Prefab("multiplier");
		sphere(multiplier, 1, true);
		multiplier.AddComponent<multiplier>();

		// The order must match the tuple below, which fills the creator's straight, curved, fork
		// and half-curve prefabs by index.
		string[] types = { "straight", "curve", "fork_2x", "fork_4x", "curve_half" };
		GameObject[] segments = types.Select(t => segment(Host.Prefab("segment_" + t), t)).ToArray();
		// The one live tunnel piece the level starts with; the others stay prefabs until cloned.
		GameObject first = segment(new GameObject("segment_straight"), "straight");
		// The prefabs need these references too, since Instantiate remaps only references into the
		// cloned hierarchy, so a clone keeps pointing at the shared prefabs.
		foreach (GameObject s in segments.Append(first))
		{
			creator c = s.GetComponent<creator>();
			(c.segment_straight, c.segment_curved, c.segment_fork_2x, c.segment_fork_4x, c.segment_curved_half) = (segments[0], segments[1], segments[2], segments[3], segments[4]);
			segment_straight contents = s.GetComponent<segment_straight>();
			(contents.obstacle, contents.disc, contents.multiplier, contents.crystal_green, contents.crystal_red) = (obstacle, disc, multiplier, crystal_green, crystal_red);
		}

		GameObject player = new GameObject("player") { tag = "player" };
		sphere(player, 0.5f, false);
		player.AddComponent<fps_rocket>();
		GameObject camera_main = part(player, "camera_main", new Vector3(0, 0, -3));
		camera_main.tag = "MainCamera";
		camera_main.AddComponent<Camera>();
		GameObject camera_menu = new GameObject("camera_menu");
		camera_menu.transform.position = new Vector3(0, 0, -1000);
		camera_menu.AddComponent<Camera>();

		gui menu = gui_object.AddComponent<gui>();
		(menu.skin, menu.title_tex, menu.camera_main, menu.camera_menu, menu.gui_3d) = (new GUISkin(), new Texture { name = "title" }, player, camera_menu, gui_3d);
		string[] hud = { "display_distance", "display_final_distance", "button_restart" };
		// Each hud_text_object field of gui gets a label named after it. For example,
		// display_final_distance becomes a HUD label under camera_main at (0, 1, 10) × 0.1 = (0,
		// 0.1, 1), reading "final distance", with a 0.045 collider.
		foreach (FieldInfo field in typeof(gui).GetFields().Where(f => f.FieldType == typeof(hud_text_object)))
		{
			// HUD labels stand nearer their camera than what the rocket touches.
			float scale = hud.Contains(field.Name) ? 0.1f : 1;
			GameObject label = part(scale < 1 ? camera_main : camera_menu, field.Name, label_position(field.Name) * scale);
			hud_text_object text = label.AddComponent<hud_text_object>();
			text.text_object = text_mesh(label, 0.45f * scale);
			text.display_text = field.Name.Replace("display_", "").Replace("button_", "").Replace('_', ' ');
			field.SetValue(menu, text);
		}

		GameObject music = new GameObject("music");
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		music.AddComponent<sound_source>();
		music.AddComponent<sound_source_manager>();

		GameObject api = Host.Prefab("KongregateAPI");
		api.AddComponent<KongregateAPI>();
		new GameObject("kongregate_controller").AddComponent<kongregateAPI_controller>().api_object = api;

		GameObject store = part(camera_menu, "iphone_button", new Vector3(6, -4.5f, 10));
		iphone_button button = store.AddComponent<iphone_button>();
		button.text_object = text_mesh(store, 0.8f);
		button.delayed_activation = true;
		button.sound_clip = new AudioClip { name = "click" };
	}

	// Menu labels stand in columns before the menu camera, HUD labels before the player's camera.
	static Vector3 label_position(string name)
	{
		string[] upgrades = { "alpha", "bravo", "charlie", "delta" };
		// A name containing _alpha, _bravo, _charlie or _delta takes that column. It is row 0 if
		// it ends with that word; otherwise its last two characters must be a row number. For
		// example, x_charlie_03 gives column 2, row 3, at (1.5, -0.5, 10).
		int column = System.Array.FindIndex(upgrades, u => name.Contains("_" + u));
		if (column >= 0)
		{
			int row = name.EndsWith(upgrades[column]) ? 0 : int.Parse(name.Substring(name.Length - 2));
			return new Vector3(-4.5f + 3 * column, 2.5f - row, 10);
		}
		switch (name)
		{
			case "display_title": return new Vector3(0, 3.5f, 10);
			case "button_upgrade_menu": return new Vector3(0, 0.5f, 10);
			case "display_credits": return new Vector3(0, -2.5f, 10);
			case "button_start_game": return new Vector3(0, -4, 10);
			case "display_distance": return new Vector3(0, 4, 10);
			case "display_final_distance": return new Vector3(0, 1, 10);
			default: return new Vector3(0, -1, 10);
		}
	}

	// A tunnel piece: a trigger for its creator, the creation points, and a segment_destruct part at its end.
	static GameObject segment(GameObject root, string type)
	{
		sphere(root, 10, true);
		creator c = root.AddComponent<creator>();
		c.type = type;
		c.parent = root;
		// Curved pieces put the next-piece point up and ahead at (0, 50, 50), tilted 270 degrees
		// about X for a full curve or 315 for a half one; the other pieces put it 100 ahead.
		c.creation_point_01 = part(root, "creation_point_01", type.StartsWith("curve") ? new Vector3(0, 50, 50) : new Vector3(0, 0, 100)).transform;
		if (type.StartsWith("curve"))
		{
			c.creation_point_01.localEulerAngles = new Vector3(type == "curve" ? 270 : 315, 0, 0);
		}
		segment_straight contents = root.AddComponent<segment_straight>();
		contents.type = type;
		// Two points at z 30, one on each side, for obstacles, and two at z 60 for crystals.
		contents.creation_point = part(root, "creation_point", new Vector3(-3, 0, 30)).transform;
		contents.creation_point_02 = part(root, "creation_point_02", new Vector3(3, 0, 30)).transform;
		contents.creation_point_crystal = part(root, "creation_point_crystal", new Vector3(-3, 0, 60)).transform;
		contents.creation_point_crystal_02 = part(root, "creation_point_crystal_02", new Vector3(3, 0, 60)).transform;
		GameObject end = part(root, "segment_destruct", new Vector3(0, 0, 100));
		sphere(end, 2, true);
		end.AddComponent<segment_destruct>().parent = root;
		return root;
	}

	static GameObject wall(string name)
	{
		GameObject g = Host.Prefab(name);
		g.tag = "wall";
		sphere(g, 1.5f, true);
		return g;
	}

	static GameObject crystal(string name)
	{
		GameObject g = Host.Prefab(name);
		sphere(g, 1, true);
		g.AddComponent<pickup>().remains = Host.Prefab(name + "_remains");
		return g;
	}

	static GameObject part(GameObject parent, string name, Vector3 local_position)
	{
		var g = new GameObject(name);
		// The parent goes first: its setter keeps the world position, so only the localPosition
		// set afterwards places the part relative to the parent.
		g.transform.parent = parent.transform;
		g.transform.localPosition = local_position;
		return g;
	}

	static void sphere(GameObject g, float radius, bool trigger)
	{
		// Trigger decides whether overlaps send trigger or collision messages.
		Collider c = g.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
	}

	static TextMesh text_mesh(GameObject label, float radius)
	{
		// The renderer lets show list the label, since show needs one enabled, and the sphere
		// gives the mouse ray something to hit.
		label.AddComponent<Renderer>();
		sphere(label, radius, false);
		return label.AddComponent<TextMesh>();
	}
}
