// Stand-in for the Unity engine (UnityEngine): RuntimePlatform, the kind of player.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}
}
