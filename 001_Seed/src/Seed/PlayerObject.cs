/*
 * Drives one scene character (the local user, other users, NPCs, monsters or pets, told apart by
 * actorData fields) on top of SeedObject: the constructor builds a shadow or halo effect, creates
 * the skill, special-skill and endure helpers, and registers action handlers. Each handler turns a
 * GameAction into a stateMgr state, picks an attack target and, for synced actions, reports the
 * result to the server through MsgPlayer. Update runs every frame and counts down all shared
 * timers in actorData and in this object: the damage flash, stiffness, speed and skill effects,
 * buff visuals, the delayed born effect, the born animation with its material recovery, and death.
 * AddSkillEffect and UpdateMp feed those timers and the local user's skill buttons. The Pet and
 * Spirit setters configure another PlayerObject as this one's follower, and Pet ends by calling
 * AddInfomation and PreloadRes on it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace Seed
{
	public class PlayerObject : SeedObject
	{
		/// <summary>
		/// 主城移动同步间隔
		/// </summary>
		const float npcSceneMoveTime = 1f;
		/// <summary>
		/// 模型
		/// </summary>
		public Model model;

		/// <summary>
		/// 宠物对象
		/// </summary>
		public GameObject petObject;

		/// <summary>
		/// 阴影
		/// </summary>
		public GameObject shadowObject;

		/// <summary>
		/// 攻击特效
		/// </summary>
		public GameObject attackEffectObject;

		/// <summary>
		/// 游戏内Actor对象
		/// </summary>
		public ActorItem actorItem;

		/// <summary>
		/// 使用数据信息
		/// </summary>
		public ActorInfomation actorInformation;

		/// <summary>
		/// Filled in the constructor from the base model's NavMeshAgent when it has one; otherwise
		/// it stays null.
		/// </summary>
		public NavMeshAgent playerAgent;

		/// <summary>
		/// 阴影类型
		/// </summary>
		public class PlayerShadowType
		{
			/// <summary>
			/// SetShadow only tests for NORMAL. Any other value, including ATTACKED, switches the
			/// particle start colour to shadowHurtColor.
			/// </summary>
			public const int NORMAL = 1;
			public const int ATTACKED = 2;
		}

		/// <summary>
		/// 阴影颜色
		/// </summary>
		public Color shadowColor = Color.black;
		/// <summary>
		/// Written into the shadow particle's startColor by SetShadow for every type other than
		/// NORMAL.
		/// </summary>
		public Color shadowHurtColor = Color.red;


		/// <summary>
		/// 自动走动
		/// </summary>
		bool isAttackMove = false;
		/// <summary>
		/// Destination read by Update while isAttackMove is set. Each frame the character moves
		/// toward it at the cast-animation moveSpeed of the current skill.
		/// </summary>
		Vector3 attackMovePos = Vector3.zero;

		/// <summary>
		/// 角色是否显示
		/// </summary>
		bool isDisplay = true;


		/// <summary>
		/// 声音起作用半径
		/// </summary>
		private float soundRange = 3f;

		/// <summary>
		/// 计算间隔时间
		/// </summary>
		private float calRangeIntervalTime = 2f; // 计算间隔时间

		/// <summary>
		/// Built up in Update only for the local user's object. When it passes calRangeIntervalTime
		/// (2 s), the NPC sound scan and portal check run once and it goes back to 0.
		/// </summary>
		private float calRangeTime = 0;

		/// <summary>
		/// Increases by deltaTime on every Update and is reset only when NavigationHander actually
		/// sends a move in NpcSceneState.
		/// </summary>
		private float npcSceneMoveTimeTotal = 0;

		/// <summary>
		/// 计算范围内角色
		/// </summary>
		List<PlayerObject> containSoundPlayer = new List<PlayerObject>();

		/// <summary>
		/// 攻击
		/// </summary>
		long attackPlayerID = 0;

		/// <summary>
		/// Created in the constructor. AttackHandler appends queued effect skills to its list, and
		/// Update advances it every frame.
		/// </summary>
		private SpecialSkillMgr specialSkillMgr = null; 

		/// <summary>
		/// 受击剩余时间
		/// </summary>
		public float damageHurtTime = 0;
		/// <summary>
		/// 无动作变色
		/// </summary>
		private EndureHurtEffect endureHurtEffect;

		/// <summary>
		/// 无动作变色
		/// </summary>
		private EndureHurtContinueEffect endureContinueHurtEffect;

		/// <summary>
		/// Material that hurtSmr had before SetDamageEffect put in the damage material.
		/// SetDamageEffect puts it back when the flash ends.
		/// </summary>
		private Material originMat;

        public Material defineMat;

		/// <summary>
		/// 角色皮肤
		/// </summary>
		public SkinnedMeshRenderer hurtSmr;

		/// <summary>
		/// 角色碰撞框
		/// </summary>
		private CharacterController characterController;

		/// <summary>
		/// 状态改变
		/// </summary>
		bool needChangeFaintState = false;

		/// <summary>
		/// Set when the local user reaches an unlocked portal in Update. After that the portal scan
		/// no longer runs, so SendEnterMap is issued once.
		/// </summary>
		private bool hasChangeScene = false;

		/// <summary>
		/// A positive value is counted down in Update. On the first such frame the dead effect
		/// plays. Once the value drops below zero, the object is either deactivated or handed to
		/// aiMgr.FinishDamage, and the value returns to 0.
		/// </summary>
		public float waitForDead = 0f;

		/// <summary>
		/// Position given to PlayBornEffectDelay. PlayBornEffect raises its y by the effect's
		/// hookPosY before spawning the effect.
		/// </summary>
		private Vector3 playBornEffectPos = Vector3.zero;

		/// <summary>
		/// Keeps PlayDeadEffect to a single call while waitForDead is counting down.
		/// </summary>
		private bool hasPlayDead = false;

		/// <summary>
		/// 主角脚下特效
		/// </summary>
		public GameObject feetEffect = null;

		private bool _isPartner = false;
		
		
		
		/// <summary>
		/// NPC whose born sound played last. A newly approached NPC plays its sound only if this is
		/// null or its audioSource has stopped, so sounds from nearby NPCs do not overlap.
		/// </summary>
		private PlayerObject lastSoundPlayer = null;

		/// <summary>
		/// 创建角色对象
		/// </summary>
		public PlayerObject(long netId, int npcId, int type, Model model) : base(netId, npcId, type, model.baseModel)
		{
			// The base class receives model.baseModel, and the wrapper itself is kept here for
			// ShowModel, FixedUpdate and Destroy.
			this.model = model;
			// These helpers take this object and must exist before RegisterActionHandler, because
			// the handlers and Update use them from the first action on.
			skillController = new SkillController(this);
			specialSkillMgr = new SpecialSkillMgr(this);
			endureHurtEffect = new EndureHurtEffect(this);
			endureContinueHurtEffect = new EndureHurtContinueEffect(this);

			// For objectType 1 only the local user's own object gets a ground effect (the self
			// halo), so other objects of that type keep shadowObject null; ShowModel and SetShadow
			// check for that.
			if (actorData.objectType == 1)
			{
				if (netId == App.game.localUserData.UserID)
				{
					// CurSelfHaloId returns the same id no matter what equipment is worn.
					shadowObject = App.game.sceneMgr.effectManager.CreateEffect(CurSelfHaloId(), Vector3.zero, this, true);
					// The halo is parented to the character, raised 0.2 units, turned 180 degrees
					// about Y and shrunk to 0.8 of its size.
					shadowObject.gameObject.transform.parent = gameObject.transform;
					shadowObject.gameObject.transform.localPosition = new Vector3(0f, 0.2f, 0f);
					shadowObject.gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
					shadowObject.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
			}
			else
			{
				// Other object types take their shadow effect id from their s_npc_info row.
				// Without a row they get no shadow.
				s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(npcId);
				if (npcData != null)
				{
					shadowObject = App.game.sceneMgr.effectManager.CreateEffect(npcData.shadowId, Vector3.zero, this, true);
					SkinnedMeshRenderer[] smrs = model.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
					// Starts very large so the first renderer always replaces it. The loop keeps
					// the smallest mean of the x and z half-extents over all skinned renderers.
					float minExtent = 1e+06f;
					for (int i = 0; i < smrs.Length; i++)
					{
						float extentX = smrs[i].bounds.extents.x;
						float extentZ = smrs[i].bounds.extents.z;
						float extent = (extentX + extentZ) * 0.5f;
						if (extent < minExtent)
						{
							minExtent = extent;
						}
					}

					//阴影大小跟随模型
					ParticleSystem shadowParticle = shadowObject.GetComponentInChildren<ParticleSystem>();
					if (shadowParticle != null)
					{
						// Scales the shadow to the model's footprint. For example, a start size of
						// 1 with minExtent 0.5 becomes 1 × 0.5 × 1.8 = 0.9.
						shadowParticle.startSize = shadowParticle.startSize * minExtent * 1.8f;
					}
				}
			}

			// For objectType 2, each skinned renderer's main texture is stored in textList in
			// GetComponentsInChildren order. PlayBornAni and the material recovery in Update index
			// textList with the same renderer order, so the renderer set must not change between
			// them.
			if (actorData.objectType == 2)
			{
				textList.Clear();
				SkinnedMeshRenderer[] smrs = model.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
				for (int i = 0; i < smrs.Length; i++)
				{
					textList.Add(smrs[i].material.mainTexture as Texture2D);
				}
				aiMgr = new AIMgr(actorData.serverId);
			}

			// Maps action ids, which use the PlayerState numbering, to handlers. An action under
			// ON_IDLE is handled by MoveHandler, which enters ON_MOVE, and one under ON_MOVE by
			// StopMoveHander, which enters ON_IDLE.
			RegisterActionHandler();

			// Unless assigned earlier, the damage flash in SetDamageEffect targets the animation
			// controller's skinned renderer.
			if (null == hurtSmr)
			{
				hurtSmr = aniController.skinned;
			}

			if (null == characterController)
			{
				characterController = model.baseModel.GetComponent<CharacterController>();
			}

			// GetComponent is called twice: once to test for the agent and once to store it.
			if (playerAgent == null && model.baseModel.GetComponent<NavMeshAgent>())
			{
				playerAgent = model.baseModel.GetComponent<NavMeshAgent>();
			}
		}

		/// <summary>
		/// 队友和怪物触发
		/// </summary>
		public bool isPartner  
		{  
			get
			{
				return _isPartner;
			}
			set
			{
				// Every assignment, true or false, moves the whole model hierarchy to the "Player"
				// layer before storing the flag.
				Transform[] tList = model.baseModel.GetComponentsInChildren<Transform>();
				foreach (Transform t in tList)
				{
					t.gameObject.layer = LayerMask.NameToLayer("Player");
				}

				_isPartner = value;
			}
		}

		/// <summary>
		/// 玩家宝宝生成
		/// </summary>
		public long Spirit
		{
			set
			{
				// The value is the server id of an existing PlayerObject to set up as this
				// object's follower. If ObjectContainer has no such object, nothing happens.
				long playerId = value;
				PlayerObject player = ObjectContainer.GetPlayerObject(playerId);
				if (player != null)
				{
					// The follower is placed on its master and given fixed stats: sight 10, attack
					// rate 10 and speed 6.8. masterId links it back to this object for
					// AddInfomation and the pet HP display in Update.
					player.Position = this.Position;
					//初始化pet的属性
					player.actorData.sightScope = 10;
					player.actorData.attackRate = 10;
					player.actorData.Speed = 6.8f;
					player.actorData.originSpeed = 6.8f; //宠物自身的速度
					player.actorData.masterId = this.actorData.serverId;


					// Replaces any AIMgr the follower had with a fresh one bound to its own server
					// id. The master and idle slot are then set on it.
					player.aiMgr = new AIMgr (player.actorData.serverId);
					PetInfo curPet = actorData.followSprite;
					player.aiMgr.setAI (100201);

					player.aiMgr.Master = actorData.serverId;
					player.aiMgr.IdlePosition = 1 ;


					float goalHeight = 2f;
					CharacterController controller = player.model.baseModel.GetComponent<CharacterController> ();
					float curHeight = controller.height > controller.radius ? controller.height : controller.radius;
					curHeight *= player.model.baseModel.transform.localScale.x;
					//宠物放大倍数
					float mBeiShu = 1;
					//宠物缩放
					if (mBeiShu > 0) {
					}
				}
			}
		}

		/// <summary>
		/// 玩家宝宝生成
		/// </summary>
		public long Pet
		{
			set
			{
				long playerId = value;
				PlayerObject player = ObjectContainer.GetPlayerObject(playerId);
				if (player != null)
				{
					player.Position = this.Position;
					// InitData fills stats from the follower's s_npc_info row first; the lines
					// that follow then overwrite sight, attack rate and speed.
					player.InitData(player.actorData.clientId);
					//初始化pet的属性
					s_pet_info_info.s_pet_info_info_data petData = s_pet_info_info.GetDataById(player.actorData.clientId);
					// Sight comes from a config string parsed as int and attack rate from the pet
					// table. The pet copies the master's current Speed, which Update keeps equal
					// to originSpeed plus active speed effects.
					player.actorData.sightScope = int.Parse(SysDef.GetConfig("pet_sight_scope"));
					player.actorData.attackRate = (float)petData.attackrate;
					player.actorData.Speed = this.actorData.Speed;
					player.actorData.originSpeed = this.actorData.Speed;
					player.actorData.masterId = this.actorData.serverId;

					if(player.aniController.skinned != null)
					{
						// Resets the _DiffuseColor tint of every material on the pet's skinned
						// renderer to opaque white.
						foreach(var material in player.aniController.skinned.materials) 
						{
							material.SetColor ("_DiffuseColor", new Color(1,1,1,1));
						}
					}




					// petData.ai is a comma list with one AI id per pet stage, indexed by PetStage
					// - 1. For example, "11,12,13" with stage 2 gives AI 12.
					string[] aiList = petData.ai.Split(',');
					player.aiMgr = new AIMgr (player.actorData.serverId);
					int index = 0;
					PetInfo curPet = null;
					// When the pet is not the current followPet, petInfo is scanned for it, and
					// index counts the entries before the match; that count becomes the pet's
					// IdlePosition. When it is the followPet, index stays 0.
					if (actorData.followPet == null || actorData.followPet.PetServerId != playerId) {
						foreach (PetInfo petInfo in actorData.petInfo.Values) {
							if (petInfo.PetServerId == playerId) {
								curPet = petInfo;
								player.aiMgr.setAI(int.Parse(aiList [actorData.petInfo[playerId].PetStage - 1]));
								
								break;
							}
							index ++;
						}
					} else {
						curPet = actorData.followPet;
						player.aiMgr.setAI(int.Parse(aiList [actorData.followPet.PetStage - 1]));
					}


					player.aiMgr.Master = actorData.serverId;
					// The position in the petInfo scan lets several pets take different idle spots
					// around the master.
					player.aiMgr.IdlePosition = index ;


					float goalHeight = 2f;
					CharacterController controller = player.model.baseModel.GetComponent<CharacterController> ();
					// The current height is the larger of the controller's height and radius times
					// the model's X scale.
					float curHeight = controller.height > controller.radius ? controller.height : controller.radius;
					curHeight *= player.model.baseModel.transform.localScale.x;
					//宠物放大倍数
					float mBeiShu = 1;
					// Rescales the pet to a 2-unit height times modelScale. For example, height 1,
					// scale 1 and modelScale 1.5 give 2 / 1 × 1.5 = 3, so localScale is tripled. A
					// modelScale near 0 leaves the factor at 1.
					if (petData.modelScale > float.Epsilon) {
						mBeiShu = goalHeight / curHeight * petData.modelScale;
					}
					//宠物缩放
					if (mBeiShu > 0) {
						player.model.baseModel.transform.localScale *= mBeiShu;
					}

					player.actorData.ModelScale = petData.effectScale;

					//脚下特效
					var listInfo = s_pet_evolution_info.GetDataByQuery(
						new string[] { "pet_id", "quality" },
						new string[] { "==", "==" },
						new string[] { curPet.PetId.ToString(), curPet.PetStage.ToString() });
					// The feet effect is created only if the evolution row for the pet's id and
					// stage names one and the pet has none yet; an existing one is reused.
					if (listInfo.Count > 0 && !string.IsNullOrEmpty(listInfo[0].pet_quality_feet_effect) && null == player.feetEffect)
					{
						player.feetEffect = App.game.resMgr.Instantiate(listInfo[0].pet_quality_feet_effect, false) as GameObject;
					}

					// The effect is reactivated and attached under the pet's model, 0.35 units up.
					if (null != player.feetEffect)
					{
						player.feetEffect.SetActive(true);
						player.feetEffect.transform.parent = player.model.baseModel.transform;
						player.feetEffect.transform.localPosition = new Vector3(0, 0.35f, 0);
					}
					// The head UI is added first and the pet's skill resources are preloaded
					// second; PreloadRes does nothing outside BattleSceneState.
					player.AddInfomation();
                    player.PreloadRes();
				}
			}
		}

        /// <summary>
        /// 加载对象特效
        /// </summary>
        public void PreloadRes()
        {
            // Collects the skill ids this character can use, gathers every sound and effect
            // resource those skills name, and instantiates each one once. This runs only in
            // BattleSceneState.
            SceneState stateManage = App.game.sceneMgr.State;
            if (stateManage is BattleSceneState)
            {
                List<string> resNames = new List<string>();
                List<int> skillIds = new List<int>();
                // For the local user, the ids are the equipped battle skills with Id > 0, plus the
                // consecutive combo ids from comboSkillId up to comboSkillId + maxComboCount - 1.
                // For example, 1001 with 3 combos adds 1001, 1002 and 1003.
                if (App.game.localUserData.UserID == this.actorData.serverId)
                {
                    for (int i = 0, iMax = App.game.localUserData.battleSkills.Count; i < iMax; i++)
                    {
                        BattleSkill skill = App.game.localUserData.battleSkills[i] as BattleSkill;
                        if (skill.Id > 0)
                        {
                            skillIds.Add(skill.Id);
                       }
                    }

                    //combo技能
                    for (int i = App.game.localUserData.actorData.comboSkillId, iMax = App.game.localUserData.actorData.comboSkillId 
                        + App.game.localUserData.actorData.maxComboCount ; i <iMax; i++)
                    {
                        skillIds.Add(i);
                    }
                }
                else if(aiMgr!=null)
                {
                    // Other characters with an AI read their skills from the s_ai_info row of
                    // their current AI. The normal, time and blood lists are split on commas, the
                    // distance list on '|', and duplicates are skipped.
                    int aiId = aiMgr.ID;
                    s_ai_info.s_ai_info_data ai = s_ai_info.GetDataById(aiId);
                    if (!string.IsNullOrEmpty(ai.normalSkillid))
                    {
                        string[] normalSkillids = ai.normalSkillid.Split(',');
                        for (int i = 0, iMax = normalSkillids.Length; i < iMax; i++)
                        {
                            int skillId = int.Parse(normalSkillids[i]);
                            if (!skillIds.Contains(skillId))
                            {
                                skillIds.Add(skillId);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(ai.timeSkillid))
                    {
                        string[] normalSkillids = ai.timeSkillid.Split(',');
                        for (int i = 0, iMax = normalSkillids.Length; i < iMax; i++)
                        {
                            int skillId = int.Parse(normalSkillids[i]);
                            if (!skillIds.Contains(skillId))
                            {
                                skillIds.Add(skillId);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(ai.bloodSkillid))
                    {
                        
                        string[] normalSkillids = ai.bloodSkillid.Split(',');
                        for (int i = 0, iMax = normalSkillids.Length; i < iMax; i++)
                        {
                            int skillId = int.Parse(normalSkillids[i]);
                            if (!skillIds.Contains(skillId))
                            {
                                skillIds.Add(skillId);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(ai.distanceSkillid))
                    {

                        string[] normalSkillids = ai.distanceSkillid.Split('|');
                        for (int i = 0, iMax = normalSkillids.Length; i < iMax; i++)
                        {
                            int skillId = int.Parse(normalSkillids[i]);
                            if (!skillIds.Contains(skillId))
                            {
                                skillIds.Add(skillId);
                            }
                        }
                    }
                }


                // Each id is resolved through the role skill table to a client id and then to its
                // SSkillInfo.
                for (int i = 0, iMax = skillIds.Count; i < iMax; i++)
                {
                    s_role_skill_data_info.s_role_skill_data_info_data skillData = s_role_skill_data_info.GetDataById(skillIds[i]);
                    {
                        // Checks the cast, channel, stop, hurt, hurt-continue and hurt-stop
                        // animations of each skill; null entries are skipped in the loop below.
                        SSkillInfo skill = SkillInfoManager.GetSKillInfo(skillData.clientId);
                        List<SAnimationInfo> animations = new List<SAnimationInfo>();
                        animations.Add(skill.castAnimation);
                        animations.Add(skill.channelAnimation);
                        animations.Add(skill.stopAnimation);
                        animations.Add(skill.hurtAnimation);
                        animations.Add(skill.hurtContinueAnimation);
                        animations.Add(skill.hurtStopAnimation);

                        for (int index = 0, indexMax = animations.Count; index < indexMax; index++)
                        {
                            if (animations[index] != null)
                            {
                                // Sound names are added only when non-empty. Effect resource names
                                // are added whenever not already present. The Contains checks keep
                                // resNames free of duplicates.
                                if (!string.IsNullOrEmpty(animations[index].soundName) && !resNames.Contains(animations[index].soundName))
                                {
                                    resNames.Add(animations[index].soundName);
                                }
                                if (!string.IsNullOrEmpty(animations[index].soundName2) && !resNames.Contains(animations[index].soundName2))
                                {
                                    resNames.Add(animations[index].soundName2);
                                }
                                if (animations[index].effectInfo1 != null)
                                {
                                    if (!resNames.Contains(animations[index].effectInfo1.resName))
                                    {
                                        resNames.Add(animations[index].effectInfo1.resName);
                                    }
                                    if (!string.IsNullOrEmpty((animations[index].effectInfo1.soundName)) 
                                        && !resNames.Contains(animations[index].effectInfo1.soundName))
                                    {
                                        resNames.Add(animations[index].effectInfo1.soundName);
                                    }
                                }

                                if (animations[index].effectInfo2 != null)
                                {
                                    if (!resNames.Contains(animations[index].effectInfo2.resName))
                                    {
                                        resNames.Add(animations[index].effectInfo2.resName);
                                    }
                                    if (!string.IsNullOrEmpty((animations[index].effectInfo2.soundName))
                                        && !resNames.Contains(animations[index].effectInfo2.soundName))
                                    {
                                        resNames.Add(animations[index].effectInfo2.soundName);
                                    }
                                }

                                if (animations[index].effectInfo3 != null)
                                {
                                    if (!resNames.Contains(animations[index].effectInfo3.resName))
                                    {
                                        resNames.Add(animations[index].effectInfo3.resName);
                                    }
                                    if (!string.IsNullOrEmpty((animations[index].effectInfo3.soundName))
                                        && !resNames.Contains(animations[index].effectInfo3.soundName))
                                    {
                                        resNames.Add(animations[index].effectInfo3.soundName);
                                    }
                                }

                                if (animations[index].effectInfo4 != null)
                                {
                                    if (!resNames.Contains(animations[index].effectInfo4.resName))
                                    {
                                        resNames.Add(animations[index].effectInfo4.resName);
                                    }
                                    if (!string.IsNullOrEmpty((animations[index].effectInfo4.soundName))
                                        && !resNames.Contains(animations[index].effectInfo4.soundName))
                                    {
                                        resNames.Add(animations[index].effectInfo4.soundName);
                                    }
                                }
                            }
                        }
                        // The skill-level effect contributes its resource and sound the same way
                        // as the animation effects.
                        if (skill.skillEffect != null)
                        {
                            if (!resNames.Contains(skill.skillEffect.resName))
                            {
                                resNames.Add(skill.skillEffect.resName);
                            }

                            if (!string.IsNullOrEmpty((skill.skillEffect.soundName))
                                && !resNames.Contains(skill.skillEffect.soundName))
                            {
                                resNames.Add(skill.skillEffect.soundName);
                            }
                        }
                    }
                }


                // Every collected name goes to resMgr.Instantiate once, with the flag true. The
                // feet and VIP effects elsewhere in this class pass false.
                for (int i = 0, iMax = resNames.Count; i < iMax; i++)
                {
                    App.game.resMgr.Instantiate(resNames[i], true);
                }
            }



        }

		/// <summary>
		/// 是否显示角色
		/// </summary>
		public bool Display
		{
			get 
			{
				return isDisplay;
			}
			// Stores the flag only; ShowModel neither reads nor changes it.
			set
			{
				isDisplay = value;
			}
		}

		/// <summary>
		/// 显示角色模型
		/// </summary>
		/// <param name="value">true：显示； false：隐藏</param>
		public void ShowModel(bool value)
		{
			// Hides or shows everything drawn for this character: the root skinned renderer, the
			// avatar's wings and weapons, the shadow, the equipment effects, and the follow pet
			// and sprite through DisplayModel.
			if (model != null && model.baseModel != null)
			{
				// GetComponent reads only the base model's root object, so skinned renderers on
				// child objects are not toggled here.
				model.baseModel.GetComponent<SkinnedMeshRenderer>().enabled = value;
				if (model is AvatarModel)
				{
					AvatarModel avatar = (AvatarModel)model;
					if (avatar.wingObj != null)
					{
						avatar.wingObj.SetActive(value);
					}

					if (avatar.LeftWeaponModel != null)
					{
						avatar.LeftWeaponModel.SetActive(value);
					}
					if (avatar.RightWeaponModel != null)
					{
						avatar.RightWeaponModel.SetActive(value);
					}
				}
			}

			if (shadowObject != null)
			{
				shadowObject.SetActive(value);
			}

			if (shadowObject != null)
			{
				shadowObject.SetActive(value);
			}

			if(model is AvatarModel)
			{
				AvatarModel avatarModel = model as AvatarModel;
				for (int i = 0, iMax = avatarModel.EquipmentEffect.Count; i < iMax; i++)
				{
					if (avatarModel.EquipmentEffect[i] != null)
					{
						// SetActive is called only when an equipment effect's state actually
						// differs from the requested one.
						if (avatarModel.EquipmentEffect[i].activeSelf != value)
						{
							avatarModel.EquipmentEffect[i].SetActive(value);
						}
					}
				}
			}


			// Followers are switched through their renderers rather than their GameObjects, so
			// their logic and AI keep running while they are hidden.
			if(actorData.followPet != null)
			{
				DisplayModel(actorData.followPet.PetServerId, value);
			}

			if(actorData.followSprite != null)
			{
				DisplayModel(actorData.followSprite.PetServerId, value);
			}
		}

		/// <summary>
		/// 显示角色模型
		/// </summary>
		/// <param name="serverid">角色ID </param>
		/// <param name="value">true：显示； false：隐藏</param>
		private void DisplayModel(long serverid, bool value)
		{
			// Looks up the follower by server id and enables or disables every MeshRenderer and
			// SkinnedMeshRenderer under its model. An unknown id does nothing.
			PlayerObject player = ObjectContainer.GetPlayerObject(serverid);
			if(player != null)
			{
				MeshRenderer[] renders = player.model.baseModel.GetComponentsInChildren<MeshRenderer>();
				foreach(MeshRenderer render in renders) 
				{
					render.enabled = value;
				}

				SkinnedMeshRenderer[] sRenders = player.model.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
				foreach(SkinnedMeshRenderer render in sRenders) 
				{
					render.enabled = value;
				}

			}
		}

		/// <summary>
		/// 自动攻击移动
		/// </summary>
		/// <param name="pos">目的地</param>
		public void SetAttackMove(Vector3 pos)
		{
			// Update starts moving toward pos only while a current skill id is non-zero.
			// StopAttackMove clears the flag but keeps the old position.
			isAttackMove = true;
			attackMovePos = pos;
		}

		public void StopAttackMove()
		{
			isAttackMove = false;
		}

		/// <summary>
		/// 怪物攻击特效
		/// </summary>
		/// <param name="flag"></param>
		public void SetAttackEffect(bool flag)
		{
			// The marker effect is created once on first use and attached to this object. Later
			// calls only toggle it, and turning it off before it exists does nothing.
			if (flag)
			{
				if (attackEffectObject == null)
				{
					attackEffectObject = App.game.sceneMgr.effectManager.CreateEffect(10010, Vector3.zero, this, true);
				}
				else
				{
					attackEffectObject.SetActive(true);
				}
			}
			else
			{
				if (attackEffectObject != null)
				{
					attackEffectObject.SetActive(false);
				}
			}
		}

        public static int CurHaloId(int necklace, int head, int weapon,int chest, int ring, int shoes)
		{
			// Reads the s_equip_effect_info rows of type 2. A row applies when all six arguments
			// are at least its parameter1, and each applying row overwrites haloId, so the last
			// applying row in table order wins. For example, with rows (5 → A) then (10 → B), six
			// values of 12 give B, six values of 7 give A, and 10001 is returned when no row
			// applies.
			List<s_equip_effect_info.s_equip_effect_info_data> infos = s_equip_effect_info.GetDataByQuery(
				new string[] {"type"},
				new string[] {"=="},
				new string[] {"2"});

			int haloId = 10001;
			for (int i = 0; i < infos.Count; i ++)
			{
				if (necklace >= infos[i].parameter1
				    && head >= infos[i].parameter1
				    && weapon >= infos[i].parameter1
				    && chest >= infos[i].parameter1
				    && ring >= infos[i].parameter1
				    && shoes >= infos[i].parameter1)
				{
					haloId = infos[i].parameter;
				}
			}

			return haloId;
		}

		/// <summary>
		/// Curs the self halo identifier.
		/// </summary>
		/// <returns>The self halo identifier.</returns>
		public static int CurSelfHaloId()
		{
			// Returns the same id on every call, whatever the local user wears.
			int haloId = 10001;

			return haloId;
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		/// <param name="id"></param>
		public void InitData(int id)
		{
			// Does nothing for objectType 1. Other types copy sight, speed, attack rate and HP
			// from their s_npc_info row, and a missing row leaves the data unchanged.
			if (actorData.objectType == 1)
			{
			}
			else
			{
				s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(id);
				if (npcData != null)
				{
					actorData.sightScope = npcData.sightscope;
					// The table speed is stored ×100. For example, 350 becomes 3.5, and
					// originSpeed is set to match so speed effects have a base value.
					actorData.Speed = npcData.speed / 100f;
					actorData.originSpeed = actorData.Speed;
					actorData.attackRate = npcData.attackrate;
					actorData.HP = actorData.HPMAX =  npcData.hp;
				}
			}
		}

		/// <summary>
		/// 开启或关闭Ai
		/// </summary>
		/// <param name="eable">If set to <c>true</c> eable.</param>
		public void EnableAI(bool eable)
		{
			// Needs an existing AIMgr and a non-negative server id. true loads the AI id from the
			// NPC row and false sets -1; without an NPC row nothing changes.
			if (aiMgr != null && actorData.serverId >= 0)
			{
				s_npc_info.s_npc_info_data npc = s_npc_info.GetDataById (actorData.clientId);
				if (npc != null) {
					int aiId = -1;
					if (eable) {
						aiId = npc.ai;
					}
					aiMgr.setAI (aiId);
				} else {
				}
			}
		}

		public void OffLineAI()
		{
			// Replaces the AI with a new AIMgr running the AI of the s_role_combo_info row for
			// this character's Career, and widens sight to 100.
			actorData.sightScope = 100;
			aiMgr = new AIMgr (actorData.serverId);
			s_role_combo_info.s_role_combo_info_data aiData = s_role_combo_info.GetDataById (actorData.Career);
			aiMgr.setAI (aiData.ai);
		}

		public void OffLineAI(int aiId)
		{
			// Same as the overload above, but with an explicit AI id; it also preloads skill
			// resources, which only happens in BattleSceneState.
			actorData.sightScope = 100;
			aiMgr = new AIMgr (actorData.serverId);
            aiMgr.setAI(aiId);
            PreloadRes();
            Debuger.Log("OffLineAI : " + aiId + " , " + actorData.serverId);
		}

		public void OffLineAISetMaster(long masterId)
		{

			// Requires aiMgr to exist, as after OffLineAI. The AI is marked simulated and given
			// the master object as controller; that is null when the id is unknown.
			aiMgr.IsSimulated = true;
			PlayerObject player = ObjectContainer.GetPlayerObject(masterId);
			aiMgr.Controller = player;
			Debuger.Log ("OffLineAISetMaster : " + masterId + " , " + App.game.localUserData.UserID);
		}

		/// <summary>
		/// 添加头顶血条
		/// </summary>
		public void AddBloodSlider(bool conseal, int default_type = -1)
		{
			// Picks a blood-bar type and registers it with ActorBloodFrame. Nothing happens when
			// the frame is absent.
			if (ActorBloodFrame.Instance != null)
			{
				int type = 0;
				if (default_type != -1)
				{
					type = default_type;
				}

				float namePosition = 0;
				// For objectType 2 or 3 without a master, the NPC type chooses the bar and
				// replaces default_type: 2 gives 0, 3 gives 1, 4 gives 4, and 7 gives 2, or 10 in
				// Boss, ExceedLimit or single-player PVE scenes. Followers with a master always
				// get type 0.
				if (actorData.objectType == 2 || actorData.objectType == 3) //and npc or boss
				{
					if (actorData.masterId == 0)
					{
						s_npc_info.s_npc_info_data npc = s_npc_info.GetDataById(actorData.clientId);
						if (npc.type == 2)
						{
							type = 0;
						}
						else if (npc.type == 3)
						{
							type = 1;
						}
						else if (npc.type == 7)
						{
							type = 2;

							// For example, a type-7 NPC in BossSceneState ends with bar type 10
							// even when conseal is false.
							if (App.game.sceneMgr.State is BossSceneState 
							    || App.game.sceneMgr.State is ExceedLimitSceneState)
							{
								type = 10;
							}
							else if (App.game.sceneMgr.State is PveSceneState)
							{
								PveSceneState pveState = App.game.sceneMgr.State as PveSceneState;
								if (pveState.isSingle)
								{
									type = 10;
									if (ActivityMainUIFrame.Instance != null)
									{
										ActivityMainUIFrame.Instance.SetBossHpVisility(true);
										ActivityMainUIFrame.Instance.SetBossName(App.game.multiLangMgr.GetText(npc.name));
										ActivityMainUIFrame.Instance.SetBossLevel(npc.level);
										List<s_npc_multiple_info.s_npc_multiple_info_data> mul = s_npc_multiple_info.GetDataByQuery(
											new string[] { "level", "star" },
											new string[] { "==", "==" },
											new string[] { "" +npc.level, "" + App.game.simulationMgr.SinglePveDataIns.mapLv});

										// In single-player PVE the boss HP shown is the NPC's hp
										// times the multiplier from the first s_npc_multiple_info
										// row matching its level and the map level. For example,
										// 1000 × 1.5 gives 1500, used for both current and
										// maximum.
										ActivityMainUIFrame.Instance.SetBossHp((long)(npc.hp * mul[0].hp), (long)(npc.hp * mul[0].hp));
									}
								}
							}

						}
						else if (npc.type == 4)
						{
							type = 4;
						}
						namePosition = npc.namePosition;
					}
					else
					{
						type = 0;
					}
				}

				// Concealment is applied last and only when no explicit type was passed. It then
				// overrides every type chosen above with 10.
				if (default_type == -1 && conseal)
				{
					type = 10;
				}



				// Debug builds pass the client id so it can be shown with the bar; release builds
				// pass 0.
				if (Main.Instance.IsDebug)
				{
					ActorBloodFrame.Instance.AddActorBlood(actorData.serverId, model.baseModel, type, 1f, actorData.clientId, namePosition);
				}
				else
				{
					ActorBloodFrame.Instance.AddActorBlood(actorData.serverId, model.baseModel, type, 1f, 0, namePosition);
				}
			}
		}

		public void AddHeadVip()
		{
			if (ActorBloodFrame.Instance != null)
			{

				// Any existing VIP badge is removed before adding a new one, so repeated calls do
				// not stack. The resource name is the prefix followed by the level, for example
				// "fx_ui_vip3".
				if(actorData.viplevel > 0)
				{
					ActorBloodFrame.Instance.DeleleHeadVip(actorData.serverId);
					GameObject effectObject = App.game.resMgr.Instantiate("fx_ui_vip" + actorData.viplevel, false) as GameObject;

					if (effectObject != null && model.baseModel != null)
					{
						ActorBloodFrame.Instance.AddVip(actorData.serverId, model.baseModel,effectObject ,actorData.serverId);
					}
				}

			}
		}

		public void AddTitle(int titleId = 0, bool changeDate = true)
		{
			s_title_info.s_title_info_data titleData;
			string totleName;
			string cardName;
		}

		public void AddInfomation()
		{
			// Objects with npcType 8 get no head UI at all.
			if(actorData.npcType == 8)
			{
				return;
			}
			if (ActorBloodFrame.Instance != null)
			{
				PlayerObject localPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);;


				// The local user and its own followers get type 5 in GOBattleSceneState and a
				// concealed bar elsewhere.
				if (actorData.serverId == App.game.localUserData.UserID || actorData.masterId == App.game.localUserData.UserID)
				{
					if (App.game.sceneMgr.State is GOBattleSceneState)
					{
						AddBloodSlider(false, 5);
					}
					else
					{
						AddBloodSlider(true);
					}
				}
				else
				{
					// For other characters: objectType 3 is concealed. In GOBattle, allies get 5
					// and enemies 0. Chaos shows every bar with the type chosen from its data. Any
					// other scene conceals the bars of characters in the local player's group.
					if (actorData.objectType == 3)
					{
						AddBloodSlider(true);
					}
					else if(App.game.sceneMgr.State is GOBattleSceneState)
					{
						AddBloodSlider(false, actorData.Group == localPlayer.actorData.Group ? 5 : 0);
					}
					else if (App.game.sceneMgr.State is ChaosSceneState)
					{
						AddBloodSlider(false, -1);
					}
					else
					{
						AddBloodSlider(actorData.Group == localPlayer.actorData.Group);
					}
				}

				// Names, levels, VIP badges and titles appear only in the NPC, PVP, GOBattle,
				// GOPrepare and Tournament scenes.
				if(App.game.sceneMgr.State is NpcSceneState || App.game.sceneMgr.State is PvpSceneState
				   || App.game.sceneMgr.State is GOBattleSceneState || App.game.sceneMgr.State is GOPrepareSceneState ||
				   App.game.sceneMgr.State is TournamentSceneState)
				{
					float height = 0;
					Color tipColor = new Color(1,1,1,1);
					if (App.game.localUserData.UserID == actorData.serverId)
					{
						tipColor = new Color(255 / 255f, 255 / 255f, 0 / 255f, 1);
					}
					else if(App.game.sceneMgr.State is NpcSceneState)
					{
						tipColor = new Color(255 / 255f, 255 / 255f, 255 / 255f, 1);
					}
					else if(App.game.sceneMgr.State is PveSceneState)
					{
						tipColor = new Color(255 / 255f, 255 / 255f, 0, 1);
						
					}
					else if(App.game.sceneMgr.State is PvpSceneState || App.game.sceneMgr.State is TournamentSceneState
					        || (App.game.sceneMgr.State is GOBattleSceneState))
					{
						PlayerObject localPlayer1 = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);;
						// In the PVP, Tournament and GOBattle scenes, allies get a yellow name.
						// Enemies get red and a 0.5 height offset passed to AddActorName.
						if (actorData.Group == localPlayer1.actorData.Group)
						{
							tipColor = new Color(255 / 255f, 255 / 255f, 0 / 255f, 1);
						}
						else
						{
							tipColor = new Color(239 / 255f, 67 / 255f, 67 / 255f, 1);
							height = 0.5f;
						}
					}

					// objectType 3 shows its translated table name in cyan, ignoring the colour
					// worked out above. objectType 1 shows its own name in that colour plus a
					// "Lv." label.
					if(actorData.objectType == 3)
					{
						s_npc_info.s_npc_info_data npcInfo = s_npc_info.GetDataById(actorData.clientId);
						ActorBloodFrame.Instance.AddActorName(actorData.serverId, model.baseModel, App.game.multiLangMgr.GetText(npcInfo.name),
						                                      new Color(0, 1, 1, 1), 0 ,0f );
					}
					else if(actorData.objectType == 1)
					{
						ActorBloodFrame.Instance.AddActorName(actorData.serverId, model.baseModel, actorData.name, tipColor, actorData.serverId , height);

						ActorBloodFrame.Instance.AddActorLevel(actorData.serverId, "Lv." + actorData.Level, Color.white);
					}

					if (actorData.viplevel > 0)
					{
						AddHeadVip();
					}

					// Titles are added with fixed arguments in GOPrepare, skipped in GOBattle, and
					// added with defaults in the other listed scenes.
					if (actorData.titleId > 0)
					{
						if (App.game.sceneMgr.State is GOPrepareSceneState)
						{
							AddTitle(1, false);
						}
						else if (!(App.game.sceneMgr.State is GOBattleSceneState))
						{
							AddTitle();
						}
					}


				}
			}
		}

		public void SetShadow(int type)
		{
			// Needs both a shadow object and a ParticleSystem on its root; GetComponent does not
			// search children.
			if(shadowObject == null)
			{
				return;
			}

			ParticleSystem pSystem = shadowObject.GetComponent<ParticleSystem>();
			if(pSystem == null)
			{
				return;
			}

			// NORMAL leaves startColor as it is; every other type sets the hurt colour. Both cases
			// restart the particle system so the change shows at once.
			if (type == PlayerShadowType.NORMAL)
			{
			}
			else
			{
				pSystem.startColor = shadowHurtColor;
			}
			
			pSystem.Stop();
			pSystem.Play();
		}
		public void SetShadowActive(bool active)
		{
			// Unlike SetShadow and ShowModel, this does not check shadowObject for null.
			shadowObject.SetActive(active);
			
		}


		/// <summary>
		/// 获取当前状态
		/// </summary>
		/// <returns></returns>
		public int GetCurrentStateId()
		{
			return stateMgr.CurrentState();
		}

		/// <summary>
		/// 获取旧状态
		/// </summary>
		/// <returns></returns>
		public int GetOldStateId()
		{
			return stateMgr.OldState();
		}

		/// <summary>
		/// 播放技能特效
		/// </summary>
		public void PlaySkillEffect()
		{
		}


		/// <summary>
		/// 怪物选取最近攻击目标  12-06
		/// </summary>
		/// <returns></returns>
		public PlayerObject GetMonsterObjectAttackTarget()
		{
			// Picks the enemy closest to this object's facing direction. Self and same-group
			// objects are skipped, and any target more than 60 degrees off the horizontal forward
			// vector is ignored. Returns null when there is nothing else in the container.
			if (ObjectContainer.playerObjects.Count <= 1)
				return null;

			SortedList closePlayer = new SortedList();
			SortedList angleSort = new SortedList();

			GameObject curPlayerObj = GameObjectEntity;
			foreach (PlayerObject player in ObjectContainer.playerObjects.Values)
			{
				long playerId = player.actorData.serverId;
				
				if (playerId == this.actorData.serverId || player.actorData.Group == actorData.Group)
					continue;
				
				GameObject targetGameObj = player.GameObjectEntity;
				// Both vectors are flattened to the XZ plane before the angle is taken, so height
				// differences do not count.
				Vector3 targetPos = new Vector3(targetGameObj.transform.position.x - gameObject.transform.position.x, 0, targetGameObj.transform.position.z - gameObject.transform.position.z);
				Vector3 forward = new Vector3(gameObject.transform.forward.x, 0, gameObject.transform.forward.z);
				targetPos.Normalize();
				forward.Normalize();
				
				float curAngle = Vector3.Angle(targetPos, forward);
				//角度限制
				if (curAngle > 60)
					continue;

				// angleSort is keyed by angle and sorted in ascending order. When two targets have
				// exactly the same angle, the nearer one keeps the slot.
				if (angleSort.ContainsKey(curAngle))
				{
					PlayerObject curPlayer = angleSort[curAngle] as PlayerObject;
					float dis1 = Vector3.Distance(curPlayer.Position, curPlayerObj.transform.position);
					float dis2 = Vector3.Distance(targetGameObj.transform.position, gameObject.transform.position);

					if (dis1 > dis2)
					{
						angleSort.Remove(curAngle);
						angleSort.Add(curAngle, player);
					}
				}
				else
				{
					angleSort.Add(curAngle, player);
				}
			}

			if (angleSort.Count <= 0)
			{
				return null;
			}
			// Index 0 is the smallest angle, so direction outranks distance. For example, a target
			// at 10° and 8 units beats one at 45° and 2 units.
			PlayerObject target = angleSort.GetByIndex(0) as PlayerObject;
			return target;
		}

		/// <summary>
		/// 获取攻击目标（圆形）
		/// </summary>
		/// <param name="radius"></param>
		/// <returns></returns>
		public long GetAttackTargetCircle(float radius)
		{
			long targetid = 0;



			return targetid;
		}

		/// <summary>
		/// 获取攻击目标
		/// </summary>
		/// <returns></returns>
		public long GetAttackTarget(float targetRange)
		{
			// Both ranges come from config. A positive targetRange replaces the large range,
			// rounded up, so 3.2 becomes 4.
			int attackSmallRange = int.Parse(SysDef.GetConfig("attack_small_range"));
			int attackLargeRange = int.Parse(SysDef.GetConfig("attack_large_range"));
			
			if (targetRange > 0)
			{
				attackLargeRange = Mathf.CeilToInt(targetRange);
			}
			
			long targetid = 0;

			// Characters with an AI let AIMgr choose the target and skip the search below.
			if(aiMgr != null)
			{
				return aiMgr.GetTargetId();
			}

			// Returns 0 when there are fewer than two objects or no candidate qualifies.
			if (ObjectContainer.playerObjects.Count >= 2)
			{
				bool isExceed = App.game.sceneMgr.State is ExceedLimitSceneState;
				bool isFindSmallRange = false;
				float nearestDis = 0;
				float diff = 0;
				
				long id = 0;

				foreach (PlayerObject player in ObjectContainer.playerObjects.Values)
				{
					id = player.actorData.serverId;

					// Negative ids, self, same-group, dead and npcType 8 objects are never
					// targeted. In ExceedLimitSceneState only the scene's boss is considered.
					if (id < 0)
					continue;

					if (id == this.actorData.serverId || player.actorData.Group == actorData.Group ||
						player.GetCurrentStateId() == (int)PlayerState.ON_DEAD || player.actorData.npcType == 8)
						continue;

					if (isExceed && id != (App.game.sceneMgr.State as ExceedLimitSceneState).bossId)
					{
						continue;
					}

					GameObject targetGameObj = player.GameObjectEntity;
					float dis = Vector3.Distance(targetGameObj.transform.position, gameObject.transform.position);

					Vector3 targetPos = new Vector3(targetGameObj.transform.position.x - gameObject.transform.position.x, 0, targetGameObj.transform.position.z - gameObject.transform.position.z);
					Vector3 forward = new Vector3(gameObject.transform.forward.x, 0, gameObject.transform.forward.z);
					targetPos.Normalize();
					forward.Normalize();

					float angleVal = Vector3.Angle(targetPos, forward);
					
					// Until some enemy is found inside the small range, candidates in the large
					// range compete by smallest angle, with distance breaking ties. After that,
					// only distance counts, with angle breaking ties. For example, with small
					// range 3 and large range 8, A at 5 units and 10° is taken first, then B at 2
					// units and 40° replaces it.
					bool needReplace = false;
					if (isFindSmallRange)
					{
						if (nearestDis == dis)
						{
							//同等距离，但角度偏差小，则新敌人距离更近
							if (diff > angleVal)
							{
								needReplace = true;
							}
						}
						else if (nearestDis > dis)
						{
							needReplace = true;
						}
					}
					else
					{
						//在小区域范围内
						if (dis < attackSmallRange)
						{
							isFindSmallRange = true;

							//替换目标
							needReplace = true;
						}
						//在range范围内
						else if (dis < attackLargeRange)
						{
							//没有目标
							if (targetid == 0)
							{
								needReplace = true;
							}
							else
							{
								//同等距离，但角度偏差小，则新敌人距离更近
								if (diff == angleVal)
								{
									if (nearestDis > dis)
									{
										needReplace = true;
									}
								}
								else if (diff > angleVal)
								{
									needReplace = true;
								}
							}
							
						}
					}
					
					//替换最近的敌人
					if (needReplace)
					{
						// Stores the winner's distance and angle so later candidates are compared
						// against it.
						targetid = player.actorData.serverId;
						nearestDis = dis;
						diff = angleVal;
						needReplace = false;
					}
				}
			}
			
			return targetid;
		}
		
		/// <summary>
		/// 注册Action
		/// </summary>
		private void RegisterActionHandler()
		{
			/// Move
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_IDLE, MoveHandler);
			
			/// StopMove
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_MOVE, StopMoveHander);
			
			/// Attack
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_ATTACK, AttackHandler);
			
			/// AttackBack
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_ATTACK_BACK, AttackBackHander);
			
			/// Hurt
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_HURT, HurtHander);	
			
			/// HurtContinue
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_HURT_CONTINUE, HurtContinueHander);	
			
			/// HurtStop
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_HURT_STOP, HurtStopHander);	
			
			/// Dead
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_DEAD, DeadHander);	
			
			// PreAttackHandler
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_PRE_ATTCK, PreAttackHandler);
			
			// 导航AI状态
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_NAVIGATION, NavigationHander);
			
			//下落状态
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_FALLING, FallingHander);
			
			/// 停滞状态
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_STIFF, StopHander);

			/// 眩晕
			gameActionMgr.RegisterActionHandler((int)PlayerState.ON_FAINT, FaintHander);
		}
		
		
		/// <summary>
		/// 设置攻击时 是否翻滚
		/// </summary>
		/// <param name="isEndure"></param>
		public void SetPlayerEndure(bool isEndure)
		{
			actorData.isEndure = isEndure;
		}
		
		/// <summary>
		/// 设置一段时间的攻击无反应
		/// </summary>
		/// <param name="time"></param>
		public void SetPlayerEndure(float time)
		{

		}
		
		/// <summary>
		/// 攻击时是否翻滚
		/// </summary>
		/// <returns></returns>
		public bool IsPlayerEndure()
		{
			// In BossSceneState, objectType 2 objects with a positive server id always count as
			// enduring. Otherwise the isEndure flag or any TYPE_ENDURE skill effect makes the hurt
			// handlers play a flash effect instead of a hurt state.
			if (App.game.sceneMgr.State is BossSceneState
				&& actorData.serverId > 0 && actorData.objectType == 2)
			{
				return true;
			}
			bool isEndurel = actorData.isEndure;
			for (int i = 0, iMax = actorData.skillEffectDatas.Count; i < iMax; i++)
			{
				if (actorData.skillEffectDatas[i].prop == ActorData.SkillEffectProperties.TYPE_ENDURE)
				{
					isEndurel = true;
					break;
				}
			}
			return isEndurel;
		}

		/// <summary>
		/// 是否眩晕中
		/// </summary>
		/// <returns></returns>
		public bool IsFaint()
		{
			bool isFaint = false;
			for (int i = 0, iMax = actorData.skillEffectDatas.Count; i < iMax; i++)
			{
				if (actorData.skillEffectDatas[i].prop == ActorData.SkillEffectProperties.TYPE_FAINT)
				{
					isFaint = true;
					break;
				}
			}
			return isFaint;
		}

		/// <summary>
		/// 是否免疫减速和眩晕
		/// </summary>
		/// <returns></returns>
		public bool IsImmune()
		{
			
			bool immune = false;
			for (int i = 0, iMax = actorData.skillEffectDatas.Count; i < iMax; i++)
			{
				// A skill effect whose prop is 100 makes AddSkillEffect ignore new or renewed
				// speed-down and faint effects.
				if (actorData.skillEffectDatas[i].prop == 100)
				{
					immune = true;
					break;
				}
			}
			return immune;
		}


		/// <summary>
		/// 设置停滞
		/// </summary>
		/// <param name="isStiff"></param>
		public void SetStiff(bool isStiff)
		{
			// Clearing the timer means stiffness set this way has no expiry; it lasts until
			// SetStiff(false).
			actorData.isStiff = isStiff;
			actorData.stiffTime = 0;
		}
		
		/// <summary>
		/// 设置停滞时间
		/// </summary>
		/// <param name="time"></param>
		public void SetStiff(float time)
		{
			// A zero time is ignored. A positive time counts down in Update, and a negative one is
			// cleared on the next Update.
			if (time == 0)
				return;
			
			actorData.stiffTime = time;
			actorData.isStiff = true;
		}

		/// <summary>
		/// 是否停滞
		/// </summary>
		/// <returns></returns>
		public bool IsPlayerStiff()
		{
			return actorData.isStiff;
		}


		
		
		/// <summary>
		/// 设置自己停滞
		/// </summary>
		/// <param name="isStiff"></param>
		public void SetSelfStiff(bool isStiff)
		{
			// Same rules as SetStiff, applied to the separate self-stiffness flag and timer.
			actorData.isSelfStiff = isStiff;
			actorData.selfStiffTime = 0;
		}
		
		/// <summary>
		/// 设置停滞时间
		/// </summary>
		/// <param name="time"></param>
		public void SetSelfStiff(float time)
		{
			// A zero time is ignored, so SetSelfStiff(false) is the only way to end untimed
			// self-stiffness.
			if (time == 0)
				return;
			
			actorData.selfStiffTime = time;
			actorData.isSelfStiff = true;
		}
		
		/// <summary>
		/// 是否停滞自己
		/// </summary>
		/// <returns></returns>
		public bool IsSelfPlayerStiff()
		{
			return actorData.isSelfStiff;
		}
		
		
		
		/// <summary>
		/// 移动事件处理
		/// </summary>
		/// <param name="action"></param>
		void MoveHandler(GameAction action)
		{
			GameMoveAction moveAction = action as GameMoveAction;
			
			// The action's direction and move-to-target flag are stored before the state change so
			// the move state can read them when it starts.
			actorData.moveDir = moveAction.moveDir;
			actorData.isMovetoTarget = moveAction.isMoveToTarget;
			
			stateMgr.EnterState((int)PlayerState.ON_MOVE,action.finishHandler, action.tag);
		}
		
		/// <summary>
		/// 停止移动处理
		/// </summary>
		/// <param name="action"></param>
		void StopMoveHander(GameAction action)
		{
			GameStopMoveAction stopMoveAction = action as GameStopMoveAction;
			// moveDir is reused to hold the stop position, and moveRoat holds the stop rotation
			// for the idle state.
			actorData.moveDir = stopMoveAction.stopPos;
			actorData.moveRoat = stopMoveAction.stopRotation;

            // The previous state is read before entering idle, because it decides whether a stop
            // message is needed.
            int stateId = stateMgr.CurrentState();
			
			// The local user reports its stop position and rotation only when EnterState returns
			// true and it was moving or in a hurt state.
			bool isSame = stateMgr.EnterState((int)PlayerState.ON_IDLE,action.finishHandler, action.tag, stopMoveAction.loopAni);
			if(isSame && actorData.serverId == App.game.localUserData.UserID)
			{
                if (stateId == (int)PlayerState.ON_MOVE || stateId == (int)PlayerState.ON_HURT_STOP
                    || stateId == (int)PlayerState.ON_HURT_CONTINUE || stateId == (int)PlayerState.ON_HURT)
                {
				    MsgPlayer.SendPlayerStop(actorData.serverId, this.Position, this.Rotation);
                }
			}
		}
		
		/// <summary>
		/// 前摇后摇处理
		/// </summary>
		/// <param name="action"></param>
		void PreAttackHandler(GameAction action)
		{
			GamePreAttackAction preAttackAction = action as GamePreAttackAction;
			int skillId = preAttackAction.skillId;
			int attackLockType = preAttackAction.attackLockType;
			
			SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
			SAnimationInfo anim = skillInfo.channelAnimation;
			
			Quaternion curRotation = this.Rotation;
			//是否有攻击目标
			long attackTarget = 0;
			//是否发送给server,确保前端攻击动作与后端一致
			bool needSend = false;
			// Lock type 2 uses the target the action carries. Otherwise a lock-target channel
			// animation searches with GetAttackTarget, and without a lock no target is sent.
			if (attackLockType == 2)
			{
				attackTarget = preAttackAction.targetId;
				needSend = true;
			}
			else if (anim != null)
			{
				//锁定目标普通攻击
				if (anim.isLockTarget)
				{
					//锁定目标范围
					float targetRange = skillInfo.targetRange;
					
					attackTarget = GetAttackTarget(targetRange);
					
					//无锁定对象
					if (attackTarget == 0)
					{
						needSend = false;
					}
					else
					{
						needSend = true;
					}
				}
				else
				{
					needSend = false;
				}
			}
			

			//播放攻击动作
			bool isEnter = anim != null && stateMgr.EnterState((int)PlayerState.ON_PRE_ATTCK, 
			                                   action.finishHandler, anim.animationName);
			// Nothing else happens unless the skill has a channel animation and the pre-attack
			// state was entered.
			if (isEnter)
			{
				curRotation = Rotation;
				
				
				if (needSend)
				{


					PlayerObject player = ObjectContainer.GetPlayerObject(attackTarget);
					if (App.game.localUserData.IsLocalUser(actorData.serverId))
					{
						// For the local user, the attack marker moves from the previous target to
						// the new one. Only objectType 2 targets without a master show the marker,
						// and attackPlayerID changes only for objectType 2 targets.
						PlayerObject oldTarget = ObjectContainer.GetPlayerObject(attackPlayerID);
						if(oldTarget != null)
						{
							if(oldTarget.actorData.objectType == 2 && oldTarget.actorData.masterId == 0)
							{
								oldTarget.SetAttackEffect(false);
							}


							if (player != null)
							{
								if(player.actorData.objectType == 2)
								{
									if(player.actorData.masterId == 0)
									{
										player.SetAttackEffect(true);
									}
									attackPlayerID = attackTarget;
								}
							}
						}
						else
						{
							if (player != null)
							{
								if(player.actorData.objectType == 2)
								{
									if(player.actorData.masterId == 0)
									{
										player.SetAttackEffect(true);
									}
									attackPlayerID = attackTarget;
								}
							}
						}
					}


					if (player != null)
					{
						// Turning toward the target happens when there is no AI, or when the AI
						// allows TurnAround.
						if (aiMgr != null && aiMgr.TurnAround || aiMgr == null)
						{
							Vector3 lookPos = player.Position - Position;
							// The look direction is flattened so the character turns only about Y.
							Quaternion rotation = Quaternion.LookRotation(new Vector3(lookPos.x, 0, lookPos.z));

							curRotation = rotation;

							Vector3 euler = rotation.eulerAngles;
							// The turn is tweened over 0.15 s, while curRotation already holds the
							// final rotation, so the server receives the facing the character is
							// turning to.
							SeedTween.RotationTo(GameObjectEntity, euler, 0.15f);
						}

						//播放技能后再动作
						aniController.SetAttackTarget(player.GameObjectEntity);
					}
				}
				
				//通知服务器播放技能动作 重新请求技能动作信息
				SkillController.SkillParm parm = skillController.GetCurretSkillParm();
				// The skill is sent only when the skill controller flags it for sending and its
				// current skill matches. A missing target is sent as -1.
				if (parm.isSend)
				{
					if (attackTarget != 0)
					{
						if (parm.skillId == skillId)
						{
							MsgPlayer.SendPlayerSkill(actorData.serverId, parm.serverId, 
							                          attackTarget, curRotation, Position);
						}
					}
					else
					{
						if (parm.skillId == skillId)
						{
							MsgPlayer.SendPlayerSkill(actorData.serverId, parm.serverId, 
							                          -1, curRotation, Position);
						}
					}
				}
			}
		}
		
		

		
		
		void AttackHandler(GameAction action)
		{
			
			GameAttackAction attackAction = action as GameAttackAction;
			
			int skillId = attackAction.skillId;
			
			int attackLockType = attackAction.attackLockType;
			
			SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
			SAnimationInfo anim = skillInfo.castAnimation;
			
			Quaternion curRotation = this.Rotation;
			//是否有攻击目标
			long attackTarget = 0;
			//是否发送给server,确保前端攻击动作与后端一致
			bool needSend = false;
			// Same target selection as PreAttackHandler, but based on the cast animation.
			if (attackLockType == 2)
			{
				attackTarget = attackAction.targetId;
				needSend = true;
			}
			else if (anim != null)
			{
				//锁定目标普通攻击
				if (anim.isLockTarget)
				{
					//锁定目标范围
					float targetRange = skillInfo.targetRange;
					
					attackTarget = GetAttackTarget(targetRange);
					
					//无锁定对象
					if (attackTarget == 0)
					{
						needSend = false;
					}
					else
					{
						needSend = true;
					}
				}
				else
				{
					needSend = false;
				}
			}
			
			if (needSend)
			{
				// Same marker hand-over as in PreAttackHandler for the local user.
				PlayerObject player = ObjectContainer.GetPlayerObject(attackTarget);
				if(App.game.localUserData.IsLocalUser(actorData.serverId))
				{
					PlayerObject oldTarget = ObjectContainer.GetPlayerObject(attackPlayerID);
					if(oldTarget != null)
					{
						if(oldTarget.actorData.objectType == 2 && oldTarget.actorData.masterId == 0)
						{
							oldTarget.SetAttackEffect(false);
						}
						
						
						if (player != null)
						{
							if(player.actorData.objectType == 2)
							{
								if(player.actorData.masterId == 0)
								{
									player.SetAttackEffect(true);
								}
								attackPlayerID = attackTarget;
							}
						}
					}
					else
					{
						if (player != null)
						{
							if(player.actorData.objectType == 2)
							{
								if(player.actorData.masterId == 0)
								{
									player.SetAttackEffect(true);
								}
								attackPlayerID = attackTarget;
							}
						}
					}
				}

				if (player != null)
				{
					if (aiMgr != null && aiMgr.TurnAround || aiMgr == null)
					{
						Vector3 lookPos = player.Position - Position;
						Quaternion rotation = Quaternion.LookRotation(new Vector3(lookPos.x, 0, lookPos.z));
						curRotation = rotation;
						// Unlike the pre-attack tween, the rotation is applied instantly and also
						// stored in moveRoat.
						GameObjectEntity.transform.rotation = curRotation;

						//播放技能后再动作
						aniController.SetAttackTarget(player.GameObjectEntity);

						actorData.moveRoat = curRotation;

					}
				}
			}
			// Set when either a special effect is queued or the attack state is entered; either
			// one leads to the server message below.
			bool needChangeState = false;
			if(skillInfo.skillEffect != null)
			{
				// Skills with a skillEffect are queued on specialSkillMgr with their cast delay
				// and server skill id, and Update advances them.
				SpecialSkillMgr.SpecialSkill specialSkill = new SpecialSkillMgr.SpecialSkill();
				specialSkill.skillCastTime = skillInfo.skillEffectCastTime;
				specialSkill.skillId = skillId;
				specialSkill.skillServerId = skillController.GetCurrentSkillServerId();
				specialSkill.type = SpecialSkillMgr.SpecialSkillType.EffectSkill;
				
				specialSkillMgr.specialSkillList.Add(specialSkill);
				needChangeState = true;

				// Effect skills without a cast animation apply the buffs from their skill row to
				// this character at once.
				if(anim == null)
				{
					s_role_skill_data_info.s_role_skill_data_info_data data = s_role_skill_data_info.GetDataById(specialSkill.skillServerId);
					if(!string.IsNullOrEmpty(data.buffIds))
					{
						// buffIds is a comma list, and each id goes through AddSkillEffect. For
						// example, "3001,3002" adds two effects.
						string[] skillBuffs = data.buffIds.Split(',');
						for (int i = 0, iMax = skillBuffs.Length; i < iMax; i++)
						{
							AddSkillEffect(int.Parse(skillBuffs[i]));
						}
					}
				}
			}



			//播放攻击动作
			if (anim != null &&
				stateMgr.EnterState((int)PlayerState.ON_ATTACK,
			                        action.finishHandler, anim.animationName))
			{
				needChangeState = true;
			}
			
			if(needChangeState)
			{
				// Skills with a channel animation were already sent from PreAttackHandler, so only
				// skills without one are sent here.
				curRotation = this.Rotation;
				//通知服务器播放技能动作 重新请求技能动作信息
				if (skillInfo.channelAnimation == null)
				{
					SkillController.SkillParm parm = skillController.GetCurretSkillParm();
					if (parm.isSend)
					{
						if (attackTarget != 0)
						{
							if (parm.skillId == skillId)
							{
								MsgPlayer.SendPlayerSkill(actorData.serverId, parm.serverId, 
								                          attackTarget, curRotation, Position);
							}
						}
						else
						{
							if (parm.skillId == skillId)
							{
								MsgPlayer.SendPlayerSkill(actorData.serverId, parm.serverId, 
								                          -1, curRotation, Position);
							}
						}
					}
				}

				//通知完server后立刻切换刀法 保证攻击的准确性
				if(skillInfo.skillEffect != null && anim == null)
				{
					// Effect skills without a cast animation reset the skill controller right
					// after the send.
					skillController.ResetSkillControl();
				}
			}
		}

		/// <summary>
		/// 攻击返回
		/// </summary>
		/// <param name="action"></param>
		void AttackBackHander(GameAction action)
		{
			
			// These handlers only try the state change; the result is not used further.
			if (!stateMgr.EnterState((int)PlayerState.ON_ATTACK_BACK,action.finishHandler, action.tag))
			{
				return;
			}
		}
		
		/// <summary>
		/// 受击处理
		/// </summary>
		/// <param name="action"></param>
		void HurtHander(GameAction action)
		{
			// The hurting skill and its server id come from the skill controller, which records
			// the latest hit.
			int skillId = skillController.GetHurtSkillId();
			SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
			
			int serverSkillId = skillController.GetHurtServerSkillId();

			// Followers with a master end any damage flash; all other characters start a 0.06 s
			// flash.
			if (actorData.masterId > 0)
			{
				SetDamageEffect(false);
			}

			else
			{
				SetDamageEffect(true,0.06f);
			}
			
			if (!aniController.IsHasAnimationState(skillInfo.hurtAnimation.animationName))
			{
			}
			
			// Enduring characters keep their current state and play the hurt animation through
			// endureHurtEffect.
			if (!IsPlayerEndure())
			{
				stateMgr.EnterState((int)PlayerState.ON_HURT,action.finishHandler, skillInfo.hurtAnimation.animationName);
			}
			else
			{
				endureHurtEffect.Init(skillInfo.hurtAnimation.animationName);
				endureHurtEffect.Play();
				
			}
			// Hurt is confirmed to the server only when the skill controller flags it. The
			// rotation is included when the hurt animation allows rotation.
			if (!skillController.HurtIsSend)
			{
				return;
			}
			
			if (skillController.HurtIsSend)
			{
				if (skillInfo.hurtAnimation.isAllowRotation)
				{
					MsgPlayer.SendAttackHurt(skillController.GetAttackServerId(), actorData.serverId, 
					                         serverSkillId, Rotation);
				}
				else
				{
					MsgPlayer.SendAttackHurt(skillController.GetAttackServerId(), actorData.serverId, 
					                         serverSkillId);
				}
			}
		}
		
		/// <summary>
		/// 受击处理
		/// </summary>
		/// <param name="action"></param>
		void HurtContinueHander(GameAction action)
		{
			GameHurtContinue serverAction = action as GameHurtContinue;
			
			int skillId = skillController.GetHurtSkillId();
			SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
			
			int serverSkillId = skillController.GetHurtServerSkillId();
			
			
			if (skillInfo.hurtContinueAnimation.isAllowRotation)
			{
				
			}

			
			if (!IsPlayerEndure())
			{
				stateMgr.EnterState((int)PlayerState.ON_HURT_CONTINUE,action.finishHandler, skillInfo.hurtContinueAnimation.animationName);
			}
			else
			{
				endureContinueHurtEffect.Init(skillInfo.hurtContinueAnimation.animationName);
				endureContinueHurtEffect.Play();
			}
			
			
			if (!skillController.HurtIsSend)
			{
				return;
			}
			
			if (skillController.HurtIsSend)
			{
				// The continue phase reports only for skills without a plain hurt animation;
				// otherwise HurtHander has already reported the hit.
				if (skillInfo.hurtAnimation == null)
				{
					if (skillInfo.hurtContinueAnimation.isAllowRotation)
					{
						MsgPlayer.SendAttackHurt(skillController.GetAttackServerId(), actorData.serverId, 
						                         serverSkillId, Rotation);
					}
					else
					{
						MsgPlayer.SendAttackHurt(skillController.GetAttackServerId(), actorData.serverId, 
						                         serverSkillId);
					}
				}

			}
		}
		
		/// <summary>
		/// 受击停止
		/// </summary>
		/// <param name="action"></param>
		void HurtStopHander(GameAction action)
		{
			GameHurtStop serverAction = action as GameHurtStop;
			
			int skillId = skillController.GetHurtSkillId();
			SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
			
			// Characters with Career 3 always use the animation named "konckup", exactly as
			// spelled. All others use the skill's hurt-stop animation.
			if(actorData.Career == 3)
			{
				if (stateMgr.EnterState((int)PlayerState.ON_HURT_STOP,action.finishHandler, "konckup" ))
				{
				}

			}
			else
			{
				if (stateMgr.EnterState((int)PlayerState.ON_HURT_STOP,action.finishHandler, skillInfo.hurtStopAnimation.animationName ))
				{
				}
			}
		}
		
		/// <summary>
		/// 死亡
		/// </summary>
		/// <param name="action"></param>
		void DeadHander(GameAction action)
		{
			// A negative value makes the next Update call SetDamageEffect(false), which puts back
			// the saved material.
			damageHurtTime = -1;
			if (!stateMgr.EnterState((int)PlayerState.ON_DEAD,action.finishHandler, action.tag))
			{
				return;
			}
		}
		
		void NavigationHander(GameAction action)
		{
			
			if (stateMgr.EnterState((int)PlayerState.ON_NAVIGATION,action.finishHandler, action.tag))
			{
				if (actorData.serverId == App.game.localUserData.UserID)
				{
					if (App.game.sceneMgr.State is NpcSceneState)
					{
						// In NpcSceneState the local user's move messages are limited by
						// npcSceneMoveTime. In other scenes every navigation action sends one.
						if (npcSceneMoveTimeTotal > npcSceneMoveTime)
						{
							MsgPlayer.SendPlayerMove(actorData.serverId, actorData.moveDir, true);
							npcSceneMoveTimeTotal = 0;
						}						
					}
					else
					{
						MsgPlayer.SendPlayerMove(actorData.serverId, actorData.moveDir, true);
					}
				}
			}
		}

		/// <summary>
		/// 切换下落状态
		/// </summary>
		/// <param name="action"></param>
		void FallingHander(GameAction action)
		{
			if (!stateMgr.EnterState((int)PlayerState.ON_FALLING,action.finishHandler, action.tag))
			{
				return;
			}
		}

		/// <summary>
		/// 播放声音
		/// </summary>
		/// <param name="name"></param>
		public void PlaySound(string name)
		{
			// Sounds play only when the local user has game music enabled. The clip must be known
			// to the sound manager.
			if (App.game.localUserData.isOpenGameMusic)
			{
				AudioClip clip = App.game.sceneMgr.soundManager.GetAudioClip(name);
				if (clip != null)
				{
					if (audioSource != null)
					{
						audioSource.Stop();
						audioSource.clip = clip;
						// The source is stopped and then given a one-shot at volume 0.1.
						audioSource.volume = 0.1f;
						audioSource.PlayOneShot (clip);
					}
				}
			}
		}

		/// <summary>
		/// 停止播放声音
		/// </summary>
		public void StopSound()
		{
			if (App.game.localUserData.isOpenGameMusic)
			{
				// Also depends on the music setting, so sounds are not stopped while it is off.
				if (null != audioSource)
				{
					audioSource.Stop();
					audioSource.clip = null;
				}
			}
		}
	
		/// <summary>
		/// 切换停顿状态
		/// </summary>
		/// <param name="action"></param>
		void StopHander(GameAction action)
		{
			
			if (!stateMgr.EnterState((int)PlayerState.ON_STIFF,action.finishHandler, action.tag))
			{
				return;
			}
		}
		
		
		/// <summary>
		/// 切换眩晕状态
		/// </summary>
		/// <param name="action"></param>
		void FaintHander(GameAction action)
		{
			if (!stateMgr.EnterState((int)PlayerState.ON_FAINT,action.finishHandler, action.tag))
			{
				return;
			}
		}

		public void PlayBornEffectDelay(Vector3 pos, float delayTime)
		{
			// Update counts playBornEffectTime down and calls PlayBornEffect once it goes below
			// zero.
			this.needPlayBornEffect = true;
			this.playBornEffectPos = pos;
			this.playBornEffectTime = delayTime;
		}

		private bool needPlayBornEffect = false;
		private float playBornEffectTime = 0;
		public void PlayBornEffect()
		{
			// Needs a non-zero client id, a non-negative server id and an NPC row. The born effect
			// is spawned at the stored position, raised by its hookPosY.
			if (this.actorData.clientId != 0 && actorData.serverId >= 0)
			{
				s_npc_info.s_npc_info_data tmpNpcData = s_npc_info.GetDataById(actorData.clientId);
				if(tmpNpcData != null)
				{
					int bornEffectId = tmpNpcData.bornEffectId;
					s_effect_info.s_effect_info_data tmpEffectData = s_effect_info.GetDataById(bornEffectId);
					Vector3 dstPos = playBornEffectPos;
					dstPos.y += tmpEffectData.hookPosY;
					App.game.sceneMgr.effectManager.CreateEffect(bornEffectId, dstPos, this, false);
				}
			}
		}

		public void PlayBornAniDelay(string bornAni, float delayTime)
		{
			// Update counts playBornAniTime down and then calls PlayBornAni once.
			needPlayBornAni = true;
			playBornAni = bornAni;
			playBornAniTime = delayTime;
		}

		public bool needPlayBornAni = false;
		private float playBornAniTime = 0;
		private float recoverMatTime = 0;
		public bool needRecoverMat = false;
		public bool needEnableAI = false;
		private float bornAniTime = 0;
		private string playBornAni = string.Empty;
		public List<Texture2D> textList = new List<Texture2D>();
		public void PlayBornAni()
		{
			// Raising needRecoverMat makes Update restore the materials later, and HasBorning
			// reports true until then.
			needRecoverMat = true;
			if (ActorBloodFrame.Instance != null && actorData.npcType != 8)
			{
				ActorBloodFrame.Instance.HideActorBlood(actorData.serverId);
			}

			// Each renderer gets a new material built from the chooseChar template with its saved
			// texture. The textList entries from the constructor must line up with these
			// renderers.
			SkinnedMeshRenderer[] smrs = model.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
			for (int i = 0; i < smrs.Length;i++ )
			{
				Material mat = new Material(LocalUserData.chooseChar);
				mat.mainTexture = textList[i];
				smrs[i].material = mat;
			}

			// The material swap lasts exactly as long as the born animation.
			recoverMatTime = aniController.GetAniTimeLength(playBornAni);
			// The born animation plays through a stop-move action, with the animation name as tag
			// and looping off.
			GameAction cAction = new GameStopMoveAction(Vector3.zero, Rotation, null);
			cAction.tag = playBornAni;
			(cAction as GameStopMoveAction).loopAni = false;
			SetGameAction(cAction);

			// Used by Update as the delay before EnableAI runs when needEnableAI is set.
			bornAniTime = recoverMatTime;
		}

		/// <summary>
		/// 播放死亡特效
		/// </summary>
		public void PlayDeadEffect()
		{
			if (this.actorData.clientId != 0 && actorData.serverId >= 0)
			{
				s_npc_info.s_npc_info_data tmpNpcData = s_npc_info.GetDataById(actorData.clientId);
				if (tmpNpcData != null)
				{
					int deadEffectId = tmpNpcData.deadEffectId;
					App.game.sceneMgr.effectManager.CreateEffect(deadEffectId, Position, this, false);
				}
			}
		}

		/// <summary>
		/// 设置受击过程表面
		/// </summary>
		/// <param name="flag"></param>
		private void SetDamageEffect(bool flag, float time = 0f)
		{
			// Checks run in order: no model, no target renderer, or a flash already counting down
			// all leave things unchanged, so repeated hits do not extend the flash.
			if (model == null || model.baseModel == null)
			{
				return;
			}

			if(hurtSmr == null)
			{
				return ;
			}

			// Guards the saved material: while the flash runs, a second call cannot overwrite
			// originMat.
			if (this.damageHurtTime > 0)
			{
				return;
			}

			if (flag)
			{
				this.damageHurtTime = time;
				// The current material is saved only when it does not already use the shader named
				// "Mobile/damageCharactor", so originMat never holds the damage material.
				if (hurtSmr.material.shader.name != "Mobile/damageCharactor")
				{

					originMat = hurtSmr.material;
					hurtSmr.material = App.game.localUserData.damageMat;
				}
			}
			else
			{
				this.damageHurtTime = 0;
				// Ending the flash zeroes the timer. The saved material is put back unless the
				// current one uses "Mobile/blendCharactor" or nothing was saved.
				if (hurtSmr.material.shader.name != "Mobile/blendCharactor" && originMat != null)
				{
                    hurtSmr.material = originMat;
				}

			}
		}


        /// <summary>
        /// 更新
        /// </summary>
        public override void Update()
        {
            // The base update runs first; the timers below then count down in a fixed order each
            // frame.
            base.Update();

		npcSceneMoveTimeTotal += Time.deltaTime;

		// Advances the skill controller every frame.
		skillController.Update();
		//如果受击时间大于0
		if (this.damageHurtTime > 0)
		{
			// Counts the flash down. Once it goes negative, the next frame takes the else branch
			// and SetDamageEffect(false) ends the flash.
			this.damageHurtTime -= Time.deltaTime;
		}
		else if (this.damageHurtTime < 0)
		{
			SetDamageEffect(false);
		}

		if (actorData.objectType == 1)
		{
			// The proximity and portal checks run only for the local user's objectType 1 object,
			// once every calRangeIntervalTime seconds.
			if (actorData.serverId == App.game.localUserData.UserID)
			{
				calRangeTime += Time.deltaTime;
				if (calRangeTime > this.calRangeIntervalTime)
				{
					if (App.game.sceneMgr.State is NpcSceneState)
					{
						PlayerObject nearestPlayer = null;
						bool isContain = false;
						bool needPlay = false;
						// containSoundPlayer holds NPCs already greeted. An NPC joins it inside
						// soundRange (3 units) and leaves only beyond soundRange + 1 (4 units).
						// For example, one at 3.5 units stays in the list and does not greet
						// again.
						for (int i = 0; i < App.game.sceneMgr.State.NpcObjectList.Count; i++)
						{
							nearestPlayer = App.game.sceneMgr.State.NpcObjectList[i];
							if (nearestPlayer == null)
							{
								continue;
							}
							isContain = containSoundPlayer.Contains(nearestPlayer);
							
							float dis1 = Vector3.Distance(this.Position, nearestPlayer.Position);
							if (dis1 < soundRange)
							{
								if (isContain == false)
								{
									containSoundPlayer.Add(nearestPlayer);
									needPlay = false;
									// An NPC entering range plays a born sound only when no
									// earlier greeting is still playing. It is added to the list
									// either way, so a skipped greeting is not retried until it
									// leaves and comes back.
									if (lastSoundPlayer != null)
									{
										if (!lastSoundPlayer.audioSource.isPlaying)
										{
											needPlay = true;
										}
									}
									else
									{
										needPlay = true;
									}
									if (needPlay)
									{
										s_npc_info.s_npc_info_data temp = s_npc_info.GetDataById(nearestPlayer.actorData.clientId);
										if (!string.IsNullOrEmpty(temp.bornSound))
										{
											string[] bornSoundNames = temp.bornSound.Split(',');
											// Random.Range with int bounds excludes the upper
											// bound, so any entry of the comma list can be chosen.
											int index = UnityEngine.Random.Range(0, bornSoundNames.Length);
											App.game.sceneMgr.soundManager.PlaySound(bornSoundNames[index], SoundManager.SOUND_PLAY_MODE.WAIT);
											lastSoundPlayer = nearestPlayer;
										}
										else
										{
											lastSoundPlayer = null;
										}
																		}
								}
							}
							else
							{
								if (dis1 > soundRange + 1 && isContain == true)
								{
									containSoundPlayer.Remove(nearestPlayer);
								}
							}
						}
						if (hasChangeScene)
						{
							return;
						}
						NpcSceneState stat = App.game.sceneMgr.State as NpcSceneState;
						int count = stat.cityInfoL.Count;
						// Walks the city portals in order and skips those whose open level is
						// above the local user's level. The first one within 1.3 units triggers
						// SendEnterMap.
						for (int i = 0; i < count; ++i)
						{
							if (App.game.localUserData.Level < stat.cityInfoL[i].openLv)
							{
								continue;
							}
							if (Vector3.Distance(stat.cityInfoL[i].pos, Position) < 1.3f)
							{
								hasChangeScene = true;
								MsgScene.SendEnterMap(stat.cityInfoL[i].portalId);
								break;
							}
						}
					}

					// Reset only inside the check, so the next scan waits another full interval.
					calRangeTime = 0;
				}
				// With the joystick UI present, every battle-skill slot counts down its cooldown
				// and refills energy each frame.
				if (JoyStickFrame.Instance != null)
				{
					BattleSkill bskill = null;
					for (int i = 0; i < LocalUserData.S_MaxBattleSkill; ++i)
					{
						bskill = App.game.localUserData.battleSkills[i] as BattleSkill;
						{
							if (bskill.CoolTime > 0)
							{
								bskill.CoolTime -= Time.deltaTime;
							}

							if (bskill.EnergyMax > 0 && bskill.CurEnergy < bskill.EnergyMax && null != joystickWarpper.Instance)
							{
								float curEnergy = bskill.CurEnergy;
								// One energy point takes EnergyInterval milliseconds. For example,
								// 2000 ms gives 0.5 per second, or 0.008 for a 16 ms frame.
								bskill.CurEnergy += 1f / ((float)bskill.EnergyInterval / 1000f) * Time.deltaTime;
								if ((int)bskill.CurEnergy > (int)curEnergy)
								{
									if (bskill.CurEnergy < (float)bskill.EnergyMax)
									{
										// When the integer part of the energy goes up, the UI
										// receives the time to the next point: (ceil − current) ×
										// interval. For example, 1.2 with 2000 ms gives 1.6 s. A
										// whole value gives a full interval.
										float time = (Mathf.Ceil(bskill.CurEnergy) - bskill.CurEnergy) * (float)(bskill.EnergyInterval) / 1000f;
										if (time == 0 && bskill.CurEnergy != bskill.EnergyMax)
										{
											time = (float)(bskill.EnergyInterval) / 1000f;
										}
										if (null != joystickWarpper.Instance)
										{
											joystickWarpper.Instance.SetSkillCoolTime(i, time);
										}
									}
									joystickWarpper.Instance.SetEnergyNum(i, (int)bskill.CurEnergy);
								}


							}
							if (bskill.IsCool)
							{
								// A greyed skill becomes usable when its cooldown has run out, the
								// MP cost is affordable, and, for energy skills, at least one
								// point is stored. Its normal icon is then restored.
								if (bskill.CoolTime > 0 
								    || bskill.CostMp > App.game.localUserData.actorData.MP
								    || (bskill.EnergyMax > 0 && bskill.CurEnergy < 1))
								{
								}
								else
								{
									if (JoyStickFrame.Instance != null)
									{
										JoyStickFrame.Instance.SetSkillIcon(i + 1, bskill.ShowIcon);
									}
									bskill.IsCool = false;
								}
							}
						}
					}
				}
			}
		}

		//停顿时间
		if (actorData.stiffTime != 0)
		{
			// Positive stiffness time counts down. Once it is no longer positive, the flag and
			// timer are cleared in the following frame.
			if (actorData.stiffTime > 0)
			{
				actorData.stiffTime -= Time.deltaTime;
			}
			else
			{
				actorData.isStiff = false;
				actorData.stiffTime = 0;
			}

		}
		//自身停顿时间
		if (actorData.selfStiffTime != 0)
		{
			
			// Self-stiffness runs on its own timer with the same countdown rules.
			if (actorData.selfStiffTime > 0)
			{
				actorData.selfStiffTime -= Time.deltaTime;
			}
			else
			{
				actorData.isSelfStiff = false;
				actorData.selfStiffTime = 0;
			}
			
		}

		// The bar shows HP as a fraction of HPMAX, for example 250 / 1000 = 0.25. It is skipped
		// for HPMAX 0, npcType 8, or when no blood item is attached.
		if(ActorBloodFrame.Instance != null && actorData.HPMAX != 0 && actorData.npcType != 8 && actorItem != null && actorItem.Blood != null)
		{
			actorItem.Blood.SetHp(actorData.HP * 1f / actorData.HPMAX);
		}
		// Followers of the local user also push their HP fraction and formatted damage to the
		// battle info panel.
		if(actorData.masterId == App.game.localUserData.UserID && BattlePlayerInfo.Instance != null)
		{
			BattlePlayerInfo.Instance.SetPetHp(actorData.serverId, actorData.HP * 1f / actorData.HPMAX);
			BattlePlayerInfo.Instance.SetPetDamage(actorData.serverId, CommonTools.NumberFormat(this.actorData.MyDamage));
		}


		//自动走动
		if (isAttackMove)
		{
			// The direction is normalised. SimpleMove takes a speed in units per second, taken
			// from the current skill's cast animation.
			Vector3 dir = attackMovePos - Position;
			dir = dir.normalized;
			
			int skillId = skillController.GetCurrentSkillId();
			if (skillId != 0)
			{
				SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(skillId);
				float moveSpeed = skillInfo.castAnimation.moveSpeed;
				chaController.SimpleMove(dir * moveSpeed);
			}
		}


		//检测速度buff是否到时间 需要移除
		int speedEffectNum = actorData.skillSpeedEffects.Count;
		// Speed effects hold their durations in milliseconds, hence deltaTime × 1000. The loop
		// runs backwards so RemoveAt does not skip entries.
		float speedVal = 0;
		for (int i = speedEffectNum - 1; i >= 0; i--)
		{
			actorData.skillSpeedEffects[i].durationTime -= Time.deltaTime * 1000;
			if (actorData.skillSpeedEffects[i].durationTime < 0)
			{
				actorData.skillSpeedEffects.RemoveAt(i);
			}
			else
			{
				speedVal += actorData.skillSpeedEffects[i].speedVal;
			}
		}

		// Speed is rebuilt every frame from the base value. For example, origin 5 with effects of
		// +1 and -2 gives 4.
		actorData.Speed = actorData.originSpeed + speedVal;

		specialSkillMgr.Update();

		//刷新Buff
		speedEffectNum = actorData.skillEffectDatas.Count;
		// Expired skill effects are removed in the same backwards way. When a faint effect ends,
		// ChangeFaintState decides later this frame whether another faint still applies.
		for (int i = speedEffectNum - 1; i >= 0; i--)
		{
			actorData.skillEffectDatas[i].durationTime -= Time.deltaTime * 1000;

			if (actorData.skillEffectDatas[i].durationTime < 0)
			{
				if (actorData.skillEffectDatas[i].prop == ActorData.SkillEffectProperties.TYPE_FAINT)
				{
					needChangeFaintState = true;
				}

				actorData.skillEffectDatas.RemoveAt(i);
			}
		}

		speedEffectNum = actorData.buffEffect.Count;
		// Buff visuals are created lazily. An entry whose instanceEffectId is still 0 gets its
		// effect spawned here, and an expired entry has its effect destroyed before removal.
		for (int i = speedEffectNum - 1; i >= 0; i--)
		{
			actorData.buffEffect[i].durationTime -= Time.deltaTime * 1000;
			if (actorData.buffEffect[i].durationTime < 0)
			{
				if (actorData.buffEffect[i].instanceEffectId != 0)
				{
					App.game.sceneMgr.effectManager.DestroyEffect(actorData.buffEffect[i].instanceEffectId);
				}
				actorData.buffEffect.RemoveAt(i);
			}
			else
			{
				if (actorData.buffEffect[i].instanceEffectId == 0)
				{
					GameObject effectObject = App.game.sceneMgr.effectManager.CreateEffect(actorData.buffEffect[i].effectId, Vector3.zero, this, true);
					actorData.buffEffect[i].instanceEffectId = effectObject.GetInstanceID();


					Vector3 temp = Vector3.zero;
					// The effect is sized to the character controller. For example, radius 0.5,
					// height 2 and unit scale give (1, 1, 1).
					temp.x = characterController.radius * LocalScale.x / 0.5f;
					temp.y = characterController.height * LocalScale.y / 2;
					temp.z = characterController.radius * LocalScale.z / 0.5f;
					effectObject.transform.localScale = temp;
					effectObject.transform.rotation = Quaternion.Euler(0, 0, 0);
				}
				else
				{
					// Existing buff effects are set back to identity rotation every frame, so they
					// do not turn with the character.
					App.game.sceneMgr.effectManager.GetEffect(actorData.buffEffect[i].instanceEffectId).self.transform.rotation = Quaternion.Euler(0, 0, 0);
				}
			}
		}

		endureHurtEffect.Update();

		endureContinueHurtEffect.Update();

		if (needPlayBornEffect)
		{
			// Delayed born effect: fires once after its delay.
			playBornEffectTime -= Time.deltaTime;
			if (playBornEffectTime < 0)
			{
				PlayBornEffect();
				needPlayBornEffect = false;
			}
		}

		if (needPlayBornAni)
		{
			// Delayed born animation: PlayBornAni runs once after its delay.
			playBornAniTime -= Time.deltaTime;
			if (playBornAniTime < 0)
			{
				PlayBornAni();
				needPlayBornAni = false;
			}
		}

		if (needRecoverMat)
		{
			// After the born animation's length, every renderer gets a new blendChar material with
			// its saved texture, and the blood bar is shown again.
			recoverMatTime -= Time.deltaTime;
			if (recoverMatTime < 0)
			{
				SkinnedMeshRenderer[] smrs = model.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
				for (int i = 0; i < smrs.Length; i++)
				{
					Material mat = new Material(LocalUserData.blendChar);
					mat.mainTexture = textList[i];
					smrs[i].material = mat;
				}
				needRecoverMat = false;
				if (ActorBloodFrame.Instance != null && actorData.npcType != 8)
				{
					ActorBloodFrame.Instance.ShowActorBlood(actorData.serverId);
				}
				// A character whose AI id is 0 goes back to the looping "breath" idle once the
				// born animation is over.
				if (aiMgr.GetAI() == 0)
				{
					GameAction cAction = new GameStopMoveAction(Vector3.zero, Rotation, null);
					cAction.tag = "breath";
					SetGameAction(cAction);
				}
			}
		}

		if (needEnableAI)
		{
			// Counts down the born-animation length set by PlayBornAni, then enables AI once. If
			// no born animation ran, bornAniTime is 0 and the AI starts on the next frame.
			bornAniTime -= Time.deltaTime;
			if (bornAniTime < 0)
			{
				EnableAI(needEnableAI);
				needEnableAI = false;
			}
		}

		if (needChangeFaintState)
		{
			// Runs after the skill-effect loop, so a faint that expired this frame is already
			// removed when IsFaint is checked.
			ChangeFaintState();

			needChangeFaintState = false;
		}

		if (waitForDead > 0)
		{
			if (!hasPlayDead)
			{

			// The object is looked up again by its own server id, and the dead effect plays on the
			// first counting frame only.
			PlayerObject deadObj = ObjectContainer.GetPlayerObject(actorData.serverId);

			deadObj.PlayDeadEffect();

			hasPlayDead = true;
			}
			waitForDead -= Time.deltaTime;
		}
		else if (waitForDead < 0)
		{
			// When the countdown ends, objects that ObjectContainer reports as type 1 are
			// deactivated, and all others are handed to their AI's FinishDamage.
			waitForDead = 0;
			PlayerObject deadObj = ObjectContainer.GetPlayerObject(actorData.serverId);
			if(ObjectContainer.GetObjectType(actorData.serverId) == 1)
			{
				deadObj.GameObjectEntity.SetActive(false);
			}
			else
			{
				deadObj.aiMgr.FinishDamage(deadObj.actorData.serverId, string.Empty);
			}
		}
	}

	/// <summary>
	/// 是否需要显示血条
	/// </summary>
	/// <returns><c>true</c>, if show blood was needed, <c>false</c> otherwise.</returns>
	public bool NeedShowBlood()
	{
		// Only npcType 8 hides its blood bar, matching the npcType 8 checks in AddInfomation and
		// Update.
		if(actorData.npcType == 8)
		{
			return false;
		}

		return true;
	}

	public bool HasBorning()
	{
		// True while a born animation is waiting to start or its special materials have not yet
		// been restored.
		if (needPlayBornAni || needRecoverMat)
		{
			return true;
		}

		return false;
	}

	public override void FixedUpdate()
	{
		// The model gets its physics-step update after the base class.
		base.FixedUpdate();
		if(model != null)
		{
			model.FixedUpdate();
		}
	}

	public void Destroy()
	{
		//销毁效果
		
		if (null != petObject)
		{
			// Releases the effects and model owned by this character. Buff visuals are not touched
			// here; ClearBuffEffect removes those.
			GameObject.Destroy(petObject.gameObject);
			petObject = null;
		}

		if (shadowObject != null)
		{
			// The shadow is destroyed through the effect manager by instance id, but the field
			// itself is left set.
			App.game.sceneMgr.effectManager.DestroyEffect(shadowObject.GetInstanceID());
		}

		if (attackEffectObject != null)
		{
			App.game.sceneMgr.effectManager.DestroyEffect(attackEffectObject.GetInstanceID());

			attackEffectObject = null;
		}

		if (model != null)
		{
			model.DestroyModel();
		}

		containSoundPlayer.Clear();


		actorData.skillEffectDatas.Clear();
		// Also empties the dictionary held by the shared guiMgr, which is not owned by this
		// object.
		App.game.guiMgr.dic.Clear();

		if (aiMgr != null)
		{
			aiMgr = null;
		}
	}

	public void ClearBuffEffect()
	{
		// Destroys each spawned buff effect through the effect manager before removing its entry,
		// walking backwards so removals do not shift unvisited entries.
		int nums = actorData.buffEffect.Count;
		for (int i = nums - 1; i >= 0; i--)
		{
			if (actorData.buffEffect[i].instanceEffectId != 0)
			{
				App.game.sceneMgr.effectManager.DestroyEffect(actorData.buffEffect[i].instanceEffectId);
			}
			actorData.buffEffect.RemoveAt(i);
		}
		actorData.buffEffect.Clear();
	}

	/// <summary>
	/// 更新魔法
	/// </summary>
	/// <param name="deltaMp"></param>
	public void UpdateMp(int deltaMp)
	{
		// The result is clamped to 0..MPMAX. For example, 30 − 50 gives 0, and 90 + 20 with MPMAX
		// 100 gives 100.
		actorData.MP += deltaMp;
		if(actorData.MP < 0 )
		{
			actorData.MP = 0;
		}
		else if(actorData.MP > actorData.MPMAX)
		{
			actorData.MP = actorData.MPMAX;
		}

		
		
		// For the local user, the new MP value re-evaluates each battle-skill slot's usable state
		// and joystick icon.
		if(actorData.objectType == 1 && actorData.serverId == App.game.localUserData.UserID)
		{
			BattleSkill temp = null;
			for (int i = 0; i < LocalUserData.S_MaxBattleSkill; ++i)
			{
				temp = App.game.localUserData.battleSkills[i] as BattleSkill;
				if (temp.IsCool)
				{
					// A greyed skill is freed when its cooldown is below zero and its cost is
					// below the current MP, unless it needs energy and has less than one point.
					if (temp.CoolTime < 0 && temp.CostMp < App.game.localUserData.actorData.MP)
					{
						if (temp.EnergyMax > 0 && temp.CurEnergy < 1)
						{
						}
						else
						{
							if (JoyStickFrame.Instance != null)
							{
								JoyStickFrame.Instance.SetSkillIcon(i + 1, temp.ShowIcon);
							}
							temp.IsCool = false;
						}
					}
				}
				else
				{
					// A usable skill is greyed, with the "_cool" icon suffix, when it is cooling
					// down, costs more MP than is left, or lacks energy.
					if(temp.CoolTime > 0 || temp.CostMp > App.game.localUserData.actorData.MP
					    || (temp.EnergyMax > 0 && temp.CurEnergy < 1))
					{
						if (JoyStickFrame.Instance != null)
						{
							JoyStickFrame.Instance.SetSkillIcon(i + 1, temp.ShowIcon + "_cool");
						}
						temp.IsCool = true; 
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 添加技能附加效果
	/// </summary>
	public void AddSkillEffect(int buffId)
	{
		//过滤重复buff事件
		s_role_skill_effect_info.s_role_skill_effect_info_data effect = s_role_skill_effect_info.GetDataById(buffId);
		
		//处理已有效果
		int skillEffectCount = actorData.skillEffectDatas.Count;
		// After the loop, i equals the count when no existing effect shared this buff's type and
		// property; that is how the add branch below is chosen.
		int i = 0;

		// Immunity is checked once, before anything changes, and blocks only speed-down and faint
		// effects.
		bool isImmune = IsImmune();


		for (; i < skillEffectCount; i ++)
		{
			//效果已存在,更新持续时间
			if (effect.type == actorData.skillEffectDatas[i].type 
			    && effect.properties == actorData.skillEffectDatas[i].prop)
			{
				// A matching effect is never shortened, only extended to the longer duration. For
				// example, 1000 ms left with a new 3000 ms gives 3000, while a new 500 ms leaves
				// 1000.
				if (effect.properties == ActorData.SkillEffectProperties.TYPE_SPEED_DOWN
				    || effect.properties == ActorData.SkillEffectProperties.TYPE_FAINT)
				{
					if (!isImmune)
					{
						if (actorData.skillEffectDatas[i].durationTime < effect.durationTime)
						{
							actorData.skillEffectDatas[i].durationTime = effect.durationTime;
						}
					}
				}
				else
				{
					if (actorData.skillEffectDatas[i].durationTime < effect.durationTime)
					{
						actorData.skillEffectDatas[i].durationTime = effect.durationTime;
					}
				}
				
				break;
			}
		}
		
		//没有持续效果,添加Buff效果
		if (i == skillEffectCount)
		{
			SkillEffectData addEffect = new SkillEffectData();
			
			addEffect.type = effect.type;
			addEffect.prop = effect.properties;
			addEffect.durationTime = effect.durationTime;
			
			// A new speed-down or faint is added only without immunity. A newly added faint raises
			// needChangeFaintState so Update switches to the faint state.
			if (effect.properties == ActorData.SkillEffectProperties.TYPE_SPEED_DOWN
			    || effect.properties == ActorData.SkillEffectProperties.TYPE_FAINT)
			{
				if (!isImmune)
				{
					actorData.skillEffectDatas.Add(addEffect);

					if (effect.properties == ActorData.SkillEffectProperties.TYPE_FAINT)
					{
						needChangeFaintState = true;
					}
				}
			}
			else
			{
				actorData.skillEffectDatas.Add(addEffect);
			}
			
		}

		//处理效果图片
		skillEffectCount = actorData.buffEffect.Count;
		i = 0;

		// Buff visuals are matched by effect id, with the same extension and immunity rules. New
		// entries start with instanceEffectId 0 so Update spawns them.
		if(effect.effectId != 0)
		{
			for (; i < skillEffectCount; i ++)
			{
				//效果已存在,更新持续时间
				if (effect.effectId == actorData.buffEffect[i].effectId)
				{
					if (effect.properties == ActorData.SkillEffectProperties.TYPE_SPEED_DOWN
					    || effect.properties == ActorData.SkillEffectProperties.TYPE_FAINT)
					{
						if (!isImmune)
						{
							if (actorData.buffEffect[i].durationTime < effect.durationTime)
							{
								actorData.buffEffect[i].durationTime = effect.durationTime;
							}
						}
					}
					else
					{
						if (actorData.buffEffect[i].durationTime < effect.durationTime)
						{
							actorData.buffEffect[i].durationTime = effect.durationTime;
						}
					}
					
					break;
				}
			}
			
			//没有持续效果,添加Buff效果
			if (i == skillEffectCount)
			{
				BuffEffect buffEffect = new BuffEffect();
				
				buffEffect.effectId = effect.effectId;
				buffEffect.durationTime = effect.durationTime;
				buffEffect.instanceEffectId = 0;
				if (effect.properties == ActorData.SkillEffectProperties.TYPE_SPEED_DOWN
				    || effect.properties == ActorData.SkillEffectProperties.TYPE_FAINT)
				{
					if (!isImmune)
					{
						actorData.buffEffect.Add(buffEffect);
					}
				}
				else
				{
					actorData.buffEffect.Add(buffEffect);
				}

				
			}
		}


		//减速效果
		if (effect.properties == ActorData.SkillEffectProperties.TYPE_SPEED_DOWN)
		{
			// Speed entries are matched by buff id. For type 2 buffs, immunity keeps them from
			// being picked up or added.
			int speedEffectNum = actorData.skillSpeedEffects.Count;
			ActorData.SkillSpeedEffect speedBuff = new ActorData.SkillSpeedEffect();
			i = 0;
			for (; i < speedEffectNum; i ++)
			{
				//已有此效果,更新持续时间
				if (buffId == actorData.skillSpeedEffects[i].buffId)
				{
					if (effect.type != 2 || !isImmune)
					{
						speedBuff = actorData.skillSpeedEffects[i];
					}

					break;
				}
			}
			
			//无此效果
			if (i == speedEffectNum)
			{
				speedBuff.buffId = buffId;
				if (effect.type != 2 || !isImmune)
				{
					actorData.skillSpeedEffects.Add(speedBuff);
				}

			}
			// Type 1 raises speed and any other type lowers it, by a percentage of originSpeed.
			// For example, originSpeed 6 and 30% give +1.8 or −1.8.
			if (effect.type == 1)
			{
				speedBuff.speedVal = actorData.originSpeed * effect.propertiesValuePercent / 100f;
			}
			else
			{
				speedBuff.speedVal = -actorData.originSpeed * effect.propertiesValuePercent / 100f;
			}
			// The duration is reset to the table value rather than extended. Update then sums all
			// live entries into Speed.
			speedBuff.durationTime = effect.durationTime;
		}


	}

	/// <summary>
	/// 切换眩晕状态
	/// </summary>
	public void ChangeFaintState()
	{
		// If a faint effect is still active, a faint action is queued. Otherwise the AI, if there
		// is one, is told that damage handling is finished.
		bool canChange = IsFaint();
		if (canChange)
		{
			GameAction action = new GameFaintAction(null);
			SetGameAction(action);
		}
		else
		{
			if (aiMgr != null)
			{
				aiMgr.FinishDamage(this.actorData.serverId, string.Empty);
			}
		}
	}

	/// <summary>
    /// 在角色周围随机取一个可行走的点
    /// </summary>
    /// <param name="r"></param>
    /// <returns></returns>
    public Vector3 FetchASpotInfrontOfPlayer(float r)
    {
        // Picks a random walkable point on a circle of radius r around the character, in any
        // direction, not only in front. In multi-player PVE it returns the current position.
        Vector3 position = this.Position;
		bool pveFlag = true;
		if (App.game.sceneMgr.State is PveSceneState)
		{
			PveSceneState pveState = App.game.sceneMgr.State as  PveSceneState;
			if (!pveState.isSingle)
			{
				pveFlag = false;
			}
		}

		// The z offset is a random value in [0, r) at 0.01 steps with a random sign, and x comes
		// from the circle equation. For example, r 2 and a z offset of 1.2 give an x offset of
		// sqrt(4 − 1.44) = 1.6.
		if (pveFlag)
		{

	        //先随机出半径r内的一个z值
	        double z = Position.z + (UnityEngine.Random.Range(0, 2) == 0 ? 1 : -1) * UnityEngine.Random.Range(0, (int)(r * 100)) / 100f;
	        //再根据z值计算x值（用圆的方程）
	        double x = (UnityEngine.Random.Range(0, 2) == 0 ? 1 : -1) * Math.Abs(Math.Sqrt(r * r - (z - Position.z) * (z - Position.z))) + Position.x;
	
	        position = new Vector3((float)x, Position.y, (float)z);
	        // A point AIMgr reports as unreachable falls back to the current position, so callers
	        // always get a usable spot.
	        if (!AIMgr.IsAbleWalkTo(position))
	        {
	            //没有走到的话就不去执行那个漂移动作
	            position = Position;
	        }
		}
        return position;
    }

	/// <summary>
	/// 强制寻地
	/// </summary>
	public void FindGround()
	{
		// Turns on root motion in the animation controller; nothing here turns it off again.
		aniController.RunRootMotion = true;
	}
	}
}
