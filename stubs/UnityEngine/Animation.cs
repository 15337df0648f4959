// Stand-in for the Unity engine (UnityEngine): Animation, the legacy animation player. Nothing ever plays
// here (isPlaying is false: any animation is over at once); it keeps one AnimationState per clip name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public WrapMode wrapMode { get; set; }
		public bool playAutomatically { get; set; }
		public bool isPlaying { get { return false; } }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState { wrapMode = wrapMode };
				return state;
			}
		}

		public bool Play(string animation) { return false; }
		public void CrossFade(string animation) { }
		public void CrossFade(string animation, float fadeLength) { }
		public void Stop() { }
	}
}
