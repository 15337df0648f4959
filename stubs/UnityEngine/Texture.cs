// Stand-in for the Unity engine (UnityEngine): Texture, an image (no pixels here).
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
