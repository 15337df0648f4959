/*
 * Keeps one shared store of the player's pets: pet records, their equipment and book entries,
 * group skills, fight slots and two property maps. The first read of Instance builds the store and
 * runs Init, which picks promoteVip from the VIP table and creates one empty fight slot per level
 * in the "pet_open_level" config. Add and Set methods fill the lists and maps, and the getters
 * read them by index, by Id or by property key. DestoryPetMgr empties the store so that the next
 * Instance read builds and initialises a new one.
 */
using System;
using System.Collections.Generic;
namespace Seed
{
	public class PetMgr
	{
		///
		///基础属性
		///
		public Dictionary<PropE,int> addPropInfoDic = new Dictionary<PropE, int>();
		///
		///宠物计算以后的属性映射
		///
		public Dictionary<PropE,int> propInfoDic = new Dictionary<PropE, int>();
        /// <summary>
        /// Keeps 1 when no VIP row has a nonzero pet_promote; otherwise Init overwrites it with the
        /// first such row index.
        /// </summary>
        public int promoteVip = 1;

		public int OpenCultureIndex;

		/// <summary>
		/// One entry per fight slot, in config order; petId 0 marks a slot with no pet.
		/// </summary>
		public List<FightInfoS> FightL = new List<FightInfoS>();
		
		public int damageIncreasedValue;

		public int damageReductionValue;

		public class PetInfo
		{
			public int Id;
			/// <summary>
			/// 上阵位置
			/// </summary>
			public int fight;
			/// <summary>
			/// 阶级
			/// </summary>
			public int rank;
			/// <summary>
			/// 等級
			/// </summary>
			public int level ;        
			/// <summary>
			/// 資質
			/// </summary>
			public int quality;
			/// <summary>
			/// 每级經驗值
			/// </summary>
			public int expPerLv;
			/// <summary>
			/// 當前經驗
			/// </summary>
			public int curExp;
			/// <summary>
			/// 进阶成功率
			/// </summary>
			public int promoteSuccessRate;
			/// <summary>
			/// 是否守卫
			/// </summary>
			public bool defend;
			/// <summary>
			/// 是否跟随
			/// </summary>
			public bool follow;
			/// <summary>
			/// 战斗力
			/// </summary>
			public int combat;
			/// <summary>
			/// 灵力
			/// </summary>
			public int spirit;

            public int rarity;
			/// <summary>
			/// 当前装备
			/// </summary>
			public int[] equipIds = new int[4];
		}

		///
		///装备信息
		///
		public struct PetEquipS
		{
			public int Id;
			public int bigType;
            public int quality;
			///
			///装备所属宠物Id
			///
			public int ownPetId;

            public int ownPetQuality;

			public bool isWear;

            public int num;
		}
		///
		///图鑑信息
		///
		
		public struct DefendBookInfo
		{
			public int Id;
            public int PetId;
            public int point;
		}

		public class PetGroupSkill
		{
			public int skillID;
			public int level;
			public List<PetGroupSkillValue> list =new List<PetGroupSkillValue>();
		}

		public class PetGroupSkillValue
		{
			public PropE type;
			public int value;
		}

		/// <summary>
		/// Four entries, the same count as the equipIds array in PetInfo.
		/// </summary>
		public int[] equipType = {2,4,5,6};

		public struct FightInfoS
		{
			public int petId;
			public int lv;
		}

		public List<PetInfo> petInfoList = new List<PetInfo>();

        public List<DefendBookInfo> openDefendBookL = new List<DefendBookInfo>();

        public List<PetGroupSkill> groupSkillList = new List<PetGroupSkill>();

		private static PetMgr instance = null;
		/// <summary>
		/// Creates the store lazily, so Init runs once per store; a new store after DestoryPetMgr
		/// runs Init again.
		/// </summary>
		public static PetMgr Instance
		{
			get{
                if(instance == null)
                {
                    instance = new PetMgr();
                    instance.Init(); 
                }
                return instance;
			}
		}

        /// <summary>
        /// Needs a store to exist: called with instance still null, the first Clear throws
        /// NullReferenceException.
        /// </summary>
        public static void DestoryPetMgr()
        {
            instance.addPropInfoDic.Clear();
            instance.propInfoDic.Clear();
            instance.petInfoList.Clear();
            instance.openDefendBookL.Clear();
            instance.FightL.Clear();
            instance = null;
        }

        public PetMgr()
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            int maxVip = s_vip_info.GetDataCount();
            s_vip_info.s_vip_info_data data = null;
            for (int i = 0; i < maxVip; i++)
            {
                data = s_vip_info.GetDataById(i);
                // Stops at the first row with pet promotion, so a later row never replaces it.
                if (data.pet_promote != 0)
                {
                    promoteVip = i;
                    break;
                }
            }
            
            // int.Parse throws if either config value is missing or not a number, and that leaves
            // the store without a finished Init.
            OpenCultureIndex =int.Parse(SysDef.GetConfig("pet_open_culture"));
			string[] openLevel = SysDef.GetConfig("pet_open_level").Split(',');
			for(int i = 0;i < openLevel.Length;i ++)
			{
				FightInfoS info;
				// For a config value such as "10,20,30", this adds three empty slots with lv 10,
				// 20 and 30.
				info = new FightInfoS();
				info.petId = 0;
				info.lv = int.Parse(openLevel[i]);
				FightL.Add(info);
			}
        }

        /**
         * AddProp 宠物计算所需的基础属性
         * */
        public void ClearAddProp()
        {
            addPropInfoDic.Clear();
        }
        /// <summary>
        /// Overwrites the value for a key that is already there, so each property holds only its
        /// latest value.
        /// </summary>
        public void SetAddProp(PropE type, int val)
        {
            if (addPropInfoDic.ContainsKey(type))
                addPropInfoDic[type] = val;
            else
                addPropInfoDic.Add(type, val);

        }
        /// <summary>
        /// Throws KeyNotFoundException for a property that SetAddProp has not stored since the last
        /// ClearAddProp; GetProp behaves the same for propInfoDic.
        /// </summary>
        public int GetAddProp(PropE type)
        {
            return addPropInfoDic[type];
        }

        /**
         * prop 宠物计算后的属性结果
         * */
        public void ClearProp()
        {
            propInfoDic.Clear();
        }
        public void SetProp(PropE type, int val)
        {
            if (propInfoDic.ContainsKey(type))
                propInfoDic[type] = val;
            else
                propInfoDic.Add(type, val);

        }
        public int GetProp(PropE type)
        {
            return propInfoDic[type];
        }
        /// <summary>
		/// 宠物進階
		/// </summary>
		/// <param name="index"></param>
		/// <param name="rank"></param>
		public void SetRank(int index, int rank)
		{
			// Index means position in petInfoList, which PetSort reorders, so an index is only
			// valid until the next sort.
			petInfoList[index].rank = rank;
		}

		public int GetExpPerLv(int index)
		{
			return petInfoList[index].expPerLv;
		}

		public int GetItemById(int id)
		{	
			return BagMgr.Instance.GetItemNumById(id);
		}


		public void AddPet(PetInfo petInfo)
		{
			petInfoList.Add(petInfo);
		}

		public PetInfo GetPetByIndex(int index)
		{
			return petInfoList[index];
		}

		/// <summary>
		/// Returns 0 when no pet matches, the same result as a match at the first position;
		/// GetPetById returns null instead.
		/// </summary>
		public int GetPetIndexByPetId(int pet_id)
		{
			int count = petInfoList.Count;
			for(int i=0;i<count;i++)
			{
				if(petInfoList[i].Id == pet_id)
				{
					return i;
				}
			}
			return 0;
		}

		public PetInfo GetPetById(int id)
		{
			for(int i = 0;i < petInfoList.Count; i++)
			{
				if(petInfoList[i].Id == id)
				{
					return petInfoList[i];
				}
			}
			return null;
		}
	
		public int GetPetCount()
		{
			return petInfoList.Count;
		}

		private int GetPetFightCount()
		{
			int num = 0;
			foreach(FightInfoS fight in FightL)
			{
				if(fight.petId != 0)
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Gathers Ids in petInfoList order, not slot order. It stops once it has as many Ids as
		/// there are filled slots, so a pet in two slots is still counted once.
		/// </summary>
		public List<int> GetPetFightIds()
		{
			int num = GetPetFightCount();
            List<int> list = new List<int>();
			foreach(PetInfo pet in petInfoList)
			{
				if(list.Count >= num)
				{
					return list;
				}

				foreach(FightInfoS fight in FightL)
				{
					if(pet.Id == fight.petId)
					{
						list.Add(pet.Id);
						break;
					}
				}
			}
			return list;
		}

	    public void PetSort()
		{
			petInfoList.Sort(ComparePetFunc);
		}

		/// <summary>
		/// With matching Ids, or when either pet is null, the result is 0. Otherwise pets in a
		/// fight slot come first, lower slot before higher. After that come defenders, then higher
		/// quality, then higher combat, then lower Id. For example, with a.fight 2 and b.fight 1
		/// the result is 1, so b comes first.
		/// </summary>
		public static int ComparePetFunc(PetInfo a, PetInfo b)
		{
			int num = 0;
			if(a!=null&&b!=null)
			{
				num = a.Id - b.Id;
                if (num != 0)
                {
                    if (a.fight != 0 && b.fight != 0)
                    {
                        if (a.fight < b.fight)
                        {
                            num = -1;
                        }
                        else
                        {
                            num = 1;
                        }
                    }
                    else if (a.fight > 0 && b.fight == 0)
                    {
                        num = -1;
                    }
                    else if (b.fight > 0 && a.fight == 0)
                    {
                        num = 1;
                    }
                    else if (a.defend && !b.defend)
                    {
                        num = -1;
                    }
                    else if (b.defend && !a.defend)
                    {
                        num = 1;
                    }
                    else if (b.quality < a.quality)
                    {
                        num = -1;
                    }
                    else if (b.quality > a.quality)
                    {
                        num = 1;
                    }
                    else if (b.combat < a.combat)
                    {
                        num = -1;
                    }
                    else if (b.combat > a.combat)
                    {
                        num = 1;
                    }
                    else if (a.Id < b.Id)
                    {
                        num = -1;
                    }
                    else
                    {
                        num = 1;
                    }

                    // follow overrides every earlier rule; when both pets follow, b's check runs
                    // last and the result is 1.
                    if (a.follow)
                    {
                        num = -1;
                    }
                    if (b.follow)
                    {
                        num = 1;
                    }
                }
			}
			return num;
		}

		/// <summary>
		/// Equal Ids give 0. Otherwise higher quality comes first, and equal quality falls back to
		/// the lower Id.
		/// </summary>
		public static  int ComparePetEquipFunc(PetEquipS a,PetEquipS b)
		{
			int num = 0;
			num = a.Id - b.Id;
			if(num!=0)
			{
				if(a.quality > b.quality)
				{
					num = -1;
				}
				else if(a.quality < b.quality)
				{
					num = 1;
				}
				else if(a.Id < b.Id)
				{
					num = -1;
				}
				else
				{
					num = 1;
				}
			}
			return num;
		}
			
		/// <summary>
		/// Compares only the first item of each list, so both lists must hold at least one item.
		/// </summary>
		public static  int ComparePetEquipBagFunc(List<PetEquipS> a,List<PetEquipS> b)
		{
			return ComparePetEquipFunc(a[0],b[0]);
		}

    }
}
