// Stand-in for the Unity engine (UnityEngine): LightType, the kind of a Light.
namespace UnityEngine
{
	public enum LightType
	{
		Directional
	}
}
