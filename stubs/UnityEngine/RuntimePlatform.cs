// Stand-in for the Unity engine (UnityEngine): RuntimePlatform, the kind of player.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android,
		LinuxPlayer
	}
}
