// Stand-in for the Unity engine (UnityEngine): AudioListener, the ears of the scene; it keeps the volume.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}
}
