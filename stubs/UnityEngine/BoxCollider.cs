// Stand-in for the Unity engine (UnityEngine): BoxCollider, a box-shaped Collider.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}
}
