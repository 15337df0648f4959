// Stand-in for the Unity engine (UnityEngine): TextAnchor, where text sits in its box.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperCenter
	}
}
