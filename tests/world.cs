/*
 * Base for the tests: its constructor empties the host world, seeds Random with 1 and restores the
 * static game state a fresh run starts with, so no test sees another's leftovers. Parallel runs
 * are off because that state is static.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world and the scripts' shared state as a fresh run has it.</summary>
public abstract class world
{
	protected world()
	{
		Host.Reset();
		Random.seed = 1;
		gui.state = "main_menu";
		gui.timer = 0;
		gui.multiplier = 1;
		hero.distance = 0;
		racer.state = "grav_normal";
		fps_rocket.player_position = Vector3.zero;
		sound_source.music_on = true;
		sound_source.mute_sound = false;
		sound_source_manager.sound_active = false;
		kongregateAPI_controller.api_active = false;
		KongregateAPI.username = "Guest";
	}

	protected static GameObject make(string name, Vector3 position, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = position;
		return g;
	}

	/// <summary>
	/// Vectors count as equal within 0.001 units.
	/// </summary>
	protected static void near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");

	protected static T collider<T>(GameObject g, float radius, bool trigger = false) where T : Collider
	{
		T c = g.AddComponent<T>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}
}
