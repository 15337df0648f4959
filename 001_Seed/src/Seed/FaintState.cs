/*
 * On entry it crossfades straight to the "coma" clip and registers no timed events; FaintFinish
 * only forwards serverId and an empty string to finishHandler.
 */
using Seed;
namespace Seed
{
	internal class FaintState : State
	{
		public FaintState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 13, mgr)
		{
		}
		public override void EnterState()
		{
			base.aniController.CrossfadeAnimation("coma", 0f, true, false, true);
		}
		public override void LeaveState(bool isReset = true)
		{
		}
		public void FaintFinish(int parm)
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
