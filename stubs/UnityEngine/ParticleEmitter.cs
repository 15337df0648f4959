// Stand-in for the Unity engine (UnityEngine): ParticleEmitter, the legacy particle source. No particles here:
// it keeps its settings.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
		public float minEmission { get; set; }
		public float maxEmission { get; set; }
		public float minSize { get; set; }
		public float maxSize { get; set; }
		public Vector3 worldVelocity { get; set; }
		public Vector3 localVelocity { get; set; }
		public Vector3 rndVelocity { get; set; }

		public void ClearParticles() { }
	}
}
