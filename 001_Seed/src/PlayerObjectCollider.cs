/*
 * Turns trigger contacts between a character's hit volume and attack volumes carrying a
 * CollisionInfo into damage. Both trigger callbacks apply the same filters before calling
 * ApplyHurt: a positive attack count, neither side flagged needRecoverMat or needEnableAI,
 * different groups, a target npcType other than 8, and an attacker owned by the local user.
 * ApplyHurt throttles hits per target using a fixed-time stamp stored on the CollisionInfo, so an
 * overlapping volume hits again only after attackTimeStep.
 */
using UnityEngine;

/// <summary>
/// 角色受击碰撞器
/// </summary>
public class PlayerObjectCollider : MonoBehaviour
{
    public Seed.PlayerObject owner;

    void OnTriggerEnter(Collider other)
    {
        Seed.CollisionInfo info = other.gameObject.GetComponent<Seed.CollisionInfo>();
        if (info == null || info.attackCount < 1)
            return;

        if (owner.needRecoverMat || owner.needEnableAI || info.owner == null || info.owner.needRecoverMat || info.owner.needEnableAI)
            return;

        if (info.owner.actorData.Group == owner.actorData.Group || owner.actorData.npcType == 8)
            return;

        // The effect is destroyed once its owner's HP is zero or less, but this contact is still
        // processed below.
        if (info.owner.actorData.HP <= 0)
            info.DestroyEffect();

        if (!Seed.App.game.localUserData.IsLocalUser(info.owner.actorData.serverId))
            return;

        ApplyHurt(info);
    }

    void OnTriggerExit(Collider other)
    {
    }

    void OnTriggerStay(Collider other)
    {
        Seed.CollisionInfo info = other.GetComponent<Seed.CollisionInfo>();
        // Unlike enter, the owner and actorData null checks come first here.
        if (info == null || info.attackCount < 1 || info.owner == null || info.owner.actorData == null)
            return;

        if (owner.needRecoverMat || owner.needEnableAI || info.owner.needRecoverMat || info.owner.needEnableAI)
            return;

        if (info.owner.actorData.HP <= 0)
            info.DestroyEffect();

        if (!Seed.App.game.localUserData.IsLocalUser(info.owner.actorData.serverId))
            return;

        if (info.owner.actorData.Group == owner.actorData.Group || owner.actorData.npcType == 8)
            return;

        ApplyHurt(info);
    }

    /// <summary>
    /// 按攻击间隔结算伤害
    /// </summary>
    void ApplyHurt(Seed.CollisionInfo info)
    {
        long targetId = owner.actorData.serverId;
        if (info.owner.actorData.serverId == targetId)
            return;

        float lastTime = info.GetLastFixedTime(targetId);
        // A stored time of 0 means no earlier hit. With attackTimeStep 0.5 and a last hit at 2.0,
        // a contact at 2.3 is skipped and one at 2.5 passes.
        if (lastTime != 0f && Time.fixedTime - lastTime < info.attackTimeStep)
            return;

        // The stamp is written before IsHurt, so a refused hit still restarts the interval.
        info.SetLastFixedTime(targetId, Time.fixedTime);
        if (!info.IsHurt(targetId))
            return;

        Seed.ActorAction.Hurt(info.owner, owner, info.skillId, info.skillServerId, true, true);
        // This second hit passes the last skill id for both id arguments, with the final flag
        // false.
        if (info.IsUseLastSkill(targetId))
            Seed.ActorAction.Hurt(info.owner, owner, info.GetLastSkillId(), info.GetLastSkillId(), true, false);
        info.AddHurtCount(targetId);
    }
}
