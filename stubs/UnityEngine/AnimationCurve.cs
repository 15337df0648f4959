// Stand-in for the Unity engine (UnityEngine): AnimationCurve, a curve through keys (time, value) tuned in the
// editor. It runs straight from key to key and holds the first and last values outside them; with no keys it
// gives 0.
using System;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys = new Keyframe[0];

		public float Evaluate(float time)
		{
			if (keys.Length == 0)
				return 0f;
			for (int i = 0; i < keys.Length; i++)
				if (time < keys[i].time)
					return i == 0 ? keys[0].value : Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}
}
