/*
 * Plays the hit reaction for a single hurt. EnterState and ContinueState both queue HurtFinish at
 * the hurt clip length ("damage1" when the tag clip is missing) and turn toward the attacker. They
 * also apply the hurting skill's debuffs, queue effect, sound and camera-shake events, and set
 * stiffness from hurtAnimation. ContinueState runs when StateMgr re-enters an active HurtState: it
 * reuses the event list and first undoes the previous hit's stiffness. EnterState alone adds a
 * chance-based voice line for the local player.
 */
using Seed;
using System;
using UnityEngine;
namespace Seed
{
	internal class HurtState : State
	{
		/// <summary>
		/// Kept from the latest hit so LeaveState and the timed callbacks read the same skill data.
		/// </summary>
		private int skillId;
		private int skillServerId;
		public HurtState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 6, mgr)
		{
		}
		/// <summary>
		/// Called by StateMgr.EnterState when a HurtState is already in its list, instead of
		/// creating a new one.
		/// </summary>
		public override void ContinueState()
		{
			// Clear drops the previous hit's pending events but keeps the StateTimeEvent created
			// in EnterState.
			this.timeEvent.Clear();
			StateTimeEvent.TimeEvent timeEvent = new StateTimeEvent.TimeEvent();
			timeEvent.parm = 0;
			timeEvent.eventHandler = new StateTimeEvent.EventHandler(this.HurtFinish);
			this.timeEvent.AddEvents(timeEvent);
			// An enduring actor plays no hurt clip; only the finish time is taken from the clip
			// length.
			if (!this.playerObject.IsPlayerEndure())
			{
				if (base.aniController.IsHasAnimationState(base.tag))
				{
					base.aniController.CrossfadeAnimation(base.tag, 0f, false, true, false);
					base.aniController.isDamageUseRootMotion = true;
					// Root motion is turned on only when the tag clip exists, and LeaveState turns
					// it off.
					timeEvent.triggerTime = base.aniController.GetAniTimeLength(base.tag);
					PlayerObject playerObject = ObjectContainer.GetPlayerObject(this.playerObject.skillController.GetAttackServerId());
					if (playerObject != null)
					{
						Vector3 vector = playerObject.Position - this.playerObject.Position;
						Quaternion quaternion = Quaternion.LookRotation(new Vector3(vector.x, 0f, vector.z));
						// An actor with an NPC row turns only when its turnAround is 0; an actor
						// without a row always turns.
						if (s_npc_info.GetDataById(this.playerObject.actorData.clientId) != null)
						{
							if (s_npc_info.GetDataById(this.playerObject.actorData.clientId).turnAround == 0)
							{
								this.playerObject.GameObjectEntity.transform.rotation = quaternion;
							}
						}
						else
						{
							this.playerObject.GameObjectEntity.transform.rotation = quaternion;
						}
					}
				}
				else
				{
					base.aniController.CrossfadeAnimation("damage1", 0f, false, true, false);
					timeEvent.triggerTime = base.aniController.GetAniTimeLength("damage1");
				}
			}
			else if (base.aniController.IsHasAnimationState(base.tag))
			{
				timeEvent.triggerTime = base.aniController.GetAniTimeLength(base.tag);
			}
			else
			{
				timeEvent.triggerTime = base.aniController.GetAniTimeLength("damage1");
			}
			this.playerObject.skillController.ResetSkillControl();
			// This reads the previous hit's skill before skillId is overwritten below, so
			// stiffness held for a whole earlier animation is released; LeaveState is not called
			// on this path.
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			if (sKillInfo.hurtAnimation.isStiffAllAni)
			{
				this.playerObject.SetStiff(false);
			}
			// From here on skillId refers to the new hit, so later callbacks use its data.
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
					// int.Parse throws on a blank or non-numeric entry, such as the empty item in
					// "3,,4".
					this.playerObject.AddSkillEffect(int.Parse(array[i]));
				}
			}
			SSkillInfo sKillInfo2 = SkillInfoManager.GetSKillInfo(this.skillId);
			// True once the NPC's own hurtEffectId is spawned, which replaces the skill's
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
						// Spawned at once at the actor's position rather than through a timed
						// event.
						App.game.sceneMgr.effectManager.CreateEffect(hurtEffectId, this.playerObject.Position, this.playerObject, true);
						flag = true;
					}
				}
			}
			if (!flag)
			{
				SEffectInfo effectInfo = sKillInfo2.hurtAnimation.effectInfo1;
				SEffectInfo effectInfo2 = sKillInfo2.hurtAnimation.effectInfo2;
				if (effectInfo != null && effectInfo.resName != null)
				{
					StateTimeEvent.TimeEvent timeEvent2 = new StateTimeEvent.TimeEvent();
					timeEvent2.triggerTime = sKillInfo2.hurtAnimation.castEffectTime1;
					// parm 1 and 2 select effectInfo1 or effectInfo2 in PlayEffect.
					timeEvent2.parm = 1;
					timeEvent2.eventHandler = new StateTimeEvent.EventHandler(this.PlayEffect);
					this.timeEvent.AddEvents(timeEvent2);
				}
				if (effectInfo2 != null && effectInfo2.resName != null)
				{
					StateTimeEvent.TimeEvent timeEvent3 = new StateTimeEvent.TimeEvent();
					timeEvent3.triggerTime = sKillInfo2.hurtAnimation.castEffectTime2;
					timeEvent3.parm = 2;
					timeEvent3.eventHandler = new StateTimeEvent.EventHandler(this.PlayEffect);
					this.timeEvent.AddEvents(timeEvent3);
				}
			}
			if (!string.IsNullOrEmpty(sKillInfo2.hurtAnimation.soundName))
			{
				StateTimeEvent.TimeEvent timeEvent4 = new StateTimeEvent.TimeEvent();
				// startSoundTime schedules the skill's hurt sound; PlaySound looks the name up
				// again when it fires.
				timeEvent4.triggerTime = sKillInfo2.hurtAnimation.startSoundTime;
				timeEvent4.parm = 0;
				timeEvent4.eventHandler = new StateTimeEvent.EventHandler(this.PlaySound);
				this.timeEvent.AddEvents(timeEvent4);
			}
			if (sKillInfo2.hurtAnimation.isStiffAllAni)
			{
				this.playerObject.SetStiff(true);
			}
			else
			{
				this.playerObject.SetStiff(sKillInfo2.hurtAnimation.stiffTime);
			}
			// A shake is queued only for a positive duration; CameraShake then applies it only for
			// the UP type.
			if (sKillInfo2.hurtAnimation.cameraShakeTime > 0f)
			{
				StateTimeEvent.TimeEvent timeEvent5 = new StateTimeEvent.TimeEvent();
				timeEvent5.triggerTime = sKillInfo2.hurtAnimation.cameraShakeStartTime;
				timeEvent5.parm = 0;
				timeEvent5.eventHandler = new StateTimeEvent.EventHandler(this.CameraShake);
				this.timeEvent.AddEvents(timeEvent5);
			}
		}
		/// <summary>
		/// Runs when StateMgr creates the state; it allocates the StateTimeEvent that ContinueState
		/// and LeaveState later reuse.
		/// </summary>
		public override void EnterState()
		{
			this.timeEvent = new StateTimeEvent();
			StateTimeEvent.TimeEvent timeEvent = new StateTimeEvent.TimeEvent();
			timeEvent.parm = 0;
			timeEvent.eventHandler = new StateTimeEvent.EventHandler(this.HurtFinish);
			// The branches below assign the triggerTime of this finish event.
			this.timeEvent.AddEvents(timeEvent);
			if (!this.playerObject.IsPlayerEndure())
			{
				if (base.aniController.IsHasAnimationState(base.tag))
				{
					base.aniController.CrossfadeAnimation(base.tag, 0f, false, true, false);
					base.aniController.isDamageUseRootMotion = true;
					timeEvent.triggerTime = base.aniController.GetAniTimeLength(base.tag);
					PlayerObject playerObject = ObjectContainer.GetPlayerObject(this.playerObject.skillController.GetAttackServerId());
					if (playerObject != null)
					{
						Vector3 vector = playerObject.Position - this.playerObject.Position;
						Quaternion quaternion = Quaternion.LookRotation(new Vector3(vector.x, 0f, vector.z));
						if (s_npc_info.GetDataById(this.playerObject.actorData.clientId) != null)
						{
							if (s_npc_info.GetDataById(this.playerObject.actorData.clientId).turnAround == 0)
							{
								this.playerObject.GameObjectEntity.transform.rotation = quaternion;
							}
						}
						else
						{
							this.playerObject.GameObjectEntity.transform.rotation = quaternion;
						}
					}
				}
				else
				{
					base.aniController.CrossfadeAnimation("damage1", 0f, false, true, false);
					timeEvent.triggerTime = base.aniController.GetAniTimeLength("damage1");
				}
			}
			else if (base.aniController.IsHasAnimationState(base.tag))
			{
				timeEvent.triggerTime = base.aniController.GetAniTimeLength(base.tag);
			}
			else
			{
				timeEvent.triggerTime = base.aniController.GetAniTimeLength("damage1");
			}
			this.playerObject.skillController.ResetSkillControl();
			this.skillId = this.playerObject.skillController.GetHurtSkillId();
			this.skillServerId = this.playerObject.skillController.GetHurtServerSkillId();
			s_role_skill_data_info.s_role_skill_data_info_data dataById = s_role_skill_data_info.GetDataById(this.skillServerId);
			// Unlike ContinueState, this branch also triggers the voice line, so the line plays
			// only when the skill lists debuffs.
			if (dataById != null && !string.IsNullOrEmpty(dataById.debuffIds))
			{
				string[] array = dataById.debuffIds.Split(new char[]
				{
					','
				});
				for (int i = 0; i < array.Length; i++)
				{
					this.playerObject.AddSkillEffect(int.Parse(array[i]));
				}
				// Voice lines come from row 8; the column is chosen by the local user's Career,
				// and careers other than 1 to 4 leave sayWho empty.
				s_menu_playersound_info.s_menu_playersound_info_data dataById2 = s_menu_playersound_info.GetDataById(8);
				string sayWho = string.Empty;
				switch (App.game.localUserData.Career)
				{
				case 1:
					sayWho = dataById2.houzi;
					break;
				case 2:
					sayWho = dataById2.yaohu;
					break;
				case 3:
					sayWho = dataById2.yutu;
					break;
				case 4:
					sayWho = dataById2.kuangniu;
					break;
				}
				// Only the local player's own actor voices the hit, with the row's jilv passed to
				// PlaySoundbychance.
				if (this.playerObject.actorData.serverId == App.game.localUserData.actorData.serverId)
				{
					App.game.sceneMgr.soundManager.PlaySoundbychance(sayWho, dataById2.jilv, false);
				}
			}
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			bool flag = false;
			if (this.playerObject.actorData.clientId != 0)
			{
				s_npc_info.s_npc_info_data dataById3 = s_npc_info.GetDataById(this.playerObject.actorData.clientId);
				if (dataById3 != null)
				{
					int hurtEffectId = dataById3.hurtEffectId;
					if (hurtEffectId != 0)
					{
						App.game.sceneMgr.effectManager.CreateEffect(hurtEffectId, this.playerObject.Position, this.playerObject, true);
						flag = true;
					}
				}
			}
			if (!flag)
			{
				SEffectInfo effectInfo = sKillInfo.hurtAnimation.effectInfo1;
				SEffectInfo effectInfo2 = sKillInfo.hurtAnimation.effectInfo2;
				if (effectInfo != null && effectInfo.resName != null)
				{
					StateTimeEvent.TimeEvent timeEvent2 = new StateTimeEvent.TimeEvent();
					timeEvent2.triggerTime = sKillInfo.hurtAnimation.castEffectTime1;
					timeEvent2.parm = 1;
					timeEvent2.eventHandler = new StateTimeEvent.EventHandler(this.PlayEffect);
					this.timeEvent.AddEvents(timeEvent2);
				}
				if (effectInfo2 != null && effectInfo2.resName != null)
				{
					StateTimeEvent.TimeEvent timeEvent3 = new StateTimeEvent.TimeEvent();
					timeEvent3.triggerTime = sKillInfo.hurtAnimation.castEffectTime2;
					timeEvent3.parm = 2;
					timeEvent3.eventHandler = new StateTimeEvent.EventHandler(this.PlayEffect);
					this.timeEvent.AddEvents(timeEvent3);
				}
			}
			if (!string.IsNullOrEmpty(sKillInfo.hurtAnimation.soundName))
			{
				StateTimeEvent.TimeEvent timeEvent4 = new StateTimeEvent.TimeEvent();
				timeEvent4.triggerTime = sKillInfo.hurtAnimation.startSoundTime;
				timeEvent4.parm = 0;
				timeEvent4.eventHandler = new StateTimeEvent.EventHandler(this.PlaySound);
				this.timeEvent.AddEvents(timeEvent4);
			}
			// Whole-animation stiffness is released in LeaveState or at the next ContinueState;
			// otherwise stiffTime is passed on.
			if (sKillInfo.hurtAnimation.isStiffAllAni)
			{
				this.playerObject.SetStiff(true);
			}
			else
			{
				this.playerObject.SetStiff(sKillInfo.hurtAnimation.stiffTime);
			}
			if (sKillInfo.hurtAnimation.cameraShakeTime > 0f)
			{
				StateTimeEvent.TimeEvent timeEvent5 = new StateTimeEvent.TimeEvent();
				timeEvent5.triggerTime = sKillInfo.hurtAnimation.cameraShakeStartTime;
				timeEvent5.parm = 0;
				timeEvent5.eventHandler = new StateTimeEvent.EventHandler(this.CameraShake);
				this.timeEvent.AddEvents(timeEvent5);
			}
		}
		public override void LeaveState(bool isReset = true)
		{
			base.aniController.isDamageUseRootMotion = false;
			this.timeEvent.Clear();
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			// Unlike the other hurt states, a missing skill entry simply ends the cleanup here.
			if (sKillInfo == null)
			{
				return;
			}
			if (sKillInfo.hurtAnimation.isStiffAllAni)
			{
				this.playerObject.SetStiff(false);
			}
		}
		/// <summary>
		/// Does nothing; this state adds no per-frame work of its own.
		/// </summary>
		public override void DoUpdate()
		{
		}
		public void PlayEffect(int parm)
		{
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			// parm 1 spawns effectInfo1 and parm 2 spawns effectInfo2; other values spawn nothing.
			if (parm == 1)
			{
				App.game.sceneMgr.effectManager.CreateSkillEffect(this.skillId, this.skillServerId, sKillInfo.hurtAnimation.effectInfo1, this.playerObject, null, true);
			}
			else if (parm == 2)
			{
				App.game.sceneMgr.effectManager.CreateSkillEffect(this.skillId, this.skillServerId, sKillInfo.hurtAnimation.effectInfo2, this.playerObject, null, true);
			}
		}
		public void CameraShake(int parm)
		{
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			if (sKillInfo.hurtAnimation.cameraShakeType == SAnimationInfo.SCameraShakeType.UP)
			{
				// The offset is the camera's unit up vector scaled by cameraShakeAmount, so an
				// amount of 0.3 gives a 0.3-unit upward shake lasting cameraShakeTime.
				Vector3 v = App.game.sceneMgr.sceneCamera.MainCamera.gameObject.transform.up * sKillInfo.hurtAnimation.cameraShakeAmount;
				App.game.sceneMgr.sceneCamera.ShakeCamera(v, sKillInfo.hurtAnimation.cameraShakeTime);
			}
		}
		public void PlaySound(int parm)
		{
			SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(this.skillId);
			this.playerObject.PlaySound(sKillInfo.hurtAnimation.soundName);
		}
		/// <summary>
		/// The handler is the one from the latest EnterState call, since StateMgr replaces it when
		/// the state is re-entered.
		/// </summary>
		public void HurtFinish(int parm)
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
