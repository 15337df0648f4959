/*
 * Drives one actor's AI as a numbered state machine: 0 follow, 1 searching/patrol, 2 choose
 * action, 3 move, 4 escape, 5 HP-threshold skill, 6 timed skill, 7 distance skill, 8 normal
 * attack, 9 wait, 10 return to spawn, 11 dead, 12 random run. setAI loads the configuration tables
 * into skill lists and enters searching; Update then runs the current state handler followed by
 * State_PublicEvent each frame. ChangeState calls the old state's Leave hook and then the new
 * state's Init hook. External callbacks (FinishNavigationPosition, FinishAttack, FinishDamage,
 * FinishChangeTarget, SearchPlayer, FinishAIControl) move the machine forward when actions finish
 * or targets appear. StateIndex is a sub-step counter shared by all states and reset by most Init
 * hooks.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

namespace Seed
{
    public class AIMgr
    {
        // 追随参数
        private const float FollowCheckCircleB = 1;
        /// <summary>
        /// Distance from the pet's follow point at which State_PublicEvent teleports the pet
        /// through FinishTransfer; it is squared before comparing, so 15 means 225 in squared
        /// units.
        /// </summary>
        private float FollowMoveDistanceB = 15;
        /// <summary>
        /// Compared against a squared distance in State_Follow, so the value 4 means the pet starts
        /// moving once it is 2 units from its follow point.
        /// </summary>
        private float FollowDistance = 4;
        /// <summary>
        /// Offset along the master's right (or forward) axis; the negative value of -2.5 puts the
        /// default follow point 2.5 units to the master's left.
        /// </summary>
        private float FollowPosition = -2.5f;

        // 攻击参数
		private const float presstimeB = 0.2f;
		/// <summary>
		/// Seconds State_NormalAttack may spend chasing without reaching range before it returns to
		/// state 2 to pick an action again.
		/// </summary>
		private const float catch_timeB = 3;
		/// <summary>
		/// Re-issue interval for navigation orders in follow and normal-attack chasing; it is also
		/// the short pre-cast delay for timed skills that have no shout.
		/// </summary>
		private const float navigation_CircleB = 0.1f;

        // 等待参数
		private const float wait_timeB = 0.5f;

        // 跑步参数
		private const float run_distanceB = 5;

        /// <summary>
        /// Object id of the actor this AI drives; setAI copies it into attackObject.
        /// </summary>
        private long netId = 0L;

        private int aiId = 0;
        /// <summary>
        /// Holds the real AI id while Pause has set aiId to 0, so that Update returns early;
        /// resuming copies it back.
        /// </summary>
        private int aiIdB = 0;
        /// <summary>
        /// Container id of the acting actor; it is only set by setAI, so Master and the state
        /// handlers expect setAI to have run first.
        /// </summary>
        private long attackObject = 0L;
        /// <summary>
        /// Container id of the current target, set by FinishChangeTarget and looked up again on
        /// every frame by the combat states.
        /// </summary>
        private long attackedObject = 0L;
		private AITrigger aiTrigger = null;
        /// <summary>
        /// Target id received through FinishChangeTarget while aiId was 0; setAI replays it once
        /// the AI is configured.
        /// </summary>
        private long TargetId = 0L;
        private bool isSimulated = false;

        /// <summary>
        /// Container id of the owning master; a value above 0 marks this actor as a pet, which
        /// switches fallbacks to following instead of returning to spawn.
        /// </summary>
        private long masterObject = 0L;
        /// <summary>
        /// Countdown in seconds for the periodic 1.5-unit recheck in State_Follow while the pet is
        /// idle.
        /// </summary>
        private float FollowCheckCircle = 0;

        /// <summary>
        /// Euler angles captured in setAI and restored when the actor snaps back to its first
        /// waypoint at the end of state 10.
        /// </summary>
        private Vector3 originRotation = Vector3.zero;

        /// <summary>
        /// Selects the follow slot: 0 left of the master, 1 right, 2 behind along the forward axis,
        /// 4 right and 4 units higher (used only for the idle distance check).
        /// </summary>
        private int idlePosition = 0;   // AI 位置信息

        // Walking
        public List<Vector3> walkingPosition = new List<Vector3>();
        /// <summary>
        /// Patrol pause countdown; it is refilled from walkingWaitTimeB whenever it expires, and it
        /// only counts down while StateIndex is 0.
        /// </summary>
        private float walkingWaitTime = 0;
        private float walkingWaitTimeB = 2;
        /// <summary>
        /// Index of the waypoint currently targeted; it wraps to 0 after the last entry.
        /// </summary>
        private int walkingIndex = 0;

        /// <summary>
        /// Countdown for the nearest-enemy scan of simulated actors; after it fires it is rearmed
        /// to 1 second.
        /// </summary>
        private float searchingTime = 0;

        // Escape
        private float escape_conditionB = 0;
        /// <summary>
        /// Escape cooldown: set to escape_timeB when fleeing starts and decreased in
        /// State_PublicEvent, so state 2 cannot restart an escape until it reaches 0.
        /// </summary>
        private float escape_time = 0;
        private float escape_timeB = 0;
        /// <summary>
        /// Total distance covered during the current escape, compared against escape_distanceB.
        /// </summary>
        private float escape_distance = 0;
        private float escape_distanceB = 0;
        /// <summary>
        /// Horizontal unit direction pointing away from the target, fixed when the escape starts.
        /// </summary>
        private Vector3 escape_speed = Vector3.zero;
        private Vector3 escape_beginPosition = Vector3.zero;
        /// <summary>
        /// Seconds of forced fleeing left; during this time the escape runs even while CheckState
        /// fails.
        /// </summary>
        private float escape_beginTime = 0;

        // TimeSkill
        class TimeSkill
        {
            /// <summary>
            /// Skill id cast once battle_time reaches Skill_Condition.
            /// </summary>
            public int Skill_Id;            // 技能
            /// <summary>
            /// Seconds of battle time after which the skill becomes usable.
            /// </summary>
            public float Skill_Condition;   // 使用条件
            /// <summary>
            /// Shout text already resolved through the multi-language manager in setAI.
            /// </summary>
            public string Skill_Shout;      // 技能喊话
            /// <summary>
            /// Reset to false whenever searching starts, so each new fight can use every timed
            /// skill once again.
            /// </summary>
            public bool hasUsed;            // 是否已经使用过
        }
        /// <summary>
        /// Seconds since the last entry into searching; it drives timed skills and boss shout
        /// nodes.
        /// </summary>
        private float battle_time = 0;
        private List<TimeSkill> battleTimeSkill = new List<TimeSkill>();
        /// <summary>
        /// Index of the timed skill chosen by State_FoundTarget for state 6.
        /// </summary>
        private int battleTime_Index = 0;
        /// <summary>
        /// Delay before the timed skill is cast: 0.1 s normally, or 1.5 s when a shout is displayed
        /// first.
        /// </summary>
        private float battleTime_Countdown = 0;
        private float battleTime_RecoverTime = 0;

        // DistanceSkill
        class DistanceSkill
        {
            /// <summary>
            /// Skill ids usable within this distance band; the entries match the two cooldown lists
            /// by index.
            /// </summary>
            public List<int> Skill_Id = new List<int>();            // 技能
            /// <summary>
            /// Remaining cooldown per skill in seconds; a value of 0 or less means ready.
            /// State_PublicEvent decreases it every frame.
            /// </summary>
            public List<float> Skill_CoolTime = new List<float>();  // 技能的冷却时间
            /// <summary>
            /// Full cooldown per skill in seconds, taken from the skill table's millisecond value
            /// divided by 1000.
            /// </summary>
            public List<float> Skill_CollTimeB = new List<float>();  // 冷却时间的总长度
            /// <summary>
            /// Exclusive lower bound of the band: a skill applies when min &lt; distance &lt;= max.
            /// </summary>
            public float Skill_Condition_Min; //使用距离最小值
            public float Skill_Condition_Max; //使用距离最大值
        }
        /// <summary>
        /// One entry per distance band; the bands are checked in order and the first band with a
        /// ready skill wins.
        /// </summary>
        private List<DistanceSkill> distanceSkill = new List<DistanceSkill>();
        /// <summary>
        /// Band chosen by State_FoundTarget; together with distance_Skill it names the skill cast
        /// in state 7.
        /// </summary>
        private int distance_Index = 0;
        /// <summary>
        /// Index of the chosen skill inside its band; FinishAIControl can also set it from a
        /// network message.
        /// </summary>
        private int distance_Skill = 0;
        private float distance_RecoverTime = 0;

        // BloodSkill
        class BloodSkill
        {
            public int Skill_Id = 0;                            // 技能
            /// <summary>
            /// HP fraction at or below which the skill fires, converted from a percentage (for
            /// example 30 becomes 0.3); a value of 1.0 or more is cast once right away in setAI.
            /// </summary>
            public float Condition = 1f;                        // 血量比例条件
            public bool hasUsed = false;                        // 是否已经使用过
        }
        /// <summary>
        /// HP-threshold skills in configuration order; State_FoundTarget fires the first one that
        /// is unused and whose threshold has been met.
        /// </summary>
        private List<BloodSkill> bloodSkill = new List<BloodSkill>();
        private int bloodSkill_Index = 0;

        // Normal
        private float normal_rotationB = 0.3f;
        /// <summary>
        /// Countdown until the next horizontal re-facing toward the target while waiting between
        /// normal attacks.
        /// </summary>
        private float normal_rotation = 0;
        /// <summary>
        /// Number of FinishAttack callbacks received during the current normal-attack state; once
        /// it reaches the combo length, the AI returns to state 2.
        /// </summary>
        private int normal_cur_index = 0;
        /// <summary>
        /// Normal skill ids; when there is more than one, the first is registered as the combo
        /// skill and the count as the maximum combo length.
        /// </summary>
        private List<int> normal_skill = new List<int>(); 
        private float presstime = 0;
        /// <summary>
        /// 0 casts the whole combo, any other value casts one random normal skill per attack
        /// (FinishAttack treats 1 as a single hit).
        /// </summary>
        private int normal_type = 0;
        private float normal_attackRange = 0.0f;
        /// <summary>
        /// Attack interval countdown decreased in State_PublicEvent; a normal attack is only
        /// launched once it is at or below 0.
        /// </summary>
        private float normal_time = 0;
        /// <summary>
        /// Attack interval in seconds, from the NPC table's attack rate, otherwise the first normal
        /// skill's cooldown, or the actor's attack rate when a master is assigned.
        /// </summary>
        private float normal_timeB = 0;
        /// <summary>
        /// Time spent chasing in normal-attack sub-step 0, compared against catch_timeB.
        /// </summary>
        private float catch_time = 0;
        private float navigation_Circle = 0;

        // Wait
		private float wait_time = 0;

        /// <summary>
        /// Rotation forced on actors that must not turn; it is captured in setAI and reapplied
        /// before every cast.
        /// </summary>
        private Quaternion turnRotation = Quaternion.identity;
        /// <summary>
        /// False when the table's notTurnAround flag is nonzero; the actor then keeps turnRotation
        /// instead of facing its target.
        /// </summary>
        private bool turnAround = true;

        // Dead
        private float deadtime = 0;
        /// <summary>
        /// Fade duration stored so that State_Dead can turn the remaining deadtime into an alpha
        /// ratio.
        /// </summary>
        private float deadTimeTotal = 0;

        /// <summary>
        /// Current state number; -1 until the first ChangeState, which then runs no Leave hook.
        /// </summary>
        private int State = -1;
        /// <summary>
        /// Sub-step within the current state, shared by all states; Init hooks reset it where they
        /// use it.
        /// </summary>
        private int StateIndex = 0;
        private int OldState = -1;
        /// <summary>
        /// When 1, the actor only wanders in state 12 and ignores target detection and target
        /// changes.
        /// </summary>
        private int special_ai = 0;

        /// <summary>
        /// Skill ids that kill the caster when FinishAttack reports them finished.
        /// </summary>
        private List<int> auto_dead = new List<int>();

        // boss 攻击技能喊话与语音
        class BossShoutInfo
        {
            /// <summary>
            /// Battle-time thresholds in seconds for boss shouts, parsed from timeCondition.
            /// </summary>
            public int[] timeNode;          // 线索
            /// <summary>
            /// Index of the last shout node used; the next shout fires when timeNode at this index
            /// plus one has been reached.
            /// </summary>
            public int shoutedPhrasesIndex; // 计数
            public string[] phrases;        // 语句
            public string[] words;          // 喊话
            /// <summary>
            /// Currently playing shout voice object, destroyed before the next one is created.
            /// </summary>
            public GameObject soundObject;       // 语音
        }
        private BossShoutInfo bossShoutInfo = new BossShoutInfo();

        /// <summary>
        /// Player whose ownership makes IsController true; it is set to the local user's object for
        /// partners.
        /// </summary>
        private PlayerObject controller = null;

        /// <summary>
        /// Only stores the id; the actor is not configured until setAI is called with a new nonzero
        /// id.
        /// </summary>
        public AIMgr(long netId)
        {
            this.netId = netId;
        }
        /// <summary>
        /// Currently active AI id; it reads 0 while paused.
        /// </summary>
        public int ID
        {
            get { return aiId; }
        }
		
		/// <summary>
		/// Simulated actors find their targets through the guide target or the nearest enemy
		/// instead of patrolling, and SearchPlayer also reacts when they are locally owned.
		/// </summary>
		public bool IsSimulated
		{
			set { isSimulated = value; }
			get { return isSimulated; }
		}

        /// <summary>
        /// Setting the master teleports the pet next to it, copies the master's rotation,
        /// reattaches the detection trigger to the master, takes the attack interval from the
        /// actor's attack rate and enters follow. The master and the actor must both exist in the
        /// container.
        /// </summary>
        public long Master
        {
            get { return masterObject; }
            set
            {
                masterObject = value;

                PlayerObject master = ObjectContainer.GetPlayerObject(masterObject);
                PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);

                CountPetPosition(true);

                attacker.Rotation = master.Rotation;

                if (null != aiTrigger)
                {
                    // Parenting the trigger to the master makes detection follow the master rather
                    // than the pet.
                    aiTrigger.transform.parent = master.GameObjectTransform;
                    aiTrigger.transform.localPosition = Vector3.zero;
                }

                normal_timeB = attacker.actorData.attackRate;
                
                ChangeState(0);
            }
        }
		
		/// <summary>
		/// Follow slot used by State_Follow; see idlePosition for the values.
		/// </summary>
		public int IdlePosition
		{
			set { idlePosition = value; }
			get { return idlePosition;}
		}

		/// <summary>
		/// False means the actor keeps its fixed turnRotation when casting.
		/// </summary>
		public bool TurnAround
		{
			get { return turnAround; }
		}

        /// <summary>
        /// Owner that makes IsController return true when it is the local user.
        /// </summary>
        public PlayerObject Controller
        {
            get { return controller; }
            set { controller = value; }
        }

		/// <summary>
		/// Casts a ray 5000 units down from position against the "Runable" layer; a hit point other
		/// than the zero vector counts as walkable ground. Callers lift the point first when it may
		/// sit at ground level.
		/// </summary>
		public static bool IsAbleWalkTo( Vector3 position )
		{
			Camera cam = App.game.sceneMgr.sceneCamera.MainCamera;
			int layMask = 1 << LayerMask.NameToLayer("Runable");
			Ray ray = new Ray( position , new Vector3(0,-500,0));
			RaycastHit temp = new RaycastHit();
			Physics.Raycast(ray, out temp, 5000, layMask);
			if (!temp.point.Equals(Vector3.zero) )
			{
				return true ;
			}
			return false ;
		}

        /// <summary>
        /// Returns the server id of the current target, or 0 when the target is no longer in the
        /// container.
        /// </summary>
        public long GetTargetId()
        {
            PlayerObject attacked = ObjectContainer.GetPlayerObject(attackedObject);
            if (attacked != null)
            {
                return attacked.actorData.serverId;
            }
            return 0L;
        }

        /// <summary>
        /// Same value as the ID property.
        /// </summary>
        public int GetAI()
        {
            return aiId;
        }

        /// <summary>
        /// Rebuilds all AI configuration from the s_ai_info row for _aiId: timed, distance,
        /// HP-threshold and normal skills, boss shouts, escape parameters and the detection
        /// trigger. It then enters searching, or run for special AI. Calling it with the current id
        /// does nothing. If the table has no row, the new id is kept but the configuration from the
        /// previous id stays in place.
        /// </summary>
        public virtual void setAI( int _aiId)
        {
            if (aiId == _aiId)
            {
                return;
            }
            this.aiId = _aiId;

            // Binds the AI to its own actor; all later lookups go through attackObject.
            attackObject = netId;

            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            s_ai_info.s_ai_info_data infoData = s_ai_info.GetDataById(aiId);
			if (infoData == null)
			{
				return;
			}

            originRotation = attacker.EulerAngles;
            // Patrol pause per waypoint, in seconds.
            walkingWaitTimeB = infoData.patrol_stay_time;
            turnAround = infoData.notTurnAround == 0;
            turnRotation = attacker.Rotation;

            escape_conditionB = infoData.escape_condition;
            // Escape cooldown is fixed at 5 seconds regardless of the table.
            escape_timeB = 5;
            escape_distanceB = infoData.escape_distance;
			
            // timeSkillid, timeCondition and timeShout are parallel comma lists; entry i of each
            // describes timed skill i, and shout entries are text ids.
            String[] skilltime = infoData.timeSkillid.Split(',');
            String[] skillCondition = infoData.timeCondition.Split(',');
            String[] skillShout = infoData.timeShout.Split(',');
            battleTimeSkill.Clear();
			if (!string.IsNullOrEmpty(infoData.timeSkillid))
			{
	            for (int i = 0; i < skilltime.Length; ++i)
	            {
	                TimeSkill skill = new TimeSkill();
	                skill.Skill_Id = int.Parse(skilltime[i]);
	                skill.Skill_Condition = float.Parse(skillCondition[i]);
	                skill.Skill_Shout = App.game.multiLangMgr.GetText(int.Parse(skillShout[i]), null);
	                skill.hasUsed = false;
	                battleTimeSkill.Add(skill);
	            }
			}

            // Boss shouts are only loaded for NPC type 7; they reuse timeCondition as integer
            // second thresholds and timeShout as resource names for the voice.
            if (ObjectContainer.GetPlayerObject(netId).actorData.npcType == 7)
            {
                if (infoData.timeCondition != string.Empty)
                {
                    // 将字符转化成整形数组以方便计算
                    String[] charReferences = infoData.timeCondition.Split(',');
                    bossShoutInfo.timeNode = new int[charReferences.Length];
                    for (int i = 0; i < charReferences.Length; ++i)
                        bossShoutInfo.timeNode[i] = int.Parse(charReferences[i]);

                    // 将字符转化成字数组以方便计算
                    bossShoutInfo.phrases = infoData.timeShout.Split(',');

                    // shoutText holds text ids that match phrases by index, so it needs at least
                    // as many entries as timeShout.
                    bossShoutInfo.words = infoData.shoutText.Split(',');
                }
            }
			
            // Distance-skill lists are rebuilt on each AI change, as are battleTimeSkill and
            // normal_skill.
            for (int i = 0; i < distanceSkill.Count; ++i)
            {
                // Clears the inner lists before the bands are dropped.
                distanceSkill[i].Skill_Id.Clear();
                distanceSkill[i].Skill_CoolTime.Clear();
                distanceSkill[i].Skill_CollTimeB.Clear();
            }
            distanceSkill.Clear();
            if (!string.IsNullOrEmpty(infoData.distanceSkillid))
            {
			    // Bands are separated by '|' and skills within a band by ','; for example ids
			    // "11,12|13" with conditions "0,3|3,10" give band (0,3] with skills 11 and 12, and
			    // band (3,10] with skill 13.
			    String[] distance_Skillid = infoData.distanceSkillid.Split('|');
			    String[] distance_Condition = infoData.distanceCondition.Split('|');
                // Bands are built only when both strings are present; the number of bands follows
                // the condition list.
                if (!string.IsNullOrEmpty(infoData.distanceCondition))
                {
                    for (int i = 0; i < distance_Condition.Length; ++i)
                    {
                        DistanceSkill skill = new DistanceSkill();
                        String[] distances = distance_Condition[i].ToString().Split(',');
                        skill.Skill_Condition_Min = float.Parse(distances[0]);
                        skill.Skill_Condition_Max = float.Parse(distances[1]);
                        String[] skillids = distance_Skillid[i].ToString().Split(',');
                        for (int j = 0; j < skillids.Length; ++j)
                        {
                            skill.Skill_Id.Add(int.Parse(skillids[j]));
                            // New skills start ready, with no cooldown.
                            skill.Skill_CoolTime.Add(0);
                            s_role_skill_data_info.s_role_skill_data_info_data skllData = s_role_skill_data_info.GetDataById(int.Parse(skillids[j]));
                            skill.Skill_CollTimeB.Add(skllData.cooldown / 1000.0f);
                        }
                        distanceSkill.Add(skill);
                    }
                }
            }

            bloodSkill.Clear();
            if (!string.IsNullOrEmpty(infoData.bloodSkillid))
            {
                // bloodSkillid and bloodCondition are parallel lists, and conditions are integer
                // percentages.
                String[] blood_Skillid = infoData.bloodSkillid.Split(',');
                String[] blood_Condition = infoData.bloodCondition.Split(',');
                for (int i = 0; i < blood_Skillid.Length; ++i)
                {
                    BloodSkill skill = new BloodSkill();
                    skill.Skill_Id = int.Parse(blood_Skillid[i]);
                    skill.Condition = int.Parse(blood_Condition[i]) / 100.0f;
                    skill.hasUsed = false;
                    bloodSkill.Add(skill);

                    // A threshold of 100% or more is met at full health, so the skill is cast at
                    // once and marked used so that combat does not repeat it.
                    if (skill.Condition >= 1.0f)
                    {
                        skill.hasUsed = true;
                        attacker.skillController.AddSkill(skill.Skill_Id, false);
                    }
                }
            }

            normal_type = infoData.normalType;
            // normalSkillid must contain at least one integer, because normal_skill[0] is read
            // below.
            string[] normals = infoData.normalSkillid.Split(',');
            normal_skill.Clear();
            for (int i = 0; i < normals.Length; ++i)
            {
                normal_skill.Add(int.Parse(normals[i]));
            }
            // With several normal skills, the actor's combo system starts at the first id and
            // allows as many hits as there are skills.
            if (normal_skill.Count > 1)
            {
                attacker.actorData.comboSkillId = normal_skill[0];
                attacker.actorData.maxComboCount = normal_skill.Count;
            }
            normal_attackRange = infoData.normalRange;
            s_role_skill_data_info.s_role_skill_data_info_data roleSkillData = s_role_skill_data_info.GetDataById(normal_skill[0]);
            
            s_npc_info.s_npc_info_data npcInfoData = s_npc_info.GetDataById(attacker.actorData.clientId);
            if (npcInfoData != null)
            {
                // An NPC table entry takes priority over the skill cooldown for the attack
                // interval.
                normal_timeB = npcInfoData.attackrate;
            }
            else
            {
                normal_timeB = roleSkillData.cooldown / 1000.0f;
            }

            // Destroys any trigger from an earlier configuration before a new one is made.
            if (aiTrigger != null)
            {
                MonoBehaviour.Destroy(aiTrigger.gameObject);
            }
            if (_aiId > 0)
            {
                // The trigger object is always parented to the actor, but it only gets an
                // AITrigger component outside NPC scenes; elsewhere aiTrigger remains null.
                GameObject trigger = new GameObject("Trigger");
                trigger.transform.parent = attacker.GameObjectTransform;
                trigger.transform.localPosition = Vector3.zero;

                if (!(App.game.sceneMgr.State is NpcSceneState))
                {
                    aiTrigger = trigger.AddComponent<AITrigger>();
                    // Detected actors are passed to SearchPlayer as the sender.
                    aiTrigger.findresult = SearchPlayer;
                    // Detection width comes from the actor's sight scope.
                    aiTrigger.Width = attacker.actorData.sightScope;
                    aiTrigger.ServerID = attackObject;
                }
            }
            // Searching resets battle time, timed-skill usage and the attack interval before any
            // pending target is applied.
            ChangeState(1);
			
			// Applies a target received while the AI was inactive; this moves the state on to 2.
			if (TargetId > 0L)
			{
				FinishChangeTarget(TargetId);
			}
			
            // Cancels whatever action the actor was running under the previous configuration.
            GameAction action = new GameStopAction(null);
            attacker.SetGameAction(action);

            // Partners are controlled by the local user, so IsController becomes true for them.
            if (attacker.isPartner)
            {
                PlayerObject controller = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                Controller = controller;
            }

            auto_dead.Clear();
            if (!string.IsNullOrEmpty(infoData.auto_dead))
            {
                String[] deads = infoData.auto_dead.Split(',');
                for (int i = 0; i < deads.Length; ++i)
                {
                    auto_dead.Add(int.Parse(deads[i]));
                }
            }

            special_ai = infoData.special;
            // Special AI overrides the searching state and starts wandering right away.
            if (special_ai == 1)
            {
                ChangeState(12);
            }
        }

        /// <summary>
        /// Does nothing while aiId is 0 or less (unset or paused). Otherwise it runs the current
        /// state's per-frame handler, then the shared timers and checks in State_PublicEvent, so a
        /// state change made by the handler is seen by the public checks in the same frame.
        /// </summary>
        public void Update()
        {
            if (aiId <= 0)
            {
                return;
            }
            switch (State)
            {
                case 0:
                    State_Follow();
                    break;
                case 1:
                    State_Searching();
                    break;
                case 2:
                    State_FoundTarget();
                    break;
                case 3:
                    State_Move();
                    break;
                case 4:
                    State_Escape();
                    break;
                case 5:
                    State_BloodModeSkill();
                    break;
                case 6:
                    State_TimeModeSkill();
                    break;
                case 7:
                    State_DistanceModeSkill();
                    break;
                case 8:
                    State_NormalAttack();
                    break;
                case 9:
                    State_Wait();
                    break;
                case 10:
                    State_BackToBorn();
                    break;
                case 11:
                    State_Dead();
                    break;
                case 12:
                    State_Run();
                    break;

            };
            State_PublicEvent();
        }
        /// <summary>
        /// State is updated before both hooks run, so the old state's Leave hook and the new
        /// state's Init hook both already see the new State value. Several Init hooks set
        /// StateIndex, so code after ChangeState must not rely on the previous sub-step.
        /// </summary>
        private void ChangeState(int state)
        {
            OldState = State;
            State = state;
            switch (OldState)
            {
                case 0:
                    State_Follow_Leave();
                    break;
                case 1:
                    State_Searching_Leave();
                    break;
                case 2:
                    State_FoundTarget_Leave();
                    break;
                case 3:
                    State_Move_Leave();
                    break;
                case 4:
                    State_Escape_Leave();
                    break;
                case 5:
                    State_BloodModeSkill_Leave();
                    break;
                case 6:
                    State_TimeModeSkill_Leave();
                    break;
                case 7:
                    State_DistanceModeSkill_Leave();
                    break;
                case 8:
                    State_NormalAttack_Leave();
                    break;
                case 9:
                    State_Wait_Leave();
                    break;
                case 10:
                    State_BackToBorn_Leave();
                    break;
                case 11:
                    State_Dead_Leave();
                    break;
                case 12:
                    State_Run_Leave();
                    break;
            }
            switch (State)
            {
                case 0:
                    State_Follow_Init();
                    break;
                case 1:
                    State_Searching_Init();
                    break;
                case 2:
                    State_FoundTarget_Init();
                    break;
                case 3:
                    State_Move_Init();
                    break;
                case 4:
                    State_Escape_Init();
                    break;
                case 5:
                    State_BloodModeSkill_Init();
                    break;
                case 6:
                    State_TimeModeSkill_Init();
                    break;
                case 7:
                    State_DistanceModeSkill_Init();
                    break;
                case 8:
                    State_NormalAttack_Init();
                    break;
                case 9:
                    State_Wait_Init();
                    break;
                case 10:
                    State_BackToBorn_Init();
                    break;
                case 11:
                    State_Dead_Init();
                    break;
                case 12:
                    State_Run_Init();
                    break;
            }
        }
        /// <summary>
        /// Returns true when the actor may act on its own: it needs a positive normal attack range,
        /// must not be in actor states 3, 4, 5, 6, 7 or 9, and must not be stiff without endure,
        /// faint without immunity, or self-stiff. Combat states wait while this is false.
        /// </summary>
        private bool CheckState()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            if (normal_attackRange <= 0)
            {
                return false;
            }
            if (attacker.GetCurrentStateId() == 4 || attacker.GetCurrentStateId() == 5 || attacker.GetCurrentStateId() == 3)
            {
                return false;
            }
            if ((!attacker.IsPlayerEndure() && attacker.IsPlayerStiff())
                || ((!attacker.IsImmune()) && attacker.IsFaint())
                || attacker.IsSelfPlayerStiff() )
            {
                return false;
            }
            if (attacker.GetCurrentStateId() == 6 || attacker.GetCurrentStateId() == 7 || attacker.GetCurrentStateId() == 9)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True in multiplayer PVE and in PVP, GO battle, tournament and Samsara scenes; these are
        /// the scenes where AI decisions are also sent to the server.
        /// </summary>
        private bool NeedSendMessage()
        {
            if (App.game.sceneMgr.State is PveSceneState)
            {
                PveSceneState state = App.game.sceneMgr.State as PveSceneState;
                if (!state.isSingle)
                {
                    return true;
                }
            }
            else if (App.game.sceneMgr.State is PvpSceneState
                || App.game.sceneMgr.State is GOBattleSceneState
                || App.game.sceneMgr.State is TournamentSceneState
                || App.game.sceneMgr.State is SamsaraSceneState )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides whether this client issues skills for the actor. For a pet this is true when its
        /// master is the local user or when the master's own AI is controlled here, checked
        /// recursively through the chain of masters. For a non-pet it is true when its attack
        /// target is the local user. In either case, a local controller also makes it true.
        /// </summary>
        public bool IsController()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            if (masterObject > 0L)
            {
                if (attacker.actorData.masterId == App.game.localUserData.UserID)
                {
                    return true;
                }
                else
                {
                    // Recurses through masters, so a pet of a pet controlled here is also
                    // controlled here.
                    PlayerObject master = ObjectContainer.GetPlayerObject(attacker.actorData.masterId);
                    if (master.aiMgr != null && master.aiMgr.IsController())
                    {
                        return true;
                    }
                }
            }
            else if (App.game.localUserData.IsLocalUser(attacker.actorData.attackTargetId))
            {
                return true;
            }

            if (controller != null && App.game.localUserData.IsLocalUser(controller.actorData.serverId))
            {
                return true;
            }
			
            return false;
        }

        /// <summary>
        /// Searches for a walkable point at normal_attackRange from the target in the horizontal
        /// plane, retrying random X offsets until IsAbleWalkTo accepts one. For example, with range
        /// 2 and an X offset of 1.2, the Z offset is sqrt(4 - 1.44) = 1.6.
        /// </summary>
        private Vector3 TargetPosition()
        {
            PlayerObject target = ObjectContainer.GetPlayerObject(attackedObject);
            Vector3 position = target.Position;
            float tempX = 0;
            float tempZ = 0;
            float startXB = target.Position.x;
            float startZB = target.Position.z;
            float range = normal_attackRange;
            while (true)
            {
                int angt = UnityEngine.Random.Range(0, 2);
                if (angt == 0)
                {
                    angt = 1;
                }
                tempX = UnityEngine.Random.Range(target.Position.x - range, target.Position.x + range);
                tempZ = angt * Mathf.Sqrt(range * range - (tempX - startXB) * (tempX - startXB)) + startZB;
                position = new Vector3( tempX , target.Position.y , tempZ );
                if (IsAbleWalkTo(position))
                {
                    break;
                }
            }
            return position;
        }

        /// <summary>
        /// Per-frame work shared by all states: it counts down the escape, distance-skill and
        /// attack timers, advances battle time, enters state 11 when HP reaches 0, teleports a pet
        /// that has fallen too far behind, and plays boss shouts at their time nodes.
        /// </summary>
        private void State_PublicEvent()
        {
            PlayerObject master = ObjectContainer.GetPlayerObject(masterObject);
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            if (escape_time > 0)
            {
                escape_time -= Time.deltaTime;
                if (escape_time < 0)
                {
                    escape_time = 0;
                }
            }
            battle_time += Time.deltaTime;
            for (int i = 0; i < distanceSkill.Count; ++i)
            {
                for (int j = 0; j < distanceSkill[i].Skill_Id.Count; ++j )
                {
                    if (distanceSkill[i].Skill_CoolTime[j] > 0)
                    {
                        distanceSkill[i].Skill_CoolTime[j] -= Time.deltaTime;
                        // Clamps at 0 so that ready skills read exactly 0.
                        if (distanceSkill[i].Skill_CoolTime[j] < 0)
                        {
                            distanceSkill[i].Skill_CoolTime[j] = 0;
                        }
                    }
                }
            }
            // normal_time is allowed to go below zero; State_NormalAttack only checks whether it
            // is at or below zero.
            if (normal_time > 0)
            {
                normal_time -= Time.deltaTime;
            }

            // Dying interrupts any state; the check against State keeps the dead state from being
            // re-entered every frame.
            if (State != 11 && attacker.actorData.HP <= 0)
            {
                ChangeState(11);
            }

            // Only the controlling client teleports a pet; the squared distance from its left-side
            // follow point is compared against 15 squared (225).
            if (master != null && IsController())
            {
                Vector3 delta = (master.Position + master.model.baseModel.transform.right * FollowPosition) - attacker.Position;
                double prevDistance = delta.x * delta.x + delta.y * delta.y + delta.z * delta.z;
                if (prevDistance >= FollowMoveDistanceB * FollowMoveDistanceB)
                {
					FinishTransfer();
					if (NeedSendMessage())
					{
						// Tells other clients about the teleport in networked scenes.
						MsgPet.PetTransfer(attacker.actorData.serverId);
					}
                }
            }

            // boss喊话
            if (bossShoutInfo.timeNode != null && bossShoutInfo.shoutedPhrasesIndex + 1 != bossShoutInfo.timeNode.Length
                && bossShoutInfo.timeNode[bossShoutInfo.shoutedPhrasesIndex + 1] <= battle_time)
            {
                // Stops the previous voice before a new one starts.
                if (null != bossShoutInfo.soundObject)
                    App.game.resMgr.Destory(bossShoutInfo.soundObject, false, true);

                // For example, with timeNode {0, 10, 30}, the index moves to 1 at 10 s and to 2 at
                // 30 s; it then equals Length - 1 and no more shouts play.
                bossShoutInfo.shoutedPhrasesIndex++;
                // A random phrase is chosen, and the word at the same index supplies the displayed
                // text.
                int index = UnityEngine.Random.Range(0, bossShoutInfo.phrases.Length);
                bossShoutInfo.soundObject = App.game.resMgr.Instantiate(bossShoutInfo.phrases[index], false) as GameObject;
                BossShoutFrame.Register(true);
                if (BossShoutFrame.Instance != null)
                    BossShoutFrame.Instance.Shout(App.game.multiLangMgr.GetText(
                       int.Parse(bossShoutInfo.words[index]), null));
            }
        }
        /// <summary>
        /// Starts in the idle sub-step with the recheck due at once, and re-arms target detection.
        /// </summary>
        private void State_Follow_Init()
        {
            StateIndex = 0;
            FollowCheckCircle = 0;
            if (null != aiTrigger)
            {
                aiTrigger.Research();
            }
        }
        /// <summary>
        /// Sub-step 0 watches the squared distance to the follow slot: beyond 4 (2 units) it starts
        /// moving, and every FollowCheckCircleB seconds it also moves when beyond 2.25 (1.5 units).
        /// Sub-step 1 re-issues navigation every 0.1 s, to the slot when it is walkable, otherwise
        /// straight to the master. It returns to idle once within 1 unit of the master while the
        /// master is in actor state 1, or through FinishNavigationPosition.
        /// </summary>
        private void State_Follow()
        {
            PlayerObject master = ObjectContainer.GetPlayerObject(masterObject);
            PlayerObject attack = ObjectContainer.GetPlayerObject(attackObject);
            // A dead or missing master leaves the pet where it is.
            if (master == null || master.actorData.HP <= 0)
            {
                return;
            }
            
            Vector3 masterPosition = master.Position;
            Vector3 delta = Vector3.zero;
            if (idlePosition == 0)
            {
                delta = (master.Position + master.model.baseModel.transform.right * FollowPosition) - attack.Position;
            }
            else if (idlePosition == 1)
            {
                delta = (master.Position - master.model.baseModel.transform.right * FollowPosition) - attack.Position;
            }
            else if (idlePosition == 2)
            {
                delta = (master.Position + master.model.baseModel.transform.forward * FollowPosition) - attack.Position;
            }
            else if (idlePosition == 4)
            {
                delta = (master.Position - master.model.baseModel.transform.right * FollowPosition) - attack.Position;
                delta = new Vector3(delta.x, delta.y + 4, delta.z);
            }
            // Squared distance; the thresholds below are squared as well.
            double distance = delta.x * delta.x + delta.y * delta.y + delta.z * delta.z;
            if (StateIndex == 0)
            {
                if (distance >= FollowDistance)
                {
                    StateIndex = 1;
                    navigation_Circle = 0;
                }
                else
                {
                    FollowCheckCircle -= Time.deltaTime;
                    if (FollowCheckCircle <= 0)
                    {
                        FollowCheckCircle = FollowCheckCircleB;
                        if (distance >= 2.25)
                        {
                            StateIndex = 1;
                            navigation_Circle = 0;
                        }
                    }
                }
            }
            else if (StateIndex == 1)
            {
                navigation_Circle -= Time.deltaTime;
                if (navigation_Circle <= 0)
                {
                    navigation_Circle = navigation_CircleB;
                    // Stops within 1 unit of the navigation goal.
                    attack.actorData.attackDistance = 1f;
			
                    Vector3 delta_1 = master.Position;
                    if (idlePosition == 0)
                    {
                        delta_1 = master.Position + master.model.baseModel.transform.right * FollowPosition;
                    }
                    else if (idlePosition == 1)
                    {
                        delta_1 = master.Position - master.model.baseModel.transform.right * FollowPosition;
                    }
                    else if (idlePosition == 2)
                    {
                        delta_1 = master.Position + master.model.baseModel.transform.forward * FollowPosition;
                    }
                    // The test point is lifted 2 units so the downward ray starts above the
                    // ground.
                    if ( IsAbleWalkTo( delta_1 + new Vector3(0,2,0) ))
                    {
                        attack.actorData.moveDir = delta_1;

					    GameAction action = new GameNavigationAction(FinishNavigationPosition);
					    attack.SetGameAction(action);
                    }
                    else
                    {
                        // This squared distance replaces the slot distance and is compared against
                        // 1, meaning 1 unit from the master.
                        Vector3 TempVector = masterPosition - attack.Position;
                        distance = TempVector.x * TempVector.x + TempVector.y * TempVector.y + TempVector.z * TempVector.z;
                        if (distance >= 1)
                        {
                            attack.actorData.moveDir = master.Position;

                            GameAction action = new GameNavigationAction(FinishNavigationPosition);
                            attack.SetGameAction(action);
                        }
                        else
                        {
                            if (master.GetCurrentStateId() == 1)
                            {
                                StateIndex = 0;
                                GameAction action = new GameStopAction(null);
                                attack.SetGameAction(action);
                            }
                        }
                    }
                }
            }
        }
        private void State_Follow_Leave()
        {

        }

        /// <summary>
        /// Entering searching starts a new fight cycle: it resets the patrol timer and index,
        /// battle time, every timed skill's used flag and the attack interval.
        /// </summary>
        private void State_Searching_Init()
        {
            walkingWaitTime = walkingWaitTimeB;
            walkingIndex = 0;
            StateIndex = 0;
            searchingTime = 0;
            battle_time = 0;
            foreach (TimeSkill skill in battleTimeSkill)
            {
                skill.hasUsed = false;
            }
            normal_time = 0;
        }
        /// <summary>
        /// Simulated actors head for the guide target shown by ActorBloodFrame when there is one,
        /// or, while searchingTime is positive, look every second for the nearest living enemy of
        /// another group that is not NPC type 8. Other actors patrol: after each pause they
        /// navigate to the next waypoint. Finding targets is left to the trigger and SearchPlayer.
        /// </summary>
        private void State_Searching()
        {
            PlayerObject attack = ObjectContainer.GetPlayerObject(attackObject);
            if (StateIndex == 0)
            {
                if (isSimulated)
                {
                    if (ActorBloodFrame.Instance != null)
                    {
                        if (ActorBloodFrame.Instance.GetGuideTarget() != null)
                        {
                            GameAction action = new GameNavigationAction(FinishNavigationPosition);
                            // Stops within 1.2 units of the guide target.
                            attack.actorData.attackDistance = 1.2f;
                            attack.actorData.moveDir = ActorBloodFrame.Instance.GetGuideTarget().transform.position;
                            attack.SetGameAction(action);
                            StateIndex = 1;
                        }
                        else if (searchingTime > 0)
                        {
                            searchingTime -= Time.deltaTime;
                            if (searchingTime <= 0)
                            {
                                searchingTime = 1;
                                PlayerObject monster = null;
                                double distance = 0;
                                foreach (PlayerObject player in ObjectContainer.playerObjects.Values)
                                {
                                    if (player.actorData.HP > 0 && player.actorData.Group != attack.actorData.Group && player.actorData.npcType != 8)
                                    {
                                        if (monster == null)
                                        {
                                            monster = player;
                                            distance = CommonTools.DistanceOfTwoObject(player.model.baseModel, attack.model.baseModel, false);
                                        }
                                        else
                                        {
                                            double tempDistance = CommonTools.DistanceOfTwoObject(player.model.baseModel, attack.model.baseModel, false);
                                            if (tempDistance < distance)
                                            {
                                                monster = player;
                                                distance = tempDistance;
                                            }
                                        }
                                    }
                                }
                                if (monster != null)
                                {
                                    attack.actorData.moveDir = monster.Position;
                                    // Navigation stops at attack range so the actor arrives ready
                                    // to strike.
                                    attack.actorData.attackDistance = normal_attackRange;
                                    GameAction action = new GameNavigationAction(FinishNavigationPosition);
                                    attack.SetGameAction(action);
                                }
                            }
                        }
                    }
                }
                else
                {
    			    walkingWaitTime -= Time.deltaTime;
                    if (walkingWaitTime <= 0)
                    {
                        walkingWaitTime = walkingWaitTimeB;
                        // With zero or one waypoint the index wraps back to the same value and the
                        // actor stays put; with three, it visits 1, 2, 0 and so on, pausing
                        // walkingWaitTimeB at each.
                        int tempIdx = walkingIndex;
                        ++walkingIndex;
                        if (walkingIndex >= walkingPosition.Count)
                        {
                            walkingIndex = 0;
                        }
                        if (walkingIndex != tempIdx)
                        {
                            attack.actorData.attackDistance = 1f;
                            attack.actorData.moveDir = walkingPosition[walkingIndex];

					        GameAction action = new GameNavigationAction(FinishNavigationPosition);
					        attack.SetGameAction(action);
                            // Sub-step 1 pauses the countdown until FinishNavigationPosition
                            // reports arrival and resets StateIndex to 0.
                            StateIndex = 1;
                        }
                    }
				}
			}
		}
        private void State_Searching_Leave()
		{

        }

        /// <summary>
        /// Stops current movement so the decision in State_FoundTarget starts from a standstill.
        /// </summary>
        private void State_FoundTarget_Init()
		{
            PlayerObject attack = ObjectContainer.GetPlayerObject(attackObject);
            GameAction action = new GameStopAction(null);
            attack.SetGameAction(action);
        }
        /// <summary>
        /// Chooses the next action in priority order: if the target is gone or dead, follow (pet)
        /// or return to spawn; escape if the HP fraction is below escape_conditionB and the
        /// cooldown has expired; the first unused HP-threshold skill that has been met; the unused
        /// timed skill with the earliest threshold once battle time reaches it; a ready distance
        /// skill (only when the target is the local user or the pet's master is local); otherwise a
        /// normal attack.
        /// </summary>
        private void State_FoundTarget()
		{
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject attacked = ObjectContainer.GetPlayerObject(attackedObject);
            if (!CheckState())
            {
                return;
            }
            if (attacked == null || attacked.actorData.HP <= 0)
            {
                attacked = null;
                if (masterObject > 0L)
                {
                    ChangeState(0);
                }
                else
                {
                    ChangeState(10);
                }
                return;
            }
            // For example, HP 300 of 1000 gives 0.3, which fires an unused skill with threshold
            // 0.5 unless a lower-threshold entry comes earlier in the list.
            float HPRate = attacker.actorData.HP * 1.0f / attacker.actorData.HPMAX;
            if (HPRate < escape_conditionB && escape_time <= 0)
            {
                ChangeState(4);
                return;
            }

            if (bloodSkill.Count > 0)
            {
                for (int i = 0; i < bloodSkill.Count; ++i)
                {
                    if (bloodSkill[i].hasUsed)
                    {
                        continue;
                    }
                    if (bloodSkill[i].Condition >= HPRate)
                    {
                        bloodSkill_Index = i;
                        ChangeState(5);
                        return;
                    }
                }
            }

            // Only the earliest unused timed skill is considered; a later one cannot fire before
            // it.
            int bestSkill = -1;
            for (int i = 0; i < battleTimeSkill.Count; ++i)
            {
                if (battleTimeSkill[i].hasUsed)
                {
                    continue;
                }
                if (bestSkill == -1)
                {
                    bestSkill = i;
                }
                else if (battleTimeSkill[i].Skill_Condition < battleTimeSkill[bestSkill].Skill_Condition)
                {
                    bestSkill = i;
                }
            }
            if (bestSkill >= 0 && battleTimeSkill[bestSkill].Skill_Condition <= battle_time)
            {
                battleTime_Index = bestSkill;
                ChangeState(6);
                return;
            }

            // Distance skills are chosen only on the client that owns the fight; the choice is
            // then sent to the others.
            if (App.game.localUserData.IsLocalUser(attacked.actorData.serverId) || (masterObject > 0L && attacker.actorData.masterId == App.game.localUserData.UserID))
            {
                Vector3 source = attacker.Position;
                Vector3 target = attacked.Position;
                Vector3 temp = source - target;
                float distance = Mathf.Sqrt( temp.x * temp.x + temp.y * temp.y + temp.z * temp.z );
                for (int i = 0; i < distanceSkill.Count; ++i)
                {
                    if (distance > distanceSkill[i].Skill_Condition_Min && distance <= distanceSkill[i].Skill_Condition_Max)
                    {
                        int j;
                        int count;
                        for (j = 0, count = distanceSkill[i].Skill_Id.Count; j < count; ++j)
                        {
                            if (distanceSkill[i].Skill_CoolTime[j] <= 0)
                            {
                                break;
                            }
                        }
                        // At least one skill in the band is ready, so the random retry loop below
                        // will end.
                        if (j < count)
                        {
                            distance_Index = i;
                            while (true)
                            {
                                int index = UnityEngine.Random.Range(0, distanceSkill[distance_Index].Skill_Id.Count);
                                if (distanceSkill[distance_Index].Skill_CoolTime[index] <= 0)
                                {
                                    // Starting the cooldown here stops the next decision from
                                    // picking the same skill again.
                                    distanceSkill[distance_Index].Skill_CoolTime[index] = distanceSkill[distance_Index].Skill_CollTimeB[index];
                                    distance_Skill = index;
                                    break;
                                }
                            }
							
                            // The message is built after ChangeState, so it carries state 7 and
                            // the chosen index; FinishAIControl reads this "state,index" format.
                            ChangeState(7);
                            if (NeedSendMessage())
                            {
                                string message = State + "," + distance_Skill.ToString();
                                MsgPlayer.SendAIControl(attacker.actorData.serverId , message);
                            }
                            return;
                        }
                    }
                }
            }
            ChangeState(8);
        }
        private void State_FoundTarget_Leave()
        {

        }

        private void State_Move_Init()
        {
            
        }
        private void State_Move()
        {
            
        }
        private void State_Move_Leave()
        {

        }

        /// <summary>
        /// Starts the escape with a 5 s cooldown and 1 s of forced movement. The direction is the
        /// horizontal unit vector from the target to the actor: for example, an actor at (3, y, 4)
        /// and a target at the origin give (0.6, 0, 0.8).
        /// </summary>
        private void State_Escape_Init()
        {
            PlayerObject attack = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject target = ObjectContainer.GetPlayerObject(attackedObject);
            escape_time = escape_timeB;
            escape_distance = 0;
            escape_beginTime = 1;
            escape_speed = attack.Position - target.Position;
            // Removes the vertical component so the escape stays level.
            escape_speed = escape_speed + new Vector3(0, -escape_speed.y, 0);
            escape_speed = escape_speed / Mathf.Sqrt(escape_speed.x * escape_speed.x + escape_speed.z * escape_speed.z);
            escape_beginPosition = attack.Position;
        }
        private void State_Escape()
        {
            PlayerObject attack = ObjectContainer.GetPlayerObject(attackObject);
            // For the first second the escape move is forced even if CheckState fails. After that
            // the actor stops fleeing if it is blocked, has run escape_distanceB in total, or
            // moved slower than 1 unit per second in a frame.
            if (CheckState() || escape_beginTime > 0)
            {
                // Re-issued every frame as a "run" move along the fixed escape direction.
                GameAction action = new GameMoveAction(escape_speed, false, null);
                action.tag = "run";
                attack.SetGameAction(action);
                if (escape_beginTime > 0)
                {
                    escape_beginTime -= Time.deltaTime;
                }

                Vector3 temp = escape_beginPosition - attack.Position;
                float distance = Mathf.Sqrt(temp.x * temp.x + temp.y * temp.y + temp.z * temp.z);
                // Adds the distance moved since the previous frame to the running total.
                escape_distance += distance;
                escape_beginPosition = attack.Position;
                if (escape_distance >= escape_distanceB)
                {
                    ChangeState(2);
                }
                else if (escape_beginTime <= 0 && distance < 1f * Time.deltaTime)
                {
                    ChangeState(2);
                }
            }
            else
            {
                ChangeState(2);
            }
        }
        private void State_Escape_Leave()
        {

        }

        /// <summary>
        /// Sub-step 0 casts, sub-step 1 waits for FinishAttack to return to state 2.
        /// </summary>
        private void State_BloodModeSkill_Init()
        {
            StateIndex = 0;
        }
        /// <summary>
        /// Casts the chosen HP-threshold skill once. Only the controlling client adds the skill,
        /// but every client marks it used so it is not chosen again.
        /// </summary>
        private void State_BloodModeSkill()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject attacked = ObjectContainer.GetPlayerObject(attackedObject);
            if (!CheckState())
            {
                return;
            }
            if (attacked == null || attacked.actorData.HP <= 0)
            {
                attacked = null;
                if (masterObject > 0L)
                {
                    ChangeState(0);
                }
                else
                {
                    ChangeState(10);
                }
                return;
            }
            if (StateIndex == 0)
            {
                if (turnAround)
                {
                    attacker.model.baseModel.transform.LookAt(attacked.model.baseModel.transform);
                }
                else
                {
                    attacker.Rotation = turnRotation;
                }
                if (IsController())
                {
                    attacker.skillController.AddSkill(bloodSkill[bloodSkill_Index].Skill_Id, IsController());
                }
                bloodSkill[bloodSkill_Index].hasUsed = true;
                StateIndex = 1;
            }
        }
        private void State_BloodModeSkill_Leave()
        {

        }

        /// <summary>
        /// Sets the cast delay: 0.1 s, or 1.5 s when a shout is shown so players can read it first.
        /// </summary>
        private void State_TimeModeSkill_Init()
        {
            StateIndex = 0;
            battleTime_Countdown = navigation_CircleB;
            battleTime_RecoverTime = 1.5f;
            if (!string.IsNullOrEmpty(battleTimeSkill[battleTime_Index].Skill_Shout))
            {
                battleTime_Countdown = 1.5f;
                App.game.guiMgr.ShowFrame("BossShout", false);
                if (BossShoutFrame.Instance != null)
                {
                    BossShoutFrame.Instance.Shout(battleTimeSkill[battleTime_Index].Skill_Shout);
                }
            }
        }
        /// <summary>
        /// Waits out battleTime_Countdown, then faces the target (or keeps the fixed rotation),
        /// casts on the controlling client and marks the skill used. Sub-step 1 then waits for
        /// FinishAttack.
        /// </summary>
        private void State_TimeModeSkill()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject attacked = ObjectContainer.GetPlayerObject(attackedObject);
            if (!CheckState())
            {
                return;
            }
            if (attacked == null || attacked.actorData.HP <= 0)
            {
                attacked = null;
                if (masterObject > 0L)
                {
                    ChangeState(0);
                }
                else
                {
                    ChangeState(10);
                }
                return;
            }

            if (StateIndex == 0)
            {
                if (battleTime_Countdown > 0)
                {
                    battleTime_Countdown -= Time.deltaTime;
                    if (battleTime_Countdown <= 0)
                    {
                        if (turnAround)
                        {
                            attacker.model.baseModel.transform.LookAt(attacked.model.baseModel.transform);
                        }
                        else
                        {
                            attacker.Rotation = turnRotation;
                        }
                        if (IsController())
                        {
                            attacker.skillController.AddSkill(battleTimeSkill[battleTime_Index].Skill_Id, IsController());
                        }
                        battleTimeSkill[battleTime_Index].hasUsed = true;
                        StateIndex = 1;
                    }
                }
            }
        }
        private void State_TimeModeSkill_Leave()
        {

        }

        /// <summary>
        /// Sub-step 0 casts once; the state ends through FinishAttack.
        /// </summary>
        private void State_DistanceModeSkill_Init()
        {
            StateIndex = 0;
            distance_RecoverTime = 3;
        }
        /// <summary>
        /// Casts the skill chosen by State_FoundTarget or FinishAIControl, skill distance_Skill of
        /// band distance_Index, once on the controlling client.
        /// </summary>
        private void State_DistanceModeSkill()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject attacked = ObjectContainer.GetPlayerObject(attackedObject);
            if (!CheckState())
            {
                return;
            }
            if (attacked == null || attacked.actorData.HP <= 0)
            {
                attacked = null;
                if (masterObject > 0L)
                {
                    ChangeState(0);
                }
                else
                {
                    ChangeState(10);
                }
                return;
            }
            if (StateIndex == 0)
            {
                StateIndex = 1;
                if (turnAround)
                {
                    attacker.model.baseModel.transform.LookAt(attacked.model.baseModel.transform);
                }
                else
                {
                    attacker.Rotation = turnRotation;
                }
                if (IsController())
                {
                    attacker.skillController.AddSkill(distanceSkill[distance_Index].Skill_Id[distance_Skill], IsController());
                }
            }
        }
        private void State_DistanceModeSkill_Leave()
        {

        }

        /// <summary>
        /// Starts chasing (sub-step 0); the controlling client skips straight to attacking
        /// (sub-step 1) when the target is already within normal_attackRange.
        /// </summary>
        private void State_NormalAttack_Init()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject attacked = ObjectContainer.GetPlayerObject(attackedObject);
            StateIndex = 0;
            navigation_Circle = 0;
            catch_time = 0;
            normal_rotation = 0;
            normal_cur_index = 0;
            if (IsController())
            {
                Vector3 source = attacker.Position;
                Vector3 target = attacked.Position;
                Vector3 temp = (source - target);
                float distance = Mathf.Sqrt(temp.x * temp.x + temp.y * temp.y + temp.z * temp.z);
                if (distance <= normal_attackRange)
                {
                    StateIndex = 1;
                }
            }
        }
        /// <summary>
        /// Sub-step 0 chases: every 0.1 s it navigates to a spot normal_attackRange - 0.5 in front
        /// of the target, with a 0.5 stop tolerance, and gives up to state 2 after catch_timeB
        /// seconds. Sub-step 1 attacks once the interval has elapsed and then moves to sub-step 2,
        /// waiting for FinishAttack. Between attacks it chases again if the target leaves range and
        /// re-faces it every 0.3 s.
        /// </summary>
        private void State_NormalAttack()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject attacked = ObjectContainer.GetPlayerObject(attackedObject);
            if (!CheckState())
            {
                return;
            }
            if (attacked == null || attacked.actorData.HP <= 0)
            {
                attacked = null;
                if (masterObject > 0L)
                {
                    ChangeState(0);
                }
                else
                {
                    ChangeState(10);
                }
                return;
            }

            if (navigation_Circle > 0)
            {
                navigation_Circle -= Time.deltaTime;
                if (navigation_Circle < 0)
                {
                    navigation_Circle = 0;
                }
            }
            if (StateIndex == 0)
            {
                if (navigation_Circle <= 0)
                {
                    navigation_Circle = navigation_CircleB;
                    Vector3 source = attacker.Position;
                    Vector3 target = attacked.Position;
                    Vector3 temp = (source - target);
                    float distance = Mathf.Sqrt(temp.x * temp.x + temp.y * temp.y + temp.z * temp.z);
                    if (distance > normal_attackRange)
                    {
 				        GameAction action = new GameNavigationAction(FinishNavigationPosition);
                        attacker.actorData.attackDistance = 0.5f;
                            // For example, with range 2 the goal is 1.5 units in front of the
                            // target, and arrival within 0.5 keeps the actor inside range.
                            attacker.actorData.moveDir = attacked.FetchASpotInfrontOfPlayer(normal_attackRange - 0.5f);
				        attacker.SetGameAction(action);
                    }
                    else
                    {
                        StateIndex = 1;
                        catch_time = 0;
                    }
                }

                // The chase timer keeps running across navigation re-issues and is only reset on
                // reaching range.
                catch_time += Time.deltaTime;
                if (catch_time >= catch_timeB)
                {
                    ChangeState(2);
                }
            }
            else if (StateIndex == 1)
            {
                if (normal_time <= 0)
                {
                    // The interval restarts as soon as the attack is launched, not when it ends.
                    normal_time = normal_timeB;
                    if (turnAround)
                    {
                        attacker.model.baseModel.transform.LookAt(attacked.model.baseModel.transform);
                    }
                    else
                    {
                        attacker.Rotation = turnRotation;
                    }
                    if (IsController())
                    {
                        if (normal_skill.Count > 1)
                        {
                            if (normal_type == 0)
                            {
                                // Combo mode queues one combo step per normal skill; FinishAttack
                                // counts the finishes before returning to state 2.
                                for (int i = 0, count = normal_skill.Count; i < count; ++i)
                                {
                                    attacker.skillController.AddComboSkill(IsController());
                                }
                            }
                            else
                            {
                                int index = UnityEngine.Random.Range(0, normal_skill.Count);
                                attacker.skillController.AddSkill(normal_skill[index], IsController());
                            }
                        }
                        else
                        {
                            attacker.skillController.AddSkill(normal_skill[0], IsController());
                        }
                    }
                    StateIndex = 2;
                }
                else
                {
                    Vector3 source = attacker.Position;
                    Vector3 target = attacked.Position;
                    Vector3 temp = (source - target);
                    float distance = Mathf.Sqrt(temp.x * temp.x + temp.y * temp.y + temp.z * temp.z);
                    if (distance > normal_attackRange)
                    {
 				        GameAction action = new GameNavigationAction(FinishNavigationPosition);
                        attacker.actorData.attackDistance = 0.5f;
                            attacker.actorData.moveDir = attacked.FetchASpotInfrontOfPlayer(normal_attackRange - 0.5f);
				        attacker.SetGameAction(action);
                        catch_time = 0;
                        StateIndex = 0;
                    }
                    if (normal_rotation <= 0)
                    {
                        normal_rotation = normal_rotationB;
                        if (turnAround)
                        {
                            Vector3 delta = attacked.Position - attacker.Position;
                            // Only the yaw changes, because the height difference is dropped.
                            Quaternion look = Quaternion.LookRotation(new Vector3(delta.x, 0, delta.z));
                            attacker.Rotation = look;
                        }
                    }
                    else
                    {
                        normal_rotation -= Time.deltaTime;
                    }
                }
            }
        }
        private void State_NormalAttack_Leave()
        {

        }

        private void State_Wait_Init()
        {

        }
        private void State_Wait()
        {
        }
        private void State_Wait_Leave()
        {

        }

        /// <summary>
        /// Walks back to the first waypoint, stopping within 1 unit. When there is no waypoint, or
        /// the actor is simulated, it completes at once, and FinishNavigationPosition then returns
        /// to searching.
        /// </summary>
        private void State_BackToBorn_Init()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            if (!isSimulated)
            {
                if (walkingPosition.Count > 0)
                {
                    GameAction action = new GameNavigationAction(FinishNavigationPosition);
                    attacker.actorData.attackDistance = 1f;
                    attacker.actorData.moveDir = walkingPosition[0];
                    attacker.SetGameAction(action);
                }
                else
                {
                    FinishNavigationPosition(0, string.Empty);
                }
            }
            else
            {
                FinishNavigationPosition(0, string.Empty);
            }
        }
        private void State_BackToBorn()
        {

        }
        private void State_BackToBorn_Leave()
        {

        }

        /// <summary>
        /// Sets the fade time to the NPC table's deadtime, or 2 s when there is none, and destroys
        /// the detection trigger so a dead actor cannot find targets.
        /// </summary>
        private void State_Dead_Init()
        {
            deadtime = 2;
			
            PlayerObject obj = ObjectContainer.GetPlayerObject(attackObject);
            obj.damageHurtTime = -1;
            if (obj != null)
            {
                s_npc_info.s_npc_info_data monster = s_npc_info.GetDataById(obj.actorData.clientId);
                if (monster != null)
                {
                    deadtime = monster.deadtime;
                }
            }

            if (aiTrigger != null)
            {
                MonoBehaviour.Destroy(aiTrigger.gameObject);
            }

            deadTimeTotal = deadtime;
        }
        /// <summary>
        /// Fades every renderer's _DiffuseColor alpha from 1 to 0 over the fade time; for example,
        /// with a total of 2 s, alpha is 0.75 after 0.5 s. When the timer goes negative it restores
        /// full alpha and removes the actor from the container.
        /// </summary>
        private void State_Dead()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            if (deadtime >= 0)
            {
                deadtime -= Time.deltaTime;
                Renderer[] modelRenderes = attacker.model.baseModel.GetComponentsInChildren<Renderer>();
                if (deadTimeTotal > 0)
                {
                    foreach (Renderer renderer in modelRenderes)
                    {
                        renderer.material.SetColor("_DiffuseColor", new Color(1, 1, 1, deadtime / deadTimeTotal));
                    }
                }
                if (deadtime < 0)
                {
                    foreach (Renderer renderer in modelRenderes)
                    {
                        renderer.material.SetColor("_DiffuseColor", new Color(1, 1, 1, 1));
                    }

                    ObjectContainer.RemovePlayerObject(attacker.actorData.serverId);
                }
            }
        }
        private void State_Dead_Leave()
        {

        }

        /// <summary>
        /// Picks a random walkable point on a circle of radius 5 around the actor and navigates
        /// there. The X offset is random, and the Z offset is plus or minus sqrt(r^2 - dx^2); for
        /// example, dx = 3 gives dz = ±4. After 100 failed tries the radius shrinks by 1, and at
        /// radius 0 it gives up.
        /// </summary>
        private void State_Run_Init()
        {
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            float tempX = 0;
            float tempZ = 0;
            int angt = 0;
            float range = run_distanceB;
			int count = 0;
            while (true)
            {
                tempX = UnityEngine.Random.Range(attacker.Position.x - range, attacker.Position.x + range);
                angt = UnityEngine.Random.Range(0, 2);
				if (angt == 0)
				{
					angt = 1;
				}
				else
				{
					angt = -1;
				}
                tempZ = angt * Mathf.Sqrt(range * range - (tempX - attacker.Position.x) * (tempX - attacker.Position.x)) + attacker.Position.z;
                Vector3 pos = new Vector3(tempX, attacker.Position.y, tempZ);
                if (IsAbleWalkTo(pos))
                {
                    attacker.actorData.attackDistance = 1f;
                    attacker.actorData.moveDir = pos;
                    GameAction action = new GameNavigationAction(FinishNavigationPosition);
                    attacker.SetGameAction(action);
                    break;
                }
			   // Counts failed tries at the current radius.
			   count++;
			   if (count > 100)
			   {
					range--;
					count = 0;
					if (range <= 0)
					{
						break;
					}
			   }
            }
        }
        private void State_Run()
        {

        }
        private void State_Run_Leave()
        {

        }

        /// <summary>
        /// Computes the pet's spot 2.5 units to the master's left, falling back to the master's own
        /// position when that spot is not walkable; with isSet it also moves the pet there.
        /// </summary>
        private Vector3 CountPetPosition(bool isSet = false)
        {
            PlayerObject master = ObjectContainer.GetPlayerObject(masterObject);
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            Vector3 position = master.Position + master.model.baseModel.transform.right * FollowPosition;

            if (!IsAbleWalkTo(position))
            {
                position = master.Position;
            }

            if (isSet)
            {
                attacker.Position = position;
            }
            return position;
        }

        /// <summary>
        /// Trigger callback for a detected actor. It only reacts to actors of another group that
        /// are not NPC type 8 and have no master. A controlled pet attacks at once and notifies the
        /// server. A non-pet reacts when the local user was detected, or when it is simulated and
        /// owned locally: some scene types switch target locally, the rest ask the server, and then
        /// detection is disabled.
        /// </summary>
        private void SearchPlayer(object sender, ElapsedEventArgs e)
        {
            if (special_ai == 1)
            {
                return;
            }
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject attacked = sender as PlayerObject;
            if (attacked.actorData.Group != attacker.actorData.Group
                && attacked.actorData.npcType != 8
                && attacked.actorData.masterId == 0)
            {
                if (masterObject > 0L)
                { 
                    if (IsController())
                    {
                        FinishChangeTarget(attacked.actorData.serverId);
                        if (NeedSendMessage())
                        {
                            MsgPet.PetAttackTarget(attacker.actorData.serverId , attacked.actorData.serverId);
                        }
                    }
                }
                else if(App.game.localUserData.IsLocalUser( attacked.actorData.serverId ) || (isSimulated && App.game.localUserData.IsLocalUser(attacker.actorData.serverId)))
                {
                    // In these scenes the client changes target itself; in the others the server's
                    // reply is expected to call FinishChangeTarget.
                    if (App.game.sceneMgr.State is WantedSceneState
                        || App.game.sceneMgr.State is SamsaraSceneState
                        || App.game.sceneMgr.State is PassSceneState
                        || App.game.sceneMgr.State is GuildBattleSceneState
                        || App.game.sceneMgr.State is ExceedLimitSceneState
                        )
                    {
                        FinishChangeTarget(attacked.actorData.serverId);
                    }
                    else
                    {
                        MsgPVE.SendMonsterTrigger(attacker.actorData.serverId, attacked.actorData.serverId);
                    }
                    // Disabled so the same actor is not reported again while the request is
                    // pending.
                    aiTrigger.Disable();
                }
            }
        }

        /// <summary>
        /// Sets the attack target and enters state 2; a negative id sends the actor back to spawn.
        /// While aiId is 0 the id is only stored in TargetId for setAI, and special AI ignores the
        /// call.
        /// </summary>
        public void FinishChangeTarget(long targetId)
        {
            if (special_ai == 1)
            {
                return;
            }
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            attackedObject = targetId;
            PlayerObject attacked = ObjectContainer.GetPlayerObject(attackedObject);
            
            Debuger.Log("FinishChangeTarget : " + attackObject + " , " + targetId);
            if (aiId <= 0)
            {
                TargetId = targetId;
                return;
            }
            // Detection stops while there is a target; the follow state and state 10 re-arm it.
            if (aiTrigger != null)
            {
                aiTrigger.Disable();
            }
            if (targetId >= 0)
            {
                attacker.actorData.attackTargetId = targetId;
                attacked = ObjectContainer.GetPlayerObject(targetId);

                ChangeState(2);
            }
            else
            {
                //walk back timeline 
                ChangeState(10);
            }
        }

        /// <summary>
        /// Navigation-finished callback, with handling that depends on the state. In follow it
        /// idles only when the master plays its "breath" animation. In searching it resumes the
        /// patrol pause. In normal attack it switches to attacking. In return-to-spawn it snaps to
        /// the first waypoint and original rotation, re-arms detection and searches again. Special
        /// AI starts a new random run on every arrival.
        /// </summary>
        public void FinishNavigationPosition(long netId, string tag)
        {
            PlayerObject master = ObjectContainer.GetPlayerObject(masterObject);
            PlayerObject attacker = ObjectContainer.GetPlayerObject(attackObject);
            if (special_ai == 1)
            {
                ChangeState(12);
                return;
            }
            if (State == 0)
            {
				if (master != null && master.aniController.CurrentAniName == "breath")
				{
					StateIndex = 0;
	                GameAction action = new GameStopAction(null);
	                attacker.SetGameAction(action);
				}
            }
            else if (State == 1)
            {
				StateIndex = 0;
                GameAction action = new GameStopAction(null);
                attacker.SetGameAction(action);
            }
            else if (State == 8)
            {
                StateIndex = 1;
                catch_time = 0;
                GameAction action = new GameStopAction(null);
                attacker.SetGameAction(action);
            }
            else if (State == 10)
            {
                GameAction action = new GameStopAction(null);
                attacker.SetGameAction(action);

                if (walkingPosition.Count > 0)
                {
                    attacker.Position = walkingPosition[0];
                    attacker.EulerAngles = originRotation;
                }
                if (null != aiTrigger)
                {
                    aiTrigger.Research();
                }
                ChangeState(1);
            }
        }
        /// <summary>
        /// Skill-finished callback: in normal attack it counts combo hits and returns to state 2
        /// after the last one (or after a single random hit); any other state returns to state 2 at
        /// once. If the finished skill, parsed from tag, is in auto_dead, the caster dies: in
        /// single-player PVE the HP is set to 0 locally, while in multiplayer PVE and Samsara a
        /// skill-over message is sent.
        /// </summary>
        public void FinishAttack(long netId, string tag)
        {
            if (aiId <= 0)
            {
                return;
            }
            if (State == 8)
            {
                normal_cur_index++;
                if (normal_cur_index >= normal_skill.Count || normal_type == 1)
                {
                    ChangeState(2);
                }
            }
            else
            {
                ChangeState(2);
            }

            if (auto_dead.Count > 0)
            {
                // tag must hold the skill id as an integer whenever auto_dead is not empty.
                int skillid = int.Parse(tag);
                for (int i = 0, count = auto_dead.Count; i < count; ++i)
                {
                    if (auto_dead[i] == skillid)
                    {
                        if (App.game.sceneMgr.State is PveSceneState)
                        {
                            PveSceneState state = App.game.sceneMgr.State as PveSceneState;
                            if (state.isSingle)
                            {
						        PlayerObject obj = ObjectContainer.GetPlayerObject(attackObject);
                                obj.actorData.HP = 0;

                                List<lib.Actor> list = new List<lib.Actor>();
                                list.Add(MsgPlayer.CreateActor(attackObject));
                                App.game.simulationMgr.singlePveData.simuActorData.HurtRefreshGroup(list);
                            }
                            else
                            {
                                MsgPlayer.SendSkillOver(MsgPlayer.CreateActor(attackObject), skillid);
                            }
                        }

                        if (App.game.sceneMgr.State is SamsaraSceneState)
                        {
                            MsgPlayer.SendSkillOver(MsgPlayer.CreateActor(attackObject), skillid);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unless the actor has endure, a hit puts the AI into the idle wait state until
        /// FinishDamage.
        /// </summary>
        public void BeginDamage()
        {
            PlayerObject attack = ObjectContainer.GetPlayerObject(attackObject);
            if (aiId <= 0)
            {
                return;
            }
            if (!attack.IsPlayerEndure())
            {
                ChangeState(9);
            }
        }
        /// <summary>
        /// Once the hit reaction ends, a living actor decides again in state 2, or resumes running
        /// for special AI; a dead one is left to the dead state.
        /// </summary>
        public void FinishDamage(long netId, string tag)
        {
			PlayerObject attack = ObjectContainer.GetPlayerObject(attackObject);
			if (netId > 0L)
			{
				Debuger.Log("FinishDamage : " + netId + " , " + tag);
			}
			if (aiId <= 0)
			{
		        return;
	        }
            if (attack.actorData.HP > 0)
            {
                if (special_ai == 1)
                {
                    ChangeState(12);
                }
                else
                {
                    ChangeState(2);
                }
            }
        }

        /// <summary>
        /// Teleports the pet to its spot next to the master, matches the master's rotation, enters
        /// follow and plays the configured transfer effect at the new position.
        /// </summary>
        public void FinishTransfer()
        {
            Vector3 pos = CountPetPosition(true);
            PlayerObject pet = ObjectContainer.GetPlayerObject(attackObject);
            PlayerObject master = ObjectContainer.GetPlayerObject(masterObject);
            pet.Rotation = master.Rotation;
            ChangeState(0);

            GameObject effect = App.game.resMgr.Instantiate(SysDef.GetConfig("pet_transfer_effect"), false) as GameObject;
            if (effect != null)
            {
                effect.transform.position = pos;
            }
        }

        /// <summary>
        /// Applies a decision sent by the controlling client in "state,index" form; for state 7 the
        /// skill index is stored before ChangeState so that the distance-skill state casts it.
        /// </summary>
        public void FinishAIControl(string message)
        {

            String[] MessageContent = message.Split(',');
            int aiState = int.Parse(MessageContent[0]);
            if (aiState == 7)
            {
                distance_Skill = int.Parse(MessageContent[1]);
            }

            ChangeState(aiState);
        }

        /// <summary>
        /// Pausing hides the id in aiIdB and sets aiId to 0, so Update and FinishAttack return
        /// early, then enters the idle wait state. Resuming restores the id and re-enters run,
        /// follow or searching, depending on the AI type.
        /// </summary>
        public void Pause(bool isPause)
        {
            if (isPause)
            {
                if (aiId > 0)
                {
                    aiIdB = aiId;
                    aiId = 0;
                    ChangeState(9);
                }
            }
            else if (aiIdB > 0)
            {
                aiId = aiIdB;
                aiIdB = 0;

                // aiTrigger is null for AI created in NpcSceneState or with id 0, so this call
                // runs only when a trigger exists.
                if (null != aiTrigger)
                {
                    // Re-enables detection that may have been disabled when a target was picked.
                    aiTrigger.Research();
                }

                if (special_ai == 1)
                {
                    ChangeState(12);
                }
                else if (masterObject > 0L)
                {
                    ChangeState(0);
                }
                else
                {
                    ChangeState(1);
                }
            }
        }
    }
}
