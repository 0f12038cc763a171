/*
 * Drives the level from standard input. The level is built and one frame is run. Each line is then
 * split into words, and run turns them into simulated input or a message followed by frames of
 * Host.Step. show then prints the state: the GUI controls recorded in the last frame, the 3D
 * labels on screen, the first audio source and the cursor, plus only the page calls and log lines
 * added since its previous call.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays level_fps_rocket from commands read one a line, printing the screen after each; the
/// argument "ongui" turns the 3D menu off for the OnGUI one.
/// </summary>
static class Program
{
	/// <summary>
	/// How many page calls and log lines show has already printed, so each call prints only the new
	/// ones.
	/// </summary>
	static int calls_shown, lines_shown;

	static void Main(string[] args)
	{
		// Set before the level loads, since build copies it into the menu's gui_3d field.
		level_fps_rocket.gui_3d = !args.Contains("ongui");
		Host.RegisterLevel("level_fps_rocket", level_fps_rocket.build);
		Application.LoadLevel("level_fps_rocket");
		// One frame lets Start run on the new objects before the first screen is printed.
		Host.Step(1);
		show();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// A count of 4 leaves the rest of the line in the last word, so a send argument keeps
			// its spaces; runs of spaces before it collapse.
			string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && !run(words))
			{
				Console.WriteLine("commands: frames N, click X Y, hover X Y, key K, mouse DX DY, type TEXT, send OBJECT METHOD [ARG], quit");
			}
			show();
		}
	}

	static bool run(string[] words)
	{
		float number(int i) => float.Parse(words[i]);
		switch (words[0])
		{
			case "frames" when words.Length == 2:
				Host.Step((int)number(1));
				return true;
			case "click" when words.Length == 3:
			case "hover" when words.Length == 3:
				// Coordinates come in from the top left, as show prints them, and are flipped to
				// the bottom-left mouse position: on a 640-pixel screen, click 100 40 puts the
				// mouse at y 600.
				Input.mousePosition = new Vector3(number(1), Screen.height - number(2), 0);
				// A click holds the left button for one frame, then runs a second frame with it
				// released; a hover runs only one frame, with the button up.
				Input.SetMouseButton(0, words[0] == "click");
				Host.Step(1);
				Input.SetMouseButton(0, false);
				Host.Step(words[0] == "click" ? 1 : 0);
				return true;
			case "key" when words.Length == 2:
				Input.SetKey(words[1], true);
				Host.Step(1);
				Input.SetKey(words[1], false);
				return true;
			case "mouse" when words.Length == 3:
				Input.SetAxis("Mouse X", number(1));
				Input.SetAxis("Mouse Y", number(2));
				return true;
			case "type" when words.Length > 1:
				// A typed \b becomes a backspace character, which the text field takes as deleting
				// its last character.
				Input.inputString = string.Join(" ", words.Skip(1)).Replace("\\b", "\b");
				Host.Step(1);
				return true;
			case "send" when words.Length >= 3:
				GameObject target = GameObject.Find(words[1]);
				if (target == null)
				{
					Console.WriteLine("no object " + words[1]);
				}
				target?.SendMessage(words[2], words.ElementAtOrDefault(3));
				return true;
		}
		return false;
	}

	static void show()
	{
		Console.WriteLine($"== {Time.time:0.00} s");
		foreach (GUIControl c in GUI.controls)
		{
			Console.WriteLine($"{c.kind,-9} {c.rect,-18} \"{c.text.Replace("\n", "\\n")}\"");
		}
		Camera eye = Camera.mainCamera;
		// Only labels in front of the main camera are listed, with y flipped to the top-left form
		// that click takes.
		var labels = Host.liveObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<TextMesh>()).Where(t => t && t.text != "" && t.GetComponent<Renderer>().enabled)
			.Select(t => (t.text, point: eye.WorldToScreenPoint(t.transform.position))).Where(l => l.point.z > 0)
			.Select(l => $"\"{l.text.Replace("\n", "\\n")}\" click {l.point.x:0} {Screen.height - l.point.y:0}").ToList();
		if (labels.Count > 0)
		{
			Console.WriteLine("3d labels " + string.Join("; ", labels));
		}
		AudioSource music = Host.liveObjects.Select(g => g.GetComponent<AudioSource>()).FirstOrDefault(a => a);
		Console.WriteLine(music ? $"music: {(music.isPlaying ? "playing" : "not playing")}, volume {music.volume}" : "music: none");
		Console.WriteLine("cursor: " + (Screen.lockCursor ? "locked" : "free"));
		Application.pageCalls.Skip(calls_shown).ToList().ForEach(call => Console.WriteLine("page: " + call));
		Debug.lines.Skip(lines_shown).ToList().ForEach(log => Console.WriteLine("log: " + log));
		(calls_shown, lines_shown) = (Application.pageCalls.Count, Debug.lines.Count);
	}
}
