// Stand-in for the Unity engine (UnityEngine): Collider, a shape for physics; it keeps its flags, and the colliders
// made are known for the trigger contacts (see Physics).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal static readonly List<Collider> all = new List<Collider>();

		public Collider() { all.Add(this); }

		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}
}
