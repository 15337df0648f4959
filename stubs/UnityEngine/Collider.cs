// Stand-in for the Unity engine (UnityEngine): Collider, a shape for physics (none here); it keeps its flags.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}
}
