/*
 * Checks, on a level change, whether the player's current level exactly matches a skill threshold
 * for their career, and applies the matches. For each of skill types 1 to 5 it reads the first
 * matching row of the skill-open table and sends a skill confirmation on a match. A
 * first-threshold match also loads that skill's icon, cost and energy data into the matching
 * battle skill slot. It then sets the main-screen skill hint and reports whether anything matched.
 */
using UnityEngine;

using System.Collections.Generic;

namespace Seed
{
    public class SkillMsgMgr
    {

        private static SkillMsgMgr instance = null;
        /// <summary>
        /// Lazily creates one shared instance on first read, without locking; SkillUp is static and
        /// does not use it.
        /// </summary>
        public static SkillMsgMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SkillMsgMgr();

                }
                return instance;
            }
        }

        public SkillMsgMgr()
        {

        }

        public static bool SkillUp()
        {

            List<s_skill_open_info.s_skill_open_info_data> li = null;
            // The loop runs from 1 while below 6, so types 1 to 5 are checked, and type i fills
            // battleSkills slot i-1.
            int skillLen = 6;
            bool isHave = false;
            for (int i = 1; i < skillLen; ++i)
            {

                li = s_skill_open_info.GetDataByQuery(new string[] { "career", "type" }, new string[] { "==", "==" }, new string[] { App.game.localUserData.Career.ToString(), i.ToString() });
                //等级符合条件--表示已学习此技能
                if ((App.game.localUserData.Level == li[0].skillLevel1))
                {
                    // Equality rather than >= means this runs only at the exact level; e.g. at
                    // level 10 with skillLevel1 10, type 2 fills slot 1.
                    MsgSkill.SendConfirmSkill(i, true);
                    App.game.localUserData.hasNewSkill = true;
                    s_role_skill_data_info.s_role_skill_data_info_data skillTable = s_role_skill_data_info.GetDataById(li[0].skillId1);
                    BattleSkill bs = App.game.localUserData.battleSkills[i - 1] as BattleSkill;
                    bs.ShowIcon = skillTable.icon;
                    bs.Id = li[0].skillId1;

                    s_role_skill_data_info.s_role_skill_data_info_data data = s_role_skill_data_info.GetDataById(bs.Id);

                    bs.CostType = (SkillCostTypeE)data.costType;
                    bs.CostVal = data.costValue;
                    if (bs.CostType == SkillCostTypeE.MP)
                    {
                        bs.CostMp = bs.CostVal;
                    }
                    // An existing nonzero level is kept; only 0 becomes 1.
                    if (bs.level == 0)
                    {
                        bs.level = 1;
                    }
                    bs.EnergyMax = data.energyMax;
                    bs.EnergyInterval = data.energyInterval;
                    bs.DurationMp = data.durationMP;
                    isHave = true;
                }
                //等级符合条件--表示已学习此技能
                if ((App.game.localUserData.Level == li[0].skillLevel2))
                {
                    // The second threshold only confirms and sets the flag; the slot's data is
                    // left unchanged.
                    MsgSkill.SendConfirmSkill(i, true);
                    App.game.localUserData.hasNewSkill = true;
                    isHave = true;
                }
            }
            //主界面显示新技能提示
            if (App.game.localUserData.hasNewSkill && MainCityFuncFrame.Instance != null)
            {
                // hasNewSkill is never cleared here, so a flag set by an earlier call also shows
                // the hint.
                MainCityFunc.Instance.SetAreaHint("skill", App.game.localUserData.hasNewSkill);
            }

            // True if any of the five types matched either threshold at the current level.
            return isHave;
        }

    }
}
