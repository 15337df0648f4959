/*
 * Drives the rune activation panel: InitRune reads the rune's cost, base odds and cost item from
 * the rune table and fills the SkillRuneActivate view, and the activate button checks the local
 * rune item count before sending the request. ResponseActivateRune applies the outcome. A failure
 * spends the cost locally and raises the per-rune failure count in SkillMgr.skillLoseInfoMap,
 * which raises the shown odds. A success resets that count and closes the panel. Instance is
 * non-null only while events are registered.
 */
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// 符文激活界面
    /// </summary>
    internal class SkillRuneActivateFrame : GUIFrame
    {
        #region 成员
        /// <summary>
        /// Set by InitRune and used as the query key for the rune table, so InitRune must run
        /// before ClickItem, Activate or UpdateCostNum.
        /// </summary>
        private int runeId;
        private int costNum;
        /// <summary>
        /// Always equal to runeId here; used as the key into SkillMgr.skillLoseInfoMap, which holds
        /// the failure count for each rune.
        /// </summary>
        private int mSkillID; //观察是哪个符文被操作了
        /// <summary>
        /// Base success percentage taken from the rune table's odds column.
        /// </summary>
        private int HavedRoad;//符文气血值固有成功概率
        /// <summary>
        /// Read and parsed once when the frame object is constructed; int.Parse throws if the
        /// config value is not an integer.
        /// </summary>
        private int SuccessRoadAdd = int.Parse(SysDef.GetConfig("skill_rune_odds"));//每次气血值增加的概率
        #endregion


        #region 方法
        public static SkillRuneActivateFrame Instance = null;

        #region Register/UnRegister
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SkillRuneActivateFrame>("SkillRuneActivate");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SkillRuneActivate", false);
        }
        #endregion
        #region Register/UnRegisterEvents
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SkillRuneActivate_ClickItem", SkillRuneActivate_ClickItem);
            App.game.guiMgr.RegisterEvent("SkillRuneActivate_Activate", SkillRuneActivate_Activate);
            App.game.guiMgr.RegisterEvent("SkillRuneActivate_Close", SkillRuneActivate_Close);
            App.game.guiMgr.RegisterCloseEvent("SkillRuneActivate", SkillRuneActivate_Close);


        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SkillRuneActivate_ClickItem");
            App.game.guiMgr.UnRegisterEvent("SkillRuneActivate_Activate");
            App.game.guiMgr.UnRegisterEvent("SkillRuneActivate_Close");
            App.game.guiMgr.UnRegisterCloseEvent("SkillRuneActivate");
        }
        #endregion
        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        void SkillRuneActivate_Close(string msg)
        {
            // Closes the panel and then unregisters it, which also runs UnRegisteEvents and clears
            // Instance.
            App.game.guiMgr.CloseFrame("SkillRuneActivate");
            UnRegister();
        }

        void SkillRuneActivate_ClickItem(string msg)
        {
            // The query expects at least one row for runeId; only the first row's cost item id is
            // used for the tooltip, placed at the cost icon's position.
            List<s_skill_rune_info.s_skill_rune_info_data> infoList = s_skill_rune_info.GetDataByQuery(new string[] { "runeId" }, new string[] { "==" }, new string[] { runeId.ToString() });
            ToolTipsMgr.Instance.CreateItemTips(infoList[0].costItemId, SkillRuneActivate.Instance.runeItemIconBg.transform.position, 5);
        }

        void SkillRuneActivate_Activate(string msg)
        {
            int num = SkillMgr.Instance.RuneTotalNum;
            // Checks the locally cached count against the cost, so no request is sent when the
            // count is short, e.g. 3 owned against a cost of 5.
            if (num < costNum)
            {
                CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000262), App.game.multiLangMgr.GetText(21000268), "strength");
                return;
            }
            // The outcome is applied in ResponseActivateRune, which takes the success flag.
            MsgSkill.SendActivateRune(runeId);
        }

        public void InitRune(int _runeId, string _icon)
        {
            runeId = _runeId;
            List<s_skill_rune_info.s_skill_rune_info_data> info = s_skill_rune_info.GetDataByQuery(new string[] { "runeId" }, new string[] { "==" }, new string[] { runeId.ToString() });
            mSkillID = _runeId;
            // Both values are printed and are the same, because mSkillID was just set from
            // _runeId.
            Debuger.LogError("InitRune is :" + mSkillID + "   runid " + _runeId.ToString());
            costNum = info[0].costNum;
            HavedRoad = info[0].odds;
            //初始化面板icon  
            SkillRuneActivate.Instance.Icon[0].spriteName = _icon;
            SkillRuneActivate.Instance.Icon[1].spriteName = _icon;
            // Slot 0 gets background 0 and slot 1 gets the local player's career, so the two icons
            // share a sprite but differ in background.
            SkillRuneActivate.Instance.SetItemIconBg(0, 0);
            SkillRuneActivate.Instance.SetItemIconBg(1, App.game.localUserData.Career);

            int itemId = info[0].costItemId;
            s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(itemId);
            SkillRuneActivate.Instance.runeItemIcon.SetTexture(itemInfo.icon);
            SkillRuneActivate.Instance.runeItemIconBg.spriteName = CommonTools.GetItemQualityBg(itemInfo.quality);

            // ShowInfo fills the count label, and SuccessRoad seeds the failure entry for this
            // rune and shows the odds.
            ShowInfo();
            SuccessRoad();
        }
        void ShowInfo()
        {
            int num = SkillMgr.Instance.RuneTotalNum;
            string strNum = string.Empty;
            // A short count is wrapped in the red color tags, e.g. 3 owned and cost 5 gives red
            // "3" then "/5", while 7 owned gives plain "7/5".
            if (num < costNum)
            {
                strNum = CommonTools.multiLanguageColor_red + num + CommonTools.multiLanguageColor_end + "/" + costNum;
            }
            else
            {
                strNum = num + "/" + costNum;
            }
            SkillRuneActivate.Instance.itemNum.text = strNum;
        }
        void SuccessRoad()
        {
            // Adding a zero entry here means the ContainsKey checks in ResponseActivateRune pass
            // once InitRune has run for this rune.
            if (!SkillMgr.Instance.skillLoseInfoMap.ContainsKey(mSkillID))
            {
                Debuger.LogError("set  id:  " + mSkillID + "  lose  0");
                SkillMgr.Instance.skillLoseInfoMap[mSkillID] = 0;
            }
            Debuger.LogError("id " + mSkillID + "   lose  " + SkillMgr.Instance.skillLoseInfoMap[mSkillID]);
            // The odds grow linearly with past failures. Example: base 30, step 10 and 2 failures
            // give 30 + 2 * 10 = 50, and 8 failures would give 110, which the check below caps at
            // 100.
            int successRoad = HavedRoad + SkillMgr.Instance.skillLoseInfoMap[mSkillID] * SuccessRoadAdd;
            if (successRoad > 100)
            {
                successRoad = 100;
            }
            string road = successRoad + "%";
            SkillRuneActivate.Instance.odds.text = road;
        }

        public void ResponseActivateRune(bool isSuccess)
        {
            if (isSuccess)//激活成功
            {
                string str = App.game.multiLangMgr.GetText("hint_skillrune_activate_success");
                ObtainTipsFrame.AddStringTip(str);
                // Closes and unregisters the panel before the failure count is reset. The reset
                // only touches SkillMgr's map, so it does not depend on the frame still being
                // open.
                SkillRuneActivate_Close(string.Empty);
                if (!SkillMgr.Instance.skillLoseInfoMap.ContainsKey(mSkillID))
                {
                    Debuger.LogError("error no match skillid in skillloseinfos");
                    return;
                }
                SkillMgr.Instance.skillLoseInfoMap[mSkillID] = 0;
            }
            else
            {
                //埋点：升级符文次数累计
                PlatformHelper.SetCohortVariable(1, (1).ToString());
                // The failure tip is given the per-failure odds step as its one argument.
                string str = App.game.multiLangMgr.GetText("hint_skillrune_activate_fail", new string[] { SuccessRoadAdd.ToString() });
                ObtainTipsFrame.AddStringTip(str);
                // Deducts the cost from the cached count without re-reading the bag, then ShowInfo
                // redraws the count label from that value.
                SkillMgr.Instance.RuneTotalNum -= costNum;
                Debuger.LogError("!!!!!!!!" + SkillMgr.Instance.RuneTotalNum);
                ShowInfo();
                if (!SkillMgr.Instance.skillLoseInfoMap.ContainsKey(mSkillID))
                {
                    Debuger.LogError("error no match skillid in skillloseinfos");
                    return;
                }
                // One more failure for this rune, so the SuccessRoad call below shows the odds
                // raised by one step.
                SkillMgr.Instance.skillLoseInfoMap[mSkillID]++;
                SuccessRoad();
            }
        }

        public void UpdateCostNum()
        {
            List<s_skill_rune_info.s_skill_rune_info_data> info = s_skill_rune_info.GetDataByQuery(new string[] { "runeId" }, new string[] { "==" }, new string[] { runeId.ToString() });
            // Replaces the cached count with the bag's real count of the cost item, so earlier
            // local deductions are overwritten.
            SkillMgr.Instance.RuneTotalNum = BagMgr.Instance.GetItemNumById(info[0].costItemId);
            ShowInfo();
            SuccessRoad();
            // Copies the freshly built count text, color tags included, onto the skill view's rune
            // cost label before the skill frame refreshes.
            Skill.Instance.runeItems.costLab.text = SkillRuneActivate.Instance.itemNum.text;
            SkillFrame.Instance.UpdateUseInfo();
        }
        #endregion

    }
}
