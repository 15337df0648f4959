// Stand-in for the Unity engine (UnityEngine): Bounds, an axis-aligned box.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 extents;
	}
}
