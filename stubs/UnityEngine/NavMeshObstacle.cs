// Stand-in for the Unity engine (UnityEngine): NavMeshObstacle, a hole in the navigation mesh (none here).
namespace UnityEngine
{
	public class NavMeshObstacle : Behaviour
	{
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public bool carving { get; set; }
		public float carvingMoveThreshold { get; set; }
	}
}
