// Stand-in for the Unity engine (UnityEngine): Mathf, the float maths helpers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
	}
}
