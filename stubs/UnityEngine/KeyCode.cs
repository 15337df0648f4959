// Stand-in for the Unity engine (UnityEngine): KeyCode, the keys the game reads.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		A = 97,
		D = 100,
		E = 101,
		G = 103,
		H = 104,
		J = 106,
		K = 107,
		L = 108,
		Q = 113,
		R = 114,
		S = 115,
		W = 119
	}
}
