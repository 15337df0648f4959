/*
 * Runs the experience-task panel: a countdown to the next task refresh, accept and refresh
 * allowances taken from the player's VIP row, and the rows shown by ExpTask. RegisterEvents
 * publishes Instance and hooks the button events, stamina changes and time-pause notices, and
 * UnRegisteEvents undoes them. Update ticks remainTime once per accumulated second and redraws the
 * clock. RefreshExpFrame builds the rows and RefreshExpTaskDesc fills them, while the button
 * handlers turn a row-index string into a TaskInfo through TaskMgr and send messages. A single
 * StringBuilder is reused for every label, so each writer clears it first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
    class TaskExpFrame:GUIFrame
    {
        /// <summary>
        /// Tasks already accepted; compared against the VIP taskget limit to block accepting and to
        /// show how many remain.
        /// </summary>
        private int receiveCount;
        /// <summary>
        /// Refreshes already used; the VIP taskcount minus this gives the free refreshes left and
        /// picks the paid price index.
        /// </summary>
        private int refreshCount;
        /// <summary>
        /// Seconds left on the refresh countdown, kept at zero or above by RefreshTime and
        /// TimePausedEvent.
        /// </summary>
        private int remainTime;
        private int hour;
        private int minutes;
        private int seconds;
        /// <summary>
        /// Frame-time accumulator in seconds; Update takes one second off it per countdown tick.
        /// </summary>
        private float needRefreshTime;
        private StringBuilder serializeStr = new StringBuilder();

        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while the
        /// frame's events are hooked.
        /// </summary>
        public static TaskExpFrame Instance = null;

        public int ReceiveCount
        {
            get { return this.receiveCount; }
            set { this.receiveCount = value; }
        }

        public int RefreshCount
        {
            set { this.refreshCount = value; }
        }

        public int RemainTime
        {
            set { this.remainTime = value; }
        }

        public float NeedRefreshTime
        {
            set { this.needRefreshTime = value; }
        }

        public static void Register()
        {
            // The "ExpTask" key ties this registration to ShowFrame/CloseFrame calls and to
            // UnRegister.
            App.game.guiMgr.RegisterFrame<TaskExpFrame>("ExpTask");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ExpTask", false);
        }

        public override void RegisterEvents()
        {
            TaskExpFrame.Instance = this;

            App.game.guiMgr.RegisterEvent("ExpTask_FreeRefresh", this.ExpTask_FreeRefresh);
            App.game.guiMgr.RegisterEvent("ExpTask_Refresh", this.ExpTask_Refresh);
            App.game.guiMgr.RegisterEvent("ExpTask_Cancle", this.ExpTask_Cancle);
            App.game.guiMgr.RegisterEvent("ExpTask_Go", this.ExpTask_Go);
            App.game.guiMgr.RegisterEvent("ExpTask_Accept", this.ExpTask_Accept);
            App.game.guiMgr.RegisterEvent("ExpTask_Award", this.ExpTask_Award);
            App.game.guiMgr.RegisterEvent("CreateExpTaskItemsEvent", this.CreateExpTaskItemsEvent);

            // These two hooks read Instance, so they must stay after the assignment above.
            MainPlayerInfoFrame.Instance.RegisterStaminaChange(TaskExpFrame.Instance.RefreshStamina);
            App.game.timeMgr.RegisterTimePausedEvent(TaskExpFrame.Instance.TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            if (MainPlayerInfoFrame.Instance != null)
                MainPlayerInfoFrame.Instance.UnRegisterStaminaChange(TaskExpFrame.Instance.RefreshStamina);
            App.game.timeMgr.UnRegisterTimePausedEvent(TaskExpFrame.Instance.TimePausedEvent);

            // Cleared only after the unhook calls above, because they still read Instance.
            TaskExpFrame.Instance = null;

            App.game.guiMgr.UnRegisterEvent("ExpTask_FreeRefresh");
            App.game.guiMgr.UnRegisterEvent("ExpTask_Refresh");
            App.game.guiMgr.UnRegisterEvent("ExpTask_Cancle");
            App.game.guiMgr.UnRegisterEvent("ExpTask_Go");
            App.game.guiMgr.UnRegisterEvent("ExpTask_Accept");
            App.game.guiMgr.UnRegisterEvent("ExpTask_Award");
            App.game.guiMgr.UnRegisterEvent("CreateExpTaskItemsEvent");
        }

        public override void Start()
        {
            base.Start();

        }

        public override void Update()
        {
            base.Update();
            // Subtracting 1 instead of zeroing keeps the leftover fraction: two frames of 0.6s
            // give 1.2, one tick, and 0.2 carries over. At most one tick happens per frame, and
            // while remainTime is 0 the accumulator keeps growing.
            this.needRefreshTime += Time.deltaTime;

            if (this.needRefreshTime > 1.0f && remainTime > 0)
            {
                this.needRefreshTime -= 1;
                this.remainTime--;
                this.RefreshTime();
            }
        }

        public void ExpTask_Close()
        {
            // Closes the frame first, then drops its registration under the same key.
            App.game.guiMgr.CloseFrame("ExpTask");
            UnRegister();
        }

        void ExpTask_FreeRefresh(string msg)
        {
            // Sends the refresh request and then asks for the new list so the rows can be rebuilt.
            MsgTask.SendFreshTaskDaily(1);
            MsgTask.SendExpList();
        }

        void ExpTask_Refresh(string msg)
        {
            //使用钻石刷新，需先判断是否需要扣钻石   
            if (this.remainTime == 0)
            {
                MsgTask.SendFreshTaskDaily(1);
                MsgTask.SendExpList();
            }
            else
            {
                ExpTaskRefreshFrame.Register();
                App.game.guiMgr.ShowFrame("ExpTaskRefresh", false);
                s_vip_info.s_vip_info_data vipData = s_vip_info.GetDataById(App.game.localUserData.Vip);
                // taskmoney is a comma-separated price list indexed by paid refreshes so far. With
                // taskcount 3, refreshCount 5 and "10,20,40", the index is 2 and the price is 40.
                // A refreshCount of 9 gives 6, which is clamped to the last price.
                string[] goldPrices = vipData.taskmoney.Split(',');
               
                int count = this.refreshCount - vipData.taskcount;
                if (count >= goldPrices.Length)
                {
                    count = goldPrices.Length - 1;
                }

                ExpTaskRefreshFrame.Instance.CostDiamond = int.Parse(goldPrices[count]);
                ExpTaskRefresh.Instance.Coin = goldPrices[count];
            }

        }
        void ExpTask_Cancle(string msg)
        {
            ExpTaskCancleFrame.Register();
            App.game.guiMgr.ShowFrame("ExpTaskCancle", false);

            // msg carries the row index, not the task id; the id is looked up and handed to the
            // confirmation frame.
            int taskIndex = System.Convert.ToInt32(msg);
            TaskInfo taskInfo = TaskMgr.Instance.GetExpByIndex(taskIndex);
            ExpTaskCancleFrame.Instance.TaskId = taskInfo.TaskId;
        }

        void ExpTask_Go(string msg)
        {
            int taskIndex = System.Convert.ToInt32(msg);
            TaskInfo taskInfo = TaskMgr.Instance.GetExpByIndex(taskIndex);
            TaskMgr.Instance.OnGotoTask(taskInfo);
        }

        void ExpTask_Accept(string msg)
        {
            s_vip_info.s_vip_info_data vipData = s_vip_info.GetDataById(App.game.localUserData.Vip);
            int recvCount = vipData.taskget;
            // When the accepted count equals the VIP limit, a hint is shown and nothing is sent.
            if (recvCount == this.receiveCount)
            {
                string text = App.game.multiLangMgr.GetText("hint_exptask_has_notime_accept", (string[])null);
                ObtainTipsFrame.AddStringTip(text);
                return;
            }
            
            int taskIndex = System.Convert.ToInt32(msg);
            TaskInfo taskInfo = TaskMgr.Instance.GetExpByIndex(taskIndex);
            s_task_info.s_task_info_data taskData = s_task_info.GetDataById(taskInfo.TaskId);
            // The second '|'-separated field of openCondition is the stamina cost. For "x|20" the
            // cost is 20.
            string[] per = taskData.openCondition.Split('|');
            string need = per[1];

            if (App.game.localUserData.Stamina < int.Parse(need))
            {
                // Too little stamina opens the stamina purchase flow instead of accepting the
                // task.
                MsgProfile.SendFindStaminaBuy(true);
                return;
            }
            MsgTask.SendAcceptTask(taskInfo.TaskId);
        }

        void ExpTask_Award(string msg)
        {
            int taskIndex = System.Convert.ToInt32(msg);
            TaskInfo taskInfo = TaskMgr.Instance.GetExpByIndex(taskIndex);
            TaskMgr.Instance.GetAward(taskInfo.TaskId);
        }

        void CreateExpTaskItemsEvent(string msg)
        {
        }

        public void RefreshExpFrame()
        {
            // Rows are created before RefreshExpTaskDesc, which fetches each row by the same
            // index.
            int count = TaskMgr.Instance.GetExpCount();
            ExpTask.Instance.ExpTasks.CreateTaskItems(count);
            this.RefreshExpTaskDesc();
            App.game.guiMgr.sendEvnet("CreateExpTaskItemsEvent", string.Empty);

            if (count == 0) return;
        }

        public void RefreshStamina(int curStamina,int totalStamina)
        {
            // Produces "current/total", e.g. 30 and 120 give "30/120".
            this.serializeStr.Remove(0, serializeStr.Length);
            this.serializeStr.Append(curStamina.ToString());
            this.serializeStr.Append("/");
            this.serializeStr.Append(totalStamina.ToString());
            ExpTask.Instance.StanimaNum = this.serializeStr.ToString();
        }

        void RefreshExpTaskDesc()
        {
            // Sorting first makes index 0 and the row order below match the sorted task list.
            TaskMgr.Instance.SortExpTask();

            s_vip_info.s_vip_info_data vipData = s_vip_info.GetDataById(App.game.localUserData.Vip);
            int vipReceiveCount = vipData.taskget;

            this.serializeStr.Remove(0, serializeStr.Length);
            // Shows remaining accepts over the limit: taskget 5 and receiveCount 2 give "3/5".
            this.serializeStr.Append((vipReceiveCount - this.receiveCount).ToString());
            this.serializeStr.Append("/");
            this.serializeStr.Append(vipReceiveCount.ToString());
            ExpTask.Instance.ReceiveNum = this.serializeStr.ToString();

            bool enableFreeRefresh = false;

            // Free refresh is offered only while free refreshes remain and the countdown is
            // running. With taskcount 3 and refreshCount 1 it shows "2". RefreshTime below turns
            // it on again when remainTime is 0.
            if (vipData.taskcount-this.refreshCount > 0 && this.remainTime >0)
            {
                enableFreeRefresh = true;
                ExpTask.Instance.FreeRefreshCount = (vipData.taskcount - this.refreshCount).ToString();
            }
            ExpTask.Instance.SetFreeRefresh(enableFreeRefresh);    // 刷新免费刷新

            this.RefreshTime();
            
            int count = TaskMgr.Instance.GetExpCount();
            TaskExpItem taskExpItem = null;
            s_task_info.s_task_info_data taskData = null;
            TaskInfo taskInfo = null;
            // isHead is true when the first sorted task is not ACTIVE. In that case the buttons of
            // ACTIVE rows are disabled and the others enabled; otherwise every row's button is
            // enabled.
            bool isHead = false;

            if (count > 0)
            {
                taskInfo = TaskMgr.Instance.GetExpByIndex(0);
                if (taskInfo.state != TaskInfo.TaskState.ACTIVE)
                {
                    isHead = true;
                }
            }

            for (int i = 0; i < count; ++i)
            {
                taskExpItem = ExpTask.Instance.ExpTasks.GetTaskExpItem(i);
                taskInfo = TaskMgr.Instance.GetExpByIndex(i);
                
                if (isHead)
                {
                    if (taskInfo.state == TaskInfo.TaskState.ACTIVE)
                    {
                        taskExpItem.EnableBtn(false);
                    }
                    else
                    {
                        taskExpItem.EnableBtn(true);
                    }
                }
                else
                {
                    taskExpItem.EnableBtn(true);
                }
                

                taskData = s_task_info.GetDataById(taskInfo.TaskId);
                taskExpItem.TaskDesc = TaskMgr.Instance.GetTaskDesc(taskInfo);
                taskExpItem.SetStar(taskData.difficulty);
                // The reward multiplier is 0.4 plus 0.15 per Level/10. If Level is an int, that
                // division truncates, so level 25 gives 0.4 + 2 × 0.15 = 0.7, and rewardExp 100
                // shows 70.
                taskExpItem.Exp = ((int)(taskData.rewardExp * (0.4f + App.game.localUserData.Level/10 * 0.15f))).ToString();
                taskExpItem.Coin = ((int)(taskData.rewardGold * (0.4f + App.game.localUserData.Level/10 * 0.15f))).ToString();
                string[] per = taskData.openCondition.Split('|');
                string need = per[1];
                taskExpItem.Stamina = need;
                // ACTIVE, ACCEPT and COMPLETE map to 1, 2 and 3; any other state keeps the default
                // of 1.
                int stateIndex = 1;
                if (taskInfo.state == TaskInfo.TaskState.ACTIVE)
                {
                    stateIndex = 1;
                }
                else if (taskInfo.state == TaskInfo.TaskState.ACCEPT)
                {
                    stateIndex = 2;
                }
                else if (taskInfo.state == TaskInfo.TaskState.COMPLETE)
                {
                    stateIndex = 3;
                }
                taskExpItem.SetTaskState(stateIndex);
            }
            // Resets the list container's position after the rows are filled.
            ExpTask.Instance.ExpTasks.transform.localPosition = Vector3.zero;
        }

        private void TimePausedEvent(TimeSpan pausedTime)
        {
            // Takes the time spent paused off the countdown so it matches real time, clamped at
            // zero; the label is not redrawn here.
            this.remainTime -=(int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
            if (this.remainTime < 0) this.remainTime = 0;
        }

        private void RefreshTime()
        {
            if (this.remainTime < 0) this.remainTime = 0;
            // Formats as HH:MM:SS with zero padding, so 3725 seconds gives "01:02:05". Hours are
            // not capped, so 100 hours shows as "100".
            this.hour = this.remainTime / 3600;

            this.serializeStr.Remove(0, serializeStr.Length);
            

            if (hour < 10)
            {
                this.serializeStr.Append("0");
            }
            this.serializeStr.Append(this.hour.ToString());
            this.serializeStr.Append(":");

            this.minutes = this.remainTime % 3600 / 60;
            if (this.minutes < 10)
            {
                this.serializeStr.Append("0");
            }
           this.serializeStr.Append(this.minutes.ToString());
            this.serializeStr.Append(":");
            this.seconds = this.remainTime % 60;
            if (this.seconds < 10)
            {
                this.serializeStr.Append("0");
            }
            this.serializeStr.Append(this.seconds.ToString());
            ExpTask.Instance.RefreshTime = this.serializeStr.ToString();

            if (this.remainTime == 0)
            {
                s_vip_info.s_vip_info_data vipData = s_vip_info.GetDataById(App.game.localUserData.Vip);
                // When the countdown ends, the free count shown is the remaining free refreshes
                // plus one. With taskcount 3 and refreshCount 1 that is 3; when refreshCount
                // exceeds taskcount it shows 1.
                int hasfreshCount = vipData.taskcount - this.refreshCount;
                if (hasfreshCount < 0)
                {
                    hasfreshCount = 1;
                }
                else
                {
                    ++hasfreshCount;
                }
                ExpTask.Instance.FreeRefreshCount = hasfreshCount.ToString();
                ExpTask.Instance.SetFreeRefresh(true);
            }
        }
    }
}
