// Stand-in for the Unity engine (UnityEngine): SkinnedMeshRenderer, a Renderer for a skinned mesh (draws
// nothing here); it keeps its mesh (a field, so a placeholder model gets a blank one) and bones.
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones { get; set; } = new Transform[0];
		public bool updateWhenOffscreen { get; set; }
	}
}
