// Stand-in for the Unity engine (UnityEngine): ParticleAnimator, moves legacy particles (none here); it keeps
// its settings.
namespace UnityEngine
{
	public class ParticleAnimator : Component
	{
		public Vector3 force { get; set; }
		public Vector3 rndForce { get; set; }
	}
}
