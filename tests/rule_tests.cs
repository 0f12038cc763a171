/*
 * Checks the segment spawner's successor table, roll range and curve turns on a freshly loaded
 * rocket level, plus GUI number formatting and parsing of the portal login reply. Results are read
 * back from the host's live objects and the debug log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the tunnel game's jobs rest on.</summary>
public class rule_tests : world
{
	static creator first_segment()
	{
		// Set ahead of registering and loading, so the level builds with the 3D GUI flag off.
		level_fps_rocket.gui_3d = false;
		Host.RegisterLevel("level_fps_rocket", level_fps_rocket.build);
		Application.LoadLevel("level_fps_rocket");
		Host.Step(1);
		return GameObject.Find("segment_straight").GetComponent<creator>();
	}

	[Theory]
	[InlineData("straight", "straight curve fork_2x fork_4x curve_half")]
	[InlineData("curve", "straight curve fork_2x fork_4x curve_half")]
	[InlineData("curve_half", "straight curve fork_2x fork_4x curve_half")]
	[InlineData("fork_2x", "straight curve straight straight curve_half")]
	[InlineData("fork_4x", "straight curve straight straight curve_half")]
	public void successor_follows_the_type_and_roll_table_rolled_to_a_multiple_of_15(string type, string successors)
	{
		creator segment = first_segment();
		string[] expected = successors.Split(' ');
		// Rolls 1 to 5 index the expected list; for example fork_2x with roll 3 expects straight.
		for (int roll = 1; roll <= 5; roll++)
		{
			(segment.type, segment.random_type, segment.activated) = (type, roll, false);
			segment.create_next_segment();
			// The newest segment is the last live object carrying a creator.
			creator next = Host.liveObjects.Select(g => g.GetComponent<creator>()).Last(c => c);
			Assert.Equal(expected[roll - 1], next.type);
			Assert.Equal(0, segment.creation_point_01.eulerAngles.z % 15);
			// A second call without a reset must add nothing.
			segment.create_next_segment();
			Assert.Same(next, Host.liveObjects.Select(g => g.GetComponent<creator>()).Last(c => c));
		}
	}

	[Fact]
	public void random_360_gives_each_multiple_of_15_from_15_to_360()
	{
		creator segment = first_segment();
		// With seed 1, 3000 draws reach all 24 values; 0 never comes up and 360 does.
		var rolls = Enumerable.Range(0, 3000).Select(i => segment.random_360()).Distinct().OrderBy(r => r);
		Assert.Equal(Enumerable.Range(1, 24).Select(i => 15 * i), rolls);
	}

	[Fact]
	public void a_curve_after_a_curve_standing_at_x_270_y_180_also_turns_x_by_90()
	{
		creator segment = first_segment();
		// At x 270, y 180 the x angle turns on by 90 and wraps to 0; at y 0 it stays 270.
		foreach ((float y, float x_after) in new[] { (180f, 0f), (0f, 270f) })
		{
			segment.parent.transform.eulerAngles = new Vector3(270, y, 0);
			segment.creation_point_01.localRotation = Quaternion.identity;
			segment.create_curve_from_curve();
			Assert.Equal(x_after, segment.creation_point_01.eulerAngles.x, 1);
		}
	}

	[Theory]
	[InlineData(12.3f, "12.30")]
	[InlineData(12, "12.00")]
	[InlineData(3.14159f, "3.14")]
	[InlineData(0, "0.00")]
	public void show_number_pads_to_two_decimals(float number, string shown)
	{
		Assert.Equal(shown, new GameObject("gui").AddComponent<gui>().ShowNumber(number, 2));
	}

	[Fact]
	public void a_malformed_portal_reply_throws_where_the_comment_says()
	{
		KongregateAPI api = new GameObject("api").AddComponent<KongregateAPI>();
		api.gameObject.SendMessage("OnKongregateAPILoaded", "x|bob|tok");
		// The bad id is logged as a FormatException and userId stays 0.
		Assert.Equal("FormatException: The input string 'x' was not in a correct format.", Debug.lines.Last());
		Assert.Equal(0, api.userId);

		api.gameObject.SendMessage("OnKongregateAPILoaded", "7|bob");
		Assert.StartsWith("IndexOutOfRangeException", Debug.lines.Last());
		// With two parts the id and name are still stored and the token is left empty.
		Assert.Equal((7, "bob", ""), (api.userId, KongregateAPI.username, api.gameAuthToken));
		Assert.True(api.isKongregate);
	}
}
