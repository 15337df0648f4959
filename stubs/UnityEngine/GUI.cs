// Stand-in for the Unity engine (UnityEngine): GUI, the immediate-mode GUI. Nothing is drawn and no button
// is ever pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
