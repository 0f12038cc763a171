/*
 * Builds small scenes object by object with the make and collider helpers, attaches a prototype
 * script and steps the Host a set number of 0.02 s frames. In between, the tests hold axes, keys
 * or mouse buttons through the Input stubs, then check positions, angles and state. Axes and keys
 * stay held across Steps until a test changes them, so later checks run with whatever the test
 * left held. The path test relies on the iTween replacement, which moves at an even speed along
 * the nodes and wraps elapsed time by the loop time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The prototype scripts on objects set up as a host would.</summary>
public class prototype_tests : world
{
	[Fact]
	public void runner_hero_runs_jumps_and_falls_off_the_ground()
	{
		collider<Collider>(make("ground", new Vector3(0, -1, 0), "ground"), 1.2f, true);
		collider<Collider>(make("zone", Vector3.zero), 5, true);
		GameObject h = make("hero", Vector3.zero, "hero");
		collider<Collider>(h, 0.5f);
		hero runner = h.AddComponent<hero>();
		GameObject block = make("block", new Vector3(1, 0.5f, 0));
		collider<Collider>(block, 0.3f, true);
		block.AddComponent<obstacle>();

		// One frame moves the hero 0.1 along x, 5 units per second at 0.02 s, and adds 1 to the
		// static distance.
		Host.Step(1);
		Assert.True(runner.grounded);
		Assert.Equal(1, hero.distance);
		Assert.Equal(0.1f, h.transform.position.x, 3);

		Input.SetKey("space", true);
		// Five frames with space held lift the hero to y 0.5.
		Host.Step(5);
		Assert.Equal(0.5f, h.transform.position.y, 3);

		Input.SetKey("space", false);
		// distance reaches 1 + 5 + 30 = 36, one per frame. By then the hero has run off the ground
		// and the block at x 1 is gone.
		Host.Step(30);
		Assert.Equal(36, hero.distance);
		Assert.False(runner.grounded);
		Assert.True(h.transform.position.y < 0.5f);
		Assert.False(block);

		// Jump held in the air lifts it no longer than jump_time after it left the ground.
		float fallen = h.transform.position.y;
		Input.SetKey("space", true);
		Host.Step(60);
		Assert.True(h.transform.position.y < fallen - 1);
	}

	[Fact]
	public void walker_turns_speeds_up_jumps_and_pushes_bodies_it_walks_into()
	{
		collider<Collider>(make("ground", new Vector3(0, -1000, 0)), 1000);
		GameObject w = make("walker", new Vector3(0, 0.5f, 0));
		collider<CharacterController>(w, 0.5f);
		movement walker = w.AddComponent<movement>();
		GameObject box = make("box", new Vector3(2.495f, 0.5f, 11.738f));
		collider<Collider>(box, 0.5f);
		box.AddComponent<Rigidbody>();

		Input.SetAxis("Horizontal", 1);
		// Ten frames of full Horizontal turn the walker 12 degrees, 1.2 per frame.
		Host.Step(10);
		Assert.Equal(12, w.transform.eulerAngles.y, 2);
		Assert.True(w.GetComponent<CharacterController>().isGrounded);
		Assert.Equal(6.6f, walker.speed_forward, 3);

		Input.SetAxis("Horizontal", 0);
		Input.SetKey("space", true);
		Host.Step(1);
		// The height after the jump frame is the reference that the next five frames must rise
		// above.
		float lift = w.transform.position.y;
		Host.Step(5);
		Assert.True(w.transform.position.y > lift);

		// Forward input walks it the way it faces, into the box.
		Input.SetKey("space", false);
		// The box sits 12 units along the 12-degree heading: 12 × sin 12° ≈ 2.495 in x and 12 ×
		// cos 12° ≈ 11.738 in z. Walking forward therefore runs straight into it and pushes it
		// past z 11.8.
		Input.SetAxis("Vertical", 1);
		Host.Step(100);
		Assert.True(box.transform.position.z > 11.8f);

		// Landing from above on a body pushes nothing.
		GameObject below = make("below", new Vector3(20, 0.5f, 0));
		collider<Collider>(below, 0.5f);
		Rigidbody resting = below.AddComponent<Rigidbody>();
		GameObject faller = make("faller", new Vector3(20, 1.6f, 0));
		collider<CharacterController>(faller, 0.5f);
		// speed_forward 0 keeps the faller from walking, so it only drops onto the body below.
		faller.AddComponent<movement>().speed_forward = 0;
		Host.Step(8);
		Assert.True(faller.transform.position.y > 1.45f);
		Assert.Equal(Vector3.zero, resting.velocity);
	}

	[Fact]
	public void racer_changes_gravity_in_a_gravity_changer_and_both_racers_steer()
	{
		GameObject r = make("racer", new Vector3(0, 5, 0), "player");
		collider<CharacterController>(r, 0.5f);
		racer car = r.AddComponent<racer>();
		GameObject zone = make("zone", new Vector3(0, 5, 1));
		collider<Collider>(zone, 1, true);
		zone.AddComponent<gravity_changer>();
		racer_physics steered = make("steered", new Vector3(50, 0, 0)).AddComponent<racer_physics>();

		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", 1);
		// One frame of forward input carries the racer into the trigger at z 1, which sets the
		// static state to grav_right with gravity (0, -1, -1).
		Host.Step(1);
		Assert.Equal("grav_right", racer.state);
		Assert.Equal(new Vector3(0, -1, -1), car.gravity_vector);
		Assert.True(r.transform.position.z > 0.1f);
		// Full Horizontal turns both racers 1.2 degrees in one frame, and racer_physics moves 0.12
		// units, 6 per second.
		Assert.Equal(1.2f, r.transform.eulerAngles.y, 3);
		Assert.Equal(1.2f, steered.transform.eulerAngles.y, 3);
		Assert.Equal(0.12f, Vector3.Distance(steered.transform.position, new Vector3(50, 0, 0)), 3);

		// The fall speeds up under gravity, normal gravity comes back, and a grounded racer jumps.
		Input.SetAxis("Vertical", 0);
		// 49 more frames under the changed gravity take the racer below y 4.
		Host.Step(49);
		Assert.True(r.transform.position.y < 4);
		// state is static, so setting it here acts on the racer at the next frame.
		racer.state = "grav_normal";
		Host.Step(1);
		Assert.Equal(new Vector3(0, -1, 0), car.gravity_vector);

		GameObject jumper = make("jumper", new Vector3(100, 0.4f, 0));
		collider<CharacterController>(jumper, 0.5f);
		jumper.AddComponent<racer>();
		collider<Collider>(make("ground", new Vector3(100, -1000, 0)), 1000);
		// The first frame lets the jumper reach the ground before space is held.
		Host.Step(1);
		Input.SetKey("space", true);
		Host.Step(5);
		Assert.True(jumper.transform.position.y > 0.7f);
	}

	[Fact]
	public void animated_walker_plays_while_moving_forward()
	{
		GameObject w = make("walker", Vector3.zero);
		Animation clip = w.AddComponent<Animation>();
		w.AddComponent<movement_animation>();

		Input.SetAxis("Vertical", 1);
		// Ten frames of Vertical move the walker 10 along x, 1 per frame, with the clip playing;
		// releasing the axis stops the clip within one frame.
		Host.Step(10);
		Assert.True(clip.isPlaying);
		Assert.Equal(10, w.transform.position.x, 3);

		Input.SetAxis("Vertical", 0);
		Host.Step(1);
		Assert.False(clip.isPlaying);
	}

	[Fact]
	public void homing_missile_turns_toward_its_target_and_a_click_retargets_it()
	{
		// The camera tagged MainCamera sits 10 behind the origin. Screen point 480, 320 is the
		// middle of the 960 by 640 screen, so the click's ray runs along z into the rock at z 5.
		GameObject eye = make("camera", new Vector3(0, 0, -10), "MainCamera");
		eye.AddComponent<Camera>();
		GameObject first = make("first", new Vector3(20, 0, 0));
		GameObject rock = make("rock", new Vector3(0, 0, 5));
		collider<Collider>(rock, 1);
		homing_missile missile = make("missile", Vector3.zero).AddComponent<homing_missile>();
		missile.target = first.transform;

		// Over 20 frames the missile turns toward first at x 20 while still moving along z past 4.
		Host.Step(20);
		Assert.True(missile.transform.forward.x > 0.2f);
		Assert.True(missile.transform.position.z > 4);

		Input.mousePosition = new Vector3(480, 320, 0);
		Input.SetMouseButton(0, true);
		Host.Step(1);
		Assert.Same(rock.transform, missile.target);
		Assert.Contains("HIT SOMETHING", Debug.lines);
	}

	[Fact]
	public void drag_and_drop_carries_a_box_over_the_ground_plane()
	{
		// The orthographic camera 10 units up looks straight down, so screen x maps to world x and
		// screen y to world z.
		GameObject eye = make("camera", new Vector3(0, 10, 0));
		eye.transform.eulerAngles = new Vector3(90, 0, 0);
		eye.AddComponent<Camera>().orthographic = true;
		eye.AddComponent<drag_drop_controller>();
		GameObject box = make("box", new Vector3(0, 1, 0));
		collider<Collider>(box, 1);

		Input.mousePosition = new Vector3(480, 320, 0);
		Input.SetMouseButton(0, true);
		Host.Step(1);
		// Moving the mouse by 96 and 64 pixels moves the box 1.5 and 1 units, 64 pixels per unit
		// on both axes, while its height stays 1.
		Input.mousePosition = new Vector3(576, 384, 0);
		Host.Step(1);
		near(new Vector3(1.5f, 1, 1), box.transform.position);

		// After the release the box stays where it was dropped, even when the mouse moves back.
		Input.SetMouseButton(0, false);
		Host.Step(1);
		Input.mousePosition = new Vector3(480, 320, 0);
		Host.Step(1);
		near(new Vector3(1.5f, 1, 1), box.transform.position);
	}

	[Fact]
	public void follow_camera_looks_at_its_target_at_a_fixed_offset()
	{
		GameObject car = make("car", new Vector3(5, 3, 0));
		GameObject eye = make("camera", new Vector3(5, 4, -3));
		eye.transform.parent = car.transform;
		main_camera follow = eye.AddComponent<main_camera>();
		follow.target = make("target", new Vector3(5, 0, 10));

		// After one frame the camera sits at local x -2 and world y 0.84 and faces along z toward
		// the target.
		Host.Step(1);
		Assert.Equal(-2, eye.transform.localPosition.x, 4);
		Assert.Equal(0.84f, eye.transform.position.y, 4);
		Assert.True(eye.transform.forward.z > 0.9f);
	}

	[Fact]
	public void path_follower_loops_along_path_01_facing_ahead()
	{
		iTweenPath path = make("path", Vector3.zero).AddComponent<iTweenPath>();
		path.pathName = "path_01";
		// The three nodes make a 20-unit path: 10 along x, then 10 along z.
		path.nodes.AddRange(new[] { Vector3.zero, new Vector3(10, 0, 0), new Vector3(10, 0, 10) });
		GameObject mover = make("mover", new Vector3(3, 3, 3));
		mover.AddComponent<path_test>().circle_time = 1;

		Host.Step(1);
		near(Vector3.zero, mover.transform.position);
		// 25 frames are 0.5 s, half of a one-second loop and 10 units along the path, which is the
		// corner at (10, 0, 0). The look-ahead point past the corner lies along z.
		Host.Step(25);
		near(new Vector3(10, 0, 0), mover.transform.position);
		Assert.True(mover.transform.forward.z > 0.99f);
		// 50 more frames are one full second, so the elapsed time wraps and the mover is back at
		// the corner.
		Host.Step(50);
		near(new Vector3(10, 0, 0), mover.transform.position);
	}

	[Fact]
	public void terrain_grows_tiles_where_flagged_and_places_ramps()
	{
		GameObject ramp = Host.Prefab("ramp");
		GameObject floor = Host.Prefab("floor");
		floor.AddComponent<terrain_objects>().ramp = ramp;
		GameObject tile = make("tile", Vector3.zero);
		GameObject edge = make("edge", new Vector3(0, 0, 90));
		edge.transform.parent = tile.transform;
		collider<Collider>(edge, 5, true);
		terrain_creator creator = edge.AddComponent<terrain_creator>();
		creator.floor_tile = floor;
		// With forward and diagonal_left set, the player at z 88 touching the edge trigger at z 90
		// grows tiles at (0, 0, 100) and (-100, 0, 100), and the edge is removed.
		creator.forward = creator.diagonal_left = true;
		GameObject gone = make("gone", new Vector3(0, 0, -50));
		GameObject trap = make("trap", new Vector3(0, 0, -50));
		collider<Collider>(trap, 1, true);
		terrain_creator destroyer = trap.AddComponent<terrain_creator>();
		// When the rock at the same point touches the trap, self_destroy makes it remove
		// parent_object.
		destroyer.self_destroy = true;
		destroyer.parent_object = gone;

		collider<Collider>(make("player", new Vector3(0, 0, 88), "player"), 1);
		collider<Collider>(make("rock", new Vector3(0, 0, -50)), 1);
		Host.Step(2);
		var floors = Host.liveObjects.Where(g => g.name == "floor(Clone)").Select(g => g.transform.position).ToList();
		Assert.Equal(new[] { new Vector3(0, 0, 100), new Vector3(-100, 0, 100) }, floors);
		Assert.False(edge);
		Assert.False(gone);
		var ramps = Host.liveObjects.Where(g => g.name == "ramp(Clone)").ToList();
		// Six ramps come with the new floors, all between z 100 and z 200.
		Assert.Equal(6, ramps.Count);
		Assert.All(ramps, r => Assert.InRange(r.transform.position.z, 100, 200));
	}
}
