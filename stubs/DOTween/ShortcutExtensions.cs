// Stand-in for the DOTween plug-in (DG.Tweening): ShortcutExtensions, the tweens started from a Transform.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		// moves target's localPosition to endValue over duration seconds
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			Tweener tweener = new Tweener(target, endValue, duration);
			TweenDriver.Add(tweener);
			return tweener;
		}
	}
}
