/*
 * Builds, on first use, the local character's five skill groups, each holding two skills with
 * their runes, icons, names and descriptions. The first read of Instance constructs the object and
 * runs Init, which queries s_skill_open_info by the local user's career and group type.
 * InitSkillInfo and InitRuneInfo then fill each skill and rune from s_role_skill_data_info and
 * localised text. DestorySkillMgr drops the instance, so the next access rebuilds everything from
 * the tables.
 */
using System.Collections.Generic;

namespace Seed
{
    public class SkillMgr
    {
        private static SkillMgr instance = null;
        /// <summary>
        /// Init runs inside the getter, so the data tables, App.game.localUserData and multiLangMgr
        /// must be ready before the first access.
        /// </summary>
        public static SkillMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SkillMgr();
                    instance.Init();
                }

                return instance;
            }
        }

        /// <summary>
        /// 销毁了SkillMgr类(只有减少系统开支才使用)
        /// </summary>
        public static void DestorySkillMgr()
        {
            instance = null;
        }

        /// <summary>
        /// UNOPEN is 1 and OPEN is 2, so ENABLE takes the next value, 3; new SkillInfo and RuneInfo
        /// objects start as UNOPEN.
        /// </summary>
        public enum SkillStateE
        {
            UNOPEN = 1,
            OPEN = 2,
            ENABLE,
        }

        public int RuneTotalNum;
        public int OpenRuneIndex;
        public Dictionary<int, int> skillLoseInfoMap = new Dictionary<int, int>();
        /// <summary>
        /// Sized from the static s_skillGroupCount, which is already 5 when any instance is created
        /// because static initialisers run first, so the array has five slots, all filled by Init.
        /// </summary>
        public SkillGroupInfo[] skillGroupInfoList = new SkillGroupInfo[s_skillGroupCount];

        static int s_skillGroupCount = 5;
        public static int S_SkillGroupCount
        {
            get { return s_skillGroupCount; }
        }
        /// <summary>
        /// One group per type 1 to 5; skillList holds SkillInfo objects in an untyped ArrayList, so
        /// readers cast each element as Init does.
        /// </summary>
        public class SkillGroupInfo
        {
            public int type = 1;
            public int enableSkillId = 0;
            public System.Collections.ArrayList skillList = new System.Collections.ArrayList();
            public string icon = string.Empty;
            public int level = 0;
            public bool isOpen = false;
            public bool isNew = false;
            public int upNeedMoney = 0;
            public int upNeedEssence = 0;
        }

        public class SkillInfo
        {
            public int enableSkillId = 0;
            public int skillId = 0;
            public int requireLevel = 0;
            public string iconName = string.Empty;
            public SkillStateE state = SkillStateE.UNOPEN;
            public bool isNew = false;
            public string skillName = string.Empty;
            public string skillDescribe = string.Empty;
            public System.Collections.ArrayList runeList = new System.Collections.ArrayList();
        }

        public class SkillLoseInfo
        {
            public int skill_id;
            public int failednum;
        }
        public class RuneInfo
        {
            public int runeId = 0;
            public int costItemId = 0;
            public int costNum = 0;
            public string icon = string.Empty;
            public string iconBg = string.Empty;
            public string runeName = string.Empty;
            public SkillStateE state = SkillStateE.UNOPEN;
            public string skillDescribe = string.Empty;

        }

        /// <summary>
        /// 初始化 1. 初始化时就设置了每一个页面使用的icon 用skillID 来设置icon初始化的
        ///         2. 初始化设置了一个页面上的符文的ID和条件
        /// </summary>
        void Init()
        {
            List<s_skill_open_info.s_skill_open_info_data> skill_data_list = null;
            s_skill_open_info.s_skill_open_info_data oneskill_data = null;
            // The group at index i has type i + 1, so index 0 is type 1 and index 4 is type 5,
            // matching how GetSkillGroupInfoByIndex is indexed.
            for (int index = 0; index < s_skillGroupCount; index++)
            {
                SkillGroupInfo skillGroupInfo = new SkillGroupInfo();
                skillGroupInfo.type = index + 1;
                skill_data_list = s_skill_open_info.GetDataByQuery(new string[] { "career", "type" }, new string[] { "==", "==" }, new string[] { App.game.localUserData.Career.ToString(), skillGroupInfo.type.ToString() });
                // Only the first matching row is used; a career and type with no row makes
                // skill_data_list[0] throw ArgumentOutOfRangeException.
                oneskill_data = skill_data_list[0];
                SkillInfo skillInfo = new SkillInfo();
                skillInfo.skillId = oneskill_data.skillId1;
                skillInfo.requireLevel = oneskill_data.skillLevel1;
                InitSkillInfo(skillInfo);
                skillGroupInfo.skillList.Add(skillInfo);

                skillInfo = new SkillInfo();
                skillInfo.skillId = oneskill_data.skillId2;
                skillInfo.requireLevel = oneskill_data.skillLevel2;
                InitSkillInfo(skillInfo);
                skillGroupInfo.skillList.Add(skillInfo);
                // The group's enabled skill and icon start out as those of the first of its two
                // skills.
                skillGroupInfo.enableSkillId = ((SkillInfo)skillGroupInfo.skillList[0]).skillId;
                skillGroupInfo.icon = ((SkillInfo)skillGroupInfo.skillList[0]).iconName;
                skillGroupInfoList[index] = skillGroupInfo;
            }
            // The config value must be an integer string; int.Parse throws otherwise.
            OpenRuneIndex = int.Parse(SysDef.GetConfig("skill_open_rune"));

        }
        void InitSkillInfo(SkillInfo skillInfo)
        {
            s_role_skill_data_info.s_role_skill_data_info_data skill_data = s_role_skill_data_info.GetDataById(skillInfo.skillId);
            // Icon names get a "_cool" suffix, so icon "fire" becomes "fire_cool".
            skillInfo.iconName = skill_data.icon + "_cool";
            skillInfo.skillName = App.game.multiLangMgr.GetText(skill_data.name);
            skillInfo.skillDescribe = App.game.multiLangMgr.GetText(skill_data.descriptionID);
            // Every rune row whose skillId equals this skill's id becomes a RuneInfo, in the order
            // the query returns them; no matching rows leaves runeList empty.
            List<s_skill_rune_info.s_skill_rune_info_data> runeList = s_skill_rune_info.GetDataByQuery(new string[] { "skillId" }, new string[] { "==" }, new string[] { skillInfo.skillId.ToString() });
            s_skill_rune_info.s_skill_rune_info_data runeData = null;
            int count = runeList.Count;
            for (int i = 0; i < count; i++)
            {
                runeData = runeList[i];
                RuneInfo runeInfo = new RuneInfo();
                runeInfo.runeId = runeData.runeId;
                runeInfo.costItemId = runeData.costItemId;
                runeInfo.costNum = runeData.costNum;
                InitRuneInfo(runeInfo);
                skillInfo.runeList.Add(runeInfo);
            }

        }
        void InitRuneInfo(RuneInfo runeInfo)
        {
         
            // Rune ids are looked up in the same skill data table as skills, so each runeId must
            // also exist there.
            s_role_skill_data_info.s_role_skill_data_info_data skill_data = s_role_skill_data_info.GetDataById(runeInfo.runeId );
            runeInfo.icon = skill_data.icon + "_cool";
            runeInfo.runeName = App.game.multiLangMgr.GetText(skill_data.name);
            runeInfo.skillDescribe = App.game.multiLangMgr.GetText(skill_data.descriptionID);
        }
        /// <summary>
        /// Valid indexes are 0 to 4; the group at index i has type i + 1.
        /// </summary>
        public SkillGroupInfo GetSkillGroupInfoByIndex(int index)
        {
            return skillGroupInfoList[index];
        }
    }
}
