// Stand-in for the Unity engine (UnityEngine): TouchScreenKeyboard, the on-screen keyboard of phones. None
// shows here: it covers no area and keeps the text set on it.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		public string text { get; set; } = "";
		public bool active { get; set; }
		public bool done { get; set; }

		public static Rect area { get { return new Rect(0f, 0f, 0f, 0f); } }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			return new TouchScreenKeyboard { text = text };
		}
	}
}
