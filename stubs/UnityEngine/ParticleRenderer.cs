// Stand-in for the Unity engine (UnityEngine): ParticleRenderer, the legacy particles' Renderer (draws
// nothing here).
namespace UnityEngine
{
	public class ParticleRenderer : Renderer
	{
	}
}
