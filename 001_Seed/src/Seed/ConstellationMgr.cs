/*
 * Builds and maintains the client-side state for a star-map progression screen and feeds it to the
 * Constellation UI singleton. Init merges the server's FindWordsResponse with several config
 * tables into starMapDataList and diligenceList. Each map gets six stars, each with three
 * attribute slots, and three gifts unlocked by counts of high-rolled ("orange") attributes. Later
 * UI events record the current map (curStarMapType, 1-based) and star (curStarPosId) and send
 * requests through MsgConstellation. The matching *Success methods write the server's results back
 * into the same objects and refresh the UI. Every other method indexes into the lists Init fills,
 * so Init has to run first.
 */
using UnityEngine;
using System.Collections.Generic;
using words;

namespace Seed
{
    /// <summary>
    /// Singleton manager that holds the nested data types and all per-player state for the feature;
    /// callers reach it through Instance.
    /// </summary>
    public class ConstellationMgr {

        /// <summary>
        /// One star map with six stars and three orange-count gifts. The arrays are sized here, but
        /// their elements stay null until Init creates them.
        /// </summary>
        public class StarMapData
        {
            public int starMapType = 0;                    //该图类型
            public bool actived = false;                   //该图是否已激活
            public string mapIconName = string.Empty;      //界面显示该图的图片icon
            public string tagIconName = string.Empty;      //界面显示该图标签的图片icon
            public string mapName = string.Empty;          //星图名字
            public StarData[] star = new StarData[6];      //6颗星对象
            public int orangeNumb = 0;                     //已激活橙色属性个数
            public OrangeGift[] oGift = new OrangeGift[3]; //6个星 12个星 18个星礼包对象
            public StarMapData() { }
            /// <summary>
            /// Resets every field and creates any missing star or gift objects. Objects that
            /// already exist are reused and reset rather than replaced. Init in ConstellationMgr
            /// calls this right after construction, before it touches star[j] or oGift[j].
            /// </summary>
            public void Init()
            {
                starMapType = 0;
                actived = false;
                mapIconName = string.Empty;
                tagIconName = string.Empty;
                mapName = string.Empty;
                orangeNumb = 0;
                for (int i = 0; i < star.Length; i++)
                {
                    if (star[i] == null)
                    {
                        star[i] = new StarData();
                    }
                    star[i].Init();
                }
                for (int i = 0; i < oGift.Length; i++)
                {
                    if (oGift[i] == null)
                    {
                        oGift[i] = new OrangeGift();
                    }
                    oGift[i].Init();
                }
            }
        }
        /// <summary>
        /// One star in a map: its configured position and cost, its activation state, and three
        /// attribute slots.
        /// </summary>
        public class StarData
        {
            public int starId = 0;                       //星星Id
            public int uiId = 0;                         //在界面上对应的Id
            public Vector3 pos = Vector3.zero;           //界面坐标      
            public bool actived = false;                 //该星是否已激活
            public string activeHint = string.Empty;     //激活等级需求提示
            public bool canActive = false;               //该星是否可以激活
            public NeedItem needItem = new NeedItem();   //激活该星所需的道具
            public int needLevel = 0;                    //该星激活所需人物等级
            /// <summary>
            /// Slot index i holds the attribute whose position id is i + 1. UpdateStarAttSuccess
            /// writes slot position_type - 1, and ActivedStarItem fills slot 0 with id 1.
            /// </summary>
            public StarAtt[] att = new StarAtt[3];       //属性对象
            public StarData() { }
            /// <summary>
            /// needItem is created by its field initializer, so only the att slots need the null
            /// check before they are reset.
            /// </summary>
            public void Init()
            {
                starId = 0;
                uiId = 0;
                actived = false;
                canActive = false;
                pos = Vector3.zero;
                activeHint = string.Empty;
                needLevel = 0;
                needItem.Init();
                for (int i = 0; i < att.Length; i++)
                {
                    if (att[i] == null)
                    {
                        att[i] = new StarAtt();
                    }
                    att[i].Init();
                }
            }
        }
        /// <summary>
        /// A single rolled attribute on a star. A value at or above the top quarter of the range
        /// from minValue to maxValue counts as orange, as tested in ValueIsOrangeValue.
        /// </summary>
        public class StarAtt//每颗星星的属性
        {
            public int type = 0;                 //属性类型,同spdat里的common_properties字段,job字段不需要配置，服务器自动填充
            public int value = 0;                //属性值
            public bool actived = false;         //该属性是否已激活
            public bool locked = false;          //该属性是否被锁定
            public string name = string.Empty;   //属性名称
            public int maxValue = 0;             //属性最大值
            public int minValue = 0;             //属性最小值
            public int id = 0;                   //用于标识是哪个属性,1,2,3
            public StarAtt() { }
            public void Init()
            {
                type = 0;
                value = 0;
                id = 0;
                actived = false;
                locked = false;
                name = string.Empty;
                maxValue = 0;
            }
        }
        /// <summary>
        /// One training entry, built from the progress icon table. GetDiligenceUIInfoByTagId reads
        /// list[level] as the current level's data, so an entry's position in list is used as its
        /// level number.
        /// </summary>
        public class Diligence
        {
            public int tagId = 0;            //Tag Id
            public int type = 0;             //属性类型
            public int level = 0;            //当前等级
            public int exp = 0;              //当前经验
            /// <summary>
            /// Recomputed by GetDiligenceLimitLevelById whenever level data arrives from the
            /// server; the UI flags isLimit once level reaches it.
            /// </summary>
            public int limitLevel = 0;       //根据玩家等级限制玩家修炼等级
            /// <summary>
            /// Set to list.Count - 1, the highest index that list[level] can safely read.
            /// </summary>
            public int maxLevel = 0;         //最大修炼等级
            public int hostType = 1;         //1物理 2技能
            public string name = string.Empty;//星图精进名称
            public string icon = string.Empty;//星图精进icon
            public List<DiligenceInfo> list = new List<DiligenceInfo>();//每个等级信息
            public Diligence() { }
        }

        /// <summary>
        /// Per-level training data taken from one s_word_progress_info row. exp is the amount
        /// needed to fill that level and serves as the progress bar's denominator.
        /// </summary>
        public class DiligenceInfo
        {
            public int level = 0;  //等级
            public int exp = 0;    //最大经验
            public int value = 0;  //属性值
            public int needLevel = 0;//需求星图等级
            public string valueStr = string.Empty;//属性string
            public string text = string.Empty;//描述信息
            public DiligenceInfo() { }
        }
        /// <summary>
        /// A gift that can be claimed once a map's orangeNumb reaches numb. Each gift holds exactly
        /// two attribute bonuses, filled in pairs from comma lists in the config.
        /// </summary>
        public class OrangeGift //激活的橙色属星个数达到6、12、18个后领取OrangeGift
        {
            public int[] giftType = new int[2];    //每个礼包内2项天赋类型
            public string[] giftName = new string[2];
            public int[] giftValue = new int[2];   //类型对应的属性值
            /// <summary>
            /// Display strings in the form "name:value%", built in Init from giftName and
            /// giftValue.
            /// </summary>
            public string[] gift = new string[2];  //2项天赋
            public bool canGet = false;            //是否可以领取
            public bool geted = false;             //是否已经领取
            public int numb = 0;                   //领取的橙色数量需求 6，12，18
            public OrangeGift() { }
            /// <summary>
            /// The loop bound is fixed at 2, matching the array sizes set above.
            /// </summary>
            public void Init()
            {
                canGet = false;
                geted = false;
                numb = 0;
                for (int i = 0; i < 2; i++)
                {
                    giftType[i] = 0;
                    giftName[i] = string.Empty;
                    giftValue[i] = 0;
                    gift[i] = string.Empty;
                }
            }
        }
        /// <summary>
        /// The item cost to activate one star. Init fills it from the map's config row for that
        /// star's column.
        /// </summary>
        public class NeedItem   //激活星星所需道具
        {
            public string icon = string.Empty;  //icon名
            public int numb = 0;                //数量
            public int itemId = 0;              //物品ID
            public int itemType = 0;            //物品类型
            public NeedItem() { }
            public void Init()
            {
                itemId = 0;
                icon = string.Empty;
                numb = 0;
                itemType = 0;
            }
        }
        /// <summary>
        /// Holds one entry per configured map. The map of type t sits at index t - 1, so code
        /// indexes it with curStarMapType - 1.
        /// </summary>
        public List<StarMapData> starMapDataList = new List<StarMapData>();//所有星图信息，使用需有筛选
        public List<Diligence> diligenceList = new List<Diligence>();//精进信息
        /// <summary>
        /// Created lazily on the first read of Instance. DestoryConstellationMgr only clears the
        /// reference, so the next read builds a fresh, empty manager that needs Init again.
        /// </summary>
        private static ConstellationMgr instance = null;
        public static ConstellationMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConstellationMgr();
                }
                return instance;
            }
        }
        public static void DestoryConstellationMgr()
        {
            instance = null;
        }
        /// <summary>
        /// While this is above 0, canPay lets an attribute re-roll through at no cost.
        /// UpdateStarAttSuccess decrements it for re-rolls only, not for added attributes.
        /// </summary>
        private int freeNumb = 0;                     //免费培养次数
        private int privilegedLockLv = 0;             //特权开放需要VIP等级
        /// <summary>
        /// Set in Init when the player's VIP level is below privilegedLockLv; it is passed to the
        /// pay box for display.
        /// </summary>
        private bool privilegedLock = false;          //特权是否锁定
        public int priceSoul = 0;                     //消灵魂价格
        public int priceCoin = 0;                     //消钻价格 
        public int addStarAttPriceCoin = 0;           //添加星星属性消钻价格
		/// <summary>
		/// When true, costs are checked against WordsSoul. When false they are checked against
		/// Diaminds_Blue, and requests send !paySoul as true.
		/// </summary>
		private bool paySoul = true;                  //是否使用灵魂支付
        /// <summary>
        /// This is 1-based, so starMapDataList[curStarMapType - 1] is the map on screen.
        /// SelectStarMap changes it only after it has computed the slide direction from the old
        /// value.
        /// </summary>
        public int curStarMapType = 1;                //当前选中星图的类型
        /// <summary>
        /// Index 0..5 of the star the last click targeted. Activation, re-roll and lock replies
        /// from the server are all applied to this star.
        /// </summary>
        public int curStarPosId = 0;                  //当前选中星星的位置Id
        /// <summary>
        /// Index 0..2 of the gift whose popup is open; GetOrangeGift and GetOrangeGiftSuccess both
        /// use it.
        /// </summary>
        private int curOrangeGiftId = 0;              //当前选中橙色属性礼物Type
        public int ActiveStarNumb {get{return activeStarNumb;}}
        /// <summary>
        /// Count of unlocked maps: maps of type 1 through this value are marked actived. It limits
        /// the right arrow in SelectStarMap and grows when the sixth star of a map is activated.
        /// </summary>
        private int activeStarMapNumb = 1;            //已经激活星图个数 界面显示标签使用
        private int diligenceTag = 0;                 //修炼面板选中的标签Id
        private int activeStarNumb = 0;               //已经激活星星的个数            
        /// <summary>
        /// Steps in order: read free re-rolls and the VIP lock, load prices, choose the current
        /// map, build every map from config, build the training entries, overlay the server's
        /// activated stars and claimed gifts, then push tags, resources and the selected map to the
        /// UI. Prices are parsed with int.Parse, so a missing or non-numeric config value throws
        /// here.
        /// </summary>
        public void Init(FindWordsResponse msgData)
        {
            freeNumb = msgData.free_times;
            privilegedLockLv = GetPrivilegedLockLevel();
            if (App.game.localUserData.Vip < privilegedLockLv)
            {
                privilegedLock = true;
            }
            priceSoul = int.Parse(SysDef.GetConfig("sevenwords_strengthen_purchase_price_soul"));
            priceCoin = int.Parse(SysDef.GetConfig("sevenwords_strengthen_purchase_price_diamond"));
            addStarAttPriceCoin = int.Parse(SysDef.GetConfig("sevenwords_addSoulProperty_purchase_price_diamond"));
            //根据职业获取星图 具体策划文档
            int maxStarMapType = s_word_soul_info.GetDataCount() / 4;
            //初始化已经激活的星图信息
            if (msgData.list.Count == 0)
            {
                // With no map data from the server, the first map is selected and counted as the
                // only unlocked one.
                curStarMapType = 1;
            }
            else
            {
                // Starts at the number of maps the server reported. If the last reported map
                // already has all six stars, the next map is also open and becomes current.
                // Example: two maps, the second with 6 stars, gives 3. The result is then capped
                // at the number of configured maps.
                curStarMapType = msgData.list.Count;
                //最后一个星图未激活则默认选中最后一个激活
                if (msgData.list[msgData.list.Count - 1].words_list.Count == 6)
                {
                    curStarMapType++;
                }
                if (curStarMapType > maxStarMapType)
                {
                    curStarMapType = maxStarMapType;
                }
            }
            // Maps 1 through curStarMapType count as unlocked. This is the value the actived check
            // in the loop below reads.
            activeStarMapNumb = curStarMapType;
            // Builds one StarMapData for each map type from 1 to maxStarMapType, using the config
            // row that matches the player's career.
            for (int i = 0; i < maxStarMapType; i++) //读取星图配置表中的数据
            {
                StarMapData smData = new StarMapData();
                smData.Init();
                smData.starMapType = i + 1;
                //获取此类型星图数据Id
                s_word_soul_info.s_word_soul_info_data wordSoulData = GetStarMapSDataByCareerAndSatrMapType(App.game.localUserData.Career, smData.starMapType);
                // GetStarMapSDataByCareerAndSatrMapType returns null when no row matches the
                // career and type. A row must exist for each pair, or these reads throw.
                smData.mapIconName = wordSoulData.image;
                smData.tagIconName = wordSoulData.icon;
                smData.mapName =  App.game.multiLangMgr.GetText(wordSoulData.text);
                // Marks the first activeStarMapNumb maps as unlocked. Example: with
                // activeStarMapNumb 3, indexes 0, 1 and 2 are actived.
                if (i <= activeStarMapNumb - 1)
                {
                    smData.actived = true;
                }
                // The config row stores each star's data in numbered columns (place1Id..place6Id,
                // position1..6, and so on). Each j branch picks column set j + 1.
                for (int j = 0; j < smData.star.Length; j++)//初始化星星对象
                {
                    string placePoint = string.Empty; 
                    int needItemType = 0;
                    int needItemId = 0;
                    int needItemNumb = 0;
                    int needLevel = 0;
                    if (j == 0)
                    {
                        smData.star[j].starId = wordSoulData.place1Id;
                        placePoint = wordSoulData.position1;
                        needItemType = wordSoulData.ziyuan_type;
                        needItemId = wordSoulData.item;
                        needItemNumb = wordSoulData.number1;
                        needLevel = wordSoulData.level;
                    }
                    else if (j == 1)
                    {
                        smData.star[j].starId = wordSoulData.place2Id;
                        placePoint = wordSoulData.position2;
                        needItemType = wordSoulData.ziyuan_type2;
                        needItemId = wordSoulData.item2;
                        needItemNumb = wordSoulData.number2;
                        needLevel = wordSoulData.level2;
                    }
                    else if (j == 2)
                    {
                        smData.star[j].starId = wordSoulData.place3Id;
                        placePoint = wordSoulData.position3;
                        needItemType = wordSoulData.ziyuan_type3;
                        needItemId = wordSoulData.item3;
                        needItemNumb = wordSoulData.number3;
                        needLevel = wordSoulData.level3;
                    }
                    else if (j == 3)
                    {
                        smData.star[j].starId = wordSoulData.place4Id;
                        placePoint = wordSoulData.position4;
                        needItemType = wordSoulData.ziyuan_type4;
                        needItemId = wordSoulData.item4;
                        needItemNumb = wordSoulData.number4;
                        needLevel = wordSoulData.level4;
                    }
                    else if (j == 4)
                    {
                        smData.star[j].starId = wordSoulData.place5Id;
                        placePoint = wordSoulData.position5;
                        needItemType = wordSoulData.ziyuan_type5;
                        needItemId = wordSoulData.item5;
                        needItemNumb = wordSoulData.number5;
                        needLevel = wordSoulData.level5;
                    }
                    else if (j == 5)
                    {
                        smData.star[j].starId = wordSoulData.place6Id;
                        placePoint = wordSoulData.position6;
                        needItemType = wordSoulData.ziyuan_type6;
                        needItemId = wordSoulData.item6;
                        needItemNumb = wordSoulData.number6;
                        needLevel = wordSoulData.level6;
                    }
                    smData.star[j].needItem.itemId = needItemId;
                    smData.star[j].needItem.itemType = needItemType;
                    smData.star[j].needItem.icon = CommonTools.GetPackageResIconName(needItemType, needItemId);
                    smData.star[j].needItem.numb = needItemNumb;
                    smData.star[j].needLevel = needLevel;
                    // Text id 700698 is formatted with the required level to produce the hint
                    // shown when the star cannot be activated yet.
                    smData.star[j].activeHint =  App.game.multiLangMgr.GetText(700698, needLevel.ToString());
                    // The position string must be two comma-separated integers. For example,
                    // "120,-45" becomes (120, -45, 0). Fewer parts, or text that is not a number,
                    // makes this throw.
                    smData.star[j].pos = new Vector3(int.Parse(placePoint.Split(',')[0]), int.Parse(placePoint.Split(',')[1]), 0);
                    smData.star[j].uiId = j;
                    // At build time only the first star can be activated. The server overlay below
                    // moves this flag along to the star after the last activated one.
                    if (j == 0)
                    {
                        smData.star[j].canActive = true;
                    }
                }
                // Gift j unlocks at 6, 12 or 18 orange attributes and reads attributeN/valueN with
                // N = j + 1.
                for (int j = 0; j < smData.oGift.Length; j++)//初始化礼物对象
                {
                    string giftTypeStr = string.Empty;
                    string giftValueStr = string.Empty; 
                    int giftTypeNumb = 0;
                    if (j == 0)
                    {
                        giftTypeStr = wordSoulData.attribute1;
                        giftValueStr = wordSoulData.value1;
                        giftTypeNumb = 6;
                    }
                    else if (j == 1)
                    {
                        giftTypeStr = wordSoulData.attribute2;
                        giftValueStr = wordSoulData.value2;
                        giftTypeNumb = 12;
                    }
                    else if (j == 2)
                    {
                        giftTypeStr = wordSoulData.attribute3;
                        giftValueStr = wordSoulData.value3;
                        giftTypeNumb = 18;
                    }
                    smData.oGift[j].numb = giftTypeNumb;
                    for (int k = 0; k < 2; k++)
                    {
                        // Both config strings must hold at least two comma-separated integers,
                        // paired by position: entry k of attribute goes with entry k of value.
                        smData.oGift[j].giftType[k] = int.Parse(giftTypeStr.Split(',')[k]);
                        smData.oGift[j].giftValue[k] = int.Parse(giftValueStr.Split(',')[k]);
                        smData.oGift[j].giftName[k] = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(smData.oGift[j].giftType[k]).name);
                        // Values are stored in tenths of a percent and divided as floats, so 25 is
                        // shown as "2.5%".
                        smData.oGift[j].gift[k] = smData.oGift[j].giftName[k] + ":" + (smData.oGift[j].giftValue[k] / 10f).ToString() + "%";
                    }
                }
                starMapDataList.Add(smData);
            }
            // Builds one training entry per progress icon row, ids 1..count. tagId is i - 1, so it
            // equals the entry's index in diligenceList, which is how GetDiligenceUIInfoByTagId
            // and diligenceTag look it up.
            for (int i = 1; i <= s_progress_icon_info.GetDataCount(); i++)
            {
                Diligence diligenceData = new Diligence();//创建精进份数数据List
                s_progress_icon_info.s_progress_icon_info_data pIcon = s_progress_icon_info.GetDataById(i);
                diligenceData.tagId = i - 1;
                // The table's type code is split in two. Codes 1 and 3 become attribute 24, and 2
                // and 4 become 25. Codes 1 and 2 become host 1, and 3 and 4 become host 2. For
                // example, code 3 gives type 24 and host 2.
                diligenceData.type = GetAttributeTypeByDBType(pIcon.type);
                diligenceData.hostType = GetAttributeHostTypeByDBType(pIcon.type);
                diligenceData.icon = pIcon.icon;
                diligenceData.name = App.game.multiLangMgr.GetText(pIcon.properties_text);
                // Scans the whole progress table for each icon row and appends the rows with the
                // same type code in table order. That order becomes the level index used by
                // list[level].
                for (int j = 1; j <= s_word_progress_info.GetDataCount(); j++)//获取同类型修炼，不同等级的具体精进信息
                {
                    if (s_word_progress_info.GetDataById(j).type == pIcon.type)
                    {
                        s_word_progress_info.s_word_progress_info_data wPlan = s_word_progress_info.GetDataById(j);
                        DiligenceInfo dilInfo = new DiligenceInfo();
                        dilInfo.level = wPlan.level;
                        dilInfo.exp = wPlan.progress;
                        dilInfo.value = wPlan.properties;
                        // This is integer division, unlike the gift text, so 125 is shown as
                        // "12%".
                        dilInfo.valueStr = App.game.multiLangMgr.GetText(pIcon.text, ((dilInfo.value / 10).ToString() + "%"));
                        dilInfo.needLevel = wPlan.rolelevel;
                        dilInfo.text = App.game.multiLangMgr.GetText(wPlan.level_text);
                        diligenceData.list.Add(dilInfo);
                    }
                }
                diligenceData.maxLevel = diligenceData.list.Count - 1;
                diligenceList.Add(diligenceData);
            }
            // Applies the server's saved progress on top of the config defaults. Each entry's type
            // selects map type - 1, and its words_list fills stars 0, 1, 2… in order.
            for (int i = 0; i < msgData.list.Count; i++)//设置已激活星图信息
            {
                WordsDetail wordsDetail = msgData.list[i];
                StarMapData starMapData = starMapDataList[(int)wordsDetail.type - 1];
                for (int j = 0; j < wordsDetail.words_list.Count; j++)
                {
                    WordsInfo wordInfo = wordsDetail.words_list[j];
                    // The star id from the server replaces the configured id. That id is what
                    // GetStarAttBaseValue and later requests use.
                    starMapData.star[j].starId = wordInfo.word_id;
                    starMapData.star[j].actived = true;
                    activeStarNumb++;
                    starMapData.star[j].canActive = false;
                    // Passes the can-activate flag to the next star. The sixth star has no
                    // successor, so the bound check skips it.
                    if ((j + 1) < starMapData.star.Length)
                    {
                        starMapData.star[j + 1].canActive = true;
                    }
                    // Slots are filled in the order of property_list, while id keeps the server's
                    // position_type.
                    for (int k = 0; k < wordInfo.property_list.Count; k++)
                    {
                        starMapData.star[j].att[k].id = wordInfo.property_list[k].position_type;
                        starMapData.star[j].att[k].actived = true;
                        starMapData.star[j].att[k].type = wordInfo.property_list[k].type;
                        starMapData.star[j].att[k].value = wordInfo.property_list[k].value;
                        starMapData.star[j].att[k].name = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(starMapData.star[j].att[k].type).name);
                        // The range comes from s_word_info for this star id and attribute type:
                        // max is the last entry in the column and min is the first.
                        starMapData.star[j].att[k].maxValue = GetStarAttBaseValue(starMapData.star[j].starId, starMapData.star[j].att[k].type, true);
                        starMapData.star[j].att[k].minValue = GetStarAttBaseValue(starMapData.star[j].starId, starMapData.star[j].att[k].type, false);
                        if (ValueIsOrangeValue(starMapData.star[j].att[k].value, starMapData.star[j].att[k].maxValue, starMapData.star[j].att[k].minValue) == true)
                        {
                            starMapData.orangeNumb ++;
                        }
                    }
                }
                // stars lists the thresholds this map has already claimed. Each of 6, 12 and 18
                // marks the matching gift as geted.
                for (int j = 0; j < wordsDetail.stars.Count; j++)
                {
                    if (wordsDetail.stars[j] == 6)
                    {
                        starMapData.oGift[0].geted = true;
                    }
                    else if (wordsDetail.stars[j] == 12)
                    {
                        starMapData.oGift[1].geted = true;
                    }
                    else if (wordsDetail.stars[j] == 18)
                    {
                        starMapData.oGift[2].geted = true;
                    }
                }
                // Runs after orangeNumb and geted are final for this map, so canGet reflects the
                // fully loaded state.
                UpdateOrangeGiftDataState(starMapData);
            }
            // The UI is fed in this order: tag bar, currency display, selected map, and the menu
            // badge (1 while free re-rolls remain).
            Constellation.Instance.InitTag(GetTagList());
            Constellation.Instance.UpdateRes((int)App.game.localUserData.Diaminds_Blue, App.game.localUserData.WordsSoul);
            // curStarMapType equals the argument here, so delDir is 0, and the map is built only
            // if the UI has no current map object yet.
            SelectStarMap(curStarMapType);
            App.game.localUserData.menuMgr.SetMenuInfoNum("words", freeNumb > 0 ? 1 : 0);
        }
        /// <summary>
        /// Codes outside 1–4 log an error and return 0.
        /// </summary>
        private int GetAttributeTypeByDBType(int type)
        {
            if (type == 1 || type == 3)
            {
                return 24;
            }
            else if (type == 2 || type == 4)
            {
                return 25;
            }
            Debuger.LogError("transition error");
            return 0;
        }
        /// <summary>
        /// Codes outside 1–4 log an error and return 0.
        /// </summary>
        private int GetAttributeHostTypeByDBType(int type)
        {
            if (type == 1 || type == 2)
            {
                return 1;
            }
            else if (type == 3 || type == 4)
            {
                return 2;
            }
            Debuger.LogError("transition error");
            return 0;
        }
        /// <summary>
        /// Scans VIP rows from id 0 upward and returns the id of the first row that enables this
        /// feature (sevenwords == 1). If none does, it returns one more than the row count of
        /// s_privileged_info.
        /// </summary>
        private int GetPrivilegedLockLevel()
        {
            for (int i = 0; i < s_vip_info.GetDataCount(); i++)
            {
                if (s_vip_info.GetDataById(i).sevenwords == 1)
                {
                    return s_vip_info.GetDataById(i).id;
                }
            }
            return s_privileged_info.GetDataCount() + 1;
        }
        /// <summary>
        /// Linear scan over ids 1..count that returns the first row matching both career and map
        /// type, or null if none matches.
        /// </summary>
        private s_word_soul_info.s_word_soul_info_data GetStarMapSDataByCareerAndSatrMapType(int career,int type)
        {
            for (int i = 1; i < s_word_soul_info.GetDataCount() + 1; i++)
            {
                s_word_soul_info.s_word_soul_info_data tmpData = s_word_soul_info.GetDataById(i);
                if (tmpData.requireCareer == career && tmpData.type == type)
                {
                    return tmpData;
                }
            }
            return null;
        }
        /// <summary>
        /// The attribute type selects a column of s_word_info. The column is a comma list: maxFlag
        /// takes its last entry, otherwise its first. Example: "10,20,40" gives 40 or 10. Type
        /// codes not in the switch leave attBase empty, and int.Parse then throws a
        /// FormatException.
        /// </summary>
        private int GetStarAttBaseValue(int id,int type, bool maxFlag)
        {
            s_word_info.s_word_info_data dbWordData = s_word_info.GetDataById(id);
            string attBase = string.Empty;
            switch (type)
            {
                case 4://血量
                    attBase = dbWordData.HP;
                    break;
                case 6://攻击伤害
                    attBase = dbWordData.damage;
                    break;
                case 7://护甲
                    attBase = dbWordData.armor;
                    break;
                case 12://命中
                    attBase = dbWordData.hit;
                    break;
                case 13://闪避
                    attBase = dbWordData.dodge;
                    break;
                case 14://暴击
                    attBase = dbWordData.criticalStrike;
                    break;
                case 15://韧性
                    attBase = dbWordData.resilience;
                    break;
                case 16://暴伤
                    attBase = dbWordData.criticalStrikeDamage;
                    break;
            }
            int value = 0;
            if (maxFlag)
            {
                value = int.Parse(attBase.Split(',')[attBase.Split(',').Length - 1]);
            }
            else
            {
                value = int.Parse(attBase.Split(',')[0]);
            }
            return value;
        }
        /// <summary>
        /// Switches the visible map. Locked maps, and re-selecting the map already on screen, only
        /// call CantMoveByClickTag. delDir is +1 or -1 when moving right or left, and 0 for the
        /// same map.
        /// </summary>
        public void SelectStarMap(int starMapType)
        {
            if (!starMapDataList[starMapType - 1].actived)//没有激活的图，不居中
            {
                Constellation.Instance.CantMoveByClickTag();
                return;
            }
            else if ((starMapType == curStarMapType && Constellation.Instance.curObj != null))
            {
                Constellation.Instance.CantMoveByClickTag();
                return;
            }
            int delDir = 0;
            if (starMapType == curStarMapType)
            {
                delDir = 0;
            }
            else if (starMapType > curStarMapType)
            {
                delDir = 1;
            }
            else if (starMapType < curStarMapType)
            {
                delDir = -1;
            }
            bool lArrowFlag = false;
            bool rArrowFlag = false;
            bool moveFlag = false;
            //如果是1已经达到上限，那么LMove就不激活了
            if (starMapType > 1)
            {
                lArrowFlag = true;
            }
            // A right arrow needs a later map to exist and to be unlocked. On the last unlocked
            // map the arrow is hidden and moveFlag is set. Example: 5 maps, 2 unlocked. Selecting
            // 1 gives arrow on, move off. Selecting 2 gives arrow off, move on. Selecting 5 leaves
            // both off.
            if (starMapType < starMapDataList.Count)               //达到最大上限，不再逻辑
            {
                rArrowFlag = true;
            }
            if (rArrowFlag)
            {
                if (starMapType < activeStarMapNumb)               //达到未激活上限，只是箭头没了，移动动画还是有
                {
                    rArrowFlag = true;
                    moveFlag = false;
                }
                else
                {
                    rArrowFlag = false;
                    moveFlag = true;
                }
            }
            // Updated only after delDir has been worked out from the previous value; index is the
            // 0-based list position.
            curStarMapType = starMapType;
            int index = starMapType - 1;
            ConstellationUIInfo.ConstellationInfo starInfo = GetStarMapUIInfo(index);
            Constellation.Instance.CreateStarMap(starInfo, delDir, lArrowFlag, rArrowFlag, moveFlag);
			Constellation.Instance.SelectTag(index);
        }
        /// <summary>
        /// Tag ids are 1-based map types; a tag is locked while its map is not actived.
        /// </summary>
        private List<ConstellationUIInfo.TagInfo> GetTagList()
        {
            List<ConstellationUIInfo.TagInfo> tList = new List<ConstellationUIInfo.TagInfo>();
            for (int i = 0; i < starMapDataList.Count; i++)
            {
                ConstellationUIInfo.TagInfo tag = new ConstellationUIInfo.TagInfo();
                tag.iconName = starMapDataList[i].tagIconName;
                tag.isLock = !starMapDataList[i].actived;
                tag.id = i + 1;
                tList.Add(tag);
            }
            return tList;
        }
        /// <summary>
        /// starMapId is the 0-based list index. The strengthen button is enabled once the player's
        /// level reaches the configured open level.
        /// </summary>
        private ConstellationUIInfo.ConstellationInfo GetStarMapUIInfo(int starMapId)
        {
            StarMapData starData = starMapDataList[starMapId];
            ConstellationUIInfo.ConstellationInfo uiMap = new ConstellationUIInfo.ConstellationInfo();
            uiMap.tagId = starData.starMapType;
            uiMap.starMapName = starData.mapName;
            uiMap.starMapIconName = starData.mapIconName;
            uiMap.tagIconName = starData.tagIconName;
            uiMap.strButtonFlag = App.game.localUserData.Level >= int.Parse(SysDef.GetConfig("menu_info_word_soul_open_level"));
            uiMap.oaNumb = starData.orangeNumb;
            for (int i = 0; i < starData.star.Length; i++)
            {
                ConstellationUIInfo.StarItemInfo starItem = new ConstellationUIInfo.StarItemInfo();
                starItem.pos = starData.star[i].pos;
                starItem.uiId = starData.star[i].uiId;
                // The state is picked in priority order: activated, then can activate, then
                // locked.
                if (starData.star[i].actived)
                {
                    starItem.state = ConstellationUIInfo.StarItemInfo.State.active;
                }
                else if (starData.star[i].canActive)
                {
                    starItem.state = ConstellationUIInfo.StarItemInfo.State.canActive;
                }
                else
                {
                    starItem.state = ConstellationUIInfo.StarItemInfo.State.cantActive;
                }
                uiMap.starList.Add(starItem);
            }
            // Gift states follow the same order: claimed, then claimable, then not yet. Unlike
            // GetOGiftUIInfo, canGet is not recomputed here.
            for (int i = 0; i < uiMap.gift.Length; i++)
            {
                uiMap.gift[i] = new ConstellationUIInfo.GiftInfo();
                if (starData.oGift[i].geted)
                {
                    uiMap.gift[i].state = ConstellationUIInfo.GiftInfo.State.geted;
                }
                else if (starData.oGift[i].canGet)
                {
                    uiMap.gift[i].state = ConstellationUIInfo.GiftInfo.State.canGet;
                }
                else
                {
                    uiMap.gift[i].state = ConstellationUIInfo.GiftInfo.State.cantGet;
                }
            }
            return uiMap;
        }
        /// <summary>
        /// Activated stars open the attribute popup, priced with the per-lock doubling. The next
        /// activatable star opens the activation popup. Other stars do nothing and leave
        /// curStarPosId unchanged. curStarPosId tells the later server replies which star to
        /// update.
        /// </summary>
        public void ClickStarItem(int posID)   //posId是每个星星在StarMapData里的下标
        {
            StarData star = starMapDataList[curStarMapType - 1].star[posID];
            if (star.actived)
            {
                Constellation.Instance.OpenStarInfoPop(GetStarAttUIInfo(star));
                UpdatePayBox(GetStarAttLockNumb(star), GetStarAttActivedNumb(star), true);
                curStarPosId = posID;
            }
            else if (star.canActive)
            {
                Constellation.Instance.OpenActiveStarPop(GetActiveStarUIInfo(star), CanActiveStar(star), star.activeHint);
                curStarPosId = posID;
            }
        }
        /// <summary>
        /// Returns two cost slots, but only the first carries the star's item; itemId 0 in the
        /// second slot leaves it empty.
        /// </summary>
        private ConstellationUIInfo.NeedItemInfo[] GetActiveStarUIInfo(StarData star)
        {
            ConstellationUIInfo.NeedItemInfo[] items = new ConstellationUIInfo.NeedItemInfo[2];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new ConstellationUIInfo.NeedItemInfo();
                if (i == 0)
                {
                    items[i].icon = star.needItem.icon;
                    items[i].numb = star.needItem.numb.ToString();
                    items[i].itemId = star.needItem.itemId;
                    items[i].itemType = star.needItem.itemType;
                    items[i].bgName = CommonTools.GetPackageQualityBg(items[i].itemId, items[i].itemType);
                }
                else//策划要更改为只能消耗一种道具激活，如果要改为消耗多种，修改数组长度为道具种类数量
                {
                    items[i].itemId = 0;
                }
            }
            return items;
        }
        private bool CanActiveStar(StarData star)
        {                                 
            return true;
        }
        
        /// <summary>
        /// Applies a successful activation of the current star. The server's first attribute goes
        /// into slot 0 with id 1, the next star becomes activatable, and the orange count, map
        /// unlock and gift display are updated as needed.
        /// </summary>
        public void ActivedStarItem(int type, int value)
        {
            //播放激活音效
            App.game.guiMgr.PlayMenuSound("ConstellationActiveStar");
            //创建数据对象
            starMapDataList[curStarMapType - 1].star[curStarPosId].actived = true;
            activeStarNumb++;
            starMapDataList[curStarMapType - 1].star[curStarPosId].canActive = false;
            // Index 5 is the last star, so it has no successor to enable.
            if (curStarPosId < 5)
            {
                starMapDataList[curStarMapType - 1].star[curStarPosId + 1].canActive = true;
            }
            starMapDataList[curStarMapType - 1].star[curStarPosId].att[0].actived = true;
            starMapDataList[curStarMapType - 1].star[curStarPosId].att[0].locked = false;
            starMapDataList[curStarMapType - 1].star[curStarPosId].att[0].type = type;
            starMapDataList[curStarMapType - 1].star[curStarPosId].att[0].value = value;
            starMapDataList[curStarMapType - 1].star[curStarPosId].att[0].id = 1;
            starMapDataList[curStarMapType - 1].star[curStarPosId].att[0].name = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(type).name);
            // The chained assignment stores the range on the attribute and keeps a local copy for
            // the orange test.
            int maxValue = starMapDataList[curStarMapType - 1].star[curStarPosId].att[0].maxValue = GetStarAttBaseValue(starMapDataList[curStarMapType - 1].star[curStarPosId].starId, type, true);
            int minValue = starMapDataList[curStarMapType - 1].star[curStarPosId].att[0].minValue = GetStarAttBaseValue(starMapDataList[curStarMapType - 1].star[curStarPosId].starId, type, false);
            bool flag = false;
            if (ValueIsOrangeValue(value, maxValue, minValue))
            {
                flag = true;
                starMapDataList[curStarMapType - 1].orangeNumb ++;
            }
            // Activating the sixth star unlocks the next map, unless this is the last map.
            // curStarMapType, used as a 0-based index, is the next map. After the increment,
            // activeStarMapNumb - 1 is that map's tag. Example: on map 2 with 2 unlocked, the
            // count becomes 3, and starMapDataList[2] and tagList[2] unlock.
            if ((curStarPosId == 5) && (curStarMapType < starMapDataList.Count))
            {  
                activeStarMapNumb ++;
                starMapDataList[curStarMapType].actived = true;
                bool lArrowFlag = false;
                // The right arrow appears because the next map has just been unlocked; moveFlag
                // stays off.
                bool rArrowFlag = true;
                bool moveFlag = false;
                if (curStarMapType > 1)
                {
                    lArrowFlag = true;
                }
                Constellation.Instance.SetArrowAndMoveState(lArrowFlag, rArrowFlag, moveFlag);
                Constellation.Instance.tagList[activeStarMapNumb - 1].Lock(false);
            }
            // The gift panel is refreshed only if this activation added an orange attribute.
            if (flag)
            {
                Constellation.Instance.SetGiftInfo(starMapDataList[curStarMapType - 1].orangeNumb, GetOGiftUIInfo(starMapDataList[curStarMapType - 1]));
            }
            Constellation.Instance.UpdateStarAndLine(curStarPosId);//更改UI（更改星星状态，连线）
        }
        /// <summary>
        /// Before a re-roll, checks for any active, unlocked attribute that is already orange. If
        /// one exists, the UI's confirmation arrow is enabled and nothing is sent; otherwise the
        /// request goes straight to UpdateStarAttConfirm.
        /// </summary>
        public void UpdateStarAtt()
        {
            for (int i = 0; i < starMapDataList[curStarMapType - 1].star[curStarPosId].att.Length; i++)
            {
                if (starMapDataList[curStarMapType - 1].star[curStarPosId].att[i].actived//判读是否需要箭头动画
                    && !starMapDataList[curStarMapType - 1].star[curStarPosId].att[i].locked 
                    && ValueIsOrangeValue(starMapDataList[curStarMapType - 1].star[curStarPosId].att[i].value, starMapDataList[curStarMapType - 1].star[curStarPosId].att[i].maxValue, starMapDataList[curStarMapType - 1].star[curStarPosId].att[i].minValue))
                {
                    Constellation.Instance.starInfoPop.SetUpdateTraEnable(true);
                    return;
                }
            }
            UpdateStarAttConfirm();
        }
        /// <summary>
        /// Checks the re-roll cost, then sends the star id and the types of its locked attributes,
        /// which stay unchanged. The last argument is true when paying with diamonds.
        /// </summary>
        public void UpdateStarAttConfirm()
        {
            if (canPay(false, true))
            {
                //发送到服务器，准备更新属性
                List<int> typeList = new List<int>();
                for (int i = 0; i < starMapDataList[curStarMapType - 1].star[curStarPosId].att.Length; i++)
                {
                    if (starMapDataList[curStarMapType - 1].star[curStarPosId].att[i].actived && starMapDataList[curStarMapType - 1].star[curStarPosId].att[i].locked)
                    {
                        typeList.Add(starMapDataList[curStarMapType - 1].star[curStarPosId].att[i].type);
                    }
                }
                MsgConstellation.SendGrowthSoul(starMapDataList[curStarMapType - 1].star[curStarPosId].starId, typeList, !paySoul);
            }
        }
        /// <summary>
        /// Applies new attribute values from the server, either after a re-roll or, with
        /// addAttFlag, after a new attribute is added. Only re-rolls use up a free re-roll. Each
        /// property writes slot position_type - 1, with 1..3 mapping to 0..2, and orangeNumb moves
        /// by one on each orange transition.
        /// </summary>
        public void UpdateStarAttSuccess(List<Property> list, bool addAttFlag = false)//更新属性成功后更新各种数据
        {
            if (freeNumb > 0 && !addAttFlag)
            {
                freeNumb--;
                App.game.localUserData.menuMgr.SetMenuInfoNum("words", freeNumb > 0 ? 1 : 0);
            }
            bool changeFlag = false;
            for (int i = 0; i < list.Count; i++)
            {
                Property att = list[i];
                int oldValue = starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].value;
                int oldMaxValue = starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].maxValue;
                int oldMinValue = starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].minValue;
                bool oldOrangeFlag = false;
                // The oldMaxValue check keeps an empty slot from counting as orange:
                // ValueIsOrangeValue(0, 0, 0) returns true, since 0 >= 0 and 0 <= 0.
                if (ValueIsOrangeValue(oldValue, oldMaxValue, oldMinValue) && (oldMaxValue != 0))
                {
                    oldOrangeFlag = true;
                }
                int addValue = att.value;
                int addMaxValue = GetStarAttBaseValue(starMapDataList[curStarMapType - 1].star[curStarPosId].starId, att.type, true);
                int addMinValue = GetStarAttBaseValue(starMapDataList[curStarMapType - 1].star[curStarPosId].starId, att.type, false);
                bool addOrangeFlag = false;
                if (ValueIsOrangeValue(addValue,addMaxValue ,addMinValue))
                {
                    addOrangeFlag = true;
                }
                if (!starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].actived)
                {
                    starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].actived = true;
                }
                starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].type = att.type;
                starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].value = addValue;
                starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].maxValue = addMaxValue;
                starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].minValue = addMinValue;
                starMapDataList[curStarMapType - 1].star[curStarPosId].att[att.position_type - 1].name = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(att.type).name);
                if (oldOrangeFlag && !addOrangeFlag)
                {
                    changeFlag = true;
                    starMapDataList[curStarMapType - 1].orangeNumb --;
                }
                if (!oldOrangeFlag && addOrangeFlag)
                {
                    changeFlag = true;
                    starMapDataList[curStarMapType - 1].orangeNumb ++;
                }
            }
            // The gift panel is rebuilt only if at least one slot moved into or out of orange.
            if (changeFlag)
            {
                Constellation.Instance.SetGiftInfo(starMapDataList[curStarMapType - 1].orangeNumb, GetOGiftUIInfo(starMapDataList[curStarMapType - 1]));
            }
            // The popup and pay box are refreshed afterwards, because lock and active counts set
            // the doubled price.
            StarData star = starMapDataList[curStarMapType - 1].star[curStarPosId];
            Constellation.Instance.UpdateStarInfoPop(GetStarAttUIInfo(star));
            UpdatePayBox(GetStarAttLockNumb(star) , GetStarAttActivedNumb(star), true);
        }
        /// <summary>
        /// id is the 0-based slot index. Locking or unlocking changes the next re-roll price, so
        /// the pay box is recomputed.
        /// </summary>
        public void SetStarAttLockState(int id,bool flag)
        {
            starMapDataList[curStarMapType - 1].star[curStarPosId].att[id].locked = flag;
            StarData star = starMapDataList[curStarMapType - 1].star[curStarPosId];
            Constellation.Instance.UpdateStarInfoPop(GetStarAttUIInfo(star));
            UpdatePayBox(GetStarAttLockNumb(star), GetStarAttActivedNumb(star), true);
        }
        /// <summary>
        /// Shows the add-attribute confirmation together with its diamond price; the request itself
        /// is sent by AddStarAtt.
        /// </summary>
        public void ActiveStarAtt()
        {
            Constellation.Instance.starInfoPop.SetActiveTraEnable(true, addStarAttPriceCoin);
        }
        /// <summary>
        /// canPay(true, …) checks only diamonds against addStarAttPriceCoin, whatever paySoul is
        /// set to.
        /// </summary>
        public void AddStarAtt()
        {
            if (canPay(true, false))
            {
                MsgConstellation.SendAddSoulProperty(starMapDataList[curStarMapType - 1].star[curStarPosId].starId);
            }
        }
        /// <summary>
        /// Goes through the re-roll update path with addAttFlag set, so the free re-roll count is
        /// not touched, then closes the add prompt.
        /// </summary>
        public void AddStarAttSuccess(List<Property> list)
        {
            UpdateStarAttSuccess(list, true);
            Constellation.Instance.starInfoPop.SetActiveTraEnable(false, 0);
        }
        /// <summary>
        /// Copies the star's three slots into UI records; inactive slots keep their reset values.
        /// </summary>
        private ConstellationUIInfo.StarAtt[] GetStarAttUIInfo(StarData star)
        {
            ConstellationUIInfo.StarAtt[] attList = new ConstellationUIInfo.StarAtt[3];
            for (int i = 0; i < attList.Length; i++)
            {
                attList[i] = new ConstellationUIInfo.StarAtt();
                attList[i].isActive = star.att[i].actived;
                attList[i].islock = star.att[i].locked;
                attList[i].name = star.att[i].name;
                attList[i].curValue = star.att[i].value;
                attList[i].valueMax = star.att[i].maxValue;
                attList[i].valueMin = star.att[i].minValue;
            }
            return attList;
        }
        /// <summary>
        /// Only locked slots that are also active count, matching the types UpdateStarAttConfirm
        /// sends as locked.
        /// </summary>
        private int GetStarAttLockNumb(StarData star)
        {
            int lockNumb = 0;
            for (int i = 0; i < star.att.Length; i++)
            {
                if (star.att[i].actived && star.att[i].locked)
                {
                    lockNumb++;
                }
            }
            return lockNumb;
        }
        private int GetStarAttActivedNumb(StarData star)
        {
            int activedNumb = 0;
            for (int i = 0; i < star.att.Length; i++)
            {
                if (star.att[i].actived)
                {
                    activedNumb++;
                }
            }
            return activedNumb;
        }
        /// <summary>
        /// With doubleFlag, the price doubles for each locked attribute: priceSoul 10 with 2 locks
        /// gives 40. When every active slot is locked (lockNumb &gt;= activedNumb), both prices
        /// stay 0. Without doubleFlag, as in the training panel, the base prices are used.
        /// </summary>
        private void UpdatePayBox(int lockNumb = 0, int activedNumb = 0, bool doubleFlag = false)
        {
            int soulPrice = 0;
            int coinPrice = 0;
            if (doubleFlag)
            {
                if (lockNumb < activedNumb)
                {
                    soulPrice = priceSoul * (int)Mathf.Pow(2f, lockNumb);
                    coinPrice = priceCoin * (int)Mathf.Pow(2f, lockNumb);
                }
            }
            else
            {
                soulPrice = priceSoul;
                coinPrice = priceCoin;
            }
            Constellation.Instance.UpdatePayBox(freeNumb, soulPrice, coinPrice, privilegedLock, "VIP" + privilegedLockLv.ToString(), paySoul);
        }
        //获取橙色属性天赋模块UI Info
        private ConstellationUIInfo.GiftInfo[] GetOGiftUIInfo(StarMapData starMap)
        {
            // canGet is recomputed first, so the returned states match the current orangeNumb.
            UpdateOrangeGiftDataState(starMap);
            ConstellationUIInfo.GiftInfo[] gift = new ConstellationUIInfo.GiftInfo[3];
            for (int i = 0; i < gift.Length; i++)
            {
                gift[i] = new ConstellationUIInfo.GiftInfo();
                gift[i].numb = starMap.oGift[i].numb;
                if (starMap.oGift[i].geted)
                {
                    gift[i].state = ConstellationUIInfo.GiftInfo.State.geted;
                }
                else if (starMap.oGift[i].canGet)
                {
                    gift[i].state = ConstellationUIInfo.GiftInfo.State.canGet;
                }
                else
                {
                    gift[i].state = ConstellationUIInfo.GiftInfo.State.cantGet;
                }
            }
            return gift;
        }
        /// <summary>
        /// Stores the chosen currency; canPay and the request flags read it later.
        /// </summary>
        public void SetPayState(bool bySoul)//设置使用灵魂、钻石支付
        {
            paySoul = bySoul;
            Constellation.Instance.SelectPayState(paySoul);
        }
        /// <summary>
        /// id is the gift's 0-based index in the current map. It is stored so GetOrangeGift and
        /// GetOrangeGiftSuccess act on the same gift.
        /// </summary>
        public void ClickOrangeGiftItem(int id)//点击橙色属性礼包
        {
            OrangeGift oGift = starMapDataList[curStarMapType - 1].oGift[id];
            curOrangeGiftId = id;
            Constellation.Instance.OpenOrangeGiftPop(oGift.gift, oGift.numb, oGift.canGet);
        }
        public void GetOrangeGift()//请求领取橙色属性礼包
        {
            // The request carries the map type, cast to the protocol enum, and the gift's
            // threshold (6, 12 or 18) instead of its index.
            MsgConstellation.SendReceiveStars((words.WordsType)(curStarMapType), starMapDataList[curStarMapType - 1].oGift[curOrangeGiftId].numb);
        }
        /// <summary>
        /// Marks the gift claimed, then rebuilds the gift states; GetOGiftUIInfo leaves geted gifts
        /// shown as claimed.
        /// </summary>
        public void GetOrangeGiftSuccess()//获取成功数据刷新
        {
            starMapDataList[curStarMapType - 1].oGift[curOrangeGiftId].geted = true;
            Constellation.Instance.SetGiftInfo(starMapDataList[curStarMapType - 1].orangeNumb, GetOGiftUIInfo(starMapDataList[curStarMapType - 1]));
            Constellation.Instance.orangeGiftPop.SetEnable(false);
        }
        /// <summary>
        /// Unclaimed gifts become claimable once orangeNumb reaches their threshold. Claimed gifts
        /// keep their current canGet. Example: with orangeNumb 13, the 6 and 12 gifts are claimable
        /// if unclaimed, and the 18 gift is not.
        /// </summary>
        private void UpdateOrangeGiftDataState(StarMapData data)
        {
            for (int i = 0;i < data.oGift.Length; i++)
            {
                if (data.orangeNumb >= data.oGift[i].numb && !data.oGift[i].geted)
                {
                    data.oGift[i].canGet = true;
                }
                else if(data.orangeNumb < data.oGift[i].numb && !data.oGift[i].geted)
                {
                    data.oGift[i].canGet = false;
                }
            }
        }
        /// <summary>
        /// Matches each server entry to a training entry by attribute type and host type, copies
        /// its exp and level, and recomputes the limit. It then opens the training popup on tag 0
        /// and shows the base, undoubled prices.
        /// </summary>
        public void ClickStrenthenButton(words.FindDiligenceResponse dataMsg)//点击修炼按钮
        {
            for (int i = 0; i < dataMsg.list.Count; i++)
            {
                for (int j = 0; j < diligenceList.Count; j++)
                {
                    if (dataMsg.list[i].type == diligenceList[j].type && (int)dataMsg.list[i].belong == diligenceList[j].hostType)
                    {
                        diligenceList[j].exp = dataMsg.list[i].exp;
                        diligenceList[j].level = dataMsg.list[i].level;
                        diligenceList[j].limitLevel = GetDiligenceLimitLevelById(j);
                        break;
                    }
                }
            }
            Constellation.Instance.OpenStrenthenPop(GetDiligenceTagListUIInfo(), 0, GetDiligenceUIInfoByTagId(0));
            diligenceTag = 0;
            UpdatePayBox();
        }
        /// <summary>
        /// Returns the level of the first entry whose required player level is above the player's
        /// current level. If every entry is reachable, it returns the last entry's level. Example:
        /// needLevels 0, 10, 20, 30 for levels 0–3 with a player at level 15 gives 2.
        /// </summary>
        private int GetDiligenceLimitLevelById(int id)//根据控制需求等级确定最大修炼次数
        {
            for (int i = 0; i < diligenceList[id].list.Count; i++)
            {
                if (diligenceList[id].list[i].needLevel > App.game.localUserData.Level)
                {
                    return diligenceList[id].list[i].level;
                }
            }
            return diligenceList[id].list[diligenceList[id].list.Count - 1].level;
        }
        /// <summary>
        /// Builds one tag per training entry, labelled "Lv." plus its current level.
        /// </summary>
        private List<ConstellationUIInfo.StarMapTag> GetDiligenceTagListUIInfo()
        {
            List<ConstellationUIInfo.StarMapTag> tList = new List<ConstellationUIInfo.StarMapTag>();
            for (int i = 0; i < diligenceList.Count; i++)
            {
                ConstellationUIInfo.StarMapTag tag =  new ConstellationUIInfo.StarMapTag();
                tag.icon = diligenceList[i].icon;
                tag.tagId = diligenceList[i].tagId;
                tag.level = "Lv." + diligenceList[i].level;
                tag.name = diligenceList[i].name;
                tList.Add(tag);
            }
            return tList;
        }
        /// <summary>
        /// id is the index into diligenceList. Values for the current level are read from
        /// list[level], so level must be below list.Count. The bar uses float division, so a level
        /// exp of 0 yields infinity or NaN rather than an exception. The next level's text uses
        /// integer division by 10, as in Init.
        /// </summary>
        private ConstellationUIInfo.StarMapAtt GetDiligenceUIInfoByTagId(int id)
        {
            ConstellationUIInfo.StarMapAtt starMapAtt = new ConstellationUIInfo.StarMapAtt();
            Diligence dil = diligenceList[id];
            starMapAtt.name = dil.name;
            starMapAtt.curLv = App.game.multiLangMgr.GetText("level", dil.level.ToString());
            starMapAtt.limitLv = App.game.multiLangMgr.GetText("level", dil.limitLevel.ToString());
            starMapAtt.barLength = (float)dil.exp / (float)dil.list[dil.level].exp;
            starMapAtt.expValue = dil.exp.ToString() + "/" + dil.list[dil.level].exp.ToString();
            starMapAtt.curLvInfo = dil.list[dil.level].valueStr;
            if (dil.level >= dil.maxLevel)
            {
                starMapAtt.isMax = true;
            }
            else
            {
                starMapAtt.isMax = false;
            }
            if (dil.level < dil.maxLevel)
            {
                starMapAtt.haveNextLv = true;
                starMapAtt.objLvInfo = (dil.list[dil.level + 1].value / 10).ToString() + "%";
            }
            else
            {
                starMapAtt.haveNextLv = false;
            }
            starMapAtt.levelExplain = dil.list[dil.level].text;
            if (dil.level >= dil.limitLevel)
            {
                starMapAtt.isLimit = true;
            }
            else
            {
                starMapAtt.isLimit = false;
            }
            return starMapAtt;
        }
        /// <summary>
        /// Refreshes the panel for the chosen tag and remembers it; Consolidate and
        /// ConsolidateSuccess act on diligenceTag.
        /// </summary>
        public void SelectDiligenceTag(int tag)
        {
            Constellation.Instance.starMapInfoPop.SelectTag(tag, GetDiligenceUIInfoByTagId(tag));
            diligenceTag = tag;
        }
        /// <summary>
        /// times multiplies the cost in canPay. iStarAtt is false here, so free re-rolls and lock
        /// doubling do not apply.
        /// </summary>
        public void Consolidate(int times)
        {
            if (canPay(false, false, times))
            {
                MsgConstellation.SendDiligence(diligenceList[diligenceTag].type, diligenceList[diligenceTag].hostType, times, !paySoul);
            }
                
        }
        /// <summary>
        /// Updates the entry that matches the reply's type and host, recomputes its limit, and
        /// redraws the panel for the selected tag. Only when the level went up is the tag label
        /// updated as well.
        /// </summary>
        public void ConsolidateSuccess(words.DiligenceResponse dataMsg)
        {
            for (int i = 0; i < diligenceList.Count; i++)
            {
                if ((diligenceList[i].type == dataMsg.type) && (diligenceList[i].hostType == (int)dataMsg.belong))
                {
                    diligenceList[i].exp = dataMsg.info.exp;
                    int oldLevel = diligenceList[i].level;
                    diligenceList[i].level = dataMsg.info.level;
                    diligenceList[i].limitLevel = GetDiligenceLimitLevelById(i);
                    Constellation.Instance.starMapInfoPop.SelectTag(diligenceTag, GetDiligenceUIInfoByTagId(diligenceTag));
                    if (oldLevel < diligenceList[i].level)
                    {
                        ConstellationUIInfo.StarMapTag tag = new ConstellationUIInfo.StarMapTag();
                        tag.icon = diligenceList[i].icon;
                        tag.level = "Lv." + diligenceList[i].level.ToString();
                        tag.name = diligenceList[i].name;
                        tag.tagId = diligenceList[i].tagId;
                        Constellation.Instance.starMapInfoPop.UpdateTagInfo(tag);
                    }
                }
            }
        }
        /// <summary>
        /// True when value lies in the top quarter of the range from minValue to maxValue, using
        /// float math. Example: min 100 and max 200 give a threshold of 175, so 180 is true, 170 is
        /// false, and 210 is false because it exceeds max.
        /// </summary>
        private bool ValueIsOrangeValue(int value, int maxValue, int minValue = 0)
        {
            int averageValue = maxValue - minValue;
            if (value >= (averageValue * 0.75f + minValue) && value <= maxValue)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// addStarAtt checks diamonds against addStarAttPriceCoin. Otherwise, a re-roll (iStarAtt)
        /// passes at once while free re-rolls remain, or else costs 2^locked times the base. The
        /// chosen currency must cover price × ratio × time. Example: priceSoul 10, one lock, time 1
        /// needs 20 soul. A shortfall shows a text tip and returns false.
        /// </summary>
        private bool canPay(bool addStarAtt, bool iStarAtt, int time = 1)
        {
            if (addStarAtt)
            {
                if (App.game.localUserData.Diaminds_Blue >= addStarAttPriceCoin)
                {
                    return true;
                }
                else
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700259));
                }
            }
            else
            {
                int timeRatio = 1;
                if (iStarAtt)
                {
                    if (freeNumb > 0)
                    {
                        return true;
                    }
                    StarData star = starMapDataList[curStarMapType - 1].star[curStarPosId];
                    timeRatio = (int)Mathf.Pow(2f, GetStarAttLockNumb(star));
                }
                if (paySoul)
                {
                    if (App.game.localUserData.WordsSoul >= priceSoul * timeRatio * time)
                    {
                        return true;
                    }
                    else
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700261));
                    }
                }
                else
                {
                    if (App.game.localUserData.Diaminds_Blue >= priceCoin * timeRatio * time)
                    {
                        return true;
                    }
                    else
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700259));
                    }
                }
            }
            return false;
        }
    }
}
