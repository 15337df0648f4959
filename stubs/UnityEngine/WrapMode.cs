// Stand-in for the Unity engine (UnityEngine): WrapMode, what an animation does at its end.
namespace UnityEngine
{
	public enum WrapMode
	{
		Once,
		Loop
	}
}
