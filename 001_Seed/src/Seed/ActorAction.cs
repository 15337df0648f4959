/*
 * Builds action objects, hands them to a PlayerObject through SetGameAction, and chains the next
 * action from each action's finish callback. Players are looked up by server id in
 * ObjectContainer. Hurt stores the hit data (skill ids and attacker id) on the victim's skill
 * controller so that later steps can read it back. A skill runs PlaySkill, then PreAttack when it
 * has a channel animation, then Attack, then an attack-back animation or StopMove. A hit runs
 * Hurt, then hurt-continue and/or hurt-stop, then StopMove, and the AI manager, when present, is
 * told when damage begins and ends and when an attack finishes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    internal class ActorAction
    {
        /// <summary>
        /// Finish callback of the attack-back action set in AttackFinish. It returns the actor to
        /// the stop state at its current pose and ignores ids no longer in ObjectContainer.
        /// </summary>
        public static void AttackBackFinish(long UserId, string tag)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(UserId);
            if (playerObject == null)
                {
                    return;
                }

            ActorAction.StopMove(UserId, playerObject.Position, playerObject.Rotation);
        }

        /// <summary>
        /// Without a target the attack action uses select-target lock mode (1), and AttackFinish
        /// runs when it ends.
        /// </summary>
        public static void Attack(PlayerObject player, int skillId)
        {
            GameAction action = new GameAttackAction(skillId, new GameAction.ActionFinishHandler(ActorAction.AttackFinish));
            player.SetGameAction(action);
        }

        /// <summary>
        /// Position and rotation are set before the action, so the attack starts from the given
        /// pose.
        /// </summary>
        public static void Attack(PlayerObject player, int skillId, Vector3 pos, Quaternion rota)
        {
            player.Position = pos;
            player.Rotation = rota;
            GameAction action = new GameAttackAction(skillId, new GameAction.ActionFinishHandler(ActorAction.AttackFinish));
            player.SetGameAction(action);
        }

        /// <summary>
        /// Passing a target id switches the attack action to assign-target lock mode (2).
        /// </summary>
        public static void Attack(PlayerObject player, int skillId, long targetId, Vector3 pos, Quaternion rota)
        {
            player.Position = pos;
            player.Rotation = rota;
            GameAction action = new GameAttackAction(skillId, targetId, new GameAction.ActionFinishHandler(ActorAction.AttackFinish));
            player.SetGameAction(action);
        }

        /// <summary>
        /// Finish callback of every attack. With no current skill (id 0) the actor just stops, and
        /// the AI is not notified. A combo skill still in combo state ends through SkillFinish. In
        /// all other cases the skill's stopAnimation drives a GameAttackBackAction, or the actor
        /// stops if there is none. Every path except the id-0 return then calls FinishAttack on the
        /// AI manager.
        /// </summary>
        public static void AttackFinish(long serverId, string tag)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(serverId);
            int currentSkillId = playerObject.skillController.GetCurrentSkillId();
            int currentSkillServerId = playerObject.skillController.GetCurrentSkillServerId();
            if (currentSkillId == 0)
            {
                ActorAction.StopMove(serverId, playerObject.Position, playerObject.Rotation);
                return;
            }
            // Skill info is looked up by the client skill id, while the combo test below uses the
            // server skill id.
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(currentSkillId);
            if (playerObject.skillController.IsComboSkill(currentSkillServerId))
            {
                if (playerObject.skillController.IsComboState())
                {
                    playerObject.skillController.SkillFinish();
                }
                else
                {
                    if (sKillInfo.stopAnimation != null)
                    {
                        string animationName = sKillInfo.stopAnimation.animationName;
                        GameAction gameAction = new GameAttackBackAction(new GameAction.ActionFinishHandler(ActorAction.AttackBackFinish));
                        // The attack-back action carries the stop animation's name as its tag.
                        gameAction.tag = animationName;
                        playerObject.SetGameAction(gameAction);
                    }
                    else
                    {
                        ActorAction.StopMove(serverId, playerObject.Position, playerObject.Rotation);
                    }
                }
            }
            else
            {
                if (sKillInfo.stopAnimation != null)
                {
                    string animationName2 = sKillInfo.stopAnimation.animationName;
                    GameAction gameAction2 = new GameAttackBackAction(new GameAction.ActionFinishHandler(ActorAction.AttackBackFinish));
                    gameAction2.tag = animationName2;
                    playerObject.SetGameAction(gameAction2);
                }
                else
                {
                    ActorAction.StopMove(serverId, playerObject.Position, playerObject.Rotation);
                }
            }
            if (playerObject.aiMgr != null)
            {
                playerObject.aiMgr.FinishAttack(serverId, tag);
            }
        }

        /// <summary>
        /// With isNav a navigation action is set that ends in NavFinsh, and moveDir plus an
        /// attackDistance of 0.5 are written to actorData first. Otherwise a plain move action is
        /// set with no finish callback, so nothing is chained after it here. Both are tagged "run".
        /// </summary>
        public static void Move(long UserID, Vector3 moveDir, bool isTarget = false, bool isNav = false)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(UserID);
            if (playerObject == null)
            {
                return;
            }
            if (isNav)
            {
                GameAction gameAction = new GameNavigationAction(new GameAction.ActionFinishHandler(ActorAction.NavFinsh));
                gameAction.tag = "run";
                playerObject.actorData.moveDir = moveDir;
                playerObject.actorData.attackDistance = 0.5f;
                playerObject.SetGameAction(gameAction);
                if (UserID == App.game.localUserData.UserID && ActorBlood.Instance != null)
                {
                }
            }
            else
            {
                GameAction gameAction2 = new GameMoveAction(moveDir, isTarget, null);
                gameAction2.tag = "run";
                playerObject.SetGameAction(gameAction2);
            }
        }

        /// <summary>
        /// Navigation end: the actor stops at its current pose, and for the local user only, the
        /// navigation display on ActorBloodFrame is hidden if that frame exists.
        /// </summary>
        public static void NavFinsh(long serverId, string tag)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(serverId);
            ActorAction.StopMove(serverId, playerObject.Position, playerObject.Rotation);
            if (serverId == App.game.localUserData.UserID)
            {
                if (ActorBloodFrame.Instance != null)
                    ActorBloodFrame.Instance.HideNavigete();
            }
        }

        /// <summary>
        /// Common end point of most chains: a stop-move action holding the given pose, tagged
        /// "breath", with no finish callback. Ids not in ObjectContainer are ignored.
        /// </summary>
        public static void StopMove(long UserID, Vector3 lastpos, Quaternion lastroation)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(UserID);
            if (playerObject == null)
            {
                return;
            }
            GameAction gameAction = new GameStopMoveAction(lastpos, lastroation, null);
            gameAction.tag = "breath";
            playerObject.SetGameAction(gameAction);
        }

        /// <summary>
        /// Channel phase before an attack, finished by PreAttackFinsh. Lock modes mirror Attack: 1
        /// without a target, 2 with one.
        /// </summary>
        public static void PreAttack(PlayerObject player, int skillId)
        {
            GameAction action = new GamePreAttackAction(skillId, new GameAction.ActionFinishHandler(ActorAction.PreAttackFinsh));
            player.SetGameAction(action);
        }

        public static void PreAttack(PlayerObject player, int skillId, Vector3 pos, Quaternion rota)
        {
            player.Position = pos;
            player.Rotation = rota;
            GameAction action = new GamePreAttackAction(skillId, new GameAction.ActionFinishHandler(ActorAction.PreAttackFinsh));
            player.SetGameAction(action);
        }

        public static void PreAttack(PlayerObject player, int skillId, long targetId, Vector3 pos, Quaternion rota)
        {
            player.Position = pos;
            player.Rotation = rota;
            GameAction action = new GamePreAttackAction(skillId, targetId, new GameAction.ActionFinishHandler(ActorAction.PreAttackFinsh));
            player.SetGameAction(action);
        }

        /// <summary>
        /// Starts the attack with the skill id the skill controller currently holds, through the
        /// no-target Attack overload.
        /// </summary>
        public static void PreAttackFinsh(long serverId, string tag)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(serverId);
            if (playerObject != null)
            {
                int currentSkillId = playerObject.skillController.GetCurrentSkillId();
                ActorAction.Attack(playerObject, currentSkillId);
            }
        }

        /// <summary>
        /// Unknown skill ids are ignored. A skill with a channelAnimation goes through PreAttack
        /// first; otherwise it goes straight to Attack.
        /// </summary>
        public static void PlaySkill(PlayerObject player, int skillId)
        {
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(skillId);
            if (sKillInfo == null)
            {
                return;
            }
            if (sKillInfo.channelAnimation == null)
            {
                ActorAction.Attack(player, skillId);
            }
            else
            {
                ActorAction.PreAttack(player, skillId);
            }
        }

        /// <summary>
        /// Same choice as above, applying the given pose first.
        /// </summary>
        public static void PlaySkill(PlayerObject player, int skillId, Vector3 pos, Quaternion rota)
        {
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(skillId);
            if (sKillInfo == null)
            {
                return;
            }
            if (sKillInfo.channelAnimation == null)
            {
                ActorAction.Attack(player, skillId, pos, rota);
            }
            else
            {
                ActorAction.PreAttack(player, skillId, pos, rota);
            }
        }

        /// <summary>
        /// Same choice as above, with a target id and pose.
        /// </summary>
        public static void PlaySkill(PlayerObject player, int skillId, long targetId, Vector3 pos, Quaternion rota)
        {
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(skillId);
            if (sKillInfo == null)
            {
                return;
            }
            if (sKillInfo.channelAnimation == null)
            {
                ActorAction.Attack(player, skillId, targetId, pos, rota);
            }
            else
            {
                ActorAction.PreAttack(player, skillId, targetId, pos, rota);
            }
        }

        /// <summary>
        /// Applies a hit reported by client skill id. It returns early for a null attacker or
        /// victim, or a victim already at 0 HP or below. The skill ids, attacker id and send flag
        /// are stored on the victim's skill controller before any action is set. HurtContinue and
        /// the hurt finish callbacks read them back from there.
        /// </summary>
        public static void Hurt(PlayerObject attackPlayer, PlayerObject hurtPlayer, int skillId, int skillServerId,
            bool isSend, bool isCombo)
        {
            if (attackPlayer == null)
            {
                return;
            }
            if (hurtPlayer == null)
            {
                return;
            }
            if (hurtPlayer.actorData.HP <= 0)
            {
                return;
            }
            // The combo counter only counts hits by the local user on a different Group, and only
            // when isCombo is true.
            if (attackPlayer.actorData.serverId == App.game.localUserData.UserID &&
                attackPlayer.actorData.Group != hurtPlayer.actorData.Group && isCombo == true)
            {
                PveSceneState.combonumber++;
                ComboFrame.Add(1);
            }
            hurtPlayer.skillController.SetHurtSkillId(skillId);
            hurtPlayer.skillController.SetHurtServerSkillId(skillServerId);
            hurtPlayer.skillController.SetAttackServerId(attackPlayer.actorData.serverId);
            hurtPlayer.skillController.HurtIsSend = isSend;
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(skillId);
            if (sKillInfo != null)
            {
                // Animation priority is hurtAnimation, then hurtContinueAnimation, then
                // hurtStopAnimation.
                if (sKillInfo.hurtAnimation == null)
                {
                    if (sKillInfo.hurtContinueAnimation != null)
                    {
                        ActorAction.HurtContinue(hurtPlayer);
                    }
                    else if (sKillInfo.hurtStopAnimation != null)
                    {
                        ActorAction.HurtStop(hurtPlayer);
                    }
                    else
                    {
                        // No hurt animation at all: no hurt reaction, and the AI is not put in the damage wait.
                        return;
                    }
                }
                else
                {
                    if (sKillInfo.hurtAnimation.isAllowRotation)
                    {
                        // The height difference is dropped so the victim only turns about the
                        // vertical axis. An attacker at (3, 2, 0) and a victim at the origin give
                        // the direction (3, 0, 0).
                        Vector3 vector = attackPlayer.Position - hurtPlayer.Position;
                        Quaternion rotation = Quaternion.LookRotation(new Vector3(vector.x, 0f, vector.z));
                        hurtPlayer.Rotation = rotation;
                    }
                    GameAction action = new GameHurtAction(new GameAction.ActionFinishHandler(ActorAction.HurtFinish));
                    hurtPlayer.SetGameAction(action);
                }
            }
            else
            {
                // An unknown skill is only logged. The code still goes on to BeginDamage below,
                // with no hurt action set.
                Debuger.LogError("Hurt skill" + skillId);
            }
            if (hurtPlayer.aiMgr != null)
            {
                hurtPlayer.aiMgr.BeginDamage();
            }
        }

        /// <summary>
        /// Applies a hit reported by server skill id, with a rotation supplied by the caller.
        /// Unlike the other overload, this one has no HP check and no combo counting.
        /// </summary>
        public static void Hurt(PlayerObject attackPlayer, PlayerObject hurtPlayer, int skillServerId, Quaternion rota, bool isSend)
        {
            if (attackPlayer == null)
            {
                return;
            }
            if (hurtPlayer == null)
            {
                return;
            }
            hurtPlayer.skillController.SetHurtServerSkillId(skillServerId);
            int skillId = 0;
            // Ids below 100000 are mapped to a client id through the clientId of the
            // s_role_skill_data_info row. Larger ids are used as the client id directly. For
            // example, 100250 is kept as is, while 12 becomes the clientId of row 12.
            if (skillServerId < 100000)
            {
                s_role_skill_data_info.s_role_skill_data_info_data dataById = s_role_skill_data_info.GetDataById(skillServerId);
                skillId = dataById.clientId;
            }
            else
            {
                skillId = skillServerId;
            }
            hurtPlayer.skillController.SetHurtSkillId(skillId);
            hurtPlayer.skillController.SetAttackServerId(attackPlayer.actorData.serverId);
            hurtPlayer.skillController.HurtIsSend = isSend;
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(skillId);
            // As in the other overload, a missing sKillInfo is logged and no hurt action is set.
            if (sKillInfo == null)
            {
                Debuger.LogError("Hurt skill" + skillId);
            }
            else if (sKillInfo.hurtAnimation == null)
            {
                // This overload never consults hurtStopAnimation. Without a hurt or continue
                // animation it returns before BeginDamage.
                if (sKillInfo.hurtContinueAnimation == null)
                {
                    return;
                }
                ActorAction.HurtContinue(hurtPlayer, skillId, rota);
            }
            else
            {
                if (sKillInfo.hurtAnimation.isAllowRotation)
                {
                    // The rotation comes from the caller instead of being computed from positions.
                    hurtPlayer.Rotation = rota;
                }
                GameAction action = new GameHurtAction(new GameAction.ActionFinishHandler(ActorAction.HurtFinish));
                hurtPlayer.SetGameAction(action);
            }
            if (hurtPlayer.aiMgr != null)
            {
                hurtPlayer.aiMgr.BeginDamage();
            }
        }

        /// <summary>
        /// Reads the hurt skill id and attacker id stored by Hurt, so it must run after those
        /// setters. When rotation is allowed, it turns the victim toward the attacker on the
        /// horizontal plane.
        /// </summary>
        public static void HurtContinue(PlayerObject hurtPlayer)
        {
            int hurtSkillId = hurtPlayer.skillController.GetHurtSkillId();
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(hurtSkillId);
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(hurtPlayer.skillController.GetAttackServerId());
            if (sKillInfo.hurtContinueAnimation.isAllowRotation)
            {
                Vector3 vector = playerObject.Position - hurtPlayer.Position;
                Quaternion rotation = Quaternion.LookRotation(new Vector3(vector.x, 0f, vector.z));
                hurtPlayer.Rotation = rotation;
            }
            GameAction action = new GameHurtContinue(new GameAction.ActionFinishHandler(ActorAction.HurtContinueFinsh));
            hurtPlayer.SetGameAction(action);
        }

        /// <summary>
        /// Variant that takes the skill id and rotation from the server-id Hurt overload instead of
        /// reading them from stored state.
        /// </summary>
        public static void HurtContinue(PlayerObject hurtPlayer, int skillId, Quaternion rota)
        {
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(skillId);
            if (sKillInfo.hurtContinueAnimation.isAllowRotation)
            {
                hurtPlayer.Rotation = rota;
            }
            GameAction action = new GameHurtContinue(new GameAction.ActionFinishHandler(ActorAction.HurtContinueFinsh));
            hurtPlayer.SetGameAction(action);
        }

        /// <summary>
        /// End of the hurt-continue action. It moves on to hurt-stop when the stored hurt skill has
        /// one, otherwise it stops, and then it reports FinishDamage.
        /// </summary>
        public static void HurtContinueFinsh(long serverId, string tag)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(serverId);
            int hurtSkillId = playerObject.skillController.GetHurtSkillId();
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(hurtSkillId);
            if (sKillInfo != null)
            {
                if (sKillInfo.hurtStopAnimation == null)
                {
                    ActorAction.StopMove(serverId, playerObject.Position, playerObject.Rotation);
                }
                else
                {
                    ActorAction.HurtStop(playerObject);
                }
            }
            else
            {
                Debuger.LogError("HurtContinueFinsh skill is error:" + hurtSkillId);
            }
            if (playerObject.aiMgr != null)
            {
                playerObject.aiMgr.FinishDamage(serverId, string.Empty);
            }
        }

        /// <summary>
        /// The hurt-stop action ends in HurtStopFinsh, which stops the actor and reports
        /// FinishDamage.
        /// </summary>
        public static void HurtStop(PlayerObject hurtPlayer)
        {
            GameAction action = new GameHurtStop(new GameAction.ActionFinishHandler(ActorAction.HurtStopFinsh));
            hurtPlayer.SetGameAction(action);
        }

        public static void HurtStopFinsh(long serverId, string tag)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(serverId);
            ActorAction.StopMove(serverId, playerObject.Position, playerObject.Rotation);
            if (playerObject.aiMgr != null)
            {
                playerObject.aiMgr.FinishDamage(serverId, string.Empty);
            }
        }

        /// <summary>
        /// End of the main hurt action. A victim at 0 HP or below only gets waitForDead = 1, and
        /// the method returns without chaining or FinishDamage. Otherwise it goes to hurt-continue
        /// if the skill has one, else to hurt-stop, else to StopMove.
        /// </summary>
        public static void HurtFinish(long serverId, string tag)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(serverId);
            int hurtSkillId = playerObject.skillController.GetHurtSkillId();
            SSkillInfo sKillInfo = SkillInfoManager.GetSKillInfo(hurtSkillId);
            if (playerObject.actorData.HP <= 0)
            {
                playerObject.waitForDead = 1f;
                return;
            }
            if (sKillInfo.hurtContinueAnimation == null)
            {
                if (sKillInfo.hurtStopAnimation == null)
                {
                    ActorAction.StopMove(serverId, playerObject.Position, playerObject.Rotation);
                }
                else
                {
                    ActorAction.HurtStop(playerObject);
                }
            }
            else
            {
                ActorAction.HurtContinue(playerObject);
            }
            if (playerObject.aiMgr != null)
            {
                playerObject.aiMgr.FinishDamage(serverId, string.Empty);
            }
        }

        /// <summary>
        /// Sets HP to 0 so the HP checks in Hurt and HurtFinish treat the actor as dead. It then
        /// starts the dead action tagged "dead" and plays the death effect.
        /// </summary>
        public static void Dead(long UserId)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(UserId);
            if (playerObject != null)
            {
                playerObject.actorData.HP = 0;
                GameAction gameAction = new GameDeadAction(new GameAction.ActionFinishHandler(ActorAction.DeadFinish));
                gameAction.tag = "dead";
                playerObject.SetGameAction(gameAction);
                playerObject.PlayDeadEffect();
            }
        }

        /// <summary>
        /// When the dead action ends, an object whose ObjectContainer type is 1 is deactivated. Any
        /// other type is passed to its AI manager through FinishDamage.
        /// </summary>
        public static void DeadFinish(long UserId, string tag)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(UserId);
            if (ObjectContainer.GetObjectType(UserId) == 1)
            {
                playerObject.GameObjectEntity.SetActive(false);
            }
            else
            {
                playerObject.aiMgr.FinishDamage(playerObject.actorData.serverId, string.Empty);
            }
        }

        /// <summary>
        /// Hands the actor over to physics: the animation controller is disabled, and the model's
        /// Rigidbody is given gravity and made non-kinematic. For the local user the camera target
        /// is cleared and the joystick is disabled. HP is set to 0 last.
        /// </summary>
        public static void Falling(long UserId)
        {
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(UserId);
            if (playerObject != null)
            {
                // The falling action has no finish callback, so no further action is chained from
                // it.
                GameAction action = new GameFallingAction(null);
                playerObject.SetGameAction(action);
            }
            if (playerObject == null)
            {
                return;
            }
            playerObject.aniController.enabled = false;
            Rigidbody component = playerObject.model.baseModel.GetComponent<Rigidbody>();
            component.useGravity = true;
            component.isKinematic = false;
            if (UserId == App.game.localUserData.UserID)
            {
                App.game.sceneMgr.sceneCamera.Target = null;
                JoyStickFrame.Instance.Enable = false;
            }
            playerObject.actorData.HP = 0;
        }

        /// <summary>
        /// isstop = true stops the local player in place and disables every AI, while false enables
        /// them. Actors still being born only get needEnableAI = true, whatever the value of
        /// isstop, and EnableAI is not called for them.
        /// </summary>
        public static void ControlAllMonstersImmediately(bool isstop = true)
        {
            if (isstop)
            {
                PlayerObject playerObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                if (playerObject != null)
                {
                    GameAction action = new GameStopMoveAction(null);
                    playerObject.SetGameAction(action);
                }
            }
            Dictionary<long, PlayerObject>.ValueCollection.Enumerator enumerator = ObjectContainer.playerObjects.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerObject current = enumerator.Current;
                if (current.aiMgr != null)
                {
                    if (current.HasBorning())
                    {
                        current.needEnableAI = true;
                    }
                    else
                    {
                        current.EnableAI(!isstop);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lock-mode values that the attack and pre-attack constructors store in attackLockType: 1 when
    /// no target id is given, 2 when one is.
    /// </summary>
    public class AttackLockType
    {
        public const int selectTarget = 1;

        public const int assignTarget = 2;
    }
}
