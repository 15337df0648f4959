// Stand-in for the Unity engine (UnityEngine): LightShadows, how a Light casts shadows.
namespace UnityEngine
{
	public enum LightShadows
	{
		Soft
	}
}
