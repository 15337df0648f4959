using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The server's side of a single-player stage's fighting: the attributes and hate of the
    /// monsters and partners SinglePveData spawns, skill costs and damage, deaths and group clears.
    /// Its results reach the client's handlers as the messages a server would send.
    ///
    /// Damage of a skill: raw = damage * basicRatio + theurgyPower, reduced by armor to
    /// raw * damage / (damage + armor). It misses with chance (dodge - hit) / (dodge + hit) and is
    /// critical with chance (criticalStrike - resilience) / (criticalStrike + resilience), neither
    /// below 0; a critical hit adds criticalStrikeHurt tenths of a percent.
    /// </summary>
    class SimuActorData
    {
        /// <summary>
        /// A monster or partner: its attributes (HP is its current HP) and its hate.
        /// </summary>
        public class ActorAttributeInfo
        {
            // Indexes of attributeInfo, the attribute ids also used by LocalUserData.attributeInfo.
            public const int HP = 4;
            public const int MP = 5;
            public const int Damage = 6;
            public const int Armor = 7;
            public const int Hit = 12;
            public const int Dodge = 13;
            public const int CriticalStrike = 14;
            public const int Resilience = 15;
            public const int CriticalStrikeHurt = 16;
            public const int ManaRecover = 17;

            public long id;
            public int[] attributeInfo = new int[31];
            /// <summary>
            /// Ids of the groups whose actors this one hates from the start, with how much.
            /// </summary>
            public List<int> hateGroup;
            public List<int> hateVal;
            /// <summary>
            /// Hate won by doing damage, by attacker id.
            /// </summary>
            public Dictionary<long, float> hate = new Dictionary<long, float>();
            public long targetId;
        }

        /// <summary>
        /// The actors of one spawned group; groupType is the NPCPosition.npcType of its slots.
        /// </summary>
        public class SimuActorGroup
        {
            public int groupId;
            public int groupType;
            public List<ActorAttributeInfo> actorList = new List<ActorAttributeInfo>();

            /// <summary>
            /// Adds actor id with the base attributes of npc npcId.
            /// </summary>
            public ActorAttributeInfo AddActor(long id, int npcId, List<int> hateGroup, List<int> hateVal)
            {
                ActorAttributeInfo actor = new ActorAttributeInfo();
                actor.id = id;
                actor.hateGroup = hateGroup;
                actor.hateVal = hateVal;
                s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(npcId);
                if (npcData != null)
                {
                    actor.attributeInfo[ActorAttributeInfo.HP] = npcData.hp;
                    actor.attributeInfo[ActorAttributeInfo.MP] = npcData.mp;
                    actor.attributeInfo[ActorAttributeInfo.Damage] = npcData.damage;
                    actor.attributeInfo[ActorAttributeInfo.Armor] = npcData.armor;
                    actor.attributeInfo[ActorAttributeInfo.Hit] = npcData.hit;
                    actor.attributeInfo[ActorAttributeInfo.Dodge] = npcData.dodge;
                    actor.attributeInfo[ActorAttributeInfo.CriticalStrike] = npcData.criticalStrike;
                    actor.attributeInfo[ActorAttributeInfo.Resilience] = npcData.resilience;
                    actor.attributeInfo[ActorAttributeInfo.CriticalStrikeHurt] = npcData.criticalStrikeHurt;
                }
                actorList.Add(actor);
                return actor;
            }
        }

        /// <summary>
        /// One hit of the local player (id 0) or of one of its pets (id: the pet id) on a monster,
        /// for the stage's reward request.
        /// </summary>
        public class DamageInfo
        {
            public int id;
            public int attacker_attack;
            public int monster_id;
            public int defenser_defense;
            public int damage;
        }

        public List<DamageInfo> damageInfoL = new List<DamageInfo>();
        public List<SimuActorGroup> simuActorGroupL = new List<SimuActorGroup>();

        public void Init()
        {
            simuActorGroupL.Clear();
        }

        /// <summary>
        /// An actor whose target died or left looks for a new one.
        /// </summary>
        public void Update()
        {
            foreach (SimuActorGroup group in simuActorGroupL.ToArray())
            {
                foreach (ActorAttributeInfo actor in group.actorList.ToArray())
                {
                    if (!IsAlive(actor.targetId))
                    {
                        ChangeHate(actor.id);
                    }
                }
            }
        }

        public void AddGroup(SimuActorGroup group)
        {
            simuActorGroupL.Add(group);
        }

        /// <summary>
        /// Gives actor id the living target it hates most: its hate from damage plus its start hate
        /// for the groups it names. With no hate at all a monster goes for the local player and a
        /// partner keeps its target.
        /// </summary>
        public void ChangeHate(long id)
        {
            ActorAttributeInfo actor = GetActor(id);
            if (actor == null)
            {
                return;
            }
            Dictionary<long, float> hate = new Dictionary<long, float>();
            for (int i = 0; i < actor.hateGroup.Count; i++)
            {
                foreach (SimuActorGroup group in simuActorGroupL)
                {
                    if (group.groupId == actor.hateGroup[i])
                    {
                        foreach (ActorAttributeInfo other in group.actorList)
                        {
                            hate[other.id] = actor.hateVal[i];
                        }
                    }
                }
            }
            foreach (KeyValuePair<long, float> kvp in actor.hate)
            {
                float value;
                hate.TryGetValue(kvp.Key, out value);
                hate[kvp.Key] = value + kvp.Value;
            }
            long targetId = 0;
            if (simuActorGroupL.Find(g => g.actorList.Contains(actor)).groupType == (int)MapEditorSettings.NpcTypeE.Monster)
            {
                targetId = App.game.localUserData.UserID;
            }
            float maxHate = 0f;
            foreach (KeyValuePair<long, float> kvp in hate)
            {
                if (kvp.Key != id && kvp.Value > maxHate && IsAlive(kvp.Key))
                {
                    maxHate = kvp.Value;
                    targetId = kvp.Key;
                }
            }
            if (targetId != 0 && targetId != actor.targetId)
            {
                SendChangeHate(id, targetId);
            }
        }

        /// <summary>
        /// Sets the target of monsterId and tells its AI.
        /// </summary>
        public void SendChangeHate(long monsterId, long targetId)
        {
            ActorAttributeInfo actor = GetActor(monsterId);
            if (actor != null)
            {
                actor.targetId = targetId;
            }
            App.game.simulationMgr.SinglePveDataIns.ChangeTarget(monsterId, targetId);
        }

        /// <summary>
        /// Answers a cast of skillId: its cooldown, its MP cost and the HP and MP it gives back.
        /// </summary>
        public void PlayerSkill(long attackId, int skillId, long targetId)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(attackId);
            if (player == null)
            {
                return;
            }
            s_role_skill_data_info.s_role_skill_data_info_data skillData = s_role_skill_data_info.GetDataById(skillId);
            raid.AttackResponse msgStruct = new raid.AttackResponse();
            msgStruct.actor = MsgPlayer.CreateActor(attackId);
            msgStruct.skill_id = skillId;
            if (targetId != -1)
            {
                msgStruct.target_id = targetId;
            }
            msgStruct.cooldown = (int)skillData.cooldown;
            int mpCost = skillData.costValue;
            if (skillData.costType == (int)SkillCostTypeE.MPPercent)
            {
                mpCost = player.actorData.MPMAX * skillData.costValue / 100;
            }
            msgStruct.mp_value = player.actorData.MPMAX * skillData.addMPPercent / 100 - mpCost;
            msgStruct.hp_value = player.actorData.HPMAX * skillData.addHPPercent / 100;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidAttackResponse), bytes);
            MsgPlayer.ResponsePlayerSkill(netMsg);
        }

        /// <summary>
        /// Deals the damage of skillId from attacker to each living defender, as often as it is
        /// listed, then settles the deaths.
        /// </summary>
        public void PlayerDamage(lib.Actor attacker, List<lib.Actor> defensers, int skillId)
        {
            int[] attackerAttr = GetAttributes(attacker.id);
            if (attackerAttr == null)
            {
                return;
            }
            s_role_skill_data_info.s_role_skill_data_info_data skillData = s_role_skill_data_info.GetDataById(skillId);
            raid.AttackHurtBroadcast msgStruct = new raid.AttackHurtBroadcast();
            msgStruct.actor = attacker;
            msgStruct.skill_id = skillId;
            List<lib.Actor> hurtList = new List<lib.Actor>();
            foreach (lib.Actor defenser in defensers)
            {
                int[] defenserAttr = GetAttributes(defenser.id);
                if (defenserAttr == null || !IsAlive(defenser.id))
                {
                    continue;
                }
                raid.AttackHurtBroadcast.Info info = new raid.AttackHurtBroadcast.Info();
                info.actor = defenser;
                info.miss = Random.Range(0f, 1f) < Chance(defenserAttr[ActorAttributeInfo.Dodge], attackerAttr[ActorAttributeInfo.Hit]);
                if (!info.miss)
                {
                    int attack = attackerAttr[ActorAttributeInfo.Damage];
                    int armor = defenserAttr[ActorAttributeInfo.Armor];
                    float damage = attack * skillData.basicRatio + skillData.theurgyPower;
                    if (attack + armor > 0)
                    {
                        damage = damage * attack / (attack + armor);
                    }
                    info.cri = Random.Range(0f, 1f) < Chance(attackerAttr[ActorAttributeInfo.CriticalStrike], defenserAttr[ActorAttributeInfo.Resilience]);
                    if (info.cri)
                    {
                        damage += damage * attackerAttr[ActorAttributeInfo.CriticalStrikeHurt] / 1000f;
                    }
                    info.damage = (int)damage;
                    AddHate(defenser.id, attacker.id, info.damage * skillData.hostility);
                    LogDamage(attacker.id, defenser.id, attack, armor, info.damage);
                }
                msgStruct.list.Add(info);
                hurtList.Add(defenser);
            }
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidAttackHurtBroadcast), bytes);
            MsgPlayer.ResponsePlayerDamage(netMsg);

            // A defender hit twice in one batch is settled once.
            HashSet<long> settled = new HashSet<long>();
            foreach (lib.Actor defenser in hurtList)
            {
                if (!settled.Add(defenser.id))
                {
                    continue;
                }
                ActorAttributeInfo actor = GetActor(defenser.id);
                if (actor != null)
                {
                    actor.attributeInfo[ActorAttributeInfo.HP] = ObjectContainer.GetPlayerObject(defenser.id).actorData.HP;
                }
                CheckDead(defenser, attacker.id);
            }
        }

        /// <summary>
        /// Settles the actors whose HP the client has already set to 0.
        /// </summary>
        public void HurtRefreshGroup(List<lib.Actor> list)
        {
            foreach (lib.Actor actor in list)
            {
                CheckDead(actor, 0);
            }
        }

        /// <summary>
        /// Keeps, of each attacker's logged hits, only the one with the most damage.
        /// </summary>
        public void FilterDamage()
        {
            Dictionary<int, DamageInfo> best = new Dictionary<int, DamageInfo>();
            foreach (DamageInfo info in damageInfoL)
            {
                DamageInfo kept;
                if (!best.TryGetValue(info.id, out kept) || kept.damage < info.damage)
                {
                    best[info.id] = info;
                }
            }
            damageInfoL.Clear();
            damageInfoL.AddRange(best.Values);
        }

        /// <summary>
        /// The chance that rating beats against: 0 while it is not higher.
        /// </summary>
        private static float Chance(int rating, int against)
        {
            if (rating <= against)
            {
                return 0f;
            }
            return (float)(rating - against) / (rating + against);
        }

        private void AddHate(long id, long attackerId, float value)
        {
            ActorAttributeInfo actor = GetActor(id);
            if (actor == null)
            {
                return;
            }
            float hate;
            actor.hate.TryGetValue(attackerId, out hate);
            actor.hate[attackerId] = hate + value;
            ChangeHate(id);
        }

        private void LogDamage(long attackerId, long defenserId, int attack, int armor, int damage)
        {
            ActorAttributeInfo monster = GetActor(defenserId);
            if (monster == null)
            {
                return;
            }
            DamageInfo info = new DamageInfo();
            if (attackerId != App.game.localUserData.UserID)
            {
                PetInfo pet = GetPet(attackerId);
                if (pet == null)
                {
                    return;
                }
                info.id = pet.PetId;
            }
            info.attacker_attack = attack;
            info.monster_id = ObjectContainer.GetPlayerObject(defenserId).actorData.clientId;
            info.defenser_defense = armor;
            info.damage = damage;
            damageInfoL.Add(info);
        }

        /// <summary>
        /// Announces the death of actor if its HP is gone. A monster or partner leaves its group;
        /// the last one clears the group, and with no monster group left the scene is cleared. The
        /// death of the local player loses the stage.
        /// </summary>
        private void CheckDead(lib.Actor actor, long killerId)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(actor.id);
            if (player == null || player.actorData.HP > 0)
            {
                return;
            }
            SimuActorGroup group = simuActorGroupL.Find(g => g.actorList.Exists(a => a.id == actor.id));
            if (group == null && actor.id != App.game.localUserData.UserID && GetPet(actor.id) == null)
            {
                // A monster already settled.
                return;
            }

            raid.ActorDead msgStruct = new raid.ActorDead();
            msgStruct.actor = actor;
            msgStruct.role_id = killerId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidActorDead), bytes);
            MsgPlayer.ResponsePlayerDead(netMsg);

            SinglePveData pveData = App.game.simulationMgr.SinglePveDataIns;
            if (group == null)
            {
                if (actor.id == App.game.localUserData.UserID && !pveData.IsFinish)
                {
                    pveData.Finish(false);
                }
                return;
            }
            group.actorList.RemoveAll(a => a.id == actor.id);
            pveData.OneActorDead(actor.id);
            if (group.actorList.Count > 0 || pveData.IsFinish)
            {
                return;
            }
            simuActorGroupL.Remove(group);
            pve.GroupClear groupClear = new pve.GroupClear();
            groupClear.group_id = group.groupId;
            bytes = SysUtil.GetByteFromProtoBuf(groupClear);
            MsgPVE.ResponseGroupClear(new NetMsg(SysUtil.MsgIdSplice(Packages.Pve, Messages.PveGroupClear), bytes));
            pveData.GroupClear(group.groupId);
            if (!simuActorGroupL.Exists(g => g.groupType == (int)MapEditorSettings.NpcTypeE.Monster))
            {
                pveData.AllMonsterDead();
            }
        }

        private ActorAttributeInfo GetActor(long id)
        {
            foreach (SimuActorGroup group in simuActorGroupL)
            {
                ActorAttributeInfo actor = group.actorList.Find(a => a.id == id);
                if (actor != null)
                {
                    return actor;
                }
            }
            return null;
        }

        private PetInfo GetPet(long id)
        {
            foreach (PetInfo pet in App.game.localUserData.actorData.petInfo.Values)
            {
                if (pet.PetServerId == id)
                {
                    return pet;
                }
            }
            return null;
        }

        /// <summary>
        /// The attributes of a monster or partner, of the local player or of one of its pets.
        /// </summary>
        private int[] GetAttributes(long id)
        {
            ActorAttributeInfo actor = GetActor(id);
            if (actor != null)
            {
                return actor.attributeInfo;
            }
            if (id == App.game.localUserData.UserID)
            {
                return App.game.localUserData.attributeInfo;
            }
            PetInfo pet = GetPet(id);
            return pet == null ? null : App.game.localUserData.petAttributeInfo[pet.PetId];
        }

        private static bool IsAlive(long id)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(id);
            return player != null && player.actorData.HP > 0;
        }
    }
}
