// Stand-in for the DOTween plug-in (DG.Tweening): TweenDriver, the hidden object whose Update steps every running tween.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public class TweenDriver : MonoBehaviour
	{
		static TweenDriver instance;
		readonly List<Tweener> tweens = new List<Tweener>();

		public static void Add(Tweener tweener)
		{
			if (instance == null)
			{
				GameObject go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				instance = go.AddComponent<TweenDriver>();
			}
			instance.tweens.Add(tweener);
		}

		void Update()
		{
			// tweens started by a callback join the end of the list and begin next frame
			for (int i = 0, count = tweens.Count; i < count; i++)
			{
				if (!tweens[i].Step(Time.deltaTime))
				{
					tweens.RemoveAt(i);
					i--;
					count--;
				}
			}
		}
	}
}
