// Stand-in for the Unity engine (UnityEngine): MeshRenderer, a Renderer for a mesh (draws nothing here).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
