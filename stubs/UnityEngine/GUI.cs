/*
 * Stand-in for the Unity engine's immediate-mode GUI, not the engine: GUI and GUILayout record each
 * control drawn in OnGUI (kind, rect, text) for the host to show; Button returns true once for a click
 * inside its rect, and TextField takes typed characters once a click gave it the focus.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { ScaleToFit }

	/// <summary>Host side: one control drawn in the last frame.</summary>
	public class GUIControl
	{
		public string kind;
		public Rect rect;
		public string text;
	}

	public class GUILayoutOption
	{
		internal float width;
	}

	public static class GUI
	{
		public static GUISkin skin;
		/// <summary>Host side: the controls drawn in the last frame, in order.</summary>
		public static readonly List<GUIControl> controls = new List<GUIControl>();
		internal static bool click_used;
		internal static int focus = -1;

		internal static void draw(string kind, Rect rect, string text) => controls.Add(new GUIControl { kind = kind, rect = rect, text = text });

		// True once a frame, for a press of the left button inside rect (GUI pixels from the top left).
		internal static bool clicked(Rect rect)
		{
			if (click_used || !Input.GetMouseButtonDown(0) || !rect.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y))
			{
				return false;
			}
			return click_used = true;
		}

		public static bool Button(Rect position, string text)
		{
			draw("button", position, text);
			return clicked(position);
		}

		public static void Box(Rect position, string text) => draw("box", position, text);

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => draw("texture", position, image ? image.name : "");
	}

	/// <summary>Stacks controls in rows from the top left of each OnGUI, side by side inside a horizontal group.</summary>
	public static class GUILayout
	{
		const float row = 20, default_width = 100;
		static float x, y;
		static bool horizontal;

		internal static void begin()
		{
			x = y = 0;
			horizontal = false;
		}

		static Rect next(GUILayoutOption[] options)
		{
			var rect = new Rect(x, y, options.Length > 0 ? options[0].width : default_width, row);
			if (horizontal)
			{
				x += rect.width;
			}
			else
			{
				y += row;
			}
			return rect;
		}

		public static void Label(string text) => GUI.draw("label", next(new GUILayoutOption[0]), text);

		public static bool Button(string text)
		{
			Rect rect = next(new GUILayoutOption[0]);
			GUI.draw("button", rect, text);
			return GUI.clicked(rect);
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			Rect rect = next(options);
			int id = GUI.controls.Count;
			if (GUI.clicked(rect))
			{
				GUI.focus = id;
			}
			if (GUI.focus == id)
			{
				foreach (char c in Input.inputString)
				{
					text = c != '\b' ? text + c : text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
				}
			}
			GUI.draw("textfield", rect, text);
			return text;
		}

		public static void BeginHorizontal() => horizontal = true;

		public static void EndHorizontal()
		{
			horizontal = false;
			x = 0;
			y += row;
		}

		public static GUILayoutOption Width(float width) => new GUILayoutOption { width = width };
	}
}
