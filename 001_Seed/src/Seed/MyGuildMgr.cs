/*
 * Caches the player's guild state and turns server responses and config table rows into UI data
 * for the hall, building, skill, shop, member, application, activity and ranking panels. Server
 * responses arrive through the Show* and Set* methods, which refresh cached fields and push view
 * models to the MyGuild* panel singletons. Actions from those panels either send a request through
 * MsgMyGuild or MsgGuildBattle, or change the cache directly. Confirmation handlers such as
 * BuildLevelupSuccess, SkillStudySuccess and ChangeMemeberPositionOver depend on state saved by
 * the earlier request step. ShowHall must run first, because it loads myPositionInfo and most
 * later methods read that field without a null check.
 */
using System;
using System.Collections.Generic;
using guild;
using group;
using UnityEngine;

namespace Seed
{
	public class MyGuildMgr
	{
		//==================CommonData=================
		public int selectTagId;

        /// <summary>
        /// Local player's position number. The code treats 1 as the master, and a smaller number
        /// outranks a larger one in every permission comparison.
        /// </summary>
        private int myPosition;
        /// <summary>
        /// Guild level. It is set by ShowHall and ShowMember and raised when building 1 levels up.
        /// It keys the position table lookups and the required-level checks.
        /// </summary>
        private int myGuildLevel;
        /// <summary>
        /// Current guild funds. SetContribute keeps it between 0 and guildMoneyMax.
        /// </summary>
        private int guildMoney;
        private int guildMoneyMax;
        private int myContribution;
        /// <summary>
        /// Lifetime contribution total. SetContribute only ever adds to it, so spending never
        /// lowers it.
        /// </summary>
        private int myContributions;
        /// <summary>
        /// Permission row for myPosition. Its right1 to right4 flags gate upgrades, removals,
        /// position changes and edits.
        /// </summary>
        private s_sociaty_right_info.s_sociaty_right_info_data myPositionInfo;
        /// <summary>
        /// Index into memberList that SelectMember chose. The remove, chat, friend and
        /// position-change actions all act on this entry.
        /// </summary>
        private int selectMemberIndex;
        /// <summary>
        /// Index into applyList chosen by EditApply. RemoveApply consumes it later.
        /// </summary>
        private int selectApplyIndex;
        /// <summary>
        /// Position that a member will be moved to. It starts at the member's current position and
        /// ChangeMemberPosition steps it up or down.
        /// </summary>
        private int changePosition;
        public int contributionTime;
        public int contributionTimeMax;
        /// <summary>
        /// Current level of the skill building. It caps which skills can be studied and how far
        /// they can go.
        /// </summary>
        private int skillBuildLevel;
        /// <summary>
        /// Skill index saved by SkillStudyByIndex so that SkillStudySuccess knows which entry to
        /// advance.
        /// </summary>
        private int SkillStudyIndex;
        /// <summary>
        /// Current level of the shop building. ShowShop uses it to pick the market table row.
        /// </summary>
        private int shopBuildLevel;
        private int shopPageId;
        /// <summary>
        /// Item id saved by MyGuildShopBuy so that ShopBuySucces can find its price.
        /// </summary>
        private int shopBuyItemId;
        private int memberMax;
        /// <summary>
        /// Member count shown in the "now/max" label. RemoveMember decrements it locally.
        /// </summary>
        private int memberNow;
        public bool initedGuildRankByMoney = false;
        public bool initedGuildRankByWar = false;
        public bool initedGuildRankBase = false;
        public bool initedGuildRankByPunchUp = false;
        /// <summary>
        /// Number of guild rows added to the base ranking list so far, summed over every
        /// ShowGuildRankBase call.
        /// </summary>
        public int guildRankNumb;
        /// <summary>
        /// Set once a base ranking response comes back with no groups, which marks the list as
        /// complete.
        /// </summary>
        public bool guildRankGetAllData;

        //==================MyGuildHall=================
        public string manifestoStr = string.Empty;
        /// <summary>
        /// Filtered announcement text waiting for server confirmation. ChangeGuildTextOver copies
        /// it into the input field and then clears it.
        /// </summary>
        public string announcementStr = string.Empty;

        //==================MyGuildBuild=================
        private List<Skill> myGuildSkillList = new List<Skill>();
        /// <summary>
        /// Shop goods split into pages of six, rebuilt each time ShowShop runs.
        /// </summary>
        private List<ShopItemPage> myGuildShopList = new List<ShopItemPage>();
        /// <summary>
        /// Upgrade cost recorded by the last BuildUpNeedRes call. BuildLevelupSuccess deducts this
        /// amount, so the upgrade dialog must have been built for the same building.
        /// </summary>
        private int buildUpNeedRes;
        /// <summary>
        /// Building id and level pairs from the last ShowBuild response, updated in place by
        /// BuildLevelupSuccess.
        /// </summary>
        public List<Build> buildList = new List<Build>();

        //==================MyGuildActivity=================
        private bool initActive = false;
        /// <summary>
        /// Guild activities from the last list response. Each eventValue is read per activity to
        /// choose the label and action.
        /// </summary>
        private List<Active> activeList = new List<Active>();
        /// <summary>
        /// Index of the selected activity. -1 means nothing is selected yet, and ClickActiveEnter
        /// ignores clicks while it stays -1.
        /// </summary>
        private int selectedActiveIndex = -1;

        //==================MyGuildManage=================
        private bool moveGuildMaster = false;
        /// <summary>
        /// Seconds of a pending dissolution. -1 means none is pending, and the dissolve button is
        /// enabled only in that case.
        /// </summary>
        public int dissoluteTime = -1;

        /// <summary>
        /// Members in server order. selectMemberIndex indexes into this list.
        /// </summary>
        private List<Member> memberList = new List<Member>();
        /// <summary>
        /// Applicants in server order. selectApplyIndex indexes into this list.
        /// </summary>
        private List<Member> applyList = new List<Member>();
        /// <summary>
        /// Selectable registration fees parsed from config the first time the fee frame opens. It
        /// stays null until then.
        /// </summary>
        private int[] punchUpFee;
        /// <summary>
        /// Chosen slot in punchUpFee. ChangePunchUpFee keeps it within the array bounds.
        /// </summary>
        private int punchUpFeeIndex = 0;


        /// <summary>
        /// Cached member or applicant. Applicants leave position at its default of 0.
        /// </summary>
        public class Member
        {
            public int roleId;
            public string name = string.Empty;
            public int level;
            public int career;
            public int position;
        }

        public class Build
        {
            public int id;
            public int level;
        }

        /// <summary>
        /// Guild passive skill entry. id is the base skill id, skillId is the passive table row for
        /// the current level, levelLock is the skill-building level that unlocks it, and levelMax
        /// is the number of consecutive passive rows found for it.
        /// </summary>
        public class Skill
        {
            public int id;
            public int skillId;
            public int level;
            public int levelLock;
            public int levelMax;
        }

        /// <summary>
        /// Guild activity. eventValue comes from the server's value1, and for the guild_pvp
        /// activity 0 and 1 choose between registering and entering.
        /// </summary>
        public class Active
        {
            public int id;
            public int eventValue;
        }

        /// <summary>
        /// One page of shop goods. ShowShop puts at most six items on a page.
        /// </summary>
        public class ShopItemPage
        {
            public List<ShopItem> list = new List<ShopItem>();
        }

        /// <summary>
        /// Shop good with its price, given as a type pair and an amount. ShopBuySucces only deducts
        /// contribution when the pair is 17 and 18.
        /// </summary>
        public class ShopItem
        {
            public int itemId;
            public int resBigType;
            public int resSamllType;
            public int resValue;
        }

        private static MyGuildMgr instance = null;
        /// <summary>
        /// Lazily created singleton. It is built on first access and rebuilt after
        /// DestoryMyGuildMgr clears it.
        /// </summary>
        public static MyGuildMgr Instance{
            get{
                if (instance == null) {
                    instance = new MyGuildMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Drops the singleton so that the next Instance access starts with empty caches and
        /// default values.
        /// </summary>
        public static void DestoryMyGuildMgr()
        {
            instance = null;
        }

        public int MyPosition
        {
            get{
                return this.myPosition;
            }
        }

        public int MyGuildLevel
        {
            get{
                return this.myGuildLevel;
            }
        }

        public int GuildMoney
        {
            get{
                return this.guildMoney;
            }
        }

        public int MyContribution
        {
            get{
                return this.myContribution;
            }
        }

        public int MyContributions
        {
            get{
                return this.myContributions;
            }
        }

        /// <summary>
        /// True only when a position row has been loaded and its right4 flag is positive. Before
        /// ShowHall runs it is false.
        /// </summary>
        public bool canEdit
        {
            get{
                if (this.myPositionInfo != null && this.myPositionInfo.right4 > 0) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Fills the hall view and refreshes the cached level, money, contribution, position and
        /// permission row from the enter-group response. Other methods dereference myPositionInfo,
        /// which is loaded here.
        /// </summary>
        public void ShowHall(EnterGroupResponse dataMsg)
        {
            MyGuildUIInfo.Hall hallInfo = new MyGuildUIInfo.Hall();
            hallInfo.guildId = dataMsg.group_id.ToString();
            hallInfo.guildName = dataMsg.name;
            hallInfo.guildLevel = dataMsg.level.ToString();
            this.myGuildLevel = (int)dataMsg.level;
            hallInfo.guildNumb = dataMsg.member_number.ToString() + "/" + dataMsg.member_max.ToString();
            hallInfo.guildMoney = dataMsg.money.ToString() + "/" + dataMsg.contribute_max.ToString();
            hallInfo.guildproperty = dataMsg.assets.ToString();
            this.guildMoney = (int)dataMsg.money;
            this.guildMoneyMax = (int)dataMsg.contribute_max;
            hallInfo.guildMaintenance = dataMsg.builds_cost.ToString();
            hallInfo.guildBossName = dataMsg.master_name;
            hallInfo.myContribution = dataMsg.contribute.ToString();
            this.myContribution = (int)dataMsg.contribute;
            hallInfo.myContributions = dataMsg.history_contribute.ToString();
            this.myContributions = (int)dataMsg.history_contribute;
            this.myPosition = (int)dataMsg.position;
            // The permission row is looked up by position number, so every later right check
            // follows the position from this response.
            this.myPositionInfo = s_sociaty_right_info.GetDataById(this.myPosition);
            hallInfo.myPosition = App.game.multiLangMgr.GetText(this.myPositionInfo.title1_id);

            hallInfo.myPower = App.game.multiLangMgr.GetText(this.myPositionInfo.describe);
            hallInfo.guildManifesto = dataMsg.declaration;
            hallInfo.guildAnnouncement = dataMsg.notice;
            
            // Editing the hall texts depends on right3, while the canEdit property and the
            // applicant list use right4.
            if (myPositionInfo.right3 > 0) {
                hallInfo.canEdit = true;
            } else {
                hallInfo.canEdit = false;
            }

            MyGuild.Instance.SetTag(TagType.Hall);
            MyGuildHall.Instance.Init(hallInfo);
            this.contributionTime = (int)dataMsg.contribute_number;
            this.contributionTimeMax = dataMsg.contribute_max_number;
            this.dissoluteTime = (int)dataMsg.dissolute_time;
            // A zero change keeps the values but re-applies the clamps and writes the money and
            // contribution labels on the hall, skill and shop frames.
            this.SetContribute(0, 0);
        }

        //========================================GUILD-MGR========================================

        public void ShowBuild(FindBuildsResponse dataMsg)
        {
            // Rebuilds buildList and the building cards from the response. It also records the
            // skill and shop building levels that later skill and shop calls depend on.
            buildList.Clear();
            var buildInfos = new List<MyGuildUIInfo.BuildInfo>();
            for (var i = 0; i < dataMsg.builds.Count; i++)
            {
                var buildInfo = new MyGuildUIInfo.BuildInfo();
                var data = s_sociaty_building_info.GetDataById((int)dataMsg.builds[i].type);

                buildInfo.buildId = (int)dataMsg.builds[i].type;

                if (dataMsg.builds[i].type == BuildType.FIST)
                {
                    skillBuildLevel = dataMsg.builds[i].level;
                }
                else if (dataMsg.builds[i].type == BuildType.SHOP)
                {
                    shopBuildLevel = dataMsg.builds[i].level;
                }

                buildInfo.level = dataMsg.builds[i].level;
                buildInfo.name = App.game.multiLangMgr.GetText(data.name);
                buildInfo.icon = data.image;
                buildInfo.description = App.game.multiLangMgr.GetText(data.details);
                // Only buildings whose table row has a positive buttom value offer an enter
                // button.
                if (data.buttom > 0) {
                    buildInfo.canEnter = true;
                } else {
                    buildInfo.canEnter = false;
                }
                buildInfos.Add(buildInfo);

                var build = new Build();
                build.id = (int)dataMsg.builds[i].type;
                build.level = dataMsg.builds[i].level;
                this.buildList.Add(build);
            }

            MyGuild.Instance.SetTag(TagType.Build);
            MyGuildBuild.Instance.SetInfo(buildInfos);
        }

        /// <summary>
        /// Builds the upgrade dialog for building id. It needs right1 of at least 1, and otherwise
        /// shows a tip. The building's level comes from buildList and defaults to 0 when the id is
        /// not listed.
        /// </summary>
        public void ShowBuildUp(int id)
        {
            if (myPositionInfo.right1 >= 1) {
                string buildName = App.game.multiLangMgr.GetText(s_sociaty_building_info.GetDataById(id).name);
                int buildLevel = 0;
                for (int i=0; i < buildList.Count; i++) {
                    if (id == buildList[i].id) {
                        buildLevel = buildList[i].level;
                        break;
                    }
                }

                // Each id reads its own level table. Once the level reaches that table's row count
                // the building is treated as maxed and the dialog is not shown.
                if (id == 1) {
                    if (buildLevel >= s_sociaty_juyitang_info.GetDataCount()) {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400323));
                        return;
                    }

                    var data = s_sociaty_juyitang_info.GetDataById(buildLevel);
                    string desc = App.game.multiLangMgr.GetText(7400324, (buildLevel + 1).ToString());
                    // Besides formatting the cost, this call stores it in buildUpNeedRes for
                    // BuildLevelupSuccess.
                    string res = BuildUpNeedRes(data.upgrade_cost);
                    string lv = string.Empty;

                    MyGuildBuild.Instance.levelupInfo.SetInfo(buildName, desc, res, lv, id);
                }
                else if (id == 2) {
                    if (buildLevel >= s_sociaty_homebuilding_info.GetDataCount()) {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400323));
                        return;
                    }

                    var data = s_sociaty_homebuilding_info.GetDataById(buildLevel);
                    // The description shows the next level's member cap, read from the row at
                    // buildLevel + 1.
                    string desc = App.game.multiLangMgr.GetText(7400325, s_sociaty_homebuilding_info.GetDataById(buildLevel + 1).number_max.ToString());
                    string res = BuildUpNeedRes(data.upgrade_cost);
                    string lv = buildUpNeedLevel(s_sociaty_homebuilding_info.GetDataById(buildLevel + 1).limit_level);

                    MyGuildBuild.Instance.levelupInfo.SetInfo(buildName, desc, res, lv, id);
                }
                else if (id == 3) {
                    if (buildLevel >= s_sociaty_jingwutang_info.GetDataCount()) {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400323));
                        return;
                    }


                    var data = s_sociaty_jingwutang_info.GetDataById(buildLevel);
                    var nextData = s_sociaty_jingwutang_info.GetDataById(buildLevel + 1);

                    var skillInfos = new List<MyGuildUIInfo.RewardInfo>();
                    // skillopen is a comma-separated list of base skill ids unlocked at the next
                    // level. Each id is shown as its level-1 passive row.
                    for (int i = 0; i < nextData.skillopen.Split(',').Length; i++) {
                        var skillInfo = new MyGuildUIInfo.RewardInfo();
                        skillInfo.itemId = GetSkillPassivityIdBySkillIdAndLevel(int.Parse(nextData.skillopen.Split(',')[i]), 1);
                        var passiveData = s_skill_passivity_info.GetDataById(skillInfo.itemId);
                        skillInfo.itemName = App.game.multiLangMgr.GetText(passiveData.skillname);
                        skillInfo.itemIcon = passiveData.skillIcon;
                        skillInfo.type = 2;
                        skillInfos.Add(skillInfo);
                    }

                    string res = BuildUpNeedRes(data.upgrade_cost);
                    string lv = buildUpNeedLevel(s_sociaty_jingwutang_info.GetDataById(buildLevel + 1).limit_level);

                    MyGuildBuild.Instance.levelupInfo.SetInfo(buildName, skillInfos, res, lv, id);
                }
                else if (id == 4) {
                    if (buildLevel >= s_sociaty_market_info.GetDataCount()) {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400323));
                        return;
                    }

                    var data = s_sociaty_market_info.GetDataById(buildLevel);
                    var nextData = s_sociaty_market_info.GetDataById(buildLevel + 1);

                    var itemInfos = new List<MyGuildUIInfo.RewardInfo>();
                    // opengoods lists the item ids the next market level adds, and each is shown
                    // as an item reward.
                    for (int i = 0; i < nextData.opengoods.Split(',').Length; i++) {
                        var itemInfo = new MyGuildUIInfo.RewardInfo();
                        itemInfo.itemId = int.Parse(nextData.opengoods.Split(',')[i]);
                        var itemData = s_item_info.GetDataById(itemInfo.itemId);
                        itemInfo.itemName = App.game.multiLangMgr.GetText(itemData.name);
                        itemInfo.itemIcon = itemData.icon;
                        itemInfo.qualityBg = CommonTools.GetItemQualityBg(itemData.quality);
                        itemInfo.type = 1;
                        itemInfos.Add(itemInfo);
                    }

                    string res = BuildUpNeedRes(data.upgrade_cost);
                    string lv = buildUpNeedLevel(s_sociaty_market_info.GetDataById(buildLevel + 1).limit_level);

                    MyGuildBuild.Instance.levelupInfo.SetInfo(buildName, itemInfos, res, lv, id);
                }
                else if (id == 5) {
                    if (buildLevel >= s_sociaty_treasury_info.GetDataCount()) {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400323));
                        return;
                    }

                    var data = s_sociaty_treasury_info.GetDataById(buildLevel);

                    // The description shows the next level's money cap.
                    string desc = App.game.multiLangMgr.GetText(7400326, s_sociaty_treasury_info.GetDataById(buildLevel + 1).money_max.ToString());
                    var resInfo = BuildUpNeedRes(data.upgrade_cost);
                    string lv = buildUpNeedLevel(s_sociaty_treasury_info.GetDataById(buildLevel + 1).limit_level);

                    MyGuildBuild.Instance.levelupInfo.SetInfo(buildName, desc, resInfo, lv, id);
                }
            } else {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400327));
            }
        }

        /// <summary>
        /// Formats current funds over the cost and remembers the cost for the success handler.
        /// Funds at or above the cost get the first colour tag, otherwise the second. For example,
        /// funds 800 and cost 500 give the first tag, "800[-]/500".
        /// </summary>
        private string BuildUpNeedRes(int need)
        {
            buildUpNeedRes = need;

            if (need <= guildMoney) {
                return "[4eff00]" + guildMoney.ToString() + "[-]/" + need.ToString();
            } else {
                return "[ff0018]" + guildMoney.ToString() + "[-]/" + need.ToString();
            }
        }

        /// <summary>
        /// Wraps the required guild level in the first colour tag when the current guild level
        /// meets it, otherwise in the second, inside localized text 7400422.
        /// </summary>
        private string buildUpNeedLevel(int need)
        {
            if (need <= myGuildLevel) {
                return App.game.multiLangMgr.GetText(7400422, "[4eff00]" + need.ToString() + "[-]");
            } else {
                return App.game.multiLangMgr.GetText(7400422, "[ff0018]" + need.ToString() + "[-]");
            }
        }

        /// <summary>
        /// Composes a passive row id as 100000000 + id*1000 + level, with level 0 treated as 1. For
        /// example, id 12 at level 3 gives 100012003. Level has to stay under 1000 to avoid running
        /// into the next skill's ids.
        /// </summary>
        private int GetSkillPassivityIdBySkillIdAndLevel(int id, int level = 1)
        {
            if (level == 0) {
                level = 1;
            }
            return 100000000 + id * 1000 + level;
        }

        /// <summary>
        /// Applies a confirmed upgrade. It raises the cached level and syncs the derived levels:
        /// building 1 sets the guild level, 4 the shop level and 3 the skill level. It then deducts
        /// the cost saved by the last BuildUpNeedRes call.
        /// </summary>
        public void BuildLevelupSuccess(int buildId)
        {
            int i = 0;
            string buildName = string.Empty;
            string buildLevel = string.Empty;
            for (i = 0; i < buildList.Count; i++) {
                if (buildId == buildList[i].id) {
                    buildList[i].level++;

                    if (buildId == 1) {
                        this.myGuildLevel = buildList[i].level;
                        buildLevel = buildList[i].level.ToString();
                        buildName = App.game.multiLangMgr.GetText(s_sociaty_building_info.GetDataById(1).name);
                    }
                    else if (buildId == 4) {
                        shopBuildLevel = buildList[i].level;
                        buildLevel = buildList[i].level.ToString();
                        buildName = App.game.multiLangMgr.GetText(s_sociaty_building_info.GetDataById(4).name);
                    }
                    else if (buildId == 3) {
                        skillBuildLevel = buildList[i].level;
                        buildLevel = buildList[i].level.ToString();
                        buildName = App.game.multiLangMgr.GetText(s_sociaty_building_info.GetDataById(3).name);
                    }
                    else if (buildId == 2) {
                        buildLevel = buildList[i].level.ToString();
                        buildName = App.game.multiLangMgr.GetText(s_sociaty_building_info.GetDataById(2).name);
                    }
                    else if (buildId == 5) {
                        buildLevel = buildList[i].level.ToString();
                        buildName = App.game.multiLangMgr.GetText(s_sociaty_building_info.GetDataById(5).name);
                    }
                    break;
                }
            }

            // The deduction runs even when buildId was not found in buildList, and SetContribute
            // clamps the funds at 0.
            SetContribute(0, -buildUpNeedRes);
            // After a break, i is the matched index. If the loop ran to the end, i equals Count
            // and the panel is left unchanged.
            if (i < buildList.Count) {
                MyGuildBuild.Instance.UpdateBuildLevelByIndex(i, buildList[i].level);
            }
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("groupbuildinglevelup", buildName, buildLevel));
        }

        /// <summary>
        /// Builds the full skill catalog once from the skill-building table, then overlays the
        /// levels from the server and pushes every entry to the skill panel.
        /// </summary>
        public void ShowSkill(FindGroupSkillResponse dataMsg)
        {
            if (this.myGuildSkillList.Count == 0) {
                // Table rows are read from 1 up to the row count, and the row number becomes
                // levelLock for every skill that row opens.
                for (int i = 1; i <= s_sociaty_jingwutang_info.GetDataCount(); i++) {
                    var skillopen = s_sociaty_jingwutang_info.GetDataById(i).skillopen;
                    for (int j = 0; j < skillopen.Split(',').Length; j++) {
                        var skillstudy = new Skill();
                        skillstudy.id = int.Parse(skillopen.Split(',')[j]);
                        skillstudy.skillId = GetSkillPassivityIdBySkillIdAndLevel(skillstudy.id);
                        skillstudy.level = 0;
                        skillstudy.levelLock = i;

                        int maxLevel = 0;
                        var skillData = skillstudy.skillId;
                        // Counts levels by walking consecutive passive ids from level 1 while the
                        // rows still belong to this skill. For example, if rows 100012001 to
                        // 100012005 have skillID 12 and 100012006 does not, levelMax is 5.
                        while (true) {
                            var passiveData = s_skill_passivity_info.GetDataById(skillData);
                            if (passiveData != null) {
                                if (passiveData.skillID == skillstudy.id) {
                                    maxLevel++;
                                    skillData++;
                                } else {
                                    break;
                                }
                            } else {
                                break;
                            }
                        }
                        skillstudy.levelMax = maxLevel;

                        myGuildSkillList.Add(skillstudy);
                    }
                }
            }

            // Skills the server does not list keep level 0, which still points skillId at the
            // level-1 row.
            for (int i = 0; i < dataMsg.skills.Count; i++) {
                for (int j = 0; j < myGuildSkillList.Count; j++) {
                    if (dataMsg.skills[i].id == myGuildSkillList[j].id) {
                        myGuildSkillList[j].level = dataMsg.skills[i].level;
                        myGuildSkillList[j].skillId = GetSkillPassivityIdBySkillIdAndLevel(myGuildSkillList[j].id, myGuildSkillList[j].level);
                        break;
                    }
                }
            }

            var skillInfos = new List<MyGuildUIInfo.Skill>();
            for (int i = 0; i < myGuildSkillList.Count; i++) {
                skillInfos.Add(GetSkillUIInfoByIndex(i));
            }
            MyGuildBuild.Instance.ShowSkill(skillInfos);
        }

        /// <summary>
        /// Builds one skill card. It shows the current and next attribute text, the price of the
        /// next level, and whether the skill can be studied at the current skill-building level.
        /// </summary>
        private MyGuildUIInfo.Skill GetSkillUIInfoByIndex(int index)
        {
            var info = new MyGuildUIInfo.Skill();
            var data = s_skill_passivity_info.GetDataById(myGuildSkillList[index].skillId);
            s_skill_passivity_info.s_skill_passivity_info_data nextData;
            int num;

            info.index = index;
            info.skillName = App.game.multiLangMgr.GetText(data.skillname);
            info.iconName = data.skillIcon;
            info.level = myGuildSkillList[index].level;
            // At level 0 skillId already points at the level-1 row, so that row is the next level.
            // At any other level the next row is skillId + 1.
            if (info.level == 0) {
                info.curAtt = string.Empty;
                num = myGuildSkillList[index].skillId;
            } else {
                // The shown attribute is the first entry of propertiesId, named through the common
                // properties table, followed by the first propertiesUpId value.
                info.curAtt = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(data.propertiesId.Split(',') [0])).name)+"[4eff00]+" + data.propertiesUpId.Split(',') [0] + "[-]";
                num = myGuildSkillList[index].skillId + 1;
            }

            if (myGuildSkillList[index].level == myGuildSkillList[index].levelMax) {
                info.levelMax = true;
                info.nextAtt = string.Empty;
            } else {
                nextData = s_skill_passivity_info.GetDataById(num);
                info.levelMax = false;
                info.nextAtt = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(nextData.propertiesId.Split(',') [0])).name)+"[4eff00]+" + nextData.propertiesUpId.Split(',') [0] + "[-]";
                info.price = nextData.costNum;
            }

            // First gate: the building must reach levelLock. Second gate: the skill's level must
            // be below the current building row's skillmax. For example, with the building at 2,
            // levelLock 1 and skillmax 3, a level-3 skill is capped and the warning names level 3.
            if (skillBuildLevel < myGuildSkillList[index].levelLock) {
                info.canStudy = false;
                info.warning = App.game.multiLangMgr.GetText(7400328, myGuildSkillList[index].levelLock.ToString());
            } else {
                if (myGuildSkillList[index].level < s_sociaty_jingwutang_info.GetDataById(skillBuildLevel).skillmax) {
                    info.canStudy = true;
                } else {
                    info.canStudy = false;
                    // At the skill's own maximum the warning is blank, because upgrading the
                    // building would not help.
                    if (myGuildSkillList[index].level == myGuildSkillList[index].levelMax) {
                        info.warning = string.Empty;
                    } else {
                        info.warning = App.game.multiLangMgr.GetText(7400329, (skillBuildLevel + 1).ToString());
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Remembers the index before sending the upgrade request, so that the success handler
        /// advances the same entry.
        /// </summary>
        public void SkillStudyByIndex(int index)
        {
            SkillStudyIndex = index;
            MsgMyGuild.SendGroupSkillUpgrade(myGuildSkillList[index].id);
        }

        /// <summary>
        /// Advances the skill saved by SkillStudyByIndex, refreshes its card and shows a tip. It
        /// then reads the cost from the new level's row and deducts contribution only when the cost
        /// pair is 17 and 18.
        /// </summary>
        public void SkillStudySuccess()
        {
            myGuildSkillList[SkillStudyIndex].level++;
            myGuildSkillList[SkillStudyIndex].skillId = GetSkillPassivityIdBySkillIdAndLevel(myGuildSkillList[SkillStudyIndex].id, myGuildSkillList[SkillStudyIndex].level);

            MyGuildBuild.Instance.skillFrame.UpdateInfoByIndex(GetSkillUIInfoByIndex(SkillStudyIndex),
                SkillStudyIndex);

            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400330, myGuildSkillList[SkillStudyIndex].level.ToString()));

            var data = s_skill_passivity_info.GetDataById(myGuildSkillList[SkillStudyIndex].skillId);
            if (data.costType == 17 && data.costId == 18) {
                SetContribute(-data.costNum, 0);
            }
        }

        /// <summary>
        /// Shows a skill tooltip. When isIndex is true, index points into the skill list and the
        /// current passive row is used. When it is false, index is itself a passive row id.
        /// </summary>
        public void SkillTooltips(int index, bool isIndex = true)
        {
            int id = 0;
            if (isIndex) {
                id = myGuildSkillList[index].skillId;
            } else {
                id = index;
            }
            var data = s_skill_passivity_info.GetDataById(id);
            string name = App.game.multiLangMgr.GetText(data.skillname);
            string type = string.Empty;
            // A skilltype other than 1 or 2 leaves the type text empty.
            if (data.skilltype == 1) {
                type = App.game.multiLangMgr.GetText(7400332);
            } else if (data.skilltype == 2) {
                type = App.game.multiLangMgr.GetText(7400331);
            }
            string level = data.skilllevel.ToString();
            string desc = App.game.multiLangMgr.GetText(data.skillDescribe);

            ToolTipsMgr.Instance.CreateSkillTips(name, type, level, 0, desc, string.Empty, string.Empty);
        }

        /// <summary>
        /// Rebuilds memberList and the member view from the response. It also refreshes the guild
        /// level and member counts, and selects the member tab.
        /// </summary>
        public void ShowMember(FindMemberResponse dataMsg)
        {
            this.myGuildLevel = (int)dataMsg.level;
            string levelStr = App.game.multiLangMgr.GetText(7400366, dataMsg.level.ToString());
            string numb = App.game.multiLangMgr.GetText(7400367, dataMsg.member_number.ToString() + "/" + dataMsg.member_max.ToString());
            this.memberNow = (int)dataMsg.member_number;
            this.memberMax = (int)dataMsg.member_max;

            bool status = true;
            // The status flag passed to the view is true only for position 1 or lower.
            if (this.myPosition > 1) {
                status = false;
            }

            var players = new List<MyGuildUIInfo.Player>();
            this.memberList.Clear();
            for (int i = 0; i < dataMsg.members.Count; i++) {
                var player = new MyGuildUIInfo.Player();
                player.roleId = (int)dataMsg.members[i].role_id;
                player.name = dataMsg.members[i].role_name;
                player.level = dataMsg.members[i].level;
                player.careerId = dataMsg.members[i].career;

                // The career name comes from the promotion row for stage level/10 + 1, with a
                // fallback to level/10. For example, level 37 tries stage 4 and then stage 3. If
                // neither row exists, career stays unset.
                int levelNew = player.level / 10 + 1;
                var promotionList = new List<s_promotion_info.s_promotion_info_data>();
                promotionList = s_promotion_info.GetDataByQuery(new string[2] { "career", "stage" }, new string[2] { "==", "==" }, new string[2] { player.careerId.ToString(), levelNew.ToString() });
                if (promotionList.Count > 0)
                {
                    player.career = App.game.multiLangMgr.GetText(promotionList[0].careerName);
                }
                else
                {
                    levelNew = player.level / 10;
                    var promotionList1 = s_promotion_info.GetDataByQuery(new string[2] { "career", "stage" }, new string[2] { "==", "==" }, new string[2] { player.careerId.ToString(), levelNew.ToString() });
                    if (promotionList1.Count > 0)
                    {
                        player.career = App.game.multiLangMgr.GetText(promotionList1[0].careerName);
                    }
                }
                
                player.fight = dataMsg.members[i].combat;
                player.statusId = (int)dataMsg.members[i].position;
                player.status = App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(player.statusId).title1_id);
                player.contribution = (int)dataMsg.members[i].contribute;
                player.contributions = (int)dataMsg.members[i].history_contribute;
                player.lastTime = dataMsg.members[i].last_login;
                player.lastTimeStr = GetLastLoginTime(player.lastTime);
                players.Add(player);

                var member = new Member();
                member.roleId = (int)dataMsg.members[i].role_id;
                member.name = dataMsg.members[i].role_name;
                member.level = dataMsg.members[i].level;
                member.career = dataMsg.members[i].career;
                member.position = (int)dataMsg.members[i].position;
                memberList.Add(member);
            }

            MyGuild.Instance.SetTag(TagType.Manage);
            MyGuildManage.Instance.member.SetInfo(players, levelStr, numb, status);

            // The dissolve button is enabled only while no dissolution is pending.
            if (this.dissoluteTime == -1) {
                MyGuildManage.Instance.member.SetDissolveButtonState(true);
            } else {
                MyGuildManage.Instance.member.SetDissolveButtonState(false);
            }

            MyGuildManage.Instance.SelectTag(0);
            MyGuild.Instance.tipEvent.Tag = "manager";
        }

        /// <summary>
        /// Turns seconds since last login into localized text using hour, day, 30-day and 360-day
        /// units with integer division. For example, 90000 seconds falls in the day branch as 1,
        /// and anything under 3600 uses the text without a number.
        /// </summary>
        private string GetLastLoginTime(int sec)
        {
            if (sec < 3600) {
                return App.game.multiLangMgr.GetText(7400375);
            } else if (sec < 86400) {
                return App.game.multiLangMgr.GetText(7400376, (sec / 3600).ToString());
            } else if (sec < 2592000) {
                return App.game.multiLangMgr.GetText(7400377, (sec / 86400).ToString());
            } else if (sec < 31104000) {
                return App.game.multiLangMgr.GetText(7400378, (sec / 2592000).ToString());
            } else {
                return App.game.multiLangMgr.GetText(7400379, (sec / 31104000).ToString());
            }
        }

        /// <summary>
        /// Opens the info frame for roleId. It sets selectMemberIndex to the last matching entry
        /// and seeds changePosition with that member's position. If nothing matches, the previous
        /// index is kept.
        /// </summary>
        public void SelectMember(int roleId)
        {
            for (int i = 0; i < memberList.Count; i++) {
                if (roleId == memberList[i].roleId) {
                    selectMemberIndex = i;
                }
            }

            this.changePosition = this.memberList[selectMemberIndex].position;

            var playerInfo = new MyGuildUIInfo.PlayerInfo();
            playerInfo.icon = CommonTools.GetHeadIcon(memberList[selectMemberIndex].career);
            playerInfo.name = memberList[selectMemberIndex].name;
            playerInfo.level = "Lv." + memberList[selectMemberIndex].level.ToString();
            playerInfo.status = App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(memberList[selectMemberIndex].position).title1_id);
            // Removing a member or changing their position needs the matching right and a target
            // whose position number is greater than the local player's.
            if (myPositionInfo.right1 > 0 && myPosition < memberList[selectMemberIndex].position) {
                playerInfo.canRemove = true;
            } else {
                playerInfo.canRemove = false;
            }
            if (myPositionInfo.right2 > 0 && myPosition < memberList[selectMemberIndex].position) {
                playerInfo.canChangeStatus = true;
            } else {
                playerInfo.canChangeStatus = false;
            }
            if (roleId == (int)App.game.localUserData.UserID) {
                playerInfo.isMine = true;
            } else {
                playerInfo.isMine = false;
            }

            // The position link row for the guild level and the target's position gives the
            // neighbouring positions. The lookup takes the first result, so such a row must exist.
            var linkData = s_sociaty_position_info.GetDataByQuery(new string[2] { "league_level", "position_ID" }, 
                new string[2] { "==", "==" }, new string[2] { this.myGuildLevel.ToString(), this.changePosition.ToString() })[0];
            // Promotion is unlocked for the master whenever a higher position exists. Anyone else
            // needs their own number to be below that higher position.
            if (myPosition == 1 && linkData.higher_position > 0) {
                playerInfo.leftLock = false;
            } else if (myPosition < linkData.higher_position) {
                playerInfo.leftLock = false;
            } else {
                playerInfo.leftLock = true;
            }
            if (linkData.lower_position > 0) {
                playerInfo.rightLock = false;
            } else {
                playerInfo.rightLock = true;
            }

            MyGuildManage.Instance.member.playerInfoFrame.SetInfo(playerInfo);
            MyGuildManage.Instance.member.playerInfoFrame.Show(true);
        }

        /// <summary>
        /// Moves the pending changePosition one step up or down the link table, without sending
        /// anything, then recomputes the arrow locks for the new position. A step that is not
        /// allowed leaves changePosition as it was.
        /// </summary>
        public void ChangeMemberPosition(bool isUp)
        {
            var data = s_sociaty_position_info.GetDataByQuery(new string[2] { "league_level", "position_ID" }, 
                new string[2] { "==", "==" }, new string[2] { this.myGuildLevel.ToString(), this.changePosition.ToString() })[0];
            if (isUp) {
				if (myPosition == 1) {
					changePosition = data.higher_position;
				} else if (myPosition < data.higher_position) {
					changePosition = data.higher_position;
				}
            } else {
                if (data.lower_position != 0) {
                    changePosition = data.lower_position;
                }
            }
            // The locks are read again from the row of the new position, because the step may have
            // changed which neighbours exist.
            var linkData = s_sociaty_position_info.GetDataByQuery(new string[2] { "league_level", "position_ID" }, 
                new string[2] { "==", "==" }, new string[2] { this.myGuildLevel.ToString(), this.changePosition.ToString() })[0];
            bool leftLock = false;
            bool rightLock = false;
			if (myPosition == 1 && linkData.higher_position > 0) {
				leftLock = false;
			} else if (myPosition < linkData.higher_position) {
                leftLock = false;
            } else {
                leftLock = true;
            }
            if (linkData.lower_position > 0) {
                rightLock = false;
            } else {
                rightLock = true;
            }

            string status = App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(changePosition).title1_id);
            MyGuildManage.Instance.member.playerInfoFrame.ChangeStatus(status, leftLock, rightLock);
        }

        /// <summary>
        /// Builds the confirmation text for moving the selected member to changePosition. It also
        /// records whether the move hands over position 1, which the completion handler uses.
        /// </summary>
        public string GetConfirmInfo()
        {
            string info = "Are you sure to change XXX?";
            string title = App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(changePosition).title1_id);

            var playerInfo = new MyGuildUIInfo.PlayerInfo();
            playerInfo.name = memberList[selectMemberIndex].name;

            if (changePosition.Equals(1)) {
                moveGuildMaster = true;
            } else {
                moveGuildMaster = false;
            }

            Debuger.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + playerInfo.name + "          " + title);
            info = App.game.multiLangMgr.GetText(700706, playerInfo.name, title);
            return info;
        }

        /// <summary>
        /// Asks the server to set the selected member to the pending position.
        /// </summary>
        public void SendChangeInfo()
        {
            MsgMyGuild.SendOpratePosition(memberList[selectMemberIndex].roleId, changePosition);
        }

        /// <summary>
        /// Applies a confirmed position change to the member view and memberList, then resets the
        /// selection to index 0 and position 0.
        /// </summary>
        public void ChangeMemeberPositionOver()
        {

			MyGuildManage.Instance.member.UpdateOneMemberPosition(memberList[selectMemberIndex].roleId, 
				changePosition, App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(changePosition).title1_id));
			memberList[selectMemberIndex].position = changePosition;
            changePosition = 0;
            selectMemberIndex = 0;
            // Handing over position 1 also demotes the local player to position 4 locally, and
            // reloads their permission row so later rights checks use position 4.
            if (moveGuildMaster) {
                for (int i = 0; i < memberList.Count; i++) {
                    if ((int)App.game.localUserData.UserID == memberList[i].roleId) {
						MyGuildManage.Instance.member.UpdateOneMemberPosition(memberList[i].roleId,4, App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(4).title1_id));
						memberList[i].position = 4;
                        myPosition = 4;
                        myPositionInfo = s_sociaty_right_info.GetDataById(myPosition);
                        break;
                    }
                }
            }
            MyGuildManage.Instance.member.playerInfoFrame.Show(false);
        }

        /// <summary>
        /// Removes the selected member from the list and the view, resets the selection, closes
        /// both frames, and lowers the member count in the label.
        /// </summary>
        public void RemoveMember()
        {
            int roleId = memberList[selectMemberIndex].roleId;
            memberList.RemoveAt(selectMemberIndex);
            MyGuildManage.Instance.member.RemoveMember(roleId);

            changePosition = 0;
            selectMemberIndex = 0;
            Instance.ShowRemove(false);
            MyGuildManage.Instance.member.playerInfoFrame.Show(false);
            memberNow--;
            string numb = App.game.multiLangMgr.GetText(7400367, memberNow.ToString() + "/" + memberMax.ToString());
            MyGuildManage.Instance.member.guildNumbLab.text = numb;
        }

        /// <summary>
        /// Rebuilds applyList and the applicant view. Whether applicants can be accepted or refused
        /// follows right4.
        /// </summary>
        public void ShowApply(FindApplyResponse dataMsg)
        {
            var players = new List<MyGuildUIInfo.Player>();
            this.applyList.Clear();
            for (int i = 0; i < dataMsg.applys.Count; i++) {
                var player = new MyGuildUIInfo.Player();
                player.roleId = (int)dataMsg.applys[i].role_id;
                player.name = dataMsg.applys[i].name;
                player.level = dataMsg.applys[i].level;
                player.careerId = dataMsg.applys[i].career;
                player.career = CommonTools.GetCareerName(player.careerId);
                player.fight = dataMsg.applys[i].combat;
                if (myPositionInfo.right4 > 0)
                {
                    player.canEdit = true;
                }
                else
                {
                    player.canEdit = false;
                }
                players.Add(player);

                var apply = new Member();
                apply.roleId = (int)dataMsg.applys[i].role_id;
                apply.name = dataMsg.applys[i].name;
                apply.level = dataMsg.applys[i].level;
                apply.career = dataMsg.applys[i].career;
                this.applyList.Add(apply);
            }

            MyGuild.Instance.SetTag(TagType.Manage);
            MyGuildManage.Instance.apply.SetInfo(players);
            MyGuildManage.Instance.SelectTag(1);
            MyGuild.Instance.tipEvent.Tag = "manager_request";
        }

        /// <summary>
        /// Drops the applicant chosen by EditApply from the list and the view, then resets the
        /// selection to 0.
        /// </summary>
        public void RemoveApply()
        {
            int roleId = applyList[selectApplyIndex].roleId;
            applyList.RemoveAt(selectApplyIndex);
            MyGuildManage.Instance.apply.RemoveApply(roleId);
            selectApplyIndex = 0;
        }

        /// <summary>
        /// On the first call this only requests the activity list and returns. SetActiveData then
        /// calls back in with initActive set, which selects the first activity if none is selected
        /// yet and switches to the activity tab.
        /// </summary>
        public void ShowActive()
        {
            if (!initActive) {
                MsgMyGuild.SendList();
                initActive = true;
                return;
            } else {
                if (selectedActiveIndex < 0 && activeList.Count > 0) {
                    SelectActiveByIndex(0);
                }
            }

            MyGuild.Instance.SetTag(TagType.Activity);
        }

        /// <summary>
        /// Fills the explanation panel for an activity: name, description, rewards, and an enter
        /// label chosen by the function type and, for guild_pvp, by eventValue.
        /// </summary>
        public void SelectActiveByIndex(int index)
        {
            selectedActiveIndex = index;
            int id = activeList[index].id;
            var data = s_battle_activities_info.GetDataById(id);
            string name = App.game.multiLangMgr.GetText(data.name);
            string desc = App.game.multiLangMgr.GetText(data.details);
            string dropId = CommonTools.GetDropPacketData(data.rewards);

            string enter = string.Empty;
            if (data.function.CompareTo("guild_challenge") == 0) {
                enter = App.game.multiLangMgr.GetText(7400400);
            } else if (data.function.CompareTo("guild_pvp") == 0) {
                if (activeList[index].eventValue == 1) {
                    enter = App.game.multiLangMgr.GetText(7400400);
                } else {
                    enter = App.game.multiLangMgr.GetText(7400399);
                }
                
            }

            // The drop data is ";"-separated entries of "type,reward". Only item and PVP item
            // types set itemId. Other types keep 0 and are named and iconed from the type and
            // reward pair.
            string[] dropString = dropId.Split(';');
            var itemInfos = new List<MyGuildUIInfo.RewardInfo>();
            for (int i = 0; i < dropString.Length; i++) {
                var itemInfo = new MyGuildUIInfo.RewardInfo();
                int type = int.Parse(dropString[i].Split(',')[0]);
                int reward = int.Parse(dropString[i].Split(',')[1]);
                if (type == (int)DropPackType.DROP_TYPE_ITEM || type == (int)DropPackType.DROP_TYPE_PVP_ITEM) {
                    itemInfo.itemId = reward;
                }
                itemInfo.itemName = CommonTools.GetPackageResName(type, reward);
                itemInfo.itemIcon = CommonTools.GetPackageResIconName(type, reward);
                itemInfo.qualityBg = CommonTools.GetPackageQualityBg(itemInfo.itemId, type);
                itemInfos.Add(itemInfo);
            }

            MyGuildActivity.Instance.SetExplainInfo(index, name, enter, desc, itemInfos);
        }

        /// <summary>
        /// Acts on the selected activity. guild_challenge joins directly. guild_pvp with eventValue
        /// 0 opens the fee frame for holders of right1 and shows a tip to others, and any other
        /// eventValue enters the battle.
        /// </summary>
        public void ClickActiveEnter()
        {
            int index = selectedActiveIndex;
            if (index < 0) {
                return;
            }
            int id = activeList[index].id;
            var data = s_battle_activities_info.GetDataById(id);
            if (data.function.CompareTo("guild_challenge") == 0) {
                MsgGuildBattle.SendChallengeJoin();
            } else if (data.function.CompareTo("guild_pvp") == 0) {
                if (activeList[index].eventValue == 0) {
                    if (myPositionInfo.right1 > 0) {
                        ShowPunchUpApplyFeeFrame();
                    } else {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400435));
                    }
                } else {
                    MsgGuildBattle.SendBattleEnter();
                }
            }
        }

        /// <summary>
        /// Parses the fee steps from config the first time and shows the first fee. Later openings
        /// reuse the array and the current index and only make the frame visible again.
        /// </summary>
        private void ShowPunchUpApplyFeeFrame()
        {
            if (punchUpFee == null) {
                punchUpFee = Array.ConvertAll(SysDef.GetConfig("league_100_war_registration_cost_step").Split(','), (string s) => {
                    return int.Parse(s);
                });
                MyGuildActivity.Instance.punchUpApplyFeeLab.text = punchUpFee[0].ToString();
            }

            MyGuildActivity.Instance.punchUpApplyTra.localScale = Vector3.one;
        }

        /// <summary>
        /// Steps through the fee list and stops at both ends. It relies on ShowPunchUpApplyFeeFrame
        /// having filled punchUpFee. For example, with three fees at index 2, adding keeps index 2.
        /// </summary>
        public void ChangePunchUpFee(bool addFlag)
        {
            if (addFlag) {
                if (punchUpFeeIndex < punchUpFee.Length - 1) {
                    punchUpFeeIndex++;
                }
            } else {
                if (punchUpFeeIndex > 0) {
                    punchUpFeeIndex--;
                }
            }
            MyGuildActivity.Instance.punchUpApplyFeeLab.text = punchUpFee[punchUpFeeIndex].ToString();
        }

        public int GetPunchUpApplyFee()
        {
            return punchUpFee[punchUpFeeIndex];
        }

        /// <summary>
        /// Handles a successful registration. It hides the fee frame, switches the enter label, and
        /// sets eventValue to 1 on the first guild_pvp activity, so later clicks send the enter
        /// request instead.
        /// </summary>
        public void punchUpApply()
        {
            MyGuildActivity.Instance.punchUpApplyTra.localScale = Vector3.zero;

            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400444));

            MyGuildActivity.Instance.enterButtonLab.text = App.game.multiLangMgr.GetText(7400400);
            for (int i = 0; i < activeList.Count; i++) {
                if (s_battle_activities_info.GetDataById(activeList[i].id).function.CompareTo("guild_pvp") == 0) {
                    activeList[i].eventValue = 1;
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces the activity list from the response, refreshes the activity tags, and then runs
        /// ShowActive to select the first entry.
        /// </summary>
        public void SetActiveData(ListResponse dataMsg)
        {
            activeList.Clear();

            for (int i = 0; i < dataMsg.battles.Count; i++) {
                var act = new Active();
                act.id = dataMsg.battles[i].id;
                act.eventValue = dataMsg.battles[i].value1;
                activeList.Add(act);
            }

            MyGuildActivity.Instance.SetActiveTag(GetActivityTagList());
            ShowActive();
        }
        /// <summary>
        /// Builds one tag per activity, in list order, with the icon and name from its activity
        /// row.
        /// </summary>
        private List<MyGuildUIInfo.ActivityTag> GetActivityTagList()
        {
            var tagInfos = new List<MyGuildUIInfo.ActivityTag>();
            for (int i = 0; i < activeList.Count; i++) {
                var tagInfo = new MyGuildUIInfo.ActivityTag();
                tagInfo.index = i;
                tagInfo.id = activeList[i].id;
                tagInfo.icon = s_battle_activities_info.GetDataById(tagInfo.id).guildIcon;
                tagInfo.name = App.game.multiLangMgr.GetText(s_battle_activities_info.GetDataById(tagInfo.id).name);
                tagInfos.Add(tagInfo);
            }
            return tagInfos;
        }

        /// <summary>
        /// Filters and sends the manifesto when flag is true, otherwise the announcement. The
        /// filtered text is kept so that ChangeGuildTextOver can show it after the server confirms.
        /// </summary>
        public void SendGuildText(bool flag)
        {
            if (flag) {
                manifestoStr = CommonTools.TextFilter(MyGuildHall.Instance.SendManifesto());
                MsgMyGuild.SendEditGroup(EditGroup.SaveType.DECLARATION, 0, manifestoStr, "");
            } else {
                announcementStr = CommonTools.TextFilter(MyGuildHall.Instance.SendAnnouncement());
                MsgMyGuild.SendEditGroup(EditGroup.SaveType.NOTICE, 0, "", announcementStr);
            }
        }

        /// <summary>
        /// Copies any saved manifesto or announcement text into its input field, clears it, and
        /// shows the success tip. A text that was not edited is left empty and skipped.
        /// </summary>
        public void ChangeGuildTextOver()
        {
            if (!string.IsNullOrEmpty(manifestoStr)) {
                MyGuildHall.Instance.manifestoInput.value = manifestoStr;
                manifestoStr = string.Empty;
            }
            if (!string.IsNullOrEmpty(announcementStr)) {
                MyGuildHall.Instance.announcementInput.value = announcementStr;
                announcementStr = string.Empty;
            }
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400383));
        }

        /// <summary>
        /// Opens or closes the exit frame. The master sees either the plain dissolve text or the
        /// remaining dissolution time in whole hours, with a minimum of 1. Everyone else sees the
        /// leave text.
        /// </summary>
        public void ShowExit(bool isShow)
        {
            if (isShow) {
                string desc = string.Empty;
                if (myPositionInfo.id == 1) {
                    if (dissoluteTime == -1) {
                        desc = App.game.multiLangMgr.GetText(7400362);
                    } else {
                        // Integer hours. For example, 1800 seconds gives 0, which is raised to 1,
                        // and 7300 seconds gives 2.
                        int sec = dissoluteTime / 3600;
                        if (sec == 0) {
                            sec = 1;
                        }
                        desc = App.game.multiLangMgr.GetText(7400358, sec.ToString());
                    }
                } else {
                    desc = App.game.multiLangMgr.GetText(7400363);
                }

                MyGuildManage.Instance.member.ShowExitFrame(true, desc);
            } else {
                MyGuildManage.Instance.member.ShowExitFrame(false, string.Empty);
            }
        }

        /// <summary>
        /// Records the applicant's index, taking the last match, so that RemoveApply can drop it
        /// later, then sends accept or refuse.
        /// </summary>
        public void EditApply(bool isPass, int roleId)
        {
            for (int i = 0; i < applyList.Count; i++) {
                if (applyList[i].roleId == roleId) {
                    selectApplyIndex = i;
                }
            }

            if (isPass) {
                MsgMyGuild.SendAcceptApply(roleId);
            } else {
                MsgMyGuild.SendRefuseApply(roleId);
            }
        }

        /// <summary>
        /// Opens the remove confirmation for the selected member, or closes it when isShow is
        /// false.
        /// </summary>
        public void ShowRemove(bool isShow)
        {
            if (isShow) {
                string name = memberList[selectMemberIndex].name;
                MyGuildManage.Instance.member.ShowRemoveFrame(true, App.game.multiLangMgr.GetText(7400364, name));
            } else {
                MyGuildManage.Instance.member.ShowRemoveFrame(false, string.Empty);
            }
        }

        /// <summary>
        /// Sends the kick request for the selected member. The local list changes only in
        /// RemoveMember.
        /// </summary>
        public void RemoveMemberConfirm()
        {
            MsgMyGuild.SendKickMember(memberList[selectMemberIndex].roleId);
        }

        public void Friend()
        {
            FriendsKrMgr.Instance.SendAddFriend(memberList[selectMemberIndex].roleId);
        }

        /// <summary>
        /// Opens a private chat with the selected member. It shows a tip when that member is the
        /// local player or no player object is found, and does nothing while a private chat frame
        /// already exists.
        /// </summary>
        public void Chat()
        {
            if (memberList[selectMemberIndex].roleId == (int)App.game.localUserData.UserID) {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400384));
                return;
            }

            var targetObj = ObjectContainer.GetPlayerObject(memberList[selectMemberIndex].roleId);
            if (targetObj != null) {
                if (PrivateChatFrame.Instance != null)
                    return;

                ChatFrame.ShowPrivateChat(memberList[selectMemberIndex].roleId);

            } else {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400360));
            }
        }

        /// <summary>
        /// Adds the given amounts to the cached contribution and funds, clamps them, and writes
        /// every related label. Contribution is floored at 0 and funds are kept between 0 and
        /// guildMoneyMax. For example, funds 500 with addMoney -700 give 0.
        /// </summary>
        public void SetContribute(int addContribute, int addMoney = 0)
        {
            guildMoney += addMoney;
            myContribution += addContribute;
            // Only gains count toward the lifetime total, so spending never lowers it.
            if (addContribute > 0) {
                myContributions += addContribute;
            }

            if (myContribution < 0) {
                myContribution = 0;
            }
            if (guildMoney < 0) {
                guildMoney = 0;
            }
            if (guildMoney > this.guildMoneyMax) {
                guildMoney = this.guildMoneyMax;
            }

            MyGuildHall.Instance.guildMoneyLab.text = guildMoney.ToString() + "/" + guildMoneyMax.ToString();
            MyGuildHall.Instance.myContributionLab.text = myContribution.ToString();
            MyGuildHall.Instance.myContributionsLab.text = myContributions.ToString();
            MyGuildBuild.Instance.skillFrame.tokenLab.text = myContribution.ToString();
            MyGuildBuild.Instance.shopFrame.tokenLab.text = myContribution.ToString();
        }

        /// <summary>
        /// Fills the money ranking from the response plus the guild's own row, then marks that list
        /// as loaded.
        /// </summary>
        public void ShowGuildRankByMoney(FindGroupByMoneyResponse dataMsg)
        {
            var firstArray = new List<MyGuildUIInfo.RankInfo>();
            for (int i = 0; i < dataMsg.groups.Count; i++) {
                var info = new MyGuildUIInfo.RankInfo();
                info.rankIndex = dataMsg.groups[i].rank;
                info.name = dataMsg.groups[i].group_name;
                info.level = dataMsg.groups[i].level;
                info.value1 = dataMsg.groups[i].money.ToString();
                firstArray.Add(info);
            }
            var secArray = new MyGuildUIInfo.RankInfo();
            secArray.rankIndex = dataMsg.self.rank;

            // A rank of 0 for the own guild means it is outside the listed ranks.
            if (secArray.rankIndex == 0) {
                secArray.outRank = true;
            }
            secArray.name = dataMsg.self.group_name;
            secArray.level = dataMsg.self.level;
            secArray.value1 = dataMsg.self.money.ToString();

            MyGuildRank.Instance.SetMoneyRankInfo(firstArray, secArray);
            MyGuildRank.Instance.SelectTag(RankTagType.Money);
            this.initedGuildRankByMoney = true;

            MyGuild.Instance.SetTag(TagType.Rank);
        }

        /// <summary>
        /// Marks the war ranking as loaded and shows it with an empty list.
        /// </summary>
        public void ShowGuildRankByWar()
        {
            var firstArray = new List<MyGuildUIInfo.RankInfo>();

            MyGuildRank.Instance.SetwarRankInfo(firstArray);
            MyGuildRank.Instance.SelectTag(RankTagType.War);
            this.initedGuildRankByWar = true;

            MyGuild.Instance.SetTag(TagType.Rank);
        }

        /// <summary>
        /// Fills the registered-battle ranking with attendance, wins and an integer win percentage
        /// per guild and for the guild itself.
        /// </summary>
        public void ShowGuildRankByPunchUp(BattleRankingResponse dataMsg)
        {
            var firstArray = new List<MyGuildUIInfo.RankInfo>();
            
            for (int i = 0; i < dataMsg.list.Count; i++) {
                var info = new MyGuildUIInfo.RankInfo();
                info.rankIndex = dataMsg.list[i].ranking;
                info.name = dataMsg.list[i].name;
                info.level = dataMsg.list[i].level;
                info.value1 = dataMsg.list[i].attend.ToString();
                info.value2 = dataMsg.list[i].wins.ToString();
                int winRate = 0;
                if (dataMsg.list[i].attend > 0) {
                    // The percentage is rounded down, but any wins give at least 1. For example, 1
                    // win in 150 gives 0, shown as 1%, and 3 wins in 4 give 75%. With zero
                    // attendance it stays 0.
                    winRate = dataMsg.list[i].wins * 100 / dataMsg.list[i].attend;
                    if (winRate == 0 && dataMsg.list[i].wins > 0) {
                        winRate = 1;
                    }
                }
                info.value3 = winRate.ToString()+"%";
                firstArray.Add(info);
            }
            var secArray = new MyGuildUIInfo.RankInfo();
            secArray.rankIndex = dataMsg.self.ranking;
            if (secArray.rankIndex == 0) {
                secArray.outRank = true;
            }
            
            secArray.name = dataMsg.self.name;
            secArray.level = dataMsg.self.level;
            secArray.value1 = dataMsg.self.attend.ToString();
            secArray.value2 = dataMsg.self.wins.ToString();
            int winRateSelf = 0;
            if (dataMsg.self.attend > 0) {
                winRateSelf = dataMsg.self.wins * 100 / dataMsg.self.attend;
                if (winRateSelf == 0 && dataMsg.self.wins > 0) {
                    winRateSelf = 1;
                }
            }
            secArray.value3 = winRateSelf.ToString()+"%";

            MyGuildRank.Instance.SetPubchUpRankInfo(firstArray, secArray);
            MyGuildRank.Instance.SelectTag(RankTagType.PunchUp);
            this.initedGuildRankByPunchUp = true;
            
            MyGuild.Instance.SetTag(TagType.Rank);
        }

        /// <summary>
        /// Appends guild rows to the base ranking instead of replacing them, so repeated calls add
        /// further pages and guildRankNumb keeps a running count.
        /// </summary>
        public void ShowGuildRankBase(FindGroupAllResponse dataMsg)
        {
            for (int i = 0; i < dataMsg.groups.Count; i++) {
                var info = new MyGuildUIInfo.RankInfo();
                info.name = dataMsg.groups[i].name;
                info.level = dataMsg.groups[i].level;
                info.number = dataMsg.groups[i].member_number.ToString() + "/" + dataMsg.groups[i].member_max.ToString();
                info.notice = dataMsg.groups[i].notice;
                MyGuildRank.Instance.AddBaseRankItem(info);
                this.guildRankNumb++;
            }

            if (dataMsg.groups.Count == 0) {
                this.guildRankGetAllData = true;
            }

            MyGuildRank.Instance.SelectTag(RankTagType.Base);
            this.initedGuildRankBase = true;

            MyGuild.Instance.SetTag(TagType.Rank);
        }

        //========================================COMMON========================================

        public void EnterBuildById(int id)
        {
            // Building 3 requests the skill list from the server, and building 4 builds the shop
            // from the cached table row. Any other id does nothing.
            if (id == 3) {
                MsgMyGuild.SendFindGroupSkill();
                MyGuild.Instance.tipEvent.Tag = "build_skill";
            } else if (id == 4) {
                ShowShop();
                MyGuild.Instance.tipEvent.Tag = "build_shop";
            }
        }

        /// <summary>
        /// Rebuilds the shop pages from the market row for the cached shop level and shows the
        /// first page. goods_max, costType, costId and costNum are parallel comma lists, and the
        /// last three need at least as many entries as goods_max.
        /// </summary>
        public void ShowShop()
        {
            shopPageId = 0;
            myGuildShopList.Clear();
            var shopData = s_sociaty_market_info.GetDataById(shopBuildLevel);
            for (int i = 0; i < shopData.goods_max.Split(',').Length; i++) {
                // A new page starts at every sixth item, and item i goes on page i/6. For example,
                // 14 goods make pages of 6, 6 and 2.
                if (i % 6 == 0) {
                    var lastPage = new ShopItemPage();
                    myGuildShopList.Add(lastPage);
                }

                var shopItem = new ShopItem();
                shopItem.itemId = int.Parse(shopData.goods_max.Split(',')[i]);
                shopItem.resBigType = int.Parse(shopData.costType.Split(',')[i]);
                shopItem.resSamllType = int.Parse(shopData.costId.Split(',')[i]);
                shopItem.resValue = int.Parse(shopData.costNum.Split(',')[i]);
                var page = myGuildShopList[i / 6];
                page.list.Add(shopItem);
            }

            MyGuildBuild.Instance.ShowShop(GetShopItemListByPageId(shopPageId));
            SetMyGuildShopArrow();
        }

        /// <summary>
        /// Builds the cards for one page. Each item counts 1, and its price icon comes from the
        /// item's cost type pair.
        /// </summary>
        private List<MyGuildUIInfo.ShopItemInfo> GetShopItemListByPageId(int pageId)
        {
            var itemInfos = new List<MyGuildUIInfo.ShopItemInfo>();
            for (int i = 0; i < myGuildShopList[pageId].list.Count; i++) {
                var itemInfo = new MyGuildUIInfo.ShopItemInfo();
                itemInfo.itemId = myGuildShopList[pageId].list[i].itemId;
                var itemData = s_item_info.GetDataById(itemInfo.itemId);
                itemInfo.icon = itemData.icon;

                itemInfo.name = App.game.multiLangMgr.GetText(itemData.name);
                itemInfo.quality = CommonTools.GetItemQualityBg(itemData.quality);
                itemInfo.isFragment = CommonTools.ItemIsFragment(itemInfo.itemId);
                itemInfo.numb = 1;
                itemInfo.price = myGuildShopList[pageId].list[i].resValue;
                itemInfo.priceIcon = CommonTools.GetPackageResIconName(myGuildShopList[pageId].list[i].resBigType, myGuildShopList[pageId].list[i].resSamllType);
                itemInfos.Add(itemInfo);
            }
            return itemInfos;
        }

        /// <summary>
        /// Each arrow is enabled only when a page exists in that direction.
        /// </summary>
        private void SetMyGuildShopArrow()
        {
            bool left = false;
            bool right = false;
            if (shopPageId > 0) {
                left = true;
            }
            if (shopPageId < myGuildShopList.Count - 1) {
                right = true;
            }

            MyGuildBuild.Instance.shopFrame.SetArrow(left, right);
        }

        /// <summary>
        /// toLeft moves to the next page and otherwise to the previous one, building the new page
        /// on side 2 or 1. At either end it only clears the frame's isDrag flag.
        /// </summary>
        public void MoveShopPage(bool toLeft)
        {
            if (toLeft) {
                if (shopPageId < myGuildShopList.Count - 1) {
                    this.shopPageId++;
                    MyGuildBuild.Instance.shopFrame.CreatePage(2, GetShopItemListByPageId(shopPageId));
                    SetMyGuildShopArrow();
                } else {
                    MyGuildBuild.Instance.shopFrame.isDrag = false;
                }
            } else {
                if (shopPageId > 0) {
                    this.shopPageId--;
                    MyGuildBuild.Instance.shopFrame.CreatePage(1, GetShopItemListByPageId(shopPageId));
                    SetMyGuildShopArrow();
                } else {
                    MyGuildBuild.Instance.shopFrame.isDrag = false;
                }
            }
        }

        /// <summary>
        /// Ignores taps while the shop frame is dragging, and remembers the item for ShopBuySucces
        /// before sending a purchase of one unit.
        /// </summary>
        public void MyGuildShopBuy(int itemId)
        {
            if (MyGuildBuild.Instance.shopFrame.isDrag) {
                return;
            }

            shopBuyItemId = itemId;
            MsgMyGuild.SendShopBuy(itemId, 1);
        }

        /// <summary>
        /// Finds the first good with the bought id and deducts its price from the local
        /// contribution only when its cost pair is 17 and 18. Other cost types change nothing here.
        /// </summary>
        public void ShopBuySucces()
        {
            for (int i = 0; i < myGuildShopList.Count; i++) {
                for (int j = 0; j < myGuildShopList[i].list.Count; j++) {
                    if (myGuildShopList[i].list[j].itemId == shopBuyItemId) {
                        if (myGuildShopList[i].list[j].resBigType == 17 && myGuildShopList[i].list[j].resSamllType == 18) {
                            SetContribute(-myGuildShopList[i].list[j].resValue, 0);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When called from the shop, OpenShop set to true suppresses the tooltip while the page is
        /// being dragged.
        /// </summary>
        public void ShowItemToolTips(int itemId, bool OpenShop = true)
        {
            if (OpenShop && MyGuildBuild.Instance.shopFrame.isDrag) {
                return;
            }

            ToolTipsMgr.Instance.CreateItemTips(itemId, 5);
        }

    }
}
