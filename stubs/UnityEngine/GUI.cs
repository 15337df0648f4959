// Stand-in for the Unity engine (UnityEngine): GUI, the immediate-mode GUI. Nothing is drawn: the texts the labels
// drew in the last OnGUI pass are kept (Labels), and the host presses a button by its text (Press): that button's
// call returns true in the next OnGUI pass, no other.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static string pressing;
		static List<string> drawing = new List<string>();

		public static IList<string> Labels { get; private set; } = new List<string>();
		public static bool Pressed { get; private set; }

		// A button's text, its line breaks as spaces ("Remove Role").
		public static void Press(string text)
		{
			pressing = text;
			Pressed = false;
		}

		// Called by the player loop around each OnGUI pass.
		internal static void Pass(bool begin)
		{
			if (begin)
				drawing = new List<string>();
			else
			{
				Labels = drawing;
				pressing = null;
			}
		}

		public static bool Button(Rect position, string text)
		{
			if (pressing == null || text.Replace('\n', ' ') != pressing)
				return false;
			pressing = null;
			Pressed = true;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) { drawing.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
