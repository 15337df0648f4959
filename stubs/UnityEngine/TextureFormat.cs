// Stand-in for the Unity engine (UnityEngine): TextureFormat, how a texture stores its pixels.
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGBA32
	}
}
