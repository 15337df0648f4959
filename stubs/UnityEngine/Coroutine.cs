// Stand-in for the Unity engine (UnityEngine): Coroutine, a routine that StartCoroutine runs over frames.
using System;
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object waitingFor;
		float resumeAt;
		int yieldFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// Runs the routine up to its next yield; an exception ends it and is logged.
		internal void Advance()
		{
			try
			{
				if (!routine.MoveNext())
				{
					done = true;
					return;
				}
			}
			catch (Exception e)
			{
				done = true;
				Debug.LogException(e);
				return;
			}
			waitingFor = routine.Current;
			yieldFrame = PlayerLoop.frameCount;
			WaitForSeconds wait = waitingFor as WaitForSeconds;
			if (wait != null)
				resumeAt = Time.time + wait.seconds;
		}

		// Whether what the routine yielded is over: a wait, a download, a load or another routine; anything
		// else (null) lasts until the next frame.
		internal bool Ready
		{
			get
			{
				if (waitingFor is WaitForSeconds)
					return Time.time >= resumeAt;
				if (waitingFor is WWW)
					return ((WWW)waitingFor).isDone;
				if (waitingFor is AssetBundleRequest)
					return ((AssetBundleRequest)waitingFor).isDone;
				if (waitingFor is Coroutine)
					return ((Coroutine)waitingFor).done;
				return PlayerLoop.frameCount > yieldFrame;
			}
		}
	}
}
