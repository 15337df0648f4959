// Stand-in for the Unity engine (UnityEngine): Rigidbody, a body for physics (none here); it keeps its flags.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; }
	}
}
