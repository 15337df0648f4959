/*
 * Drives a continued hit reaction. EnterState reads the hurting skill from the skill controller,
 * applies its debuffs, picks and times the hurt clip, queues effect and sound events, and sets
 * stiffness. The finish event fires at the clip length, or at stateLoopTime for LOOP and FIXED
 * clips. For FIXED clips DoUpdate also pushes the actor backward and ends the state once fixedTime
 * has passed. LeaveState clears queued events and releases stiffness only when it covered the
 * whole animation.
 */
using Seed;
using System;
using UnityEngine;
namespace Seed
{
	internal class HurtContinueState : State
	{
		/// <summary>
		/// Stays zero unless the clip type is FIXED; a zero value keeps DoUpdate from moving the
		/// actor.
		/// </summary>
		private float fixedTime;
		private float currentTime;
		/// <summary>
		/// Backward push speed, set only when isUseTrack is on.
		/// </summary>
		private float speed;
		private string aniName;
		private int skillId;
		private int skillServerId;
		private Vector3 dir = Vector3.zero;
		public HurtContinueState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 7, mgr)
		{
		}
		public override void EnterState()
		{
			this.timeEvent = new StateTimeEvent();
			this.playerObject.skillController.ResetSkillControl();
			this.skillId = this.playerObject.skillController.GetHurtSkillId();
			this.skillServerId = this.playerObject.skillController.GetHurtServerSkillId();
			s_role_skill_data_info.s_role_skill_data_info_data dataById = s_role_skill_data_info.GetDataById(this.skillServerId);
			if (dataById != null && !string.IsNullOrEmpty(dataById.debuffIds))
			{
				string[] array = dataById.debuffIds.Split(new char[]
				{
					','
				});
				for (int i = 0; i < array.Length; i++)
				{
					// int.Parse throws on a blank or non-numeric entry, so "3,,4" fails at the
					// empty middle item.
					this.playerObject.AddSkillEffect(int.Parse(array[i]));
				}
			}
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			this.aniName = sKillInfo.hurtContinueAnimation.animationName;
			StateTimeEvent.TimeEvent timeEvent = new StateTimeEvent.TimeEvent();
			timeEvent.parm = 0;
			timeEvent.eventHandler = new StateTimeEvent.EventHandler(this.HurtContinueFinish);
			// The finish event is added now, and the branches below fill in its triggerTime.
			this.timeEvent.AddEvents(timeEvent);
			bool isAniLoop = false;
			if (sKillInfo.hurtContinueAnimation.type == SAnimationInfo.SAnimationType.LOOP || sKillInfo.hurtContinueAnimation.type == SAnimationInfo.SAnimationType.FIXED)
			{
				isAniLoop = true;
				timeEvent.triggerTime = this.stateLoopTime;
			}
			// An enduring actor plays no hurt clip, but when the clip is not looping the finish
			// time is still taken from the clip (or "damage1") length.
			if (!this.playerObject.IsPlayerEndure())
			{
				if (base.aniController.IsHasAnimationState(this.aniName))
				{
					base.aniController.CrossfadeAnimation(this.aniName, 0f, isAniLoop, true, false);
					base.aniController.isDamageUseRootMotion = true;
					if (!isAniLoop)
					{
						timeEvent.triggerTime = base.aniController.GetAniTimeLength(this.aniName);
					}
					PlayerObject playerObject = ObjectContainer.GetPlayerObject(this.playerObject.skillController.GetAttackServerId());
					if (playerObject != null)
					{
						// The y component is dropped so the actor only turns about the vertical
						// axis to face the attacker.
						Vector3 vector = playerObject.Position - this.playerObject.Position;
						Quaternion rotation = Quaternion.LookRotation(new Vector3(vector.x, 0f, vector.z));
						this.playerObject.GameObjectEntity.transform.rotation = rotation;
					}
				}
				else
				{
					base.aniController.CrossfadeAnimation("damage1", 0f, isAniLoop, true, false);
					if (!isAniLoop)
					{
						timeEvent.triggerTime = base.aniController.GetAniTimeLength("damage1");
					}
				}
			}
			else if (base.aniController.IsHasAnimationState(this.aniName))
			{
				if (!isAniLoop)
				{
					timeEvent.triggerTime = base.aniController.GetAniTimeLength(this.aniName);
				}
			}
			else if (!isAniLoop)
			{
				timeEvent.triggerTime = base.aniController.GetAniTimeLength("damage1");
			}
			if (sKillInfo.hurtContinueAnimation.type == SAnimationInfo.SAnimationType.FIXED)
			{
				this.fixedTime = sKillInfo.hurtContinueAnimation.fixedTime;
			}
			if (sKillInfo.hurtContinueAnimation.isUseTrack)
			{
				this.speed = sKillInfo.hurtContinueAnimation.speed;
			}
			// Set when the NPC's own hurtEffectId was spawned, which replaces the skill's two
			// configured effects.
			bool flag = false;
			if (this.playerObject.actorData.clientId != 0)
			{
				s_npc_info.s_npc_info_data dataById2 = s_npc_info.GetDataById(this.playerObject.actorData.clientId);
				if (dataById2 != null)
				{
					int hurtEffectId = dataById2.hurtEffectId;
					if (hurtEffectId != 0)
					{
						App.game.sceneMgr.effectManager.CreateEffect(hurtEffectId, this.playerObject.Position, this.playerObject, true);
						flag = true;
					}
				}
			}
			if (!flag)
			{
				SEffectInfo effectInfo = sKillInfo.hurtContinueAnimation.effectInfo1;
				SEffectInfo effectInfo2 = sKillInfo.hurtContinueAnimation.effectInfo2;
				if (effectInfo != null && effectInfo.resName != null)
				{
					StateTimeEvent.TimeEvent timeEvent2 = new StateTimeEvent.TimeEvent();
					timeEvent2.triggerTime = sKillInfo.hurtContinueAnimation.castEffectTime1;
					// parm 1 and 2 tell PlayEffect which of the two effect infos to spawn.
					timeEvent2.parm = 1;
					timeEvent2.eventHandler = new StateTimeEvent.EventHandler(this.PlayEffect);
					this.timeEvent.AddEvents(timeEvent2);
				}
				if (effectInfo2 != null && effectInfo2.resName != null)
				{
					StateTimeEvent.TimeEvent timeEvent3 = new StateTimeEvent.TimeEvent();
					timeEvent3.triggerTime = sKillInfo.hurtContinueAnimation.castEffectTime2;
					timeEvent3.parm = 2;
					timeEvent3.eventHandler = new StateTimeEvent.EventHandler(this.PlayEffect);
					this.timeEvent.AddEvents(timeEvent3);
				}
			}
			if (!string.IsNullOrEmpty(sKillInfo.hurtContinueAnimation.soundName))
			{
				StateTimeEvent.TimeEvent timeEvent4 = new StateTimeEvent.TimeEvent();
				timeEvent4.triggerTime = sKillInfo.hurtContinueAnimation.startSoundTime;
				timeEvent4.parm = 0;
				timeEvent4.eventHandler = new StateTimeEvent.EventHandler(this.PlaySound);
				this.timeEvent.AddEvents(timeEvent4);
			}
			// Whole-animation stiffness is released in LeaveState; otherwise only stiffTime is
			// passed to SetStiff.
			if (sKillInfo.hurtContinueAnimation.isStiffAllAni)
			{
				this.playerObject.SetStiff(true);
				return;
			}
			this.playerObject.SetStiff(sKillInfo.hurtContinueAnimation.stiffTime);
		}
		public override void DoUpdate()
		{
			// Example: with fixedTime 1.5 and 0.02 s frames, the state ends on about the 76th
			// update, once currentTime passes 1.5.
			if (this.fixedTime != 0f)
			{
				this.currentTime += Time.deltaTime;
				this.dir.Normalize();
				// Moves opposite the current facing, which is away from the attacker when
				// EnterState turned the actor toward it.
				this.playerObject.chaController.SimpleMove(-this.playerObject.GameObjectTransform.forward * this.speed);
				if (this.currentTime > this.fixedTime)
				{
					this.finishHandler(this.serverId, string.Empty);
				}
			}
		}
		public override void LeaveState(bool isReset = true)
		{
			// Root motion enabled by EnterState is turned off here regardless of which branch ran.
			base.aniController.isDamageUseRootMotion = false;
			this.timeEvent.Clear();
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			if (sKillInfo.hurtContinueAnimation.isStiffAllAni)
			{
				this.playerObject.SetStiff(false);
			}
		}
		public void PlayEffect(int parm)
		{
			// Any parm other than 1 or 2 spawns nothing.
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			if (parm == 1)
			{
				App.game.sceneMgr.effectManager.CreateSkillEffect(this.skillId, this.skillServerId, sKillInfo.hurtContinueAnimation.effectInfo1, this.playerObject, null, true);
			}
			else if (parm == 2)
			{
				App.game.sceneMgr.effectManager.CreateSkillEffect(this.skillId, this.skillServerId, sKillInfo.hurtContinueAnimation.effectInfo2, this.playerObject, null, true);
			}
		}
		public void PlaySound(int parm)
		{
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			this.playerObject.PlaySound(sKillInfo.hurtContinueAnimation.soundName);
		}
		public void HurtContinueFinish(int parm)
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
