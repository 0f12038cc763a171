/*
 * Stand-in for the Unity engine's host-set state, not the engine: Input, Screen, Time and PlayerPrefs
 * (in memory for the run), Application (LoadLevel, and ExternalCall and ExternalEval as a stand-in of
 * the web page, kept for the host as the page would get them) and Debug.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { M }

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> held = new HashSet<string>();
		static HashSet<string> before = new HashSet<string>();

		/// <summary>In pixels from the bottom left; the host sets it.</summary>
		public static Vector3 mousePosition;
		/// <summary>The characters typed this frame ('\b' deletes one); the host sets it.</summary>
		public static string inputString = "";

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
		public static bool GetButton(string buttonName) => GetKey(key_of(buttonName));
		public static bool GetButtonDown(string buttonName) => pressed(key_of(buttonName));
		public static bool GetButtonUp(string buttonName) => !GetKey(key_of(buttonName)) && before.Contains(key_of(buttonName));
		public static bool GetMouseButtonDown(int button) => pressed("mouse " + button);

		// Held this frame and not the frame before.
		static bool pressed(string key) => held.Contains(key) && !before.Contains(key);

		// Fire1 is the left mouse button, Jump the space key.
		static string key_of(string button) => button == "Fire1" ? "mouse 0" : button == "Jump" ? "space" : button;

		/// <summary>Host side: an axis value, held until changed.</summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		/// <summary>Host side: holds or releases a key by its name ("r", "escape", "m", "space").</summary>
		public static void SetKey(string name, bool down)
		{
			if (down)
			{
				held.Add(name);
			}
			else
			{
				held.Remove(name);
			}
		}

		/// <summary>Host side: holds or releases a mouse button (0 is the left one).</summary>
		public static void SetMouseButton(int button, bool down) => SetKey("mouse " + button, down);

		internal static void end_frame()
		{
			before = new HashSet<string>(held);
			inputString = "";
		}

		internal static void reset()
		{
			axes.Clear();
			held.Clear();
			before.Clear();
			mousePosition = Vector3.zero;
			inputString = "";
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static bool lockCursor;
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static int frameCount { get; internal set; }
		public static float time => (float)now;
		internal static double now => frameCount * 0.02;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		/// <summary>Host side.</summary>
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Application
	{
		/// <summary>Host side: the page's calls, oldest first, as the page would get them.</summary>
		public static readonly List<string> pageCalls = new List<string>();

		public static void ExternalCall(string functionName, params object[] args) =>
			pageCalls.Add(functionName + "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");

		public static void ExternalEval(string script) => pageCalls.Add(script);

		/// <summary>Destroys what DontDestroyOnLoad does not keep and runs the level's registered builder.</summary>
		public static void LoadLevel(string name) => Host.load_level(name);
	}

	public static class Debug
	{
		/// <summary>Host side: the log, oldest first.</summary>
		public static readonly List<string> lines = new List<string>();

		public static void Log(object message) => lines.Add(Convert.ToString(message, CultureInfo.InvariantCulture));
	}
}
