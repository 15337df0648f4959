// Stand-in for the Unity engine (UnityEngine): CameraClearFlags, what a camera clears before drawing.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Depth
	}
}
