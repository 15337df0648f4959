// Stand-in for the Unity engine (UnityEngine): NavMeshAgent, an object that walks to a destination. With no
// navigation mesh the ground is an open plane: once a destination is set, the agent walks straight to it at its
// speed on the frames that follow (each after the scripts' Update), facing the way it goes, until it is there or stopped.
using System.Collections.Generic;

namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		static readonly List<NavMeshAgent> agents = new List<NavMeshAgent>();

		Vector3 target;
		bool walking;

		public NavMeshAgent() { agents.Add(this); }

		public float speed { get; set; }
		public Vector3 destination { get { return walking ? target : transform.position; } set { target = value; walking = true; } }
		public float radius { get; set; }
		public float baseOffset { get; set; }
		public float acceleration { get; set; }
		public float angularSpeed { get; set; }

		public void Stop() { walking = false; }

		internal static void Walk(float delta)
		{
			agents.RemoveAll(a => a.destroyed);
			foreach (NavMeshAgent a in agents.ToArray())
			{
				if (!a.walking || !a.enabled || a.gameObject.isAsset || !a.gameObject.activeInHierarchy)
					continue;
				Vector3 way = a.target - a.transform.position;
				way.y = 0f;
				float step = a.speed * delta;
				if (way.magnitude <= step)
				{
					a.transform.position = new Vector3(a.target.x, a.transform.position.y, a.target.z);
					a.walking = false;
					continue;
				}
				a.transform.rotation = Quaternion.LookRotation(way);
				a.transform.position += way.normalized * step;
			}
		}
	}
}
