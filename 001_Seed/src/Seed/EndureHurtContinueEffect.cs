/*
 * Schedules the timed effect, sound and camera feedback for a continued hurt reaction on one
 * PlayerObject. Init stores the hurt animation name, and Play clears and refills a StateTimeEvent
 * with delayed callbacks. The owner must then call Update every frame so their countdowns advance.
 * The skill that caused the hurt comes from the player's skill controller and is resolved to a
 * client skill id, whose hurtContinueAnimation settings supply the effects, sound and shake. A
 * finish callback at the end of the hurt animation clears every pending event.
 */
using UnityEngine;
namespace Seed
{
    class EndureHurtContinueEffect
    {
        string hurtAni = string.Empty;

        /// <summary>
        /// skillId is the client id used for SkillInfoManager lookups, and skillServerId is the raw
        /// id from the skill controller; both are kept so the delayed callbacks rebuild the same
        /// skill info when they fire.
        /// </summary>
        int skillId;
        int skillServerId;

        StateTimeEvent timeEvent;

        PlayerObject mPlayerObject;
        AnimationController aniController;

        public EndureHurtContinueEffect(PlayerObject playerObject)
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
            // The finish event is added before its trigger time is set below; this works because
            // TimeEvent is a class, so the list holds the same object that gets updated.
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
            // Ids below 100000 are looked up in the role skill table to get the client id and its
            // debuffs; ids at or above it are used as the client id directly and add no debuffs.
            if (skillServerId < 100000)
            {
                s_role_skill_data_info.s_role_skill_data_info_data skillInfo = s_role_skill_data_info.GetDataById(skillServerId);
                skillId = skillInfo.clientId;
                if (!string.IsNullOrEmpty(skillInfo.debuffIds))
                {
                    // debuffIds is comma-separated and each entry goes through int.Parse, which
                    // throws on a blank or non-numeric entry, so "3," adds effect 3 and then fails
                    // on the empty second entry.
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

            // When the actor's clientId maps to an npc row with a nonzero hurtEffectId, that
            // effect plays at once and replaces both scheduled skill effects; sound and camera
            // shake are still scheduled.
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
                SEffectInfo ef1 = sSkillInfo.hurtContinueAnimation.effectInfo1;
                SEffectInfo ef2 = sSkillInfo.hurtContinueAnimation.effectInfo2;

                if (ef1 != null && ef1.resName != null && ef1.resName != "fx_buff_xuanyun")
                {
                    StateTimeEvent.TimeEvent EffectTimeEvent = new StateTimeEvent.TimeEvent();
                    EffectTimeEvent.triggerTime = sSkillInfo.hurtContinueAnimation.castEffectTime1;
                    // parm 1 or 2 tells PlayEffect which of the two effect slots to create when
                    // this event fires.
                    EffectTimeEvent.parm = 1;
                    EffectTimeEvent.eventHandler = PlayEffect;
                    timeEvent.AddEvents(EffectTimeEvent);
                }

                if (ef2 != null && ef2.resName != null && ef2.resName != "fx_buff_xuanyun")
                {
                    StateTimeEvent.TimeEvent EffectTimeEvent2 = new StateTimeEvent.TimeEvent();
                    EffectTimeEvent2.triggerTime = sSkillInfo.hurtContinueAnimation.castEffectTime2;
                    EffectTimeEvent2.parm = 2;
                    EffectTimeEvent2.eventHandler = PlayEffect;
                    timeEvent.AddEvents(EffectTimeEvent2);
                }
            }


            if (!string.IsNullOrEmpty(sSkillInfo.hurtContinueAnimation.soundName))
            {
                StateTimeEvent.TimeEvent soundTimeEvent = new StateTimeEvent.TimeEvent();
                soundTimeEvent.triggerTime = sSkillInfo.hurtContinueAnimation.startSoundTime;
                soundTimeEvent.parm = 0;
                soundTimeEvent.eventHandler = PlaySound;
                timeEvent.AddEvents(soundTimeEvent);
            }

            if (sSkillInfo.hurtContinueAnimation.cameraShakeTime > 0)
            {
                StateTimeEvent.TimeEvent cameraTimeEvent = new StateTimeEvent.TimeEvent();
                cameraTimeEvent.triggerTime = sSkillInfo.hurtContinueAnimation.cameraShakeStartTime;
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
            SSkillInfo sSkillInfo = SkillInfoManager.GetSKillInfo(skillId);
            if (parm == 1)
            {
                App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, sSkillInfo.hurtContinueAnimation.effectInfo1, mPlayerObject);
            }
            else if (parm == 2)
            {
                App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, sSkillInfo.hurtContinueAnimation.effectInfo2, mPlayerObject);
            }
        }

        public void CameraShake(int parm)
        {
            SSkillInfo sSkillInfo = SkillInfoManager.GetSKillInfo(skillId);

            // Shake types other than UP are scheduled but do nothing here; the offset is the main
            // camera's up axis times cameraShakeAmount.
            if (sSkillInfo.hurtContinueAnimation.cameraShakeType == SAnimationInfo.SCameraShakeType.UP)
            {
                Vector3 dir = App.game.sceneMgr.sceneCamera.MainCamera.gameObject.transform.up * sSkillInfo.hurtContinueAnimation.cameraShakeAmount;
                App.game.sceneMgr.sceneCamera.ShakeCamera(dir, sSkillInfo.hurtContinueAnimation.cameraShakeTime);
            }
        }

        public void PlaySound(int parm)
        {
            SSkillInfo sSkillInfo = SkillInfoManager.GetSKillInfo(skillId);
            mPlayerObject.PlaySound(sSkillInfo.hurtContinueAnimation.soundName);
        }

        /// <summary>
        /// Clears every event, so anything timed later than the hurt animation length never fires.
        /// Because StateTimeEvent.Update walks the list from the end and this event sits at index
        /// 0, events that cross zero in the same frame still fire before the clear.
        /// </summary>
        public void HurtFinish(int parm)
        {
            timeEvent.Clear();
        }
    }
}
