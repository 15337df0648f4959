/*
 * Defines a fixed table of integer codes, one per kind of game action. Each category owns a block
 * of ten thousand values, actions within it step by one hundred, and close variants step by one,
 * so integer division by 10000 gives the category.
 */
namespace Seed{
	/// <summary>
	/// With no access modifier the class is internal; its members are static fields, not const, so
	/// code can reassign them and they cannot be switch case labels.
	/// </summary>
	class SyncSource
	{
		// 复活
		public static int RAID_REVIVE = 10000;

		// 祝宴
		public static int CARD_BANQUETS = 20000;
		public static int CARD_EXTRACT_PICKUP = 20100; 				//抽卡


		// 道具
		public static int ITEM_SELL 							= 30000;
		public static int ITEM_USE 								= 30001;
		public static int ITEM_EQUIP_STRENGTH					= 30100;		//装备强化
		public static int ITEM_USE_BOX 							= 30200;
		public static int ITEM_DISCOMPOSITION 					= 30300;
		/// <summary>
		/// Blue and green decomposition are variants one and two of the base code 30300.
		/// </summary>
		public static int ITEM_DISCOMPOSITIONBLUE 				= 30301;
		public static int ITEM_DISCOMPOSITIONGREEN 				= 30302;
		public static int ITEM_EQUIP_WEAR						= 30400;		//装备穿戴
		public static int ITEM_EQUIP_SUCCINCT					= 30500;		//装备潜能
		public static int ITEM_SUB								= 30600;
		public static int ITEM_DROP								= 30700;	// 物品丢弃
		public static int ITEM_EQUIP_PROMOTE					= 30800;		//装备提升

		// 神兽
		public static int PET_SKILL_UPGRADE						= 40000;
		public static int PET_CULTURE							= 40100;
		public static int PET_EQUIP_POWER_FAIL					= 40200;
		public static int PET_ADVANCED 							= 40300;
		public static int PET_SWEEP_TIMES_ADD  					= 40400;
		public static int PET_SKILL_STUDY						= 40500;		//神兽技能学习
		public static int PET_UPGRADE							= 40600;		//神兽升级

		// 技能
		public static int SKILL_UPGRADE							= 50000;
		public static int SKILL_ACTIVITE						= 50100;		// 技能激活


		// 商店
		public static int SHOP_BUY_ITEM							= 60000;

		// 悬赏
		public static int WANTED_BATTLE 						= 70000;
		public static int WANTED_SCHEDULE_REWORK				= 70100;
		public static int WANTED_PURCHASE_CHALLENGE				= 70200;

		// Gm
		public static int GM 									= 80000;

		/// <summary>
		/// VIP purchases use the 90000 block, with stamina, multi and single buys one hundred
		/// apart.
		/// </summary>
		public static int VIP_STAMINA_BUY 						= 90000;
		public static int VIP_MUILT_BUY 						= 90100;    
		public static int VIP_SINGLE_BUY 						= 90200;    // 副本VIP单次购买

		// pve
		public static int PVE_SAMSARA_REWARD 					= 100000;
		/// <summary>
		/// Automatic reward is variant one of 100000; from this block on, codes have six digits.
		/// </summary>
		public static int PVE_SAMSARA_AUTO_REWARD 				= 100001;
		public static int PVE_CRYSIS_REWARD 					= 100100;
		public static int PVE_MUILT_REWARD 						= 100200;
		public static int PVE_SWEEP 							= 100300;
		public static int PVE_STAR_REWARD 						= 100400;
		public static int PVE_SINGLE_REWARD						= 100500;
		public static int PVE_REQUEST_REWARD					= 100600;   // 指定日副本奖励
		public static int PVE_SAMSARA_BUY                       = 100700;   // 轮回副本购买次数扣费

		// 礼包
		public static int GIFT_TARGET_REWARD					= 110000; // 目标达成
		public static int GIFT_LOGIN_REWARD						= 110100; // 每日登陆奖励
		public static int GIFT_VIP_REWARD						= 110200; // VIP每日奖励
		public static int GIFT_CDKEY							= 110300; // 激活码领取
		public static int GIFT_STAMINA							= 110400; // 体力领取
        /// <summary>
        /// The three privilege card codes are consecutive variants 110700 to 110702.
        /// </summary>
        public static int GIFT_PRIVILEGECARD_1                  = 110700; 
        public static int GIFT_PRIVILEGECARD_2                  = 110701;
        public static int GIFT_PRIVILEGECARD_3                  = 110702;
        public static int GIFT_GOLDDRAW                         = 110800;

		// 邮件
		public static int MAIL 									= 120000;
		public static int MAIL_RECEIVE 							= 120001;

		// 任务
		public static int TASK_ACCEPT 							= 130000;
		public static int TASK_SUBMIT 							= 130100;
		public static int TASK_FRESH_DAILY 						= 130200;

		// 竞技场
		public static int PVP_REWARD 							= 140000;

		// 充值
		public static int PAYMENT_DIAMOND 						= 150000;

		/// <summary>
		/// Level-up and cooldown reset each fill a whole block alone.
		/// </summary>
		public static int ROLE_LEVELUP 							= 160000;
		public static int POTION_RESET_COOLDOWN					= 170000;

		// 念想
		public static int WORDS_GROWTH_SOUL						= 180000; // 爱慕玩法
		public static int WORDS_DILIGENCE						= 180100; // 勤修玩法
		public static int WORDS_ADD_SOUL_PROPERTY				= 180200; // 增加属性
		public static int WORDS_GROWTH_SUIT						= 180300; // 爱慕玩法

		// 宝石
		public static int STONE_SYNTHESIS						= 190000; // 宝石合成

		// 体力提升
		public static int LEVEL_UP_STAMINA						= 200000; // 体力提升扣费

		/// <summary>
		/// At 220000 this is the highest code in the table.
		/// </summary>
		public static int Weapon_DENOUNCE                        = 220000; // 武器弃置
	}
}
