// Stand-in for the Unity engine (UnityEngine): Keyframe, one key of an AnimationCurve.
namespace UnityEngine
{
	[System.Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
	}
}
