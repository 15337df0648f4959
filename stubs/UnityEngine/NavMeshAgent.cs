// Stand-in for the Unity engine (UnityEngine): NavMeshAgent, path finding (none here); it keeps its settings.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed { get; set; } = 3.5f;
		public Vector3 destination { get; set; }
		public float radius { get; set; } = 0.5f;
		public float baseOffset { get; set; }
		public float acceleration { get; set; } = 8f;
		public float angularSpeed { get; set; } = 120f;

		public void Stop() { destination = transform.position; }
	}
}
