/*
 * Produces the same timed hurt feedback as EndureHurtContinueEffect, but driven by the skill's
 * hurtAnimation settings instead of hurtContinueAnimation. Play resets the event list and
 * schedules HurtFinish at the end of the hurt animation, or at the end of Damage1 when the
 * controller lacks that animation. It then resolves the causing skill, adds its debuffs, and
 * queues effects, sound and camera shake. Update must be called each frame to fire them.
 */
using UnityEngine;

namespace Seed
{
    class EndureHurtEffect
    {
        string hurtAni = string.Empty;

        int skillId;
        int skillServerId;

        StateTimeEvent timeEvent;

        PlayerObject mPlayerObject;
        AnimationController aniController;
        public EndureHurtEffect(PlayerObject playerObject)
        {
            timeEvent = new StateTimeEvent();
            mPlayerObject = playerObject;
            aniController = mPlayerObject.aniController;
        }

        public void Init(string ani)
        {
            hurtAni = ani;
        }

        public void Play()
        {
            timeEvent.Clear();
            // HurtFinish is added first, so it lands at index 0 and is processed last in each
            // frame by StateTimeEvent's backward loop.
            StateTimeEvent.TimeEvent hurtTimeEvent = new StateTimeEvent.TimeEvent();
            hurtTimeEvent.parm = 0;
            hurtTimeEvent.eventHandler = HurtFinish;
            timeEvent.AddEvents(hurtTimeEvent);

            if (aniController.IsHasAnimationState(hurtAni))
            {
                hurtTimeEvent.triggerTime = aniController.GetAniTimeLength(hurtAni);
            }
            else
            {
                hurtTimeEvent.triggerTime = aniController.GetAniTimeLength(AnimationcId.Damage1);
            }

            skillServerId = mPlayerObject.skillController.GetHurtServerSkillId();
            // The same 100000 split applies: lower ids go through s_role_skill_data_info for a
            // client id and debuffs, while higher ids are already client ids.
            if (skillServerId < 100000)
            {
                s_role_skill_data_info.s_role_skill_data_info_data skillInfo = s_role_skill_data_info.GetDataById(skillServerId);
                skillId = skillInfo.clientId;
                if (!string.IsNullOrEmpty(skillInfo.debuffIds))
                {
                    string[] arrbuffs = skillInfo.debuffIds.Split(',');
                    for (int i = 0; i < arrbuffs.Length; ++i)
                    {
                        mPlayerObject.AddSkillEffect(int.Parse(arrbuffs[i]));
                    }
                }
            }
            else
            {
                skillId = skillServerId;
            }

            SSkillInfo sSkillInfo = SkillInfoManager.GetSKillInfo(skillId);

            bool isHasPlayEffect = false;

            // A clientId of 0 skips the npc lookup, leaving the skill effects to be scheduled
            // below.
            if (mPlayerObject.actorData.clientId != 0)
            {
                s_npc_info.s_npc_info_data npcInfo = s_npc_info.GetDataById(mPlayerObject.actorData.clientId);
                if (npcInfo != null)
                {
                    int effect = npcInfo.hurtEffectId;
                    if (effect != 0)
                    {
                        App.game.sceneMgr.effectManager.CreateEffect(effect, mPlayerObject.Position, mPlayerObject, true);
                        isHasPlayEffect = true;
                    }
                }
            }

            if (!isHasPlayEffect)
            {
                SEffectInfo ef1 = sSkillInfo.hurtAnimation.effectInfo1;
                SEffectInfo ef2 = sSkillInfo.hurtAnimation.effectInfo2;

                // Each effect slot is scheduled only when its info and resource name exist and the
                // name differs from the excluded one; castEffectTime1 and castEffectTime2 count
                // down from the moment Play runs.
                if (ef1 != null && ef1.resName != null && ef1.resName != "fx_buff_xuanyun")
                {
                    StateTimeEvent.TimeEvent EffectTimeEvent = new StateTimeEvent.TimeEvent();
                    EffectTimeEvent.triggerTime = sSkillInfo.hurtAnimation.castEffectTime1;
                    EffectTimeEvent.parm = 1;
                    EffectTimeEvent.eventHandler = PlayEffect;
                    timeEvent.AddEvents(EffectTimeEvent);
                }

                if (ef2 != null && ef2.resName != null && ef2.resName != "fx_buff_xuanyun")
                {
                    StateTimeEvent.TimeEvent EffectTimeEvent2 = new StateTimeEvent.TimeEvent();
                    EffectTimeEvent2.triggerTime = sSkillInfo.hurtAnimation.castEffectTime2;
                    EffectTimeEvent2.parm = 2;
                    EffectTimeEvent2.eventHandler = PlayEffect;
                    timeEvent.AddEvents(EffectTimeEvent2);
                }
            }


            // Sound is scheduled whichever effect path was taken, and fires at startSoundTime.
            if (!string.IsNullOrEmpty(sSkillInfo.hurtAnimation.soundName))
            {
                StateTimeEvent.TimeEvent soundTimeEvent = new StateTimeEvent.TimeEvent();
                soundTimeEvent.triggerTime = sSkillInfo.hurtAnimation.startSoundTime;
                soundTimeEvent.parm = 0;
                soundTimeEvent.eventHandler = PlaySound;
                timeEvent.AddEvents(soundTimeEvent);
            }

            if (sSkillInfo.hurtAnimation.cameraShakeTime > 0)
            {
                StateTimeEvent.TimeEvent cameraTimeEvent = new StateTimeEvent.TimeEvent();
                cameraTimeEvent.triggerTime = sSkillInfo.hurtAnimation.cameraShakeStartTime;
                cameraTimeEvent.parm = 0;
                cameraTimeEvent.eventHandler = CameraShake;
                timeEvent.AddEvents(cameraTimeEvent);
            }
        }

        public void Update()
        {
            timeEvent.Update();
        }

        public void PlayEffect(int parm)
        {
            // The skill info is fetched again when the event fires, using the skillId and
            // skillServerId stored by the latest Play.
            SSkillInfo sSkillInfo = SkillInfoManager.GetSKillInfo(skillId);
            if (parm == 1)
            {
                App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, sSkillInfo.hurtAnimation.effectInfo1, mPlayerObject);
            }
            else if (parm == 2)
            {
                App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, sSkillInfo.hurtAnimation.effectInfo2, mPlayerObject);
            }
        }

        public void CameraShake(int parm)
        {
            SSkillInfo sSkillInfo = SkillInfoManager.GetSKillInfo(skillId);

            // With cameraShakeAmount 0.5, the camera is shaken half a unit along its current up
            // axis for cameraShakeTime.
            if (sSkillInfo.hurtAnimation.cameraShakeType == SAnimationInfo.SCameraShakeType.UP)
            {
                Vector3 dir = App.game.sceneMgr.sceneCamera.MainCamera.gameObject.transform.up * sSkillInfo.hurtAnimation.cameraShakeAmount;
                App.game.sceneMgr.sceneCamera.ShakeCamera(dir, sSkillInfo.hurtAnimation.cameraShakeTime);
            }
        }

        public void PlaySound(int parm)
        {
            SSkillInfo sSkillInfo = SkillInfoManager.GetSKillInfo(skillId);
            mPlayerObject.PlaySound(sSkillInfo.hurtAnimation.soundName);
        }

        /// <summary>
        /// Clearing here drops any event timed after the hurt animation ends; for example, an
        /// effect at 0.8 never plays when the animation lasts 0.6.
        /// </summary>
        public void HurtFinish(int parm)
        {
            timeEvent.Clear();
        }
    }
}
