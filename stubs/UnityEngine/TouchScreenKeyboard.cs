// Stand-in for the Unity engine (UnityEngine): TouchScreenKeyboard, the on-screen keyboard of phones. None
// shows here: it covers no area and keeps the text set on it. The host types into the one opened last (Type),
// which then is done.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		static TouchScreenKeyboard shown;

		public string text { get; set; } = "";
		public bool active { get; set; }
		public bool done { get; set; }

		public static Rect area { get { return new Rect(0f, 0f, 0f, 0f); } }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			return shown = new TouchScreenKeyboard { text = text };
		}

		// False when no keyboard is open.
		public static bool Type(string text)
		{
			if (shown == null)
				return false;
			shown.text = text;
			shown.done = true;
			shown = null;
			return true;
		}
	}
}
