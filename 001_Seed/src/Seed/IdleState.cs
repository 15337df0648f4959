/*
 * Idle state that, for most actors, first corrects the position to a target taken from actor data
 * before settling. On entry it measures the planar distance to actorData.moveDir. Very close or
 * very far targets are snapped to at once; otherwise the actor turns and runs there in DoUpdate
 * until it passes the target. Actors with objectType 2 skip the correction and only crossfade to
 * the state's animation.
 */
using UnityEngine;
using System;

namespace Seed
{
    class IdleState : State
    {
        /// <summary>
        /// Planar distances at or above this are treated as too far to walk and are snapped
        /// instead.
        /// </summary>
        const float maxDistance = 1000.0f;
        bool aniLoop;

        Vector3 moveTargetDir = Vector2.zero;
        Quaternion targetQuaternion = Quaternion.identity;

        Vector3 moveTargetPos = Vector3.zero;
        Quaternion moveTargetRotaion = Quaternion.identity;

        bool isNeedMove = false;
        public bool AniLoop
        {
            set { aniLoop = value; }
        }

        public IdleState(long netId, StateMgr mgr, bool isAniLoop) : 
            base(netId, StateId.idle, mgr)
        {
            targetQuaternion = Quaternion.identity;
            aniLoop = isAniLoop;
        }

        public override void EnterState()
        {
            if (playerObject.actorData.objectType == 2)
            {
                if (stateMgr.LastState() == StateId.move)
                {
                    aniController.CrossfadeAnimation(tag, 0.1f, aniLoop, false, true);
                }
                else
                {
                    aniController.CrossfadeAnimation(tag, 0f, aniLoop, false, true);
                }
                return;
            }

            isNeedMove = false;
            moveTargetPos = playerObject.actorData.moveDir;
            moveTargetRotaion = playerObject.actorData.moveRoat;

            // Distance ignores y, but delta keeps it through Normalize, so a height gap slows the
            // walk. For example, delta (3,4,0) gives distance 3 and direction (0.6,0.8,0), and
            // SimpleMove drops the y part, leaving 0.6 of Speed.
            Vector3 delta = moveTargetPos - playerObject.Position;
            float distance   = (float)Math.Sqrt(delta.x * delta.x + delta.z * delta.z);

            delta.Normalize();
            moveTargetDir = delta;

            if (distance <= 0.10f || distance >= maxDistance)
            {
                playerObject.Position = moveTargetPos;
                playerObject.Rotation = moveTargetRotaion;
                if (stateMgr.LastState() == StateId.move)
                {
                    aniController.CrossfadeAnimation(tag, 0.1f, aniLoop, false, true);
                }
                else
                {
                    aniController.CrossfadeAnimation(tag, 0f, aniLoop, false, true);
                }
            }
            else
            {
                Vector3 dir = new Vector3(delta.x, 0, delta.z);
                targetQuaternion = Quaternion.LookRotation(dir);
                if (stateMgr.LastState() != StateId.move)
                {
                    aniController.CrossfadeAnimation(AnimationcId.Run, 0.1f, aniLoop, false, true);
                }

                isNeedMove = true;
            }
        }

        public override void ContinueState()
        {
            if (playerObject.actorData.objectType == 2)
            {
                if (stateMgr.LastState() == StateId.move)
                {
                    aniController.CrossfadeAnimation(tag, 0.1f, aniLoop, false, true);
                }
                else
                {
                    aniController.CrossfadeAnimation(tag, 0f, aniLoop, false, true);
                }
            }
        }

        public override void DoUpdate()
        {
            if (isNeedMove)
            {
                Vector3 delta = moveTargetPos - playerObject.Position;
                Vector2 planarDelta = new Vector2(delta.x, delta.z);
                Vector2 planarMoveDir = new Vector2(moveTargetDir.x, moveTargetDir.z);
                // A negative dot means the remaining offset now points against the original
                // direction, so the actor has passed the target; starting at x=0 with a target at
                // x=5, it turns negative once x exceeds 5.
                float dot = Vector2.Dot(planarDelta, planarMoveDir);

                const float speed = 12;
                if (!targetQuaternion.Equals(playerObject.Rotation))
                {
                    // The Slerp factor is 12 * deltaTime, about 0.2 at 60 fps, so the turn eases
                    // in over several frames.
                    playerObject.Rotation = Quaternion.Slerp(playerObject.Rotation, targetQuaternion, speed * Time.deltaTime);
                }

                if (dot < 0)
                {
                    playerObject.Position = moveTargetPos;
                    playerObject.Rotation = moveTargetRotaion;

                    // On arrival it plays Breath rather than the state's tag animation.
                    aniController.CrossfadeAnimation(AnimationcId.Breath, 0.15f, aniLoop, false, true);
                    isNeedMove = false;
                }
                else
                {
                    // Moves along the direction fixed at entry; SimpleMove takes a velocity in
                    // units per second and applies gravity.
                    playerObject.chaController.SimpleMove(moveTargetDir * playerObject.actorData.Speed);
                }
            }
        }

        public override void LeaveState(bool isReset = true)
        {
        }
    }
}
