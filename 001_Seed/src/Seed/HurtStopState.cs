/*
 * Plays the tag clip, or "damage1" when the controller lacks it, queues HurtStopFinish at that
 * clip's length and sets stiffness from the hurt skill's hurtStopAnimation. Unlike HurtState, the
 * clip plays even for an enduring actor. LeaveState clears events and releases stiffness only when
 * it covered the whole animation.
 */
using Seed;
using System;
namespace Seed
{
	internal class HurtStopState : State
	{
		private int skillId;
		/// <summary>
		/// The 8 passed to the base matches case 8 in StateMgr.CreateState.
		/// </summary>
		public HurtStopState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 8, mgr)
		{
		}
		public override void EnterState()
		{
			this.timeEvent = new StateTimeEvent();
			StateTimeEvent.TimeEvent timeEvent = new StateTimeEvent.TimeEvent();
			timeEvent.parm = 0;
			timeEvent.eventHandler = new StateTimeEvent.EventHandler(this.HurtStopFinish);
			this.timeEvent.AddEvents(timeEvent);
			if (base.aniController.IsHasAnimationState(base.tag))
			{
				base.aniController.CrossfadeAnimation(base.tag, 0f, false, true, false);
				timeEvent.triggerTime = base.aniController.GetAniTimeLength(base.tag);
			}
			else
			{
				base.aniController.CrossfadeAnimation("damage1", 0f, false, true, false);
				timeEvent.triggerTime = base.aniController.GetAniTimeLength("damage1");
			}
			// skillId is kept so LeaveState reads the same hurtStopAnimation entry.
			this.skillId = this.playerObject.skillController.GetHurtSkillId();
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			if (sKillInfo.hurtStopAnimation.isStiffAllAni)
			{
				this.playerObject.SetStiff(true);
			}
			else
			{
				this.playerObject.SetStiff(sKillInfo.hurtStopAnimation.stiffTime);
			}
		}
		public override void LeaveState(bool isReset = true)
		{
			this.timeEvent.Clear();
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			if (sKillInfo.hurtStopAnimation.isStiffAllAni)
			{
				this.playerObject.SetStiff(false);
			}
		}
		public void HurtStopFinish(int parm)
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
