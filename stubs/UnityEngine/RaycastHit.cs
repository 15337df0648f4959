// Stand-in for the Unity engine (UnityEngine): RaycastHit, what a Physics.Raycast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
