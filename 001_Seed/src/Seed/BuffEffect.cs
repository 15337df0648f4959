/*
 * Plain data holders for actor state: skill effects, buffs, attributes, pets, and ActorData.
 * ActorData is the per-actor record that the action and trigger code reads for HP, Group, movement
 * and combat values. Damage totals live outside each instance, in static dictionaries keyed by
 * serverId. Every ActorData with the same serverId shares them, until ClearDamageData empties
 * both.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    public class SkillEffectData
    {
        public int type;

        public int prop;

        public float durationTime;
    }

    public class BuffEffect
    {
        public int effectId;

        public int instanceEffectId;

        public float durationTime;
    }

    public class AttributeInfo
    {
        public int index;

        public int value;
    }

    public class PetInfo
    {
        /// <summary>
        /// Arguments come in the order server id, pet id, stage, max HP, current HP; max HP comes
        /// before current HP.
        /// </summary>
        public PetInfo(long PetServerId, int PetId, int PetStage, int PetHpMax, int PetHp)
        {
            this.PetServerId = PetServerId;
            this.PetId = PetId;
            this.PetStage = PetStage;
            this.PetHp = PetHp;
            this.PetHpMax = PetHpMax;
        }

        public long PetServerId;

        public int PetId;

        public int PetStage;

        public int PetHp;

        public int PetHpMax;
    }

    public class ActorData
    {
        public long serverId;
        public int clientId;
        /// <summary>
        /// ActorAction and AITrigger treat HP at 0 or below as dead. Dead and Falling force HP to
        /// 0.
        /// </summary>
        public int HP;
        public int HPMAX;
        public int MP;
        public int MPMAX;
        public int Career = 1;
        /// <summary>
        /// Equal Group values mark allies. AITrigger skips them, and Hurt does not count them
        /// toward combos.
        /// </summary>
        public int Group;
        /// <summary>
        /// Speed and originSpeed both start at 6.5.
        /// </summary>
        public float Speed = 6.5f;
        public float sightScope;
        /// <summary>
        /// ActorAction.Move sets this to 0.5 when starting navigation.
        /// </summary>
        public float attackDistance;
        public float attackRate;
        public Vector3 AttackRotation = Vector3.zero;
        public int totalAttack;
        public float totalAttackLife;
        public int comboSkillId;
        public int maxComboCount;

        public long attackTargetId;
        public string name;
        public int objectType = 1;

        public int Level = 1;
        public int viplevel;
        public int titleId;

        public string guildTitle = string.Empty;

        public float stiffTime;
        public bool isEndure;
        public bool isStiff;
        public bool isFreeHurt;

        public float selfStiffTime;
        public bool isSelfStiff;

        public Dictionary<long, PetInfo> petInfo = new Dictionary<long, PetInfo>();
        public PetInfo followPet;
        public PetInfo followSprite;

        public List<AttributeInfo> attributeInfo = new List<AttributeInfo>();
        public List<AttributeInfo> petAttributeInfo = new List<AttributeInfo>();
        public float ModelScale = 1;
        public long masterId;
        public float originSpeed = 6.5f;
        public Vector3 moveDir = Vector3.zero;
        public Quaternion moveRoat = Quaternion.identity;

        /// <summary>
        /// Static tables, so their entries are not tied to one instance; the serverId key decides
        /// which entry an instance reads.
        /// </summary>
        private static Dictionary<long, long> dic_mydamage = new Dictionary<long, long>();
        private static Dictionary<long, long> dic_damageCount = new Dictionary<long, long>();
        /// <summary>
        /// The getter returns 0 for a serverId with no entry, and the setter adds or overwrites.
        /// Two instances with serverId 42 share one entry: setting 100 on one reads back 100 on the
        /// other.
        /// </summary>
        public long DamageCount
        {
            get
            {
                if (dic_damageCount.ContainsKey(serverId))
                    return dic_damageCount[serverId];
                return 0;
            }
            set
            {
                if (!dic_damageCount.ContainsKey(serverId))
                {
                    dic_damageCount.Add(serverId, value);
                }
                else
                {
                    dic_damageCount[serverId] = value;
                }
            }
        }

        /// <summary>
        /// Same lookup and upsert rules as DamageCount, on its own table.
        /// </summary>
        public long MyDamage
        {
            get
            {
                if (dic_mydamage.ContainsKey(serverId))
                    return dic_mydamage[serverId];
                return 0;
            }
            set
            {
                if (!dic_mydamage.ContainsKey(serverId))
                {
                    dic_mydamage.Add(serverId, value);
                }
                else
                {
                    dic_mydamage[serverId] = value;
                }
            }
        }

        /// <summary>
        /// Clears the damage data of every actor at once, not just one serverId.
        /// </summary>
        public static void ClearDamageData()
        {
            dic_damageCount.Clear();
            dic_mydamage.Clear();
        }

        public class SkillSpeedEffect
        {
            public int buffId;
            public float speedVal;
            public float durationTime;

        }
        public List<SkillSpeedEffect> skillSpeedEffects = new List<SkillSpeedEffect>();
        public List<SkillEffectData> skillEffectDatas = new List<SkillEffectData>();
        public List<BuffEffect> buffEffect = new List<BuffEffect>();
        public float skillEffectSpeedTime;
        public bool isMovetoTarget;
        public int npcType = 0;

        /// <summary>
        /// s_role_skill_effect properties codes the client acts on; 100 (immunity) is tested as it
        /// stands by PlayerObject.IsImmune.
        /// </summary>
        public class SkillEffectProperties
        {
            public const int TYPE_SPEED_DOWN = 101;
            public const int TYPE_FAINT = 102;
            public const int TYPE_ENDURE = 103;
        }


    }
}
