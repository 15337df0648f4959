/*
 * Schedules DeadFinsh at the length of the tag clip and plays that clip. While dead it disables
 * the character controller and, when present, the player agent. LeaveState clears the events and
 * re-enables both, and StateMgr refuses every state except 1 while this one (9) is current.
 */
using Seed;
using System;
namespace Seed
{
	internal class DeadState : State
	{
		public DeadState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 9, mgr)
		{
		}
		public override void EnterState()
		{
			this.timeEvent = new StateTimeEvent();
			StateTimeEvent.TimeEvent timeEvent = new StateTimeEvent.TimeEvent();
			timeEvent.triggerTime = base.aniController.GetAniTimeLength(base.tag);
			timeEvent.parm = 0;
			timeEvent.eventHandler = new StateTimeEvent.EventHandler(this.DeadFinsh);
			this.timeEvent.AddEvents(timeEvent);
			base.aniController.CrossfadeAnimation(base.tag, 0f, false, false, false);
			// Disabled here and restored in LeaveState, so the two methods must stay paired.
			this.playerObject.chaController.enabled = false;
			if (this.playerObject.playerAgent != null)
			{
				this.playerObject.playerAgent.enabled = false;
			}
		}
		public override void LeaveState(bool isReset = true)
		{
			this.timeEvent.Clear();
			this.playerObject.chaController.enabled = true;
			if (this.playerObject.playerAgent != null)
			{
				this.playerObject.playerAgent.enabled = true;
			}
		}
		public void DeadFinsh(int parm)
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
