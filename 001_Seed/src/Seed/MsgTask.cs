/*
 * Sends task, NPC dialogue, experience-task and resource-mode requests to the server, and applies
 * each reply to the local task state and UI. Each Send method wraps a protobuf message in a NetMsg
 * under a fixed id pair built by SysUtil.MsgIdSplice and passes it to App.game.netMgr. Each
 * Response method deserializes msg.Value and hands the result to TaskMgr, TaskExpFrame or the
 * resource frames. Every send here that opens ConnectingFrame with StartConnect has a matching
 * response that closes it with EndConnect, so the two must stay paired. The task replies rebuild a
 * TaskInfo from the server's RoleTaskInfo, and several of them also mark accepted tasks complete
 * locally.
 */
using UnityEngine;
using task;
using pve;

namespace Seed
{
    /// <summary>
    /// Holds only static members, so every caller shares the pending resource argument kept in
    /// function.
    /// </summary>
    class MsgTask
    {
        //获取角色身上所有任务
        public static void SendFindRoleTask()
        {
            // The request carries no fields and uses id pair (15,2); it does not open
            // ConnectingFrame, so its reply does not close it.
            task.FindRoleTask msg = new FindRoleTask();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(15,2), bytes);
            App.game.netMgr.SendMsg(newMsg);
        }

        //获取角色所有身上有的任务
        public static void ResponseFindRoleTask(NetMsg msg)
        {
			Debuger.Log ("ResponseFindRoleTask");
            FindRoleTaskResponse obj = new FindRoleTaskResponse();
            obj = SysUtil.DeserializeProtobuf<FindRoleTaskResponse>(msg.Value);
            Debuger.Log("ResponseFindRoleTask" + obj.list.Count);
            // Clears all tasks before refilling, so the reply replaces the whole task set instead
            // of merging into it; an empty list leaves the manager with no tasks.
            TaskMgr.Instance.ClearTasks();
            for (int i = 0; i < obj.list.Count; i++)
            {
                RoleTaskInfo taskInfo = obj.list[i];
                TaskInfo tinfo = new TaskInfo();
                tinfo.TaskId = taskInfo.taskId;
                // Wire integers are cast straight to the enums with no range check; a type
                // matching no branch below is built but never added to TaskMgr.
                tinfo.Type = (TaskInfo.TaskType)taskInfo.type;
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = new TaskCondition();
                    lib.IdNumberVo vo = taskInfo.conditions[j];
                    // Each condition arrives as an IdNumberVo: int1 becomes the condition kind,
                    // and int2 and int3 become Num1 and Num2.
                    condition.Id = (TaskCondition.TaskConditionType)vo.int1;
                    condition.Num1 = vo.int2;
                    condition.Num2 = vo.int3;
                    tinfo.conditions.Add(condition);
                    // Subscribes only while the bag event has no handlers, so UpdateHaveItemNum is
                    // added once rather than once per item condition; if some other handler is
                    // already attached, it is not added here.
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM && BagMgr.Instance.taskItemAction == null)
                    {
                        //注册相关事件
                        BagMgr.Instance.taskItemAction += TaskMgr.Instance.UpdateHaveItemNum;
                    }
                }
                tinfo.state = (TaskInfo.TaskState)taskInfo.state;
                tinfo.submitTime = taskInfo.submit_time;
                // Only this full refresh sets taskConditionIndex explicitly; the single-task
                // replies leave it at the TaskInfo default.
                tinfo.taskConditionIndex = 0;
                // The server state ACCEPT is upgraded to COMPLETE locally when CheckCompleteTask
                // already finds the conditions met, so a finished task shows as ready to submit
                // without another message.
                if (tinfo.state == TaskInfo.TaskState.ACCEPT && TaskMgr.Instance.CheckCompleteTask(tinfo))
                {
                    tinfo.state = TaskInfo.TaskState.COMPLETE;
                }
                // Routing depends on branch order: MAIN and DAILY are matched first, then SUB
                // splits on state, then Exp.
                if (tinfo.Type == TaskInfo.TaskType.MAIN)
                {
                    TaskMgr.Instance.AddMain(tinfo);
                }
                else if (tinfo.Type == TaskInfo.TaskType.DAILY)
                {
                    TaskMgr.Instance.AddDaily(tinfo);
                }
                else if (tinfo.Type == TaskInfo.TaskType.SUB && tinfo.state == TaskInfo.TaskState.ACTIVE)
                {
                    // A SUB task still in ACTIVE state has not been accepted and goes to the
                    // not-accepted branch list; this test must come before the plain SUB test,
                    // which takes every other SUB state, such as ACCEPT or COMPLETE.
                    TaskMgr.Instance.AddNoAcceptBranch(tinfo);
                }
                else if (tinfo.Type == TaskInfo.TaskType.SUB)
                {
                    TaskMgr.Instance.AddAcceptBranch(tinfo);
                }
                else if (tinfo.Type == TaskInfo.TaskType.Exp)
                {
                    TaskMgr.Instance.AddExp(tinfo);
                }

            }
            // Runs once after all tasks are added, not per task.
            TaskMgr.Instance.RefreshCityTaskFrame();
        }

        //接取某个任务
        public static void SendAcceptTask(int taskId)
        {
			// Blocks input until ResponseAcceptTask calls EndConnect.
			ConnectingFrame.StartConnect (string.Empty);
            task.AcceptTask msg = new AcceptTask();
            msg.task_id = taskId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(15,6), bytes);
            App.game.netMgr.SendMsg(newMsg);
        }

        //接取某个任务
        public static void ResponseAcceptTask(NetMsg msg)
        {
            AcceptTaskResponse obj = new AcceptTaskResponse();
            obj = SysUtil.DeserializeProtobuf<AcceptTaskResponse>(msg.Value);
            RoleTaskInfo taskInfo = obj.info;
            TaskInfo tinfo = new TaskInfo();
            tinfo.TaskId = taskInfo.taskId;
            tinfo.Type = (TaskInfo.TaskType)taskInfo.type;
            for (int j = 0; j < taskInfo.conditions.Count; j++)
            {
                TaskCondition condition = new TaskCondition();
                lib.IdNumberVo vo = taskInfo.conditions[j];
                condition.Id = (TaskCondition.TaskConditionType)vo.int1;
                condition.Num1 = vo.int2;
                condition.Num2 = vo.int3;
                tinfo.conditions.Add(condition);
                if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM && BagMgr.Instance.taskItemAction == null)
                {
                    //注册相关事件
                    BagMgr.Instance.taskItemAction += TaskMgr.Instance.UpdateHaveItemNum;
                }
            }
            tinfo.state = (TaskInfo.TaskState)taskInfo.state;
            tinfo.submitTime = taskInfo.submit_time;
            // Same local completion upgrade as in the full refresh, so a task whose conditions are
            // met on acceptance arrives as COMPLETE.
            if (tinfo.state == TaskInfo.TaskState.ACCEPT && TaskMgr.Instance.CheckCompleteTask(tinfo))
            {
                tinfo.state = TaskInfo.TaskState.COMPLETE;
            }
            // Adds one to the accepted count only while the experience frame exists;
            // ResponseExpCancel and ResponseExpList later overwrite it with the server's
            // daily_times.
            if (TaskExpFrame.Instance != null)
            {
                TaskExpFrame.Instance.ReceiveCount++;
            }
            // AcceptTask runs before PrintPointLogic and before EndConnect, so the task is already
            // in TaskMgr when the connecting frame closes.
            TaskMgr.Instance.AcceptTask(tinfo);
            PrintPointLogic.Instance.AcceptTask();
            ConnectingFrame.EndConnect();
			Debuger.Log("ResponseAcceptTask");
        }

        //放弃某个任务
        public static void SendCancelTask(int taskId)
        {
			ConnectingFrame.StartConnect (string.Empty);
            task.CancelTask msg = new CancelTask();
            msg.task_id = taskId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(15,8), bytes);
            App.game.netMgr.SendMsg(newMsg);
        }

        //放弃某个任务
        public static void ResponseCancelTask(NetMsg msg)
        {
            CancelTaskResponse obj = new CancelTaskResponse();
            obj = SysUtil.DeserializeProtobuf<CancelTaskResponse>(msg.Value);
            RoleTaskInfo taskInfo = obj.info;
            TaskInfo tinfo = new TaskInfo();
            tinfo.TaskId = taskInfo.taskId;
            tinfo.Type = (TaskInfo.TaskType)taskInfo.type;
            // Unlike the accept replies, the cancel reply neither hooks the bag event nor runs the
            // completion check; the task reaches TaskMgr.CancelTask in the server's state.
            for (int j = 0; j < taskInfo.conditions.Count; j++)
            {
                TaskCondition condition = new TaskCondition();
                lib.IdNumberVo vo = taskInfo.conditions[j];
                condition.Id = (TaskCondition.TaskConditionType)vo.int1;
                condition.Num1 = vo.int2;
                condition.Num2 = vo.int3;
                tinfo.conditions.Add(condition);
            }
            tinfo.state = (TaskInfo.TaskState)taskInfo.state;
            tinfo.submitTime = taskInfo.submit_time;
            TaskMgr.Instance.CancelTask(tinfo);
            ConnectingFrame.EndConnect();
			Debuger.Log("ResponseCancelTask");
        }


        //提交某个任务
        public static void SendSubmitTask(int taskId)
        {
			ConnectingFrame.StartConnect (string.Empty);
            task.SubmitTask msg = new SubmitTask();
            msg.task_id = taskId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(15,10), bytes);
            App.game.netMgr.SendMsg(newMsg);
        }

        //提交某个任务
        public static void ResponseSubmitTask(NetMsg msg)
        {
            SubmitTaskResponse obj = new SubmitTaskResponse();
            obj = SysUtil.DeserializeProtobuf<SubmitTaskResponse>(msg.Value);
            // Only task_id comes back; TaskMgr settles the task by id, and RefreshHaveItemNum runs
            // after that.
            TaskMgr.Instance.SubmitTask(obj.task_id);
            TaskMgr.Instance.RefreshHaveItemNum();
			ConnectingFrame.EndConnect ();
			Debuger.Log ("ResponseSubmitTask");
        }

        //刷新具体某条任务
        public static void ResponseActiveTaskAtuo(NetMsg msg)
        {
			Debuger.Log ("ResponseActiveTaskAtuo");
            // Reads the same AcceptTaskResponse shape as an accept reply, but hands the task to
            // AddActiveTask with no completion check and no ConnectingFrame call.
            AcceptTaskResponse obj = new AcceptTaskResponse();
            obj = SysUtil.DeserializeProtobuf<AcceptTaskResponse>(msg.Value);
            RoleTaskInfo taskInfo = obj.info;
            TaskInfo tinfo = new TaskInfo();
            tinfo.TaskId = taskInfo.taskId;
            tinfo.Type = (TaskInfo.TaskType)taskInfo.type;
            for (int j = 0; j < taskInfo.conditions.Count; j++)
            {
                TaskCondition condition = new TaskCondition();
                lib.IdNumberVo vo = taskInfo.conditions[j];
                condition.Id = (TaskCondition.TaskConditionType)vo.int1;
                condition.Num1 = vo.int2;
                condition.Num2 = vo.int3;
                tinfo.conditions.Add(condition);
            }
            tinfo.state = (TaskInfo.TaskState)taskInfo.state;
            tinfo.submitTime = taskInfo.submit_time;
            TaskMgr.Instance.AddActiveTask(tinfo);
        }

        //接取某个任务
        public static void ResponseAcceptTaskAtuo(NetMsg msg)
        {
			// Mirrors ResponseAcceptTask without the ReceiveCount bump, PrintPointLogic call or
			// EndConnect, so it is used where nothing on this side opened the connecting frame.
			Debuger.Log ("ResponseAcceptTaskAtuo");
            AcceptTaskResponse obj = new AcceptTaskResponse();
            obj = SysUtil.DeserializeProtobuf<AcceptTaskResponse>(msg.Value);
            RoleTaskInfo taskInfo = obj.info;
            TaskInfo tinfo = new TaskInfo();
            tinfo.TaskId = taskInfo.taskId;
            tinfo.Type = (TaskInfo.TaskType)taskInfo.type;
            for (int j = 0; j < taskInfo.conditions.Count; j++)
            {
                TaskCondition condition = new TaskCondition();
                lib.IdNumberVo vo = taskInfo.conditions[j];
                condition.Id = (TaskCondition.TaskConditionType)vo.int1;
                condition.Num1 = vo.int2;
                condition.Num2 = vo.int3;
                tinfo.conditions.Add(condition);
                if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM && BagMgr.Instance.taskItemAction == null)
                {
                    //注册相关事件
                    BagMgr.Instance.taskItemAction += TaskMgr.Instance.UpdateHaveItemNum;
                }
            }
            tinfo.state = (TaskInfo.TaskState)taskInfo.state;
            tinfo.submitTime = taskInfo.submit_time;
            if (tinfo.state == TaskInfo.TaskState.ACCEPT && TaskMgr.Instance.CheckCompleteTask(tinfo))
            {
                tinfo.state = TaskInfo.TaskState.COMPLETE;
            }
            TaskMgr.Instance.AcceptTask(tinfo);
        }

        //刷新任务状态
        public static void ResponseUpdateTaskAtuo(NetMsg msg)
        {
			Debuger.Log ("ResponseUpdateTaskAtuo");
            UpdateTaskAtuoSendResponse obj = new UpdateTaskAtuoSendResponse();
            obj = SysUtil.DeserializeProtobuf<UpdateTaskAtuoSendResponse>(msg.Value);
            RoleTaskConditionInfo updateTaskInfo = obj.info;
            // Only TaskId and the conditions are filled; Type, state and submitTime stay at
            // TaskInfo defaults, so UpdateTask has to match the existing task by id.
            TaskInfo taskInfo = new TaskInfo();
            taskInfo.TaskId = updateTaskInfo.task_id;
            for (int i = 0; i < updateTaskInfo.list.Count; i++)
            {
                TaskCondition condition = new TaskCondition();
                lib.IdNumberVo vo = updateTaskInfo.list[i];
                condition.Id = (TaskCondition.TaskConditionType)vo.int1;
                condition.Num1 = vo.int2;
                condition.Num2 = vo.int3;
                taskInfo.conditions.Add(condition);
            }
            TaskMgr.Instance.UpdateTask(taskInfo);
            // Every condition update resets the "dailytask" menu number to 0.
            App.game.localUserData.menuMgr.SetMenuInfoNum("dailytask", 0);
        }

        //跟NPC聊天
        public static void SendDialogueNPC(int npcId)
        {
			ConnectingFrame.StartConnect (string.Empty);
            dialogue.DialogueNPC msg = new dialogue.DialogueNPC();
            msg.npc_id = npcId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msg);
            // Uses id pair (17,0) and a message from the dialogue namespace rather than task.
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(17,0), bytes);
            App.game.netMgr.SendMsg(newMsg);
        }

        //跟NPC聊天
        public static void ResponseDialogueNPC(NetMsg msg)
        {
            // The reply body is not read; CompleteTalk takes no npc id, so it acts on whatever
            // talk task TaskMgr is tracking.
            TaskMgr.Instance.CompleteTalk();
			Debuger.Log ("ResponseDialogueNPC");
			ConnectingFrame.EndConnect ();
        }

        //刷新每日任务
        public static void SendFreshTaskDaily(int freshType)
        {
            // Sent without StartConnect, so the UI stays usable while the refresh is pending.
            task.FreshTaskDaily msg = new task.FreshTaskDaily();
            // The int is cast directly to FreshType, so callers must pass a value the enum
            // defines.
            msg.type = (task.FreshTaskDaily.FreshType)freshType;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(15,4), bytes);
            App.game.netMgr.SendMsg(newMsg);
        }

        public static void ResponseFreshTaskDaily(NetMsg msg)
        {
        }

        public static void SendExpCancel(int taskId)
        {
			ConnectingFrame.StartConnect (string.Empty);
            task.ExpCancel msg = new ExpCancel();
            msg.task_id = taskId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msg);
            // Id pair (15,17); the reply comes back to ResponseExpCancel, which closes the
            // connecting frame.
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(15,17), bytes);
            App.game.netMgr.SendMsg(newMsg);
        }

        public static void ResponseExpCancel(NetMsg msg)
        {
            ExpCancelResponse obj = new ExpCancelResponse();
            obj = SysUtil.DeserializeProtobuf<ExpCancelResponse>(msg.Value);
            if (TaskExpFrame.Instance != null)
            {
                // Takes the server's daily_times as the count instead of adjusting it locally.
                TaskExpFrame.Instance.ReceiveCount = obj.daily_times;
            }
            TaskMgr.Instance.CancelExpTask(obj.task_id);
            ConnectingFrame.EndConnect();
			Debuger.Log("ResponseExpCancel");
        }

        public static void SendExpList()
        {
			ConnectingFrame.StartConnect (string.Empty);
            task.ExpList msg = new ExpList();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(15,15), bytes);
            App.game.netMgr.SendMsg(newMsg);
        }

        public static void ResponseExpList(NetMsg msg)
        {
            ExpListResponse obj = new ExpListResponse();
            obj = SysUtil.DeserializeProtobuf<ExpListResponse>(msg.Value);
            // Clears the active set first, so ids missing from the reply end up inactive; an empty
            // list leaves none active.
            TaskMgr.Instance.CleanActiveExp();
            for (int i = 0; i < obj.tasks.Count; i++)
            {
                TaskMgr.Instance.ActiveExpById(obj.tasks[i]);
            }
            // The assignments below use TaskExpFrame.Instance without a null check, so the frame
            // is registered and shown first whenever guiMgr has no "ExpTask" frame.
            if (App.game.guiMgr.getFrame("ExpTask") == null)
            {
                TaskExpFrame.Register();
                App.game.guiMgr.ShowFrame("ExpTask", false);
            }
            TaskExpFrame.Instance.ReceiveCount = obj.daily_times;
            TaskExpFrame.Instance.RemainTime = obj.next_time_escape;
            TaskExpFrame.Instance.RefreshCount = obj.free_refresh_times;
            // The paid-refresh wait is always reset to 0 on each list reply.
            TaskExpFrame.Instance.NeedRefreshTime = 0;
            TaskExpFrame.Instance.RefreshExpFrame();
            ConnectingFrame.EndConnect();
			Debuger.Log("ResponseExpList");
        }
        // 玩法
        static string function = string.Empty;
        /// <summary>
        /// The static field function carries an optional argument from this send to
        /// ResponseEnterResource; each call overwrites it, and calling with no argument sets it
        /// back to null.
        /// </summary>
        public static void SendEnterResource(string msg = null)
        {
            function = msg;
            ConnectingFrame.StartConnect(string.Empty);
            pve.EnterResource request = new pve.EnterResource();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg newMsg = new NetMsg(SysUtil.MsgIdSplice(4, 108), bytes);
            App.game.netMgr.SendMsg(newMsg);

            Debuger.Log("SendEnterResource");
        }

        public static void ResponseEnterResource(NetMsg msg)
        {
            var response = SysUtil.DeserializeProtobuf<pve.EnterResourceResponse>(msg.Value);

            // Registers and shows the frame on every reply before writing to
            // ResourceTaskFrame.Instance and ResourceTask.Instance.
            App.game.guiMgr.RegisterFrame<ResourceTaskFrame>("ResourceTask");
            App.game.guiMgr.ShowFrame("ResourceTask", false);
            ResourceTaskFrame.Instance.cool_time = response.time;
            ResourceTaskFrame.Instance.remain_time = response.number;
            ResourceTask.Instance.Label_RemainTimes.text = response.number.ToString();
            // Shows one second more than the server value; for example, time 59 is formatted as
            // FormatTime(60).
            ResourceTask.Instance.Label_CoolTime.text = CommonTools.FormatTime(response.time+1);
            ResourceTask.Instance.Label_Stamina.text = App.game.localUserData.Stamina.ToString();
            ResourceTask.Instance.Label_Diamond.text = App.game.localUserData.Diaminds_Blue.ToString();
            // When time is 0 the cool-down labels are cleared; this must follow the line above,
            // which has just written FormatTime(1) into Label_CoolTime.
            if (response.time == 0)
            {
                ResourceTask.Instance.Label_CoolTitle.text = string.Empty;
                ResourceTask.Instance.Label_CoolTime.text = string.Empty;
            }
            // Enters the stored function only if SendEnterResource received a non-empty string;
            // the field is not cleared afterwards, so it stays set until the next send.
            if (string.IsNullOrEmpty(function) == false)
            {
                ResourceTaskFrame.Instance.ResourceTask_Enter(function);
            }
            ConnectingFrame.EndConnect();
            
            Debuger.Log("ResponseEnterResource : " + response.number + " , " + response.time);
        }
    }
}
