/*
 * On entry it crossfades straight to the "zl_xh" clip and registers no timed events; LeaveState
 * does nothing, and FallingFinsh only forwards serverId and an empty string to finishHandler.
 */
using Seed;
using UnityEngine;
namespace Seed
{
	internal class FallingState : State
	{
		public FallingState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 11, mgr)
		{
		}
		public override void EnterState()
		{
			base.aniController.CrossfadeAnimation("zl_xh", 0f, true, false, true);
		}
		public override void LeaveState(bool isReset = true)
		{
		}
		public void FallingFinsh(int parm)
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
