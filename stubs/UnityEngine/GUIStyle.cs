// Stand-in for the Unity engine (UnityEngine): GUIStyle, the look of GUI text; it keeps its settings.
namespace UnityEngine
{
	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
	}
}
