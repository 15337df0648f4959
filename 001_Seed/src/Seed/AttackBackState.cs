/*
 * Plays the clip named by tag on entry and schedules AttackBackFinish at that clip's length. The
 * finish reports through finishHandler with serverId and an empty string, and LeaveState clears
 * the pending events.
 */
using Seed;
using System;
namespace Seed
{
	internal class AttackBackState : State
	{
		/// <summary>
		/// The 5 passed to the base matches case 5 in StateMgr.CreateState.
		/// </summary>
		public AttackBackState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 5, mgr)
		{
		}
		public override void EnterState()
		{
			base.aniController.CrossfadeAnimation(base.tag, 0f, false, true, true);
			this.timeEvent = new StateTimeEvent();
			StateTimeEvent.TimeEvent timeEvent = new StateTimeEvent.TimeEvent();
			timeEvent.triggerTime = base.aniController.GetAniTimeLength(base.tag);
			timeEvent.parm = 0;
			timeEvent.eventHandler = new StateTimeEvent.EventHandler(this.AttackBackFinish);
			this.timeEvent.AddEvents(timeEvent);
		}
		public override void LeaveState(bool isReset = true)
		{
			this.timeEvent.Clear();
		}
		public void AttackBackFinish(int parm)
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
