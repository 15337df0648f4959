/*
 * On entry it crossfades straight to the "breath" clip and registers no timed events; LeaveState
 * does nothing, and StopFinish only forwards serverId and an empty string to finishHandler.
 */
using Seed;
namespace Seed
{
	internal class StopState : State
	{
		public StopState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 12, mgr)
		{
		}
		public override void EnterState()
		{
			base.aniController.CrossfadeAnimation("breath", 0f, true, false, true);
		}
		public override void LeaveState(bool isReset = true)
		{
		}
		public void StopFinish(int parm)
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
