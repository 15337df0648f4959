// Stand-in for the Unity engine (UnityEngine): ParticleSystem (Shuriken). No particles here: it keeps its
// settings, and Play/Stop/Clear do nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public int maxParticles { get; set; } = 1000;
		public float emissionRate { get; set; } = 10f;
		public float gravityModifier { get; set; }
		public Color startColor { get; set; }

		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}
}
