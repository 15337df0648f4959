// Stand-in for the Unity engine (UnityEngine): NavMeshAgent, path finding (none here); it keeps its settings.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed { get; set; }
		public Vector3 destination { get; set; }
		public float radius { get; set; }
		public float baseOffset { get; set; }
		public float acceleration { get; set; }
		public float angularSpeed { get; set; }

		public void Stop() { destination = transform.position; }
	}
}
