/*
 * Runs the channel phase of a player skill, driven by timed events. EnterState looks up the server
 * skill record and the client skill info, applies buffs and facing, and starts the animation. It
 * then queues callbacks on a fresh StateTimeEvent: finish, hit-box on and off, two effects, sound
 * and camera shake. Each callback gets back the parm it was queued with and looks the skill info
 * up again by skillId. LeaveState drops pending callbacks and undoes what entering set up. skillId
 * and skillServerId are set only in EnterState, so it must run before any callback or LeaveState.
 */
namespace Seed
{
    class PreAttackState : State
    {
        /// <summary>
        /// Client-side skill id taken from the server record's clientId; every SkillInfoManager
        /// lookup in this class uses it.
        /// </summary>
        int skillId;
        /// <summary>
        /// 服务器ID
        /// </summary>
        int skillServerId;

        /// <summary>
        /// Ids returned by CreateSkillEffect in PlayEffect; LeaveState passes both to
        /// DestroyEffect.
        /// </summary>
        int effectId1;
        int effectId2;

        public PreAttackState(long netId, StateMgr mgr, bool isAniLoop) :
            base(netId, 3, mgr)
        {
        }

        public override void ContinueState()
        {
        }

        public override void EnterState()
        {
            // A new event list on each entry, so callbacks queued by an earlier entry cannot fire
            // in this one.
            timeEvent = new StateTimeEvent();

            //设置技能编号
            skillServerId = playerObject.skillController.GetCurrentSkillServerId();
            s_role_skill_data_info.s_role_skill_data_info_data taleSkillData = s_role_skill_data_info.GetDataById(skillServerId);
            skillId = taleSkillData.clientId;

            string[] buffIdsString;
            if (!string.IsNullOrEmpty(taleSkillData.buffIds))
            {
                // buffIds is a comma-separated list; "12,15" calls AddSkillEffect(12) and then
                // AddSkillEffect(15). int.Parse throws on an empty or non-numeric entry, such as
                // the blank produced by "12,,15".
                buffIdsString = taleSkillData.buffIds.Split(',');
                for (int i = 0; i < buffIdsString.Length; i++)
                {
                    playerObject.AddSkillEffect(int.Parse(buffIdsString[i]));
                }
            }

            // A positive durationMP marks a held skill. isEndure stays true until LeaveState runs
            // with isReset for the local user.
            if (taleSkillData.durationMP > 0)
            {   //可以在持续释放技能时，承受攻击
                playerObject.actorData.isEndure = true;
            }

            SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
            // Turns the player only when the skill allows it and the joystick gives a direction; a
            // zero vector is skipped, so the player keeps its current facing.
            if (skillInfo.channelAnimation.isAllowRotation)
            {
                UnityEngine.Vector3 dir = JoyStickFrame.GetPlayerDir();
                if (dir != UnityEngine.Vector3.zero)
                {
                    UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation(dir);
                    playerObject.Rotation = rotation;
                }
            }

            // By default the finish callback fires when the animation clip ends; for a LOOP
            // animation the trigger time is replaced with stateLoopTime below.
            StateTimeEvent.TimeEvent defaultAniPlayEvent = new StateTimeEvent.TimeEvent();
            defaultAniPlayEvent.triggerTime = aniController.GetAniTimeLength(tag);
            defaultAniPlayEvent.parm = 0;
            defaultAniPlayEvent.eventHandler = PreAttackFinish;
            timeEvent.AddEvents(defaultAniPlayEvent);

            bool aniLoop = false;

            //设置动画事件频率
            if (skillInfo.channelAnimation.type == SAnimationInfo.SAnimationType.LOOP)
            {
                aniLoop = true;
                defaultAniPlayEvent.triggerTime = stateLoopTime;
            }

            //播放动画
            aniController.CrossfadeAnimation(tag, 0, aniLoop);

            SBoxCollisionInfo box = skillInfo.channelAnimation.boxCollisionInfo;
            if (box != null)
            {
                float startTime = 0;
                float lengthTime = 0;
                // The box lists are read in parallel by index i. boxSizeList sets the count, so
                // the start-time and length-time lists need at least as many entries. parm carries
                // i to PlayBoxCollision and PlayBoxCollisionFinsh.
                for (int i = 0; i < box.boxSizeList.Count; i++)
                {
                    startTime = box.startTimeList[i];
                    lengthTime = box.lengthTimeList[i];
                    StateTimeEvent.TimeEvent boxPlayEvent = new StateTimeEvent.TimeEvent();
                    boxPlayEvent.triggerTime = startTime;
                    boxPlayEvent.parm = i;
                    boxPlayEvent.eventHandler = PlayBoxCollision;
                    timeEvent.AddEvents(boxPlayEvent);

                    // A zero length queues no switch-off, so that box stays a trigger until
                    // LeaveState turns it off.
                    if (lengthTime != 0)
                    {
                        StateTimeEvent.TimeEvent boxPlayEventFinish = new StateTimeEvent.TimeEvent();
                        // For example, start 0.2 and length 0.3 switch the box off at 0.5.
                        boxPlayEventFinish.triggerTime = startTime + lengthTime;
                        boxPlayEventFinish.parm = i;
                        boxPlayEventFinish.eventHandler = PlayBoxCollisionFinsh;
                        timeEvent.AddEvents(boxPlayEventFinish);
                    }
                }
            }

            SEffectInfo effectInfo1 = skillInfo.channelAnimation.effectInfo1;
            SEffectInfo effectInfo2 = skillInfo.channelAnimation.effectInfo2;

            if (effectInfo1 != null)
            {
                StateTimeEvent.TimeEvent effectPlayEvent1 = new StateTimeEvent.TimeEvent();
                effectPlayEvent1.triggerTime = skillInfo.channelAnimation.castEffectTime1;
                // parm 1 or 2 tells PlayEffect which effect info to use and which id field to
                // fill.
                effectPlayEvent1.parm = 1;
                effectPlayEvent1.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectPlayEvent1);
            }

            if (effectInfo2 != null)
            {
                StateTimeEvent.TimeEvent effectPlayEvent2 = new StateTimeEvent.TimeEvent();
                effectPlayEvent2.triggerTime = skillInfo.channelAnimation.castEffectTime2;
                effectPlayEvent2.parm = 2;
                effectPlayEvent2.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectPlayEvent2);
            }

            if (!string.IsNullOrEmpty(skillInfo.channelAnimation.soundName))
            {
                StateTimeEvent.TimeEvent soundPlayEvent = new StateTimeEvent.TimeEvent();
                soundPlayEvent.triggerTime = skillInfo.channelAnimation.startSoundTime;
                soundPlayEvent.parm = 0;
                soundPlayEvent.eventHandler = PlaySound;
                timeEvent.AddEvents(soundPlayEvent);
            }

            // Whole-animation stiffness is a flag that LeaveState clears; otherwise stiffTime
            // limits it.
            if (skillInfo.channelAnimation.isStiffAllAni)
            {
                playerObject.SetSelfStiff(true);
            }
            else
            {
                playerObject.SetSelfStiff(skillInfo.channelAnimation.stiffTime);
            }          

            if (skillInfo.channelAnimation.cameraShakeTime > 0)
            {
                StateTimeEvent.TimeEvent cameraShakePlayEvent = new StateTimeEvent.TimeEvent();
                cameraShakePlayEvent.triggerTime = skillInfo.channelAnimation.cameraShakeStartTime;
                cameraShakePlayEvent.parm = 0;
                cameraShakePlayEvent.eventHandler = CameraShake;
                timeEvent.AddEvents(cameraShakePlayEvent);
            }
        }

        public override void LeaveState(bool isReset = true)
        {
            // Pending callbacks are cleared first, so none can fire after the state is left.
            timeEvent.Clear();
            playerObject.actorData.AttackRotation = UnityEngine.Vector3.zero;
            SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
            SBoxCollisionInfo box = skillInfo.channelAnimation.boxCollisionInfo;
            if (box != null)
            {
                // Every box is switched off here, including those whose timed switch-off has not
                // fired yet. The null check covers a box whose collider was never created because
                // its start time was never reached.
                for (int i = 0; i < box.boxSizeList.Count; i++)
                {
                    UnityEngine.GameObject hookObject = playerObject.model.GetHookTransform(box.parentNameList[i]).gameObject;
                    UnityEngine.BoxCollider boxCollider = hookObject.GetComponent<UnityEngine.BoxCollider>();
                    if (boxCollider != null)
                    {
                        boxCollider.isTrigger = false;
                    }
                }
            }

            App.game.sceneMgr.effectManager.DestroyEffect(effectId1);
            App.game.sceneMgr.effectManager.DestroyEffect(effectId2);

            if (skillInfo.channelAnimation.isStiffAllAni)
            {
                playerObject.SetSelfStiff(false);
            }

            // With isReset false, the hold release and ResetSkillControl are skipped; the attack
            // target and the sound are cleared in both cases.
            if (isReset)
            {
                // Only the local user's client sends the hold-release message and clears isEndure.
                if (App.game.localUserData.IsLocalUser(playerObject.actorData.serverId))
                {   //持续释放技能的处理
                    s_role_skill_data_info.s_role_skill_data_info_data taleSkillData = s_role_skill_data_info.GetDataById(skillServerId);
                    if (taleSkillData.durationMP > 0)
                    {
                        playerObject.actorData.isEndure = false;
                        MsgPlayer.SendSkillReleaseHold(false);
                    }
                }
                playerObject.skillController.ResetSkillControl();
            }
            aniController.SetAttackTarget(null);
            playerObject.StopSound();
        }

        /// <summary>
        /// Queued at start plus length for box parm; it turns that box back into a plain collider.
        /// </summary>
        public void PlayBoxCollisionFinsh(int parm)
        {
            SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
            SBoxCollisionInfo box = skillInfo.channelAnimation.boxCollisionInfo;
            if (box != null)
            {
                UnityEngine.GameObject hookObject = playerObject.model.GetHookTransform(box.parentNameList[parm]).gameObject;
                UnityEngine.BoxCollider boxCollider = hookObject.GetComponent<UnityEngine.BoxCollider>();
                if (boxCollider != null)
                {
                    boxCollider.isTrigger = false;
                }
            }
        }

        /// <summary>
        /// Arms box parm as a trigger hit volume on its hook node. Both the BoxCollider and the
        /// CollisionInfo are added on first use and reused afterwards.
        /// </summary>
        public void PlayBoxCollision(int parm)
        {
            SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
            SBoxCollisionInfo box = skillInfo.channelAnimation.boxCollisionInfo;
            string nodeName = box.parentNameList[parm];
            UnityEngine.Vector3 parentPos = box.parentPosList[parm];
            UnityEngine.Vector3 boxPosition = box.localPosList[parm];
            UnityEngine.Vector3 boxSize = box.boxSizeList[parm];
            UnityEngine.GameObject hookObject = playerObject.model.GetHookTransform(nodeName).gameObject;
            UnityEngine.BoxCollider boxCollider = hookObject.GetComponent<UnityEngine.BoxCollider>();
            if (boxCollider == null)
            {
                boxCollider = hookObject.AddComponent<UnityEngine.BoxCollider>();
            }
            boxCollider.isTrigger = true;
            boxCollider.center = boxPosition;
            boxCollider.size = boxSize;
            // Sets the hook node's world position to the stored parent position before the box
            // starts hitting.
            boxCollider.transform.position = parentPos;          

            CollisionInfo hurt = hookObject.GetComponent<CollisionInfo>();
            if (hurt == null)
            {
                hurt = hookObject.AddComponent<CollisionInfo>();
                // The Weapon layer is set only when CollisionInfo is first added; later
                // activations keep the node's existing layer.
                hookObject.layer = UnityEngine.LayerMask.NameToLayer("Weapon");
            }
            // These values are copied from the entry at index parm, so one hook can serve a
            // different box each activation.
            hurt.skillId = skillId;
            hurt.skillServerId = skillServerId;
            hurt.owner = playerObject;
            hurt.attackCount = box.attackCountList[parm];
            hurt.attackTimeStep = box.attackStepTimeList[parm];
            hurt.isStatic = box.isStaticList[parm];

            hurt.isUseLastHurt = box.isUseLastHurt;
            // Run time, last-hurt flag and both hit lists are reset, so each activation counts its
            // hits from zero.
            hurt.currentRunTime = 0;
            hurt.isLastHurt = false;
            hurt.SetLastSkillId(box.lastHurtSkillId);
            hurt.ClearnhurtCountList();
            hurt.ClearnLastFixedTimeList();
        }

        public void PlayEffect(int parm)
        {
            SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
            // The target may be null; it is passed on to CreateSkillEffect unchanged.
            UnityEngine.GameObject target = aniController.GetAttackTarget();
            if (parm == 1)
            {
                effectId1 = App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, skillInfo.channelAnimation.effectInfo1, playerObject, target);
            }
            else if (parm == 2)
            {
                effectId2 = App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, skillInfo.channelAnimation.effectInfo2, playerObject, target);
            }
        }

        public void PlaySound(int parm)
        {
            SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
            playerObject.PlaySound(skillInfo.channelAnimation.soundName);
        }

        public void CameraShake(int parm)
        {
            SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
            // Only the UP shake type is handled; other types queue the callback but do nothing
            // when it fires.
            if (skillInfo.channelAnimation.cameraShakeType == SAnimationInfo.SCameraShakeType.UP)
            {
                // The offset is the camera's up vector scaled by the amount; an amount of 0.5
                // gives half a unit along camera up.
                UnityEngine.Vector3 forward = App.game.sceneMgr.sceneCamera.MainCamera.gameObject.transform.up * skillInfo.channelAnimation.cameraShakeAmount;
                App.game.sceneMgr.sceneCamera.ShakeCamera(forward, skillInfo.channelAnimation.cameraShakeTime);
            }
        }

        public void PreAttackFinish(int parm)
        {
            // Reports the server id and the client skill id as a string; with no handler attached,
            // the channel ends without notifying anyone.
            if (finishHandler != null)
                finishHandler(serverId, skillId.ToString());
        }
    }
}
