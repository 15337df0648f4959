/*
 * Shows the rewards of TaskMgr's current task and submits it. Start first picks a layout from the
 * reward count, then fills the TaskAward view with one entry per reward. GetAwardCount and
 * UpdateAward both read the same task table row. Claiming sets TaskMgr's cooldown, sends the
 * submit request, then closes and unregisters the frame.
 */
using UnityEngine;
using lib;

namespace Seed
{
    class TaskAwardFrame : GUIFrame
    {

        public TaskAwardFrame()
        {

        }

        public static TaskAwardFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<TaskAwardFrame>(GUIFrameID.FrameID_TaskAward);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame(GUIFrameID.FrameID_TaskAward);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent(EnumTrigger.TaskAward_GetAward, TaskAward_GetAward);
            App.game.guiMgr.RegisterEvent(EnumTrigger.TaskAward_Item, TaskAward_Item);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent(EnumTrigger.TaskAward_GetAward);
            App.game.guiMgr.UnRegisterEvent(EnumTrigger.TaskAward_Item);
        }

        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame(GUIFrameID.FrameID_TaskAward);
            UnRegister();
        }


        public override void Start()
        {
            base.Start();
            InitUI();
            UpdateAward();
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// More than four rewards switch to Group2 and move the panel 100 units below its stored
        /// pos. Four or fewer use Group1 and leave the position unchanged.
        /// </summary>
        public void InitUI()
        {
            int iCount = GetAwardCount();
            if (iCount > 4)
            {
                TaskAward.Instance.Group1.SetActive(false);
                TaskAward.Instance.Group2.SetActive(true);
                TaskAward.Instance.trans.gameObject.transform.localPosition = TaskAward.Instance.pos - new Vector3(0, 100, 0);
            }
            else
            {
                TaskAward.Instance.Group1.SetActive(true);
                TaskAward.Instance.Group2.SetActive(false);
            }

        }


        /// <summary>
        /// Adds entries in a fixed order: exp, gold, essence, blue diamond, then items. Each is
        /// added only when its amount is above zero or the item string is non-empty.
        /// </summary>
        public void UpdateAward()
        {
            string icon = string.Empty;
            string bg = string.Empty;

            // 任务奖励
            s_task_info.s_task_info_data task = s_task_info.GetDataById(TaskMgr.Instance.CurTaskID);
            if (task != null)
            {
                if (task.rewardExp > 0)
                {//exp                                                     
                    icon = CommonTools.GetPackageResIconName(1, 0);
                    bg = CommonTools.GetPackageResName(1, 0);

                    int exp = task.rewardExp;
                    // Tasks of type 4 scale exp and gold by 0.4 + (Level / 10) * 0.15. Where Level
                    // / 10 gives 2 the factor is 0.7, so 100 exp becomes 70. The cast to int drops
                    // the fraction.
                    if (task.type == 4)
                    {
                        exp = (int)(exp * (0.4f + App.game.localUserData.Level / 10 * 0.15f));
                    }

                    TaskAward.Instance.AddAwardItem(icon, bg, exp, 0, 0);
                }
                if (task.rewardGold > 0)
                {//gold 
                    icon = CommonTools.GetPackageResIconName(2, 0);
                    bg = CommonTools.GetPackageResName(2, 0);
                    int gold = task.rewardGold;
                    if (task.type == 4)
                    {
                        gold = (int)(gold * (0.4f + App.game.localUserData.Level / 10 * 0.15f));
                    }

                    TaskAward.Instance.AddAwardItem(icon, bg, gold, 0, 0);

                    // Gold and blue diamond awards are also reported to PlatformStatistics, with
                    // category codes "2" and "3".
                    PlatformStatistics.VCAward(gold.ToString(), "mission award", "2");
                }
                if (task.rewardEssence > 0)
                {//essence
                    icon = CommonTools.GetPackageResIconName(7, 0);
                    bg = CommonTools.GetPackageResName(7, 0);

                    TaskAward.Instance.AddAwardItem(icon, bg, task.rewardEssence, 0, 0);
                }
                if (task.rewardBuleDiamond > 0)
                {
                    icon = CommonTools.GetPackageResIconName(3, 0);
                    bg = CommonTools.GetPackageResName(3, 0);

                    TaskAward.Instance.AddAwardItem(icon, bg, task.rewardBuleDiamond, 0, 0);

                    PlatformStatistics.VCAward(task.rewardBuleDiamond.ToString(), "mission award", "3");
                }
                // item   reward_item
                if (!string.IsNullOrEmpty(task.rewardItem))
                {
                    // rewardItem is a comma list of "itemId|count" pairs. Pairs without '|' or
                    // with an item id missing from the item table are skipped, and quality comes
                    // from the item table.
                    string[] strs1 = task.rewardItem.Split(',');
                    for (int i = 0; i < strs1.Length; i++)
                    {
                        string[] str2 = strs1[i].Split('|');
                        if (str2.Length > 1)
                        {
                            s_item_info.s_item_info_data itmedata = s_item_info.GetDataById(System.Convert.ToInt32(str2[0]));
                            if (itmedata != null)
                            {
                                icon = CommonTools.GetPackageResIconName((int)lib.ItemType.Goods, System.Convert.ToInt32(str2[0]));
                                bg = CommonTools.GetPackageResName((int)lib.ItemType.Goods, System.Convert.ToInt32(str2[0]));

                                TaskAward.Instance.AddAwardItem(icon, bg, System.Convert.ToInt32(str2[1]), itmedata.quality, 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts one per positive currency reward plus one per comma entry of rewardItem, without
        /// checking each entry's format. With exp and gold set and two items the result is 4, which
        /// keeps Group1. It also activates TaskTalk's items object when items are present.
        /// </summary>
        public int GetAwardCount()
        {
            int awardCount = 0;

            // 任务奖励
            s_task_info.s_task_info_data task = s_task_info.GetDataById(TaskMgr.Instance.CurTaskID);
            if (task != null)
            {
                if (task.rewardExp > 0)
                {
                    awardCount++;
                }
                if (task.rewardGold > 0)
                {
                    awardCount++;
                }
                if (task.rewardEssence > 0)
                {
                    awardCount++;
                }
                if (task.rewardBuleDiamond > 0)
                {
                    awardCount++;
                }
                // item
                if (!string.IsNullOrEmpty(task.rewardItem))
                {
                    TaskTalk.Instance.ItemsObj.SetActive(true);
                    string[] strs1 = task.rewardItem.Split(',');
                    awardCount += strs1.Length;
                }
            }

            return awardCount;
        }

        void TaskAward_GetAward(string msg)
        {
            // The cooldown is set before the submit request, and the frame then closes and
            // unregisters.
            TaskMgr.Instance.cooltime = 2;
            MsgTask.SendSubmitTask(TaskMgr.Instance.CurTaskID);
            App.game.guiMgr.CloseFrame(GUIFrameID.FrameID_TaskAward);

            UnRegister();
        }

        void TaskAward_Item(string msg)
        {
        }
    }
}
