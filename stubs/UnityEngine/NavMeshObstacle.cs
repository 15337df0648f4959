// Stand-in for the Unity engine (UnityEngine): NavMeshObstacle, a hole in the navigation mesh (none here).
namespace UnityEngine
{
	public class NavMeshObstacle : Behaviour
	{
		public float radius { get; set; }
		public float height { get; set; }
		public bool carving { get; set; }
		public float carvingMoveThreshold { get; set; }
	}
}
