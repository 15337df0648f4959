// Stand-in for the Unity engine (UnityEngine): TrailRenderer, a Renderer for a trail (draws nothing here).
namespace UnityEngine
{
	public class TrailRenderer : Renderer
	{
		public float startWidth { get; set; }
		public float endWidth { get; set; }
	}
}
