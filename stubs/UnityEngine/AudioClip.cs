// Stand-in for the Unity engine (UnityEngine): AudioClip, a sound (no samples here: its length is 0).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}
}
