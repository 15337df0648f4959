// Stand-in for the Unity engine (UnityEngine): CharacterController, a walking capsule. With no physics scene
// the ground is everywhere: SimpleMove slides the object along the ground plane at the given speed.
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public Vector3 center { get; set; }
		public float slopeLimit { get; set; }

		public bool SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
			return true;
		}
	}
}
