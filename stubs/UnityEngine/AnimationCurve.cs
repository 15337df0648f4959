// Stand-in for the Unity engine (UnityEngine): AnimationCurve, a curve tuned in the editor. Those values are
// gone with the prefabs, so a curve is flat: it gives 0 everywhere.
using System;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		public float Evaluate(float time) { return 0f; }
	}
}
