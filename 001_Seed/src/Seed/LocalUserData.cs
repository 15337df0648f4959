/*
 * Holds the logged-in player's state: profile values, currencies and their pending changes,
 * equipment and fashion ids, PVE progress, settings and five battle skill slots. The constructor
 * builds the damage material, caches two shared shaders and fills the skill slots, whose last
 * entry mHunjiId reads and fills from skill config. IsLocalUser decides whether an object belongs
 * to this player by following master, AI controller and AI target links. ChangeSceneModel,
 * SetingGameSound and SetingPlayerShow apply the stored equipment and settings to the scene.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Seed;

namespace Seed
{
    internal class LocalUserData
    {
        public long UserID;                      //UserID
        public long ServerTime;                  //服务器时间
		public string UID = "1";
        public int Career;                       //职业
        public string Nickname;                  //昵称 
        public int Level;                        //等级
        public int Exp;                          //当前经验值
        public int ExpMax;                       //最大经验值
        public long Coin;                        //铜钱
        public long Diaminds_Red;                //红钻
        public long Diaminds_Blue;               //蓝钻
        public int Honor;                        //荣誉
        public int Vip;                          //会员等级
        public int Stamina;                      //精力
        public int Essence;                      //活力
        public int Denounce;                     //声望
        public int PetSoul;                      //宠物魂晶
        public int WordsSoul;                    //悟性魂晶
        public int CombatPower;                  //人物战斗力
        public int PetCombatPower;               //副将战斗力
		public long changeCoin;                  //铜钱改变更新
		public int changeExp;                    //经验改变更新
		public int changeWordsSoul;              //悟性魂晶改变更新
		public int changeStamina;                //精力改变更新
		public int changeDenounce;               //声望改变更新
		public int changeEssence;                //活力改变更新
		public int changePetSoul;                //宠物魂晶更新
		public long changeDiaminds_Blue;         //蓝钻改变更新
		public long changeDiamonds_Red;          //红钻改变更新
		public int curMailNum = 0;               // 当前邮箱数量
        public int MedicineNum;                  //神农鼎数量
        public float MedicineRecover;            //神农鼎恢复气血值
        public long MedicineRecoverStamp;        //神农鼎时间戳
        public bool MedicineAutoPurchase = false; //神农鼎是否自动购买
        public string serverid = string.Empty;
        public string uid = string.Empty;
		public int titleId = 0;					 //称号ID
        public int WorldBossStamina;             //世界BOSS精力值    

        public ActorData actorData = null;       //人物ActorData
		
		public int CrossExperience;              // 跨服荣誉
		public int changeCrossExperience;        // 跨服荣誉改变
		public int Crystal;                      // 水晶
		public int changeCrystal;                // 水晶改变
		public int HistroyRank;                  // 历史排名
		public int WantedRank;                   // 通缉排名
		public int petFreeTime;                  // 宠物免费次数
		public int MyGuildId;                    // 我的公会
		//只有读公会信息时有用，可能为空
		public string myGuildName = string.Empty;                 // 我的公会名字
		public int myGuildStatusId;              // 帮派职位0会众 1公会长
		public Dictionary<int, int> gildData = new Dictionary<int, int>();
		public int omniSpirit;                   // 四海一心
		public int omniFragment;                 // 四海一心碎片
		public int SecretShopTime;               // 神秘商店时间
		public int isDisplayRecharge;            // 是否显示充值
		public int combat;                       // 合体次数
		public int singleSamsaraStamina;         // 单人轮回体力
		public int multiSamsaraStamina;          // 多人轮回体力
        public int activityStamina;              // 活动气血       
		public bool isPowerUp;
		public int treasureTicket;
		
		public Material damageMat;
		/// <summary>
		/// Static, so these shaders are looked up once and shared by every instance.
		/// </summary>
		public static Shader blendChar;
		public static Shader chooseChar;
		
		////////////////////
		//装备技能数据
		////////////////////
		private static int s_maxBattleSkill = 5;
		/// <summary>
		/// Number of battle skill slots created in the constructor and walked by the reset methods.
		/// </summary>
		public static int S_MaxBattleSkill
		{
			get { return s_maxBattleSkill; }
		}
		
		/// <summary>
		/// Holds BattleSkill objects; the last slot is the one mHunjiId reads and writes.
		/// </summary>
		public ArrayList battleSkills = new ArrayList();
		
		public MenuMgr menuMgr;

		////////
		//pve
		////////
		public SinglePVEUserData SinglePveData = new SinglePVEUserData();
		public MultiPVEUserData MultiPveData = new MultiPVEUserData();
		public ResourcePVEUserData ResourcePveDate = new ResourcePVEUserData();

		public List<int> owePetId = new List<int>();//欠的宠物id
		public int WantedDiamond = -1;

		// 设置
		public bool isOpenBgMusic = false; // 背景音乐开关
		public bool isOpenGameMusic = false; // 游戏音效开关
		public bool isHidePlayer = false; // 隐藏玩家开关
		
		// 时装
		public int fashionWeapon = -1;  //武器时装 不为-1时有效
		public int fashionChest = -1; //衣服时装 不为-1时有效
		
		// roleEffect
		public int roleEffectId; // roleEffectId

		public Dictionary<int, int> PetLevel = new Dictionary<int, int>();  // 宠物等级

		/// <summary>
		/// Fixed at 31 entries.
		/// </summary>
		public int[] attributeInfo = new int[31];
		public Dictionary<int, int[]> petAttributeInfo = new Dictionary<int, int[]>();

		// 装备Id
		public int necklace;
		public int head;
		public int weapon;
		public int chest;
		public int ring;
		public int shoes;
		
		// 翅膀等级
		public int wingLv = 1;
		
		public bool levelupFlag  = false;  //升级窗口提示标记
		
		public bool openSinglePveByMainButton= false;  //用于标记是否主界面直接打开的单人封神录
		public bool pveLost = false;  //用于记录是否pve战斗失利
		
		public bool hasNewSkill = false; 
		
        /// <summary>
        /// Reads and writes the last battle skill slot of App.game.localUserData, which is index 4
        /// with five slots.
        /// </summary>
        public int mHunjiId
        {
            get
            {
                BattleSkill battleSkill = App.game.localUserData.battleSkills[App.game.localUserData.battleSkills.Count - 1] as BattleSkill;

                return battleSkill.Id;
            }
            set
            {
                s_role_skill_data_info.s_role_skill_data_info_data skillInfo = s_role_skill_data_info.GetDataById(value);
                // An id missing from skill config leaves the slot unchanged; otherwise the slot
                // takes its icon, cost, energy values and id from config.
                if (skillInfo != null)
                {
                    BattleSkill battleSkill = App.game.localUserData.battleSkills[App.game.localUserData.battleSkills.Count - 1] as BattleSkill;
                    battleSkill.ShowIcon = skillInfo.icon;
                    battleSkill.Id = value;
                    battleSkill.CostType = (SkillCostTypeE)skillInfo.costType;
                    battleSkill.CostVal = skillInfo.costValue;
                    // Only MP-cost skills set CostMp from the cost value; other cost types keep
                    // their previous CostMp.
                    if (battleSkill.CostType == SkillCostTypeE.MP)
                    {
                        battleSkill.CostMp = battleSkill.CostVal;//计算回复值
                    }
					// A slot still at level 0 starts at level 1; any higher level is kept.
					if(battleSkill.level == 0)
					{
						battleSkill.level = 1;
					}
                    battleSkill.EnergyMax = skillInfo.energyMax;
                    battleSkill.EnergyInterval = skillInfo.energyInterval;
                    battleSkill.DurationMp = skillInfo.durationMP;
                }
            }
        }
		
		public void Start()
		{
		}
		
		public LocalUserData()
		{			
			damageMat = new Material(Shader.Find("Mobile/damageCharactor"));
			// Each shader is assigned only while null, so later instances reuse the cached one.
			if(null == chooseChar)
			{
				chooseChar = Shader.Find("Seed/chooseCharacter");
			}
			if(null == blendChar)
			{
				blendChar = Shader.Find("Mobile/blendCharactor");
			}
			
			// Creates the empty slots up front so index-based access finds a BattleSkill in each
			// slot.
			for (int i = 0; i < s_maxBattleSkill; ++i)
			{
				battleSkills.Add(new BattleSkill());
			}
			
			menuMgr = new MenuMgr();
		}
		
		/// <summary>
		/// Returns true when the id is the player's own, or when the object's master, its AI
		/// controller, that controller's master, or for an AI without a controller its target or
		/// master resolves to the local user; ids with no player object return false.
		/// </summary>
		public bool IsLocalUser(long _userId)
		{
			if (_userId == UserID)
			{
				return true;
			}
			PlayerObject po = ObjectContainer.GetPlayerObject(_userId);
			if (po != null)
			{
				if (po.actorData.masterId == UserID)
				{
					return true;
				}
				else if (po.aiMgr != null)
				{
					if (po.aiMgr.Controller != null)
					{
						long controllerId = po.aiMgr.Controller.actorData.serverId;
						if (controllerId == UserID)
						{
							return true;
						}
						else
						{
							PlayerObject playerObject = ObjectContainer.GetPlayerObject(controllerId);
							if (playerObject != null && playerObject.actorData.masterId == UserID)
							{
								return true;
							}
						}
					}
					else
					{
						// A masterless AI checks its target through IsLocalUserByTarget; an AI
						// with a master repeats the whole test on the master's id.
						if (po.actorData.masterId == 0 && IsLocalUserByTarget(po.aiMgr.GetTargetId()))
						{
							return true;
						}else if(po.actorData.masterId > 0 && IsLocalUser(po.actorData.masterId))
        				{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Ids whose target check is in progress, used to stop target chains that loop back on
		/// themselves.
		/// </summary>
		private HashSet<long> checkingTargetIds = new HashSet<long>();

		private bool IsLocalUserByTarget(long _targetId)
		{
			// Example: masterless AIs A and B with no controller target each other; IsLocalUser(A)
			// adds B, checking B adds A, checking A again finds B already present and returns
			// false. The finally block removes the id so later calls can check it again.
			if (!checkingTargetIds.Add(_targetId))
			{
				return false;
			}
			try
			{
				return IsLocalUser(_targetId);
			}
			finally
			{
				checkingTargetIds.Remove(_targetId);
			}
		}

		/// <summary>
		/// Clears the cooldown on each slot of App.game.localUserData.
		/// </summary>
		public void ResetSkillCD()
		{
			BattleSkill skill = null;
			for (int i = 0; i < S_MaxBattleSkill; ++i)
			{
				skill = (App.game.localUserData.battleSkills[i] as BattleSkill);
				skill.IsCool = false;
				skill.CoolTime = 0;
			}
		}

		public void RegisterSyncLab(SyncLab syncLab )
		{
			// Registering the same delegate twice keeps one entry.
			if( !syncLabList.Contains(syncLab) )
			{
				syncLabList.Add(syncLab);
			}
		}

		public void UnRegisterSyncLab(SyncLab synclab)
		{
			if( syncLabList.Contains(synclab) )
			{
				syncLabList.Remove( synclab );
			}
		}

		/// <summary>
		/// Callback type for sync notifications, taking a sync type and an item value.
		/// </summary>
		public delegate void SyncLab(profile.Sync.SyncType type,int item);
		
		public List<SyncLab> syncLabList = new List<SyncLab>();

		////////
		//PVE
		////////
		public void ResetEnterLevel()
		{
            ResetSkillCD();
			
			//能量技能值初始化为0
			BattleSkill _BattleSkill = null;
			for (int i = 0; i < S_MaxBattleSkill; ++i)
			{
				_BattleSkill = (battleSkills[i] as BattleSkill);
				// Skills with EnergyMax above 0 start the level full, with CurEnergy equal to
				// EnergyMax; other skills keep their value.
				if (_BattleSkill.EnergyMax > 0)
				{
					_BattleSkill.CurEnergy = _BattleSkill.EnergyMax;
				}
			}
			
		}

		public void ChangeSceneModel()
		{
            // Needs the local player's object in ObjectContainer with an AvatarModel; mesh names
            // come from item config for each equipped slot id.
            PlayerObject po = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            AvatarModel model = po.model as AvatarModel;
			string head_mesh = s_item_info.GetDataById(head).mesh;
			string chest_mesh = s_item_info.GetDataById(chest).mesh;
			string ring_mesh = s_item_info.GetDataById(ring).mesh;
			string shoes_mesh = s_item_info.GetDataById(shoes).mesh;
			string weapon_mesh = s_item_info.GetDataById(weapon).mesh;
			// 在releaseModel中销毁过一次了
			if(null != model.wingObj)
			{
				// The current wing is released before a new one is built from wingLv.
				App.game.resMgr.Destory(model.wingObj, true, false);
			}
			
			// A chest fashion replaces the whole avatar with one mesh; without it the head, chest,
			// ring and shoe meshes are applied.
			if(fashionChest != -1)
			{
				chest_mesh = s_item_info.GetDataById(fashionChest).mesh;
				model.ChangeFashionAvatarModel(chest_mesh);
			}
			else
			{
            	model.ChangeAvatarModel(head_mesh,chest_mesh,ring_mesh,shoes_mesh);
			}
			s_wing_info.s_wing_info_data wingdata = s_wing_info.GetDataById(App.game.localUserData.wingLv);
            if (wingdata != null)
            {
                ModelFact.CreateWing(wingdata.model_id, po.model, App.game.localUserData.Career);
            }
			
			// A weapon fashion overrides only the weapon mesh; the weapon effect below is built
			// only when no weapon fashion is worn.
			if(fashionWeapon != -1)
			{
				weapon_mesh = s_item_info.GetDataById(fashionWeapon).mesh;
			}
			
			// Weapon type by career: 1 gives 2, 2 and 3 give 1, 4 gives 3, and any other career
			// gives 0.
			int weaponType = 0;
			if(App.game.localUserData.Career==1)
			{
            weaponType = 2;
			}
            else if (App.game.localUserData.Career == 2)
            {
                weaponType = 1;
            } else if (App.game.localUserData.Career == 4)
            {
                weaponType = 3;
            }
            else if (App.game.localUserData.Career == 3)
            {
                weaponType = 1;
            }
            model.changeWeapon(weapon_mesh, weaponType);
			// 武器特效
			if(fashionWeapon == -1)
			{
            	ModelFact.CreateWeaponEffect(weapon, po.model, false);
			}
			// 角色特效
			App.game.sceneMgr.effectManager.DestroyEffect(roleEffectId);
			if(fashionChest == -1)
			{
				ModelFact.CreateRoleEffect(necklace, head, weapon, chest, ring, shoes, Career, po.model, false, true); 
			}
		}
		
		public void SetingGameSound()
		{	
			// Volume is reset to 1 first so turning any sound back on undoes the mute in the last
			// branch.
			AudioListener.volume = 1;
			// With both switches on, the listener on the GUI panel's parent is used and the main
			// object's audio source plays; with only game sound that source is disabled; with only
			// music the main object's listener is used instead. In each of these three branches
			// exactly one of the two listeners is enabled.
			if(isOpenBgMusic && isOpenGameMusic)
			{
				AudioListener al = App.game.guiMgr.default_panle.transform.parent.GetComponent<AudioListener>();
				al.enabled = true;
				al = GameObject.Find("main").GetComponent<AudioListener>();
				al.enabled = false;
				AudioSource _AudioSource  = GameObject.Find("main").GetComponent<AudioSource>();
				_AudioSource.enabled = true;
			}
			else if(isOpenGameMusic)
			{
				AudioListener al = App.game.guiMgr.default_panle.transform.parent.GetComponent<AudioListener>();
				al.enabled = true;
				al = GameObject.Find("main").GetComponent<AudioListener>();
				al.enabled = false;
				AudioSource _AudioSource  = GameObject.Find("main").GetComponent<AudioSource>();
				_AudioSource.enabled = false;
			}
			else if(isOpenBgMusic)
			{
				AudioListener al = App.game.guiMgr.default_panle.transform.parent.GetComponent<AudioListener>();
				al.enabled = false;
				al = GameObject.Find("main").GetComponent<AudioListener>();
				al.enabled = true;
				AudioSource _AudioSource  = GameObject.Find("main").GetComponent<AudioSource>();
				_AudioSource.enabled = true;
			}
			else
			{
				AudioListener.volume = 0;
			}
		}
		
		public void SetingPlayerShow()
		{
			// Ids are copied first, skipping the local user, and the objects are updated in a
			// second loop.
			List<long> playerObjectsIdArray = new List<long>();
			foreach (long objId in ObjectContainer.playerObjects.Keys)
			{
                if (objId == App.game.localUserData.UserID)
                {
                    continue;
                }
                else
                {
                    playerObjectsIdArray.Add(objId);
                }
			}
			for(int i=0,count = playerObjectsIdArray.Count;i<count;i++)
			{
				// Only player-type objects with Display set are touched; their model and actor
				// item are hidden while isHidePlayer is true.
				if(ObjectContainer.playerObjects[playerObjectsIdArray[i]].actorData.objectType==ObjectType.player && ObjectContainer.playerObjects[playerObjectsIdArray[i]].Display)
				{
					ObjectContainer.playerObjects[playerObjectsIdArray[i]].ShowModel(!isHidePlayer);
					ObjectContainer.playerObjects[playerObjectsIdArray[i]].actorItem.gameObject.SetActive(!isHidePlayer);
				}
			}
		}
	}
}
