using System;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Moves or turns a scene object over time: MoveTo and RotationTo add one to the object, and it
	/// removes itself when done.
	/// </summary>
	internal class SeedTween : MonoBehaviour
	{
		private Vector3 from;
		private Vector3 to;
		private float time;
		private float elapsed;
		private bool isRotation;
		private int loops;
		private Action onComplete;

		/// <summary>
		/// Moves target in a straight line to position at speed units a second, loops times from
		/// where it starts, then calls onComplete.
		/// </summary>
		public static void MoveTo(GameObject target, Vector3 position, float speed, int loops, Action onComplete)
		{
			SeedTween tween = target.AddComponent<SeedTween>();
			tween.from = target.transform.position;
			tween.to = position;
			tween.time = Vector3.Distance(tween.from, position) / speed;
			tween.loops = loops;
			tween.onComplete = onComplete;
		}

		/// <summary>
		/// Turns target to the euler angles over time seconds.
		/// </summary>
		public static void RotationTo(GameObject target, Vector3 euler, float time)
		{
			SeedTween tween = target.AddComponent<SeedTween>();
			tween.isRotation = true;
			tween.from = target.transform.eulerAngles;
			tween.to = euler;
			tween.time = time;
			tween.loops = 1;
		}

		void Update()
		{
			elapsed += Time.deltaTime;
			float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
			if (isRotation)
			{
				transform.rotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), t);
			}
			else
			{
				transform.position = Vector3.Lerp(from, to, t);
			}
			if (t < 1f)
			{
				return;
			}
			if (--loops > 0)
			{
				elapsed = 0f;
				return;
			}
			Destroy(this);
			if (onComplete != null)
			{
				onComplete();
			}
		}
	}
}
