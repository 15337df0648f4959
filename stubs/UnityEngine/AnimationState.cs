// Stand-in for the Unity engine (UnityEngine): AnimationState, the settings of one clip in an Animation.
namespace UnityEngine
{
	public class AnimationState
	{
		public WrapMode wrapMode { get; set; }
		public bool enabled { get; set; }
		public float speed { get; set; }
		public float length { get { return 0f; } }
	}
}
