/*
 * Move state that drives a CharacterController from actor data in one of two modes. With
 * isMovetoTarget set, actorData.moveDir is a target position: the actor faces it and walks until
 * it arrives, or is teleported when the target is over 20 units away. Otherwise moveDir is a
 * direction to face. ContinueState re-reads the data when it changes, and DoUpdate always moves
 * along the actor's current forward while turning toward the target rotation.
 */
using UnityEngine;
namespace Seed
{
    class MoveState : State
    {
        UnityEngine.CharacterController characterController;

        Vector3 moveDir = Vector3.zero;
        Quaternion targetQuaternion = Quaternion.identity;
        Vector3 moveTargetDir = Vector3.zero;

        float maxDistance = 20f;
        public MoveState(long netId, StateMgr mgr, bool isAniLoop)
            : base(netId, StateId.move, mgr)
        {
            characterController = playerObject.chaController;
        }

        public override void EnterState()
        {
            moveDir = playerObject.actorData.moveDir;

            if (playerObject.actorData.isMovetoTarget)
            {
                // When teleporting, targetQuaternion keeps its previous value.
                if (Vector3.Distance(moveDir, playerObject.Position) > maxDistance)
                {
                    playerObject.Position = moveDir;
                }
                else
                {
                    moveTargetDir = moveDir - playerObject.Position;
                    moveTargetDir = moveTargetDir.normalized;
                    
                    Vector3 dir = new Vector3(moveTargetDir.x, 0, moveTargetDir.z);
                    targetQuaternion = Quaternion.LookRotation(dir);
                }
            }
            else
            {
                // In direction mode the stored moveDir is then scaled by Speed, so ContinueState's
                // comparison with the unscaled actor data differs unless Speed is 1, and the
                // rotation is recomputed on each call.
                targetQuaternion = Quaternion.LookRotation(moveDir);
                moveDir = playerObject.actorData.moveDir * playerObject.actorData.Speed;
            }

            // Crossfades over 0.1 only when coming from idle; from any other state it switches at
            // once.
            if (stateMgr.LastState() == StateId.idle)
            {
                aniController.CrossfadeAnimation(tag, 0.1f, true, false, true);
            }
            else
            {
                aniController.CrossfadeAnimation(tag, 0f, true, false, true);
            }
        }

        public override void ContinueState()
        {
            if (moveDir != playerObject.actorData.moveDir)
            {
                moveDir = playerObject.actorData.moveDir;
                if (playerObject.actorData.isMovetoTarget)
                {
                    if (Vector3.Distance(moveDir, playerObject.Position) > maxDistance)
                    {
                        playerObject.Position = moveDir;
                    }
                    else
                    {
                        moveTargetDir = moveDir - playerObject.Position;
                        moveTargetDir = moveTargetDir.normalized;

                        Vector3 dir = new Vector3(moveTargetDir.x, 0, moveTargetDir.z);
                        targetQuaternion = Quaternion.LookRotation(dir);
                    }
                }
                else
                {
                    targetQuaternion = Quaternion.LookRotation(moveDir);
                    moveDir = playerObject.actorData.moveDir * playerObject.actorData.Speed;
                }  
            }
        }

        public override void DoUpdate()
        {
            if (playerObject.actorData.isMovetoTarget )
            {
                float distance = Vector3.Distance(moveDir, playerObject.Position);
                // Within 0.02 of the target the actor neither moves nor turns.
                if (distance < 0.02)
                {
                    return; 
                }
                // Snaps to the target when this frame's step would reach or pass it.
                if (distance <= playerObject.actorData.Speed * Time.deltaTime)
                {
                    playerObject.Position = moveDir;
                    return;
                }
            }
            // Movement follows the facing, not the target direction, so the path curves while the
            // Slerp below turns the actor (20 * deltaTime, about 0.33 at 60 fps).
            characterController.SimpleMove(playerObject.Forward * playerObject.actorData.Speed);

            if (!targetQuaternion.Equals(playerObject.Rotation))
            {
                float speed = 20f;
                playerObject.Rotation = Quaternion.Slerp(playerObject.Rotation, targetQuaternion, speed * Time.deltaTime); 
            }
        }


        public override void LeaveState(bool isReset = true)
        {
        }
    }
}
