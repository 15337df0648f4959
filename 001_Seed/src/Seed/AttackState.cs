/*
 * Runs one character's skill cast as the attack state. It works in four parts. EnterState (and
 * ContinueState, for a follow-up cast) reads the skill's server record and its client SSkillInfo,
 * applies buffs, turns the character, starts the cast animation and registers timed callbacks on
 * timeEvent. Those callbacks are the finish check, hit-box on/off, up to four effects, two sounds
 * and a camera shake. DoUpdate runs each frame and handles the continuous parts: smooth turning,
 * moving during the attack with throttled position messages, repeated effects and sounds, the
 * endure window and the fixed-length countdown. LeaveState undoes what the entry set up, and
 * ContinueState calls it first so the new skill starts from a clean state.
 */
using System;
using UnityEngine;

namespace Seed
{
    class AttackState : State
    {
        private bool isSlowRotation;//是否需要平滑旋转
        /// <summary>
        /// Slerp rate per second for the smooth turn in DoUpdate; the interpolation factor each
        /// frame is this value times Time.deltaTime.
        /// </summary>
        private float slowRotatinSpeed;
        private bool isFixedAni;       //是否固定时间
        /// <summary>
        /// Seconds left before DoUpdate ends a FIXED or LOOP cast by calling finishHandler; counted
        /// down only while isFixedAni is true.
        /// </summary>
        private float fixedTime;
        /// <summary>
        /// Client-side skill id used for every SkillInfoManager.GetSKillInfo lookup in this class;
        /// EnterState takes it from the server record's clientId, ContinueState from the skill
        /// controller.
        /// </summary>
        private int skillId;
        /// <summary>
        /// Server-side skill id used to read s_role_skill_data_info (buff list, durationMP) and
        /// passed to effects and hit boxes.
        /// </summary>
        private int skillServerId;

        /// <summary>
        /// Handles returned by CreateSkillEffect for the single-shot effect in each slot;
        /// LeaveState passes each one to DestroyEffect when that slot's isBreakDestory flag is set.
        /// </summary>
        private int effectId1;//特效ID1
        private int effectId2;//特效ID2
        private int effectId3;//特效ID3
        private int effectId4;//特效ID4
        /// <summary>
        /// Set by PlayEffect(1) when slot 1 is a repeating effect; DoUpdate then emits effectInfo1
        /// every multiEffectCastTime until multiEffectCount reaches zero.
        /// </summary>
        private bool isMultiEffect;//是否是多个特效
        private int multiEffectCount;//特效个数
        /// <summary>
        /// PlayEffect computes this as total time divided by count; for example effect1Time 1.5
        /// with effect1Count 3 gives 0.5 seconds between emissions.
        /// </summary>
        private float multiEffectCastTime;//特效释放间隔
        private float currentMultiEffectTime = 0f;
        /// <summary>
        /// Slots 2 to 4 repeat the slot 1 scheme with their own flag, remaining count and interval.
        /// </summary>
        private bool isMultiEffect2;
        private int multiEffect2Count;
        private float multiEffect2CastTime;
        private float currentMultiEffect2Time = 0f;
        private bool isMultiEffect3;
        private int multiEffect3Count;
        private float multiEffect3CastTime;
        private float currentMultiEffect3Time = 0f;
        private bool isMultiEffect4;
        private int multiEffect4Count;
        private float multiEffect4CastTime;
        private float currentMultiEffect4Time = 0f;
        /// <summary>
        /// Target rotation for the local player's smooth turn. It is only replaced when the
        /// joystick gives a non-zero direction, so with the stick released the character keeps
        /// turning toward the last direction pushed.
        /// </summary>
        private Quaternion slowRotationQuat;
        /// <summary>
        /// Minimum interval between SendRepairPosition messages while the local player turns
        /// smoothly; a message goes out once the accumulated time exceeds 0.1 seconds.
        /// </summary>
        private float repairSendTime = 0.1f;
        private float repairCurrentTime = 0f;
        /// <summary>
        /// Throttle shared by the move-while-attacking and repair-position branches of DoUpdate,
        /// with attackMoveCurrentTime as the accumulator.
        /// </summary>
        private float attackMoveSendTime = 0.1f;
        private float attackMoveCurrentTime = 0f;
        private float effectSendTime = 0.1f;
        /// <summary>
        /// Per-slot accumulators for the repeating effects; DoUpdate counts them up to the slot's
        /// interval and resets them to zero on each emission.
        /// </summary>
        private float effectCurrentTime = 0f;
        private float effect2CurrentTime = 0f;
        private float effect3CurrentTime = 0f;
        private float effect4CurrentTime = 0f;
        /// <summary>
        /// Whether LeaveState destroys the slot's single-shot effect; each flag is overwritten only
        /// when its slot is scheduled, so an absent slot keeps the earlier value.
        /// </summary>
        private bool isBreakDestory1 = true;
        private bool isBreakDestory2 = true;
        private bool isBreakDestory3 = true;
        private bool isBreakDestory4 = true;
        /// <summary>
        /// Set by PlaySound when the first sound is marked looping; DoUpdate then replays soundName
        /// every soundIntervalTime seconds. Scheduling a sound resets it to false.
        /// </summary>
        private bool isSoundloop = false;
        private float soundIntervalTime;
        private float curSoundIntervalTime;
        private bool isSoundloop2 = false;
        private float soundIntervalTime2;
        private float curSoundIntervalTime2;
        /// <summary>
        /// Delay before the endure flag turns on, counted down each frame in DoUpdate.
        /// </summary>
        private float startEndureTime;
        /// <summary>
        /// Seconds until DoUpdate turns endure off again. It is counted down from the start of the
        /// cast in parallel with startEndureTime, not from the moment endure starts.
        /// </summary>
        public float endureTime;
        /// <summary>
        /// True while DoUpdate owns the endure window; LeaveState clears isEndure only if this is
        /// still set.
        /// </summary>
        public bool isDealEndure;

        /// <summary>
        /// Registers the state under StateId.attack with its manager; the skill ids stay zero until
        /// EnterState or ContinueState reads the current skill.
        /// </summary>
        public AttackState(long netId, StateMgr mgr, bool aniLoop) 
            : base(netId, StateId.attack,mgr)
        {
            isFixedAni = false;
            fixedTime = 0f;
            skillId = 0;
            skillServerId = 0;
        }

        /// <summary>
        /// Restarts the attack state for the skill the controller now reports, without going
        /// through EnterState. It sets up the same events, animation, stiffness and endure window,
        /// on the existing timeEvent instance.
        /// </summary>
        public override void ContinueState()
        {
            // Runs while skillId still holds the previous skill, so the teardown clears that
            // skill's events, hit boxes and effects. False keeps the skill controller from being
            // reset, because the cast continues.
            LeaveState(false);

            skillId = playerObject.skillController.GetCurrentSkillId();
            skillServerId = playerObject.skillController.GetCurrentSkillServerId();
            s_role_skill_data_info.s_role_skill_data_info_data skillInfo = s_role_skill_data_info.GetDataById(skillServerId);
            // buffIds is a comma-separated list such as "101,102", giving AddSkillEffect(101) and
            // then AddSkillEffect(102); an empty entry, as in "101,,102", makes int.Parse throw.
            if (!string.IsNullOrEmpty(skillInfo.buffIds))
            {
                string[] buffIdArray = skillInfo.buffIds.Split(',');

                for (int i = 0; i < buffIdArray.Length; ++i)
                {
                    playerObject.AddSkillEffect(int.Parse(buffIdArray[i]));
                }
            }
            // A positive durationMP marks the actor as enduring for the skill; for the local user
            // LeaveState clears it and sends SendSkillReleaseHold(false).
            if (skillInfo.durationMP > 0)
            {
                playerObject.actorData.isEndure = true;
            }

            // An instant turn at cast start, taken from the joystick only for the local user; for
            // other actors direction stays zero and the rotation is left alone.
            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            if (s_skill_info.castAnimation.isAllowRotation)
            {
                Vector3 direction = Vector3.zero;
                if (App.game.localUserData.IsLocalUser(playerObject.actorData.serverId))
                {
                    direction = JoyStickFrame.GetPlayerDir();
                }

                if (direction != Vector3.zero)
                {
                    Quaternion quat = Quaternion.LookRotation(direction);
                    playerObject.Rotation = quat;
                }
            }

            // The skill-level flag turns on continuous smooth turning in DoUpdate, as opposed to
            // the one-off snap above.
            if (s_skill_info.isAllowRotation)
            {
                isSlowRotation = true;
                slowRotatinSpeed = s_skill_info.rotationSpeed;
            }

            // By default the cast ends when the clip's length has elapsed; AttackFinish ignores
            // the event while a fixed-length cast is active.
            StateTimeEvent.TimeEvent stateEvent = new StateTimeEvent.TimeEvent();
            stateEvent.triggerTime = aniController.GetAniTimeLength(tag);
            stateEvent.parm = 0;
            stateEvent.eventHandler = AttackFinish;
            timeEvent.AddEvents(stateEvent);

            // For LOOP casts the clip plays looped, and this event object's trigger time is
            // replaced with stateLoopTime instead of the clip length.
            bool isAniLoop = false;
            if (s_skill_info.castAnimation.type == SAnimationInfo.SAnimationType.LOOP)
            {
                isAniLoop = true;
                stateEvent.triggerTime = stateLoopTime;
            }

            // For FIXED and LOOP casts the state ends only through the fixedTime countdown in
            // DoUpdate, not at the clip length.
            if (s_skill_info.castAnimation.type == SAnimationInfo.SAnimationType.FIXED ||
                s_skill_info.castAnimation.type == SAnimationInfo.SAnimationType.LOOP)
            {
                isFixedAni = true;
                fixedTime = s_skill_info.castAnimation.fixedTime;
            }

            // Faces away from the stick direction. With the stick idle the normalized vector is
            // zero, the negation stays zero, and no turn happens.
            if (s_skill_info.castAnimation.isReverse)
            {
                Vector3 direction = JoyStickFrame.GetPlayerDir();
                direction = -direction.normalized;

                if (direction != Vector3.zero)
                {
                    Quaternion quat = Quaternion.LookRotation(direction);
                    playerObject.Rotation = quat;
                }
            }

            // Starts the cast clip with no blend time, looping only for LOOP casts.
            aniController.CrossfadeAnimation(tag, 0f, isAniLoop, true, true);
            // Each hit box i gets an "on" event at startTimeList[i] and, if lengthTimeList[i] is
            // non-zero, an "off" event at start plus length. For example, start 0.2 and length 0.3
            // turn it on at 0.2 and off at 0.5. A zero length leaves it on until LeaveState. The
            // loop runs to boxSizeList.Count, so the other lists need at least that many entries.
            SBoxCollisionInfo colliosnInfo = s_skill_info.castAnimation.boxCollisionInfo;
            if (colliosnInfo != null)
            {
                float start = 0f;
                float end = 0f;

                for (int i = 0; i < colliosnInfo.boxSizeList.Count; ++i)
                {
                    start = colliosnInfo.startTimeList[i];
                    end = colliosnInfo.lengthTimeList[i];
                    StateTimeEvent.TimeEvent event1 = new StateTimeEvent.TimeEvent();
                    event1.triggerTime = start;
                    event1.parm = i;
                    event1.eventHandler = PlayBoxCollision;
                    timeEvent.AddEvents(event1);
                    if (end != 0)
                    {
                        StateTimeEvent.TimeEvent event2 = new StateTimeEvent.TimeEvent();
                        event2.triggerTime = start + end;
                        event2.parm = i;
                        event2.eventHandler = PlayBoxCollisionFinsh;
                        timeEvent.AddEvents(event2);
                    }
                }
            }

            // Up to four effect slots are scheduled independently at their castEffectTime. The
            // parm value 1 to 4 tells PlayEffect which slot fired, and a null slot is skipped.
            SEffectInfo effectInfo1 = s_skill_info.castAnimation.effectInfo1;
            SEffectInfo effectInfo2 = s_skill_info.castAnimation.effectInfo2;
            SEffectInfo effectInfo3 = s_skill_info.castAnimation.effectInfo3;
            SEffectInfo effectInfo4 = s_skill_info.castAnimation.effectInfo4;
            if (effectInfo1 != null)
            {
                StateTimeEvent.TimeEvent effectEvent1 = new StateTimeEvent.TimeEvent();
                effectEvent1.triggerTime = s_skill_info.castAnimation.castEffectTime1;
                effectEvent1.parm = 1;
                effectEvent1.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectEvent1);
                isBreakDestory1 = effectInfo1.isBreakDestory;
            }
            if (effectInfo2 != null)
            {
                StateTimeEvent.TimeEvent effectEvent2 = new StateTimeEvent.TimeEvent();
                effectEvent2.triggerTime = s_skill_info.castAnimation.castEffectTime2;
                effectEvent2.parm = 2;
                effectEvent2.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectEvent2);
                isBreakDestory2 = effectInfo2.isBreakDestory;
            }
            if (effectInfo3 != null)
            {
                StateTimeEvent.TimeEvent effectEvent3 = new StateTimeEvent.TimeEvent();
                effectEvent3.triggerTime = s_skill_info.castAnimation.castEffectTime3;
                effectEvent3.parm = 3;
                effectEvent3.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectEvent3);
                isBreakDestory3 = effectInfo3.isBreakDestory;
            }
            if (effectInfo4 != null)
            {
                StateTimeEvent.TimeEvent effectEvent4 = new StateTimeEvent.TimeEvent();
                effectEvent4.triggerTime = s_skill_info.castAnimation.castEffectTime4;
                effectEvent4.parm = 4;
                effectEvent4.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectEvent4);
                isBreakDestory4 = effectInfo4.isBreakDestory;
            }

            //开始播放音效
            if (!string.IsNullOrEmpty(s_skill_info.castAnimation.soundName))
            {
                // The first sound starts at startSoundTime; PlaySound decides whether it then
                // loops.
                StateTimeEvent.TimeEvent soundEvent1 = new StateTimeEvent.TimeEvent();
                soundEvent1.triggerTime = s_skill_info.castAnimation.startSoundTime;
                soundEvent1.parm = 1;
                soundEvent1.eventHandler = PlaySound;
                timeEvent.AddEvents(soundEvent1);
                isSoundloop = false;
            }

            // The second sound follows the same pattern with its own timing and loop flag.
            if (!string.IsNullOrEmpty(s_skill_info.castAnimation.soundName2))
            {
                StateTimeEvent.TimeEvent soundEvent1 = new StateTimeEvent.TimeEvent();
                soundEvent1.triggerTime = s_skill_info.castAnimation.startSoundTime2;
                soundEvent1.parm = 2;
                soundEvent1.eventHandler = PlaySound;
                timeEvent.AddEvents(soundEvent1);
                isSoundloop2 = false;
            }

            // Either locks the actor for the whole animation, undone in LeaveState, or for
            // stiffTime only.
            if (s_skill_info.castAnimation.isStiffAllAni)
            {
                playerObject.SetSelfStiff(true);
            }
            else
            {
                playerObject.SetSelfStiff(s_skill_info.castAnimation.stiffTime);
            }

            // When the skill has no move collision, the animation controller's move collision is
            // turned off here and turned back on in LeaveState. If the skill also repairs
            // position, the actor first snaps to the stick direction.
            if (!s_skill_info.castAnimation.isMoveCollision)
            {
                if (s_skill_info.castAnimation.isRepairPos)
                {
                    Vector3 direction = JoyStickFrame.GetPlayerDir();
                    if (direction != Vector3.zero)
                    {
                        Quaternion quat = Quaternion.LookRotation(direction);
                        playerObject.Rotation = quat;
                    }
                }

                playerObject.aniController.SetMoveCollision(false);
            }

            // A shake is scheduled only when it has a positive duration; CameraShake reads the
            // rest of the settings when it fires.
            if (s_skill_info.castAnimation.cameraShakeTime > 0f)
            {
                StateTimeEvent.TimeEvent event1 = new StateTimeEvent.TimeEvent();
                event1.triggerTime = s_skill_info.castAnimation.cameraShakeStartTime;
                event1.parm = 0;
                event1.eventHandler = CameraShake;
                timeEvent.AddEvents(event1);
            }

            // A positive endureTime clears isEndure at once, which overrides the durationMP
            // setting above. DoUpdate then sets it after startEndureTime and clears it after
            // endureTime. For example, 0.2 and 1.0 give endure from about 0.2 to about 1.0 seconds
            // into the cast.
            endureTime = s_skill_info.castAnimation.endureTime;
            if (endureTime > 0f)
            {
                playerObject.actorData.isEndure = false;
                startEndureTime = s_skill_info.castAnimation.startEndureTime;
                isDealEndure = true;
            }
            else
            {
                isDealEndure = false;
            }
        }

        /// <summary>
        /// Runs each frame of the attack state. Every timer here advances by Time.deltaTime, so the
        /// intervals are in seconds.
        /// </summary>
        public override void DoUpdate()
        {
            if (isSlowRotation)
            {
                // Only the local player steers from the joystick and reports its facing; other
                // actors follow the rotation stored in their actor data.
                if (serverId == App.game.localUserData.UserID)
                {
                    Vector3 direction = Vector3.zero;
                    direction = JoyStickFrame.GetPlayerDir();

                    if (direction != Vector3.zero)
                    {
                        slowRotationQuat = Quaternion.LookRotation(direction);

                        // The send timer only advances on frames with stick input, so a held stick
                        // sends SendRepairPosition about every 0.1 seconds.
                        repairCurrentTime += Time.deltaTime;
                        if (repairCurrentTime > repairSendTime)
                        {
                            repairCurrentTime = 0f;
                            MsgPlayer.SendRepairPosition(playerObject.actorData.serverId, playerObject.Position, slowRotationQuat, true);
                        }
                    }
                    // Slerp closes a fraction of the remaining angle each frame. With a speed of
                    // 10 and a frame time of 0.016, t is 0.16; once speed times deltaTime reaches
                    // 1, the turn completes in one frame.
                    if (!playerObject.Rotation.Equals(slowRotationQuat))
                    {
                        playerObject.Rotation = Quaternion.Slerp(playerObject.Rotation, slowRotationQuat, slowRotatinSpeed * Time.deltaTime);
                    }
                }
                else
                {
                    // Identity is treated as "no move rotation received", so the remote actor
                    // keeps its current facing.
                    if (playerObject.actorData.moveRoat != Quaternion.identity)
                    {
                        if (!playerObject.Rotation.Equals(playerObject.actorData.moveRoat))
                        {
                            playerObject.Rotation = Quaternion.Slerp(playerObject.Rotation, playerObject.actorData.moveRoat, slowRotatinSpeed * Time.deltaTime);
                        }
                    }
                }
            }

            // The lookup is null-checked only for the movement branch; the effect and sound
            // branches below use s_skill_info without a check.
            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            if (s_skill_info != null && s_skill_info.castAnimation != null)
            {
                // A moving cast drives the local actor along the normalized stick direction at
                // moveSpeed and reports its position at most about every 0.1 seconds.
                if (s_skill_info.castAnimation.isMove && App.game.localUserData.IsLocalUser(playerObject.actorData.serverId))
                {
                    Vector3 direction = JoyStickFrame.GetPlayerDir();

                    direction = direction.normalized;

                    playerObject.chaController.SimpleMove(direction * s_skill_info.castAnimation.moveSpeed);
                    attackMoveCurrentTime += Time.deltaTime;
                    if (attackMoveCurrentTime > attackMoveSendTime)
                    {
                        attackMoveCurrentTime = 0f;
                        MsgPlayer.SendAttackMove(playerObject.actorData.serverId, playerObject.Position);
                    }
                }
                else if (s_skill_info.castAnimation.isRepairPos && App.game.localUserData.IsLocalUser(playerObject.actorData.serverId))
                {
                    // Without movement, a repair-position cast still reports the local actor's
                    // position and rotation on the same throttle.
                    attackMoveCurrentTime += Time.deltaTime;
                    if (attackMoveCurrentTime > attackMoveSendTime)
                    {
                        attackMoveCurrentTime = 0f;
                        MsgPlayer.SendRepairPosition(playerObject.actorData.serverId, playerObject.Position, playerObject.Rotation, true);
                    }
                }
            }

            // Emits the slot 1 effect each time the accumulator passes the interval, decrementing
            // the count until it reaches zero. With an interval of 0.5 and a count of 3, emissions
            // come at about 0.5, 1.0 and 1.5 seconds after PlayEffect(1). The returned ids are not
            // stored, so LeaveState does not destroy these effects.
            if (isMultiEffect && multiEffectCount > 0)
            {
                if (effectCurrentTime < multiEffectCastTime)
                {
                    effectCurrentTime += Time.deltaTime;
                }
                else
                {
                    effectCurrentTime = 0f;
                    multiEffectCount--;
                    GameObject attackTarget = aniController.GetAttackTarget();

                    App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, s_skill_info.castAnimation.effectInfo1, playerObject, attackTarget, false);
                }
            }

            // Slot 2 repeats the slot 1 logic with its own timer and count.
            if (isMultiEffect2 && multiEffect2Count > 0)
            {
                if (effect2CurrentTime < multiEffect2CastTime)
                {
                    effect2CurrentTime += Time.deltaTime;
                }
                else
                {
                    effect2CurrentTime = 0f;
                    multiEffect2Count--;
                    GameObject attackTarget = aniController.GetAttackTarget();

                    App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, s_skill_info.castAnimation.effectInfo2, playerObject, attackTarget, false);
                }
            }

            // Slot 3 repeats the same scheme.
            if (isMultiEffect3 && multiEffect3Count > 0)
            {
                if (effect3CurrentTime < multiEffect3CastTime)
                {
                    effect3CurrentTime += Time.deltaTime;
                }
                else
                {
                    effect3CurrentTime = 0f;
                    multiEffect3Count--;
                    GameObject attackTarget = aniController.GetAttackTarget();

                    App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, s_skill_info.castAnimation.effectInfo3, playerObject, attackTarget, false);
                }
            }

            // Slot 4 repeats the same scheme.
            if (isMultiEffect4 && multiEffect4Count > 0)
            {
                if (effect4CurrentTime < multiEffect4CastTime)
                {
                    effect4CurrentTime += Time.deltaTime;
                }
                else
                {
                    effect4CurrentTime = 0f;
                    multiEffect4Count--;
                    GameObject attackTarget = aniController.GetAttackTarget();

                    App.game.sceneMgr.effectManager.CreateSkillEffect(skillId, skillServerId, s_skill_info.castAnimation.effectInfo4, playerObject, attackTarget, false);
                }
            }

           

            // Replays the looping first sound each time the interval elapses; the sound keeps
            // repeating until LeaveState stops sounds or ContinueState reschedules it.
            if (isSoundloop)
            {
                if (curSoundIntervalTime < soundIntervalTime)
                {
                    curSoundIntervalTime += Time.deltaTime;
                }
                else
                {
                    curSoundIntervalTime = 0f;
                    playerObject.PlaySound(s_skill_info.castAnimation.soundName);
                }
            }

            // The second looping sound works the same way with its own interval.
            if (isSoundloop2)
            {
                if (curSoundIntervalTime2 < soundIntervalTime2)
                {
                    curSoundIntervalTime2 += Time.deltaTime;
                }
                else
                {
                    curSoundIntervalTime2 = 0f;
                    playerObject.PlaySound(s_skill_info.castAnimation.soundName2);
                }
            }

            // Both countdowns run on the same frames. Endure switches on after the start delay and
            // off when endureTime runs out, and then DoUpdate stops managing it.
            if (isDealEndure)
            {
                startEndureTime = startEndureTime - Time.deltaTime;

                if (startEndureTime < 0f)
                {
                    playerObject.actorData.isEndure = true;
                }

                endureTime = endureTime - Time.deltaTime;

                if (endureTime < 0f)
                {
                    playerObject.actorData.isEndure = false;
                    isDealEndure = false;
                }
            }

            // Fixed-length casts end here. An empty string is passed as the second argument, while
            // AttackFinish passes the skill id.
            if (isFixedAni)
            {
                fixedTime -= Time.deltaTime;

                if (fixedTime <= 0f)
                {
                    isFixedAni = false;
                    finishHandler(serverId, string.Empty);
                }
            }
        }

        /// <summary>
        /// Sets up a fresh cast: it creates a new event timeline, resolves the skill ids, applies
        /// buffs and turning, starts the animation and schedules every timed callback that
        /// ContinueState also schedules.
        /// </summary>
        public override void EnterState()
        {
            // A new StateTimeEvent drops any events left over from an earlier cast.
            timeEvent = new StateTimeEvent();
            skillServerId = playerObject.skillController.GetCurrentSkillServerId();
            s_role_skill_data_info.s_role_skill_data_info_data skillInfo = s_role_skill_data_info.GetDataById(skillServerId);
            // The client skill id comes from the server record here, so skillId and skillServerId
            // always refer to the same skill on entry.
            skillId = skillInfo.clientId;
            if (!string.IsNullOrEmpty(skillInfo.buffIds))
            {
                string[] buffIdArray = skillInfo.buffIds.Split(',');

                for (int i = 0; i < buffIdArray.Length; ++i)
                {
                    playerObject.AddSkillEffect(int.Parse(buffIdArray[i]));
                }
            }

            if (skillInfo.durationMP > 0)
            {
                playerObject.actorData.isEndure = true;
            }

            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            if (s_skill_info.castAnimation.isAllowRotation)
            {
                Vector3 direction = Vector3.zero;
                if (App.game.localUserData.IsLocalUser(playerObject.actorData.serverId))
                {
                    direction = JoyStickFrame.GetPlayerDir();
                }

                if (direction != Vector3.zero)
                {
                    Quaternion quat = Quaternion.LookRotation(direction);
                    playerObject.Rotation = quat;
                }
            }

            if (s_skill_info.isAllowRotation)
            {
                isSlowRotation = true;
                slowRotatinSpeed = s_skill_info.rotationSpeed;
            }

            if (s_skill_info.castAnimation.isReverse)
            {
                Vector3 direction = JoyStickFrame.GetPlayerDir();
                direction = -direction.normalized;

                if (direction != Vector3.zero)
                {
                    Quaternion quat = Quaternion.LookRotation(direction);
                    playerObject.Rotation = quat;
                }
            }

            StateTimeEvent.TimeEvent stateEvent = new StateTimeEvent.TimeEvent();
            stateEvent.triggerTime = aniController.GetAniTimeLength(tag);
            stateEvent.parm = 0;
            stateEvent.eventHandler = AttackFinish;
            timeEvent.AddEvents(stateEvent);

            bool isAniLoop = false;
            if (s_skill_info.castAnimation.type == SAnimationInfo.SAnimationType.LOOP)
            {
                isAniLoop = true;
                stateEvent.triggerTime = stateLoopTime;
            }

            if (s_skill_info.castAnimation.type == SAnimationInfo.SAnimationType.FIXED ||
                s_skill_info.castAnimation.type == SAnimationInfo.SAnimationType.LOOP)
            {
                isFixedAni = true;
                fixedTime = s_skill_info.castAnimation.fixedTime;
            }

            aniController.CrossfadeAnimation(tag, 0f, isAniLoop, true, true);


            SBoxCollisionInfo colliosnInfo = s_skill_info.castAnimation.boxCollisionInfo;
            if (colliosnInfo != null)
            {
                float start = 0f;
                float end = 0f;

                for (int i = 0; i < colliosnInfo.boxSizeList.Count; ++i)
                {
                    start = colliosnInfo.startTimeList[i];
                    end = colliosnInfo.lengthTimeList[i];
                    StateTimeEvent.TimeEvent event1 = new StateTimeEvent.TimeEvent();
                    event1.triggerTime = start;
                    event1.parm = i;
                    event1.eventHandler = PlayBoxCollision;
                    timeEvent.AddEvents(event1);
                    if (end != 0)
                    {
                        StateTimeEvent.TimeEvent event2 = new StateTimeEvent.TimeEvent();
                        event2.triggerTime = start + end;
               
                        event2.parm = i;
                        event2.eventHandler = PlayBoxCollisionFinsh;
                        timeEvent.AddEvents(event2);
                    }
                }
            }
            

            SEffectInfo effectInfo1 = s_skill_info.castAnimation.effectInfo1;
            SEffectInfo effectInfo2 = s_skill_info.castAnimation.effectInfo2;
            SEffectInfo effectInfo3 = s_skill_info.castAnimation.effectInfo3;
            SEffectInfo effectInfo4 = s_skill_info.castAnimation.effectInfo4;
            // Unlike ContinueState, a slot is also skipped here when its resName is null.
            if (effectInfo1 != null && effectInfo1.resName != null)
            {
                StateTimeEvent.TimeEvent effectEvent1 = new StateTimeEvent.TimeEvent();
                effectEvent1.triggerTime = s_skill_info.castAnimation.castEffectTime1;
                effectEvent1.parm = 1;
                effectEvent1.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectEvent1);
                isBreakDestory1 = effectInfo1.isBreakDestory;
            }
            if (effectInfo2 != null && effectInfo2.resName != null)
            {
                StateTimeEvent.TimeEvent effectEvent2 = new StateTimeEvent.TimeEvent();
                effectEvent2.triggerTime = s_skill_info.castAnimation.castEffectTime2;
                effectEvent2.parm = 2;
                effectEvent2.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectEvent2);
                isBreakDestory2 = effectInfo2.isBreakDestory;
            }
            if (effectInfo3 != null && effectInfo3.resName != null)
            {
                StateTimeEvent.TimeEvent effectEvent3 = new StateTimeEvent.TimeEvent();
                effectEvent3.triggerTime = s_skill_info.castAnimation.castEffectTime3;
                effectEvent3.parm = 3;
                effectEvent3.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectEvent3);
                isBreakDestory3 = effectInfo3.isBreakDestory;
            }
            if (effectInfo4 != null && effectInfo4.resName != null)
            {
                StateTimeEvent.TimeEvent effectEvent4 = new StateTimeEvent.TimeEvent();
                effectEvent4.triggerTime = s_skill_info.castAnimation.castEffectTime4;
                effectEvent4.parm = 4;
                effectEvent4.eventHandler = PlayEffect;
                timeEvent.AddEvents(effectEvent4);
                isBreakDestory4 = effectInfo4.isBreakDestory;
            }

            // The sound scheduling matches ContinueState; the loop flags are reset so that only
            // PlaySound can start a loop.
            if (!string.IsNullOrEmpty(s_skill_info.castAnimation.soundName))
            {
                StateTimeEvent.TimeEvent soundEvent1 = new StateTimeEvent.TimeEvent();
                soundEvent1.triggerTime = s_skill_info.castAnimation.startSoundTime;
                soundEvent1.parm = 1;
                soundEvent1.eventHandler = PlaySound;
                timeEvent.AddEvents(soundEvent1);
                isSoundloop = false;
            }

            if (!string.IsNullOrEmpty(s_skill_info.castAnimation.soundName2))
            {
                StateTimeEvent.TimeEvent soundEvent1 = new StateTimeEvent.TimeEvent();
                soundEvent1.triggerTime = s_skill_info.castAnimation.startSoundTime2;
                soundEvent1.parm = 2;
                soundEvent1.eventHandler = PlaySound;
                timeEvent.AddEvents(soundEvent1);
                isSoundloop2 = false;
            }

            if (s_skill_info.castAnimation.isStiffAllAni)
            {
                playerObject.SetSelfStiff(true);
            }
            else
            {
                playerObject.SetSelfStiff(s_skill_info.castAnimation.stiffTime);
            }


            if (!s_skill_info.castAnimation.isMoveCollision)
            {
                if (s_skill_info.castAnimation.isRepairPos)
                {
                    Vector3 direction = JoyStickFrame.GetPlayerDir();
                    if (direction != Vector3.zero)
                    {
                        Quaternion quat = Quaternion.LookRotation(direction);
                        playerObject.Rotation = quat;
                    }

                }

                playerObject.aniController.SetMoveCollision(false);
            }

            if (s_skill_info.castAnimation.cameraShakeTime > 0f)
            {
                StateTimeEvent.TimeEvent event1 = new StateTimeEvent.TimeEvent();
                event1.triggerTime = s_skill_info.castAnimation.cameraShakeStartTime;
                event1.parm = 0;
                event1.eventHandler = CameraShake;
                timeEvent.AddEvents(event1);
            }

            // The same endure window setup as in ContinueState.
            endureTime = s_skill_info.castAnimation.endureTime;
            if (endureTime > 0f)
            {
                playerObject.actorData.isEndure = false;
                startEndureTime = s_skill_info.castAnimation.startEndureTime;
                isDealEndure = true;
            }
            else
            {
                isDealEndure = false;
            }

        }

        /// <summary>
        /// Tears down the cast. isReset is false when ContinueState chains into another skill,
        /// which leaves the skill controller untouched.
        /// </summary>
        public override void LeaveState(bool isReset = true)
        {
            // Removes every pending timed callback, so no hit box, effect or finish event from
            // this cast fires later.
            timeEvent.Clear();
            isSlowRotation = false;
            isFixedAni = false;
            if (playerObject != null)
            {
                playerObject.actorData.AttackRotation = Vector3.zero;
                // Clears endure only if the window is still running; an expired window has already
                // cleared it in DoUpdate.
                if (isDealEndure)
                {
                    playerObject.actorData.isEndure = false;
                    isDealEndure = false;
                }
            }
            // Reads the skill that is being left, which is why ContinueState calls this method
            // before loading the new ids.
            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            SBoxCollisionInfo colliosnInfo = s_skill_info.castAnimation.boxCollisionInfo;

            // Tells the server the local actor stopped its attack movement at its current
            // position.
            if (s_skill_info.castAnimation.isMove && App.game.localUserData.IsLocalUser(playerObject.actorData.serverId))
            {
                MsgPlayer.SendAttackStopMove(playerObject.actorData.serverId, playerObject.Position);
            }
            
            // Turns off every hit box whose hook still exists, including boxes whose end event
            // never fired or which had a zero length.
            if (colliosnInfo != null)
            {
                for (int i = 0; i < colliosnInfo.boxSizeList.Count; ++i)
                {
                    if (playerObject.model.GetHookTransform(colliosnInfo.parentNameList[i]) == null)
                    {
                        continue;
                    }
                    GameObject gameObj = playerObject.model.GetHookTransform(colliosnInfo.parentNameList[i]).gameObject;
                    BoxCollider boxCollider = gameObj.GetComponent<BoxCollider>();

                    if (boxCollider != null)
                    {
                        boxCollider.isTrigger = false;
                        boxCollider.enabled = false;
                    }
                }
            }
            
            // Destroys each slot's single-shot effect unless that slot's effect is configured to
            // outlive the cast.
            if (isBreakDestory1)
            {
                App.game.sceneMgr.effectManager.DestroyEffect(effectId1);
            }
            if (isBreakDestory2)
            {
                App.game.sceneMgr.effectManager.DestroyEffect(effectId2);
            }
            if (isBreakDestory3)
            {
                App.game.sceneMgr.effectManager.DestroyEffect(effectId3);
            }
            if (isBreakDestory4)
            {
                App.game.sceneMgr.effectManager.DestroyEffect(effectId4);
            }

            // Releases a whole-animation stiffness; timed stiffness set with stiffTime is left to
            // expire by itself.
            if (s_skill_info.castAnimation.isStiffAllAni)
            {
                playerObject.SetSelfStiff(false);
            }

            // For the local user, a skill with durationMP clears endure and sends
            // SendSkillReleaseHold(false).
            if (App.game.localUserData.IsLocalUser(playerObject.actorData.serverId))
            {
                s_role_skill_data_info.s_role_skill_data_info_data skillInfo = s_role_skill_data_info.GetDataById(skillServerId);
                if (skillInfo.durationMP > 0)
                {
                    playerObject.actorData.isEndure = false;
                    MsgPlayer.SendSkillReleaseHold(false);
                }
            }
            if (isReset)
            {
                playerObject.skillController.ResetSkillControl();
            }
            // Clears the attack target so that later effects in a new cast do not aim at it.
            aniController.SetAttackTarget(null);

            // Restores the move collision that entry turned off for skills without move collision.
            if (!s_skill_info.castAnimation.isMoveCollision)
            {
                playerObject.aniController.SetMoveCollision(true);
            }
            // Stops all sounds on the actor, which also ends any looping skill sound.
            playerObject.StopSound();
        }

        //play box collider
        public void PlayBoxCollision(int parm)
        {
            // parm is the hit-box index i scheduled at entry; all per-box data comes from the same
            // index in the collision lists.
            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            SBoxCollisionInfo colliosnInfo = s_skill_info.castAnimation.boxCollisionInfo;
            string parentName = colliosnInfo.parentNameList[parm];
            Vector3 localPos = colliosnInfo.localPosList[parm];
            Vector3 size = colliosnInfo.boxSizeList[parm];
            // Skips the box when the model has no hook with that name.
            if (playerObject.model.GetHookTransform(parentName) == null)
            {
                return;
            }
            GameObject gameObj = playerObject.model.GetHookTransform(parentName).gameObject;

            BoxCollider bc = gameObj.GetComponent<BoxCollider>();

            Rigidbody rigb = gameObj.GetComponent<Rigidbody>();

            // Adds a kinematic, gravity-free Rigidbody if one is missing. Unity needs a Rigidbody
            // on one side of a contact to raise trigger events, and kinematic keeps physics from
            // moving the animated bone.
            if (rigb == null)
            {
                rigb = gameObj.AddComponent<Rigidbody>();
                rigb.useGravity = false;
                rigb.isKinematic = true;
            }

            if (bc == null)
            {
                bc = gameObj.AddComponent<BoxCollider>();
            }
            // Reuses an existing collider and reshapes it for this box, so one hook can host
            // different boxes over the course of a cast.
            bc.isTrigger = true;
            bc.center = localPos;
            bc.size = size;

            bc.enabled = true;

            CollisionInfo content = gameObj.GetComponent<CollisionInfo>();

            // CollisionInfo is added once per hook, and the hook moves to the "Weapon" layer only
            // when the component is first created.
            if (content == null)
            {
                content = gameObj.AddComponent<CollisionInfo>();

                gameObj.layer = LayerMask.NameToLayer("Weapon");
            }

            // Refreshes the hit data for this activation and clears the per-target hit counts and
            // timing lists, so a reused box starts counting hits from zero.
            content.skillId = skillId;
            content.skillServerId = skillServerId;
            content.owner = playerObject;
            content.attackCount = colliosnInfo.attackCountList[parm];
            content.attackTimeStep = colliosnInfo.attackStepTimeList[parm];
            content.isStatic = colliosnInfo.isStaticList[parm];
            content.isUseLastHurt = colliosnInfo.isUseLastHurt;
            content.currentRunTime = 0f;
            content.isLastHurt = false;
            content.SetLastSkillId(colliosnInfo.lastHurtSkillId);
            content.ClearnhurtCountList();
            content.ClearnLastFixedTimeList();
        }

        public void PlayBoxCollisionFinsh(int parm)
        {
            // Ends one hit box by turning isTrigger off; the collider stays enabled until
            // LeaveState disables it.
            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            SBoxCollisionInfo colliosnInfo = s_skill_info.castAnimation.boxCollisionInfo;
            if (colliosnInfo != null)
            {
                if (playerObject.model.GetHookTransform(colliosnInfo.parentNameList[parm]) == null)
                {
                    return;
                }
                GameObject gameObj = playerObject.model.GetHookTransform(colliosnInfo.parentNameList[parm]).gameObject;
                BoxCollider boxCollider = gameObj.GetComponent<BoxCollider>();

                if (boxCollider != null)
                {
                    boxCollider.isTrigger = false;
                }
            }
        }

        public void PlayEffect(int parm)
        {
            // parm selects effect slot 1 to 4. Each slot either starts a repeating burst that
            // DoUpdate emits or creates one effect now and keeps its id.
            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            if (parm == 1)
            {
                // For a repeating slot nothing is created here; the first emission comes from
                // DoUpdate one interval later.
                if (s_skill_info.castAnimation.isMultiEffect1)
                {
                    isMultiEffect = true;
                    multiEffectCount = s_skill_info.castAnimation.effect1Count;
                    multiEffectCastTime = s_skill_info.castAnimation.effect1Time / multiEffectCount;
                    currentMultiEffectTime = 0f;
                }
                else
                {
                    // Skills without move collision create the effect with no target; otherwise
                    // the effect is aimed at the animation controller's current attack target.
                    if (!s_skill_info.castAnimation.isMoveCollision)
                    {
                        effectId1 = App.game.sceneMgr.effectManager.CreateSkillEffect(
                            skillId, skillServerId, s_skill_info.castAnimation.effectInfo1, playerObject, null, false);
                    }
                    else
                    {
                        GameObject attackTarget = aniController.GetAttackTarget();
                        effectId1 = App.game.sceneMgr.effectManager.CreateSkillEffect(
                            skillId, skillServerId, s_skill_info.castAnimation.effectInfo1, playerObject, attackTarget, false);
                    }
                }
            }
            else if (parm == 2)
            {
                if (s_skill_info.castAnimation.isMultiEffect2)
                {
                    isMultiEffect2 = true;
                    multiEffect2Count = s_skill_info.castAnimation.effect2Count;
                    multiEffect2CastTime = s_skill_info.castAnimation.effect2Time / multiEffect2Count;
                    currentMultiEffect2Time = 0f;
                }
                else
                {
                    if (!s_skill_info.castAnimation.isMoveCollision)
                    {
                        effectId2 = App.game.sceneMgr.effectManager.CreateSkillEffect(
                            skillId, skillServerId, s_skill_info.castAnimation.effectInfo2, playerObject, null, false);
                    }
                    else
                    {
                        GameObject attackTarget = aniController.GetAttackTarget();
                        effectId2 = App.game.sceneMgr.effectManager.CreateSkillEffect(
                            skillId, skillServerId, s_skill_info.castAnimation.effectInfo2, playerObject, attackTarget, false);
                    }
                }
            }
            else if (parm == 3)
            {
                if (s_skill_info.castAnimation.isMultiEffect3)
                {
                    isMultiEffect3 = true;
                    multiEffect3Count = s_skill_info.castAnimation.effect3Count;
                    multiEffect3CastTime = s_skill_info.castAnimation.effect3Time / multiEffect3Count;
                    currentMultiEffect3Time = 0f;
                }
                else
                {
                    if (!s_skill_info.castAnimation.isMoveCollision)
                    {
                        effectId3 = App.game.sceneMgr.effectManager.CreateSkillEffect(
                            skillId, skillServerId, s_skill_info.castAnimation.effectInfo3, playerObject, null, false);
                    }
                    else
                    {
                        GameObject attackTarget = aniController.GetAttackTarget();
                        effectId3 = App.game.sceneMgr.effectManager.CreateSkillEffect(
                            skillId, skillServerId, s_skill_info.castAnimation.effectInfo3, playerObject, attackTarget, false);
                    }
                }
            }
            else if (parm == 4)
            {
                if (s_skill_info.castAnimation.isMultiEffect4)
                {
                    isMultiEffect4 = true;
                    multiEffect4Count = s_skill_info.castAnimation.effect4Count;
                    multiEffect4CastTime = s_skill_info.castAnimation.effect4Time / multiEffect4Count;
                    currentMultiEffect4Time = 0f;
                }
                else
                {
                    if (!s_skill_info.castAnimation.isMoveCollision)
                    {
                        effectId4 = App.game.sceneMgr.effectManager.CreateSkillEffect(
                            skillId, skillServerId, s_skill_info.castAnimation.effectInfo4, playerObject, null, false);
                    }
                    else
                    {
                        GameObject attackTarget = aniController.GetAttackTarget();
                        effectId4 = App.game.sceneMgr.effectManager.CreateSkillEffect(
                            skillId, skillServerId, s_skill_info.castAnimation.effectInfo4, playerObject, attackTarget, false);
                    }
                }
            }

        }

        public void PlaySound(int parm)
        {
            // Plays the chosen sound once right away. If the sound is marked looping, it also arms
            // DoUpdate to replay it every interval from this moment.
            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            if (parm == 1)
            {
                if (s_skill_info.castAnimation.isSoundLoop)
                {
                    isSoundloop = true;
                    soundIntervalTime = s_skill_info.castAnimation.soundIntervalTime;
                    curSoundIntervalTime = 0f;
                }
                playerObject.PlaySound(s_skill_info.castAnimation.soundName);
            }
            else if (parm == 2)
            {
                if (s_skill_info.castAnimation.isSoundLoop2)
                {
                    isSoundloop2 = true;
                    soundIntervalTime2 = s_skill_info.castAnimation.soundIntervalTime2;
                    curSoundIntervalTime2 = 0f;
                }
                playerObject.PlaySound(s_skill_info.castAnimation.soundName2);
            }
        }

        public void CameraShake(int parm)
        {
            // Only the UP shake type produces a shake: the camera's up vector scaled by the
            // amount, for cameraShakeTime seconds. Other types do nothing.
            SSkillInfo s_skill_info = SkillInfoManager.GetSKillInfo(skillId);
            if (s_skill_info.castAnimation.cameraShakeType == SAnimationInfo.SCameraShakeType.UP)
            {
                Vector3 shake = App.game.sceneMgr.sceneCamera.MainCamera.gameObject.transform.up * s_skill_info.castAnimation.cameraShakeAmount;
                App.game.sceneMgr.sceneCamera.ShakeCamera(shake, s_skill_info.castAnimation.cameraShakeTime);
            }
        }

        public void AttackFinish(int parm)
        {
            // Ends the state when the clip-length event fires, except for FIXED and LOOP casts,
            // whose end comes from the fixedTime countdown in DoUpdate.
            if (!isFixedAni)
            {
                finishHandler(serverId, skillId.ToString());
            }
        }
    }
}
