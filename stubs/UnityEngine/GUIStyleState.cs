// Stand-in for the Unity engine (UnityEngine): GUIStyleState, the look of one state of a GUIStyle.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; }
		public Texture2D background { get; set; }
	}
}
