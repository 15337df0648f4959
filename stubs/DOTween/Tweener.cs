// Stand-in for the DOTween plug-in (DG.Tweening): Tweener, one running tween of a transform's local position.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public class Tweener
	{
		readonly Transform target;
		readonly Vector3 from;
		readonly Vector3 to;
		readonly float duration;
		float elapsed;
		Ease ease = Ease.Linear;
		TweenCallback onComplete;

		internal Tweener(Transform target, Vector3 to, float duration)
		{
			this.target = target;
			from = target.localPosition;
			this.to = to;
			this.duration = duration;
		}

		// the tween runs on Time.deltaTime, the scaled clock that false asks for
		public Tweener SetUpdate(bool isIndependentUpdate) { return this; }

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		// advances by deltaTime; false once the tween has ended (or its transform is gone)
		internal bool Step(float deltaTime)
		{
			if (target == null)
				return false;
			elapsed += deltaTime;
			bool done = elapsed >= duration;
			target.localPosition = from + (to - from) * (done ? 1f : Evaluate(elapsed / duration));
			if (done && onComplete != null)
				onComplete();
			return !done;
		}

		float Evaluate(float t)
		{
			if (ease == Ease.Linear)
				return t;
			// elastic in and out: swings past both ends, period 0.45 of the half-time
			const float p = 0.45f, s = p / 4f;
			t = t * 2f - 1f;
			float wave = (float)Math.Sin((t - s) * 2f * Math.PI / p);
			return t < 0f
				? -0.5f * (float)Math.Pow(2, 10 * t) * wave
				: 0.5f * (float)Math.Pow(2, -10 * t) * wave + 1f;
		}
	}
}
