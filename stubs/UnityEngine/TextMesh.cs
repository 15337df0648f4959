// Stand-in for the Unity engine (UnityEngine): TextMesh, 3D text; it keeps its text and size.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public float characterSize { get; set; }
		public int fontSize { get; set; }
		public Color color { get; set; }
	}
}
