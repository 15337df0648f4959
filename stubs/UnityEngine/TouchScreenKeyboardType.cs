// Stand-in for the Unity engine (UnityEngine): TouchScreenKeyboardType, the layout of the phone keyboard.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType
	{
		Default
	}
}
