using UnityEngine;
using Seed;

/// <summary>
/// Sits on the ActorBlood frame's root and passes the tween completion messages sent there on to
/// ActorBloodFrame.
/// </summary>
public class ActorReceiver : MonoBehaviour
{
	void OnMoveComplateScaleExtend()
	{
		ActorBloodFrame.Instance.OnMoveComplateScaleExtend();
	}

	void OnMoveComplateScaleOrigin()
	{
		ActorBloodFrame.Instance.OnMoveComplateScaleOrigin();
	}
}
