// Stand-in for the Unity engine (UnityEngine): SendMessageOptions, whether a message needs a receiver.
namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
