// Stand-in for the Unity engine (UnityEngine): LightShadows, how a Light casts shadows.
namespace UnityEngine
{
	public enum LightShadows
	{
		None = 0,
		Soft = 2
	}
}
