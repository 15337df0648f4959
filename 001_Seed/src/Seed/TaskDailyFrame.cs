/*
 * Manages the daily task list. RefreshDailyFrame creates one row per daily task in TaskMgr, then
 * RefreshDailyTaskDesc sorts the tasks and fills each row's name, icon, description, drop rewards
 * and state. Row buttons pass the row index as text, and GetDailyByIndex turns it back into a task
 * for submitting or for going to it. Award icons pass a combined row and slot code that
 * DailyTask_AwardItem splits to open an item tooltip. Filling and clicks both read tasks through
 * GetDailyByIndex, so a row index names the same task while the order is unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    class TaskDailyFrame : GUIFrame
    {
        public TaskDailyFrame()
        {

        }

        public static TaskDailyFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<TaskDailyFrame>(GUIFrameID.FrameID_DailyTask);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame(GUIFrameID.FrameID_DailyTask);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent(EnumTrigger.DailyTask_GetAward, DailyTask_GetAward);
            App.game.guiMgr.RegisterEvent(EnumTrigger.DailyTask_Go, DailyTask_Go);
            App.game.guiMgr.RegisterEvent(EnumTrigger.CreateDailyTaskItemsEvent, CreateDailyTaskItemsEvent);
            App.game.guiMgr.RegisterEvent(EnumTrigger.DailyTask_AwardItem, DailyTask_AwardItem);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent(EnumTrigger.DailyTask_GetAward);
            App.game.guiMgr.UnRegisterEvent(EnumTrigger.DailyTask_Go);
            App.game.guiMgr.UnRegisterEvent(EnumTrigger.CreateDailyTaskItemsEvent);
            App.game.guiMgr.UnRegisterEvent(EnumTrigger.DailyTask_AwardItem);

        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        public void DailyTask_Close()
        {
            App.game.guiMgr.CloseFrame(GUIFrameID.FrameID_DailyTask);
            UnRegister();
        }

        void DailyTask_GetAward(string msg)
        {
            // msg is the row index; the task at that index in TaskMgr's current daily order is
            // submitted.
            int index = System.Convert.ToInt32(msg);
            TaskInfo task = TaskMgr.Instance.GetDailyByIndex(index);
            MsgTask.SendSubmitTask(task.TaskId);

        }

        void DailyTask_Go(string msg)
        {
            int index = System.Convert.ToInt32(msg);
            TaskInfo task = TaskMgr.Instance.GetDailyByIndex(index);

            TaskMgr.Instance.OnGotoTask(task);
        }

        void CreateDailyTaskItemsEvent(string msg)
        {

        }

        /// <summary>
        /// msg encodes row * 100 + award slot, so "203" means row 2, slot 3, and slots run from 0
        /// to 99. The slot picks a drop packet id from the task's droppacketid list. Its data
        /// "type,id,..." is looked up in the resources table by type, and an item tooltip appears
        /// at the award icon only when no resource matches.
        /// </summary>
        void DailyTask_AwardItem(string msg)
        {
            int index = System.Convert.ToInt32(msg);
            TaskInfo taskInfo = TaskMgr.Instance.GetDailyByIndex(index / 100);
            s_task_info.s_task_info_data task = s_task_info.GetDataById(taskInfo.TaskId);
            string dropPacket = task.droppacketid;
            string[] str1 = dropPacket.Split(',');
            TaskDailyItem dailyTask = DailyTask.Instance.DailyTasks.GetTaskDailyItem(index / 100);
            int i = index % 100;
            TaskDailyAwardItem awardItem = dailyTask.GetTaskDailyAwardItem(i);

            string dropdata = CommonTools.GetDropPacketData(int.Parse(str1[i]));
            string[] strDrops = dropdata.Split(',');
            List<s_resources_info.s_resources_info_data> res = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { strDrops[0] });
            if (res.Count > 0)
            {
            }
            else
            {//道具
                ToolTipsMgr.Instance.CreateItemTips(int.Parse(strDrops[1]), awardItem.transform.position, int.Parse(strDrops[0]));
            }
        }


        public void RefreshDailyFrame()
        {
            // Rows are created for count first, even when count is 0. In that case the fill step
            // and CreateDailyTaskItemsEvent are skipped.
            int count = TaskMgr.Instance.GetDailyCount();
            DailyTask.Instance.DailyTasks.CreateTaskItems(count);
            if (count == 0)
                return;
            RefreshDailyTaskDesc();
            App.game.guiMgr.sendEvnet(EnumTrigger.CreateDailyTaskItemsEvent, string.Empty);
        }


        void RefreshDailyTaskDesc()
        {
            // Sorting first fixes the order that GetDailyByIndex returns, and the click handlers
            // rely on that order.
            TaskMgr.Instance.SortDailyTask();
            int TaskCount = TaskMgr.Instance.GetDailyCount();
            TaskDailyItem item = null;
            s_task_info.s_task_info_data taskInfo = null;
            TaskInfo info = null;
            for (int i = 0; i < TaskCount; i++)
            {
                item = DailyTask.Instance.DailyTasks.GetTaskDailyItem(i);

                info = TaskMgr.Instance.GetDailyByIndex(i);
                taskInfo = s_task_info.GetDataById(info.TaskId);
                item.TaskName.text = App.game.multiLangMgr.GetText(taskInfo.name);
                item.TaskIcon.spriteName = taskInfo.icon;
                item.Describe.text = TaskMgr.Instance.GetTaskDesc(info);
                string dropPacket = taskInfo.droppacketid;
                string[] str1 = dropPacket.Split(',');
                int itemType = 0;
                // Creates one award icon per drop packet id of the task.
                item.CreateAwardItems(str1.Length);
                TaskDailyAwardItem awardItem = null;
                string icon = string.Empty;
                int quality = 0;
                string drops = string.Empty;
                List<s_resources_info.s_resources_info_data> res = null;
                s_item_info.s_item_info_data itemData = null;
                string[] strDrops;
                for (int j = 0, jLen = str1.Length; j < jLen; j++)
                {
                    // Drop data fields are 0 type, 1 id and 3 shown amount. A type found in the
                    // resources table uses that resource's icon with quality 1. Goods read icon
                    // and quality from the item table. Any other type keeps the icon of the
                    // previous entry, or an empty one for the task's first entry.
                    drops = CommonTools.GetDropPacketData(int.Parse(str1[j]));
                    strDrops = drops.Split(',');
                    itemType = int.Parse(strDrops[0]);
                    awardItem = item.GetTaskDailyAwardItem(j);
                    quality = 1;
                    res = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { strDrops[0] });
                    if (res.Count > 0)
                    {
                        icon = res[0].icon;
                    }
                    else
                    {
                        switch ((lib.ItemType)itemType)
                        {
                            case lib.ItemType.Goods:
                                {
                                    itemData = s_item_info.GetDataById(int.Parse(strDrops[1]));
                                    icon = itemData.icon;
                                    quality = itemData.quality;
                                }
                                break;
                        }
                    }


                    awardItem.TaskIcon.SetTexture(icon);
                    awardItem.TaskIconBg.spriteName = CommonTools.GetItemQualityBg(quality);
                    awardItem.TaskNum.text = strDrops[3];
                }
                // Maps ACCEPT to 1, COMPLETE to 2 and SUBMIT to 3 for SetTaskState; any other
                // state stays 1.
                int state = 1;
                if (info.state == TaskInfo.TaskState.ACCEPT)
                {
                    state = 1;
                }
                else if (info.state == TaskInfo.TaskState.COMPLETE)
                {
                    state = 2;
                }
                else if (info.state == TaskInfo.TaskState.SUBMIT)
                {
                    state = 3;
                }
                item.SetTaskState(state);
            }
        }
    }
}
