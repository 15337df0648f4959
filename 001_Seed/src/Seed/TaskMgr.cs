using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Seed
{
    /// <summary>
    /// 任务管理器
    /// </summary>
    public class TaskMgr
    {
        #region 任务消息定义
        /// <summary>
        /// Callback slots that RefreshCityTaskFrame and SubmitTask call with a task id.
        /// completeTask fires for every COMPLETE main or branch task written into the city panel,
        /// and acceptTask and activeTask for ACCEPT and ACTIVE ones. They therefore fire again on
        /// each refresh, not once per state change. They are plain delegate fields: assigning one
        /// with = drops any handler attached before, and each is null-checked before it is called.
        /// </summary>
        public delegate void CompleteTask(int taskId);
        public CompleteTask completeTask;
        public delegate void AcceptTaskEvent(int taskId);
        public AcceptTaskEvent acceptTask;
        public delegate void SubmitTaskEvent(int taskId);
        public SubmitTaskEvent submitTask;
        public delegate void ActiveTaskEvent(int taskId);
        public ActiveTaskEvent activeTask;
        #endregion
        /// <summary>
        /// 自动寻路请使用 (获取任务奖励等)
        /// </summary>
        private TaskInfo goTask = null;
        /// <summary>
        /// Id of the task whose award frame was last opened by GetAward; the CurTaskID property
        /// reads and writes it. Nothing in this class clears it, so it keeps the last id until
        /// replaced.
        /// </summary>
        private int curTaskId = 0;
        /// <summary>
        /// Daily and exp tasks sit in typed lists, while main and both branch lists are ArrayLists
        /// whose items are cast to TaskInfo on every read. The Add methods store the TaskInfo
        /// references the callers pass in, so later changes to such an object from outside are seen
        /// through these lists.
        /// </summary>
        private List<TaskInfo> dailyList = new List<TaskInfo>();
        /// <summary>
        /// NPC client id for the current talk. OnGotoTask and CheckClickNpcCondition set it to the
        /// NPC being approached or clicked, and the PVE and map dialogue checks reset it to 0
        /// before matching.
        /// </summary>
        private int talkNpcId = 0;
        /// <summary>
        /// Main tasks in insertion order; index 0 is what getMainTask, getMainTaskID and the city
        /// panel's PVE map selection treat as the current main task.
        /// </summary>
        private ArrayList mainList = new ArrayList();
        /// <summary>
        /// Branch tasks are split by acceptance: AcceptTask moves an entry from noAcceptBranchList
        /// to acceptBranchList and CancelTask moves it back, both matching by TaskId.
        /// </summary>
        private ArrayList acceptBranchList = new ArrayList();
        private ArrayList noAcceptBranchList = new ArrayList();
        /// <summary>
        /// Ids of main tasks that UpdateTask has just switched to COMPLETE. RefreshCityTaskFrame
        /// plays the matching item's animation and then empties the list, and UpdateTask empties it
        /// before each main-list search.
        /// </summary>
        private List<int> finishList = new List<int>();
        /// <summary>
        /// Exp tasks. Unlike the other kinds, an ACTIVE exp task can be built on the client from
        /// table data alone (ActiveExpById) and reset to zero progress (CancelExpTask). SubmitTask
        /// removes an exp task instead of keeping it marked SUBMIT.
        /// </summary>
        private List<TaskInfo> expList = new List<TaskInfo>();

        public float cooltime = 0f;
        /// <summary>
        /// Stage of the current task dungeon, set from outside this class. FinishPVETalk tests it
        /// for EndDuplicate to choose between showing the end illustration and resuming combat.
        /// </summary>
        public TaskDuplicateStage duplicateStage = TaskDuplicateStage.BeginDuplicate;
        /// <summary>
        /// Pass id waiting to be opened on the PVE map screen, with -1 meaning none. OnGotoTask
        /// stores it from a condition field or from the task's targetMap. OnGotoPveMap and
        /// FinishNavigationPve open the map for it and reset it to -1. Paths that send a challenge
        /// request instead leave it set, so the next call to either of those two methods still uses
        /// it.
        /// </summary>
        private int taskDuplicateId = -1;

        /// <summary>
        /// Scratch copy of one parsed condition entry 'a|b|c' as three ints. OnGotoTask and
        /// CheckClickNpcCondition overwrite it while scanning. FinishNavigationTalk's branch that
        /// tests the first field against 9, FinishTaskTalk and CompleteTalk all read whatever value
        /// was left, so each depends on the scan that ran just before it.
        /// </summary>
        private int[] detailConditions = new int[3];

        /// <summary>
        /// Distance in world units used for talks. GetRandomPos places the walk target this far
        /// from the NPC. RoleWalk treats the player as already there when closer than talkRange +
        /// 0.7, which is 3.7 with the default value.
        /// </summary>
        private float talkRange = 3f;

        /// <summary>
        /// /任务的副本状态
        /// </summary>	
        public enum TaskDuplicateStage
        {
            /// <summary>
            /// Values start at 1, so BeginMap is 2, BornMonster 3 and EndDuplicate 4; in this class
            /// only EndDuplicate is tested.
            /// </summary>
            BeginDuplicate = 1, BeginMap, BornMonster, EndDuplicate
        }

        private static TaskMgr instance = null;

        /// <summary>
        /// Created on first access with no reset path, so the lists and talk state persist for the
        /// life of the process unless ClearTasks or the per-list clears empty them.
        /// </summary>
        public static TaskMgr Instance { get { if (instance == null) { instance = new TaskMgr(); } return TaskMgr.instance; } }

        /// <summary>
        /// Empties all six lists but leaves goTask, talkNpcId, curTaskId, taskDuplicateId and
        /// detailConditions untouched. A talk or map jump started before the clear therefore still
        /// refers to the old task.
        /// </summary>
        public void ClearTasks()
        { dailyList.Clear(); mainList.Clear(); acceptBranchList.Clear(); noAcceptBranchList.Clear(); finishList.Clear(); expList.Clear(); }

        public void ClearFinishList()
        { finishList.Clear(); }

        public void AddDaily(TaskInfo task)
        { dailyList.Add(task); }

        public void AddExp(TaskInfo task)
        { expList.Add(task); }

        /// <summary>
        /// Adds an exp task in ACTIVE state built purely from its s_task_info row, unless expList
        /// already holds that id, in which case nothing changes. Conditions come from
        /// completeConditions, whose comma-separated entries have the form 'type|a|b'. The type
        /// becomes Id, progress Num1 starts at 0 and the third field becomes Num2; the middle field
        /// is not stored. For example, '3|1|10' yields Id 3, Num1 0, Num2 10.
        /// </summary>
        public void ActiveExpById(int taskId)
        {
            TaskInfo task = null;
            // Linear search by id; an existing entry is kept exactly as it is, whatever its state
            // or progress.
            for (int i = 0; i < expList.Count; i++)
            {
                task = expList[i];
                if (task.TaskId == taskId)
                {
                    return;
                }
            }

            task = new TaskInfo();
            task.TaskId = taskId;
            task.Type = TaskInfo.TaskType.Exp;
            task.state = TaskInfo.TaskState.ACTIVE;
            task.submitTime = 0;
            task.taskConditionIndex = 0;

            task.conditions = new ArrayList();
            // The table row must exist and completeConditions must be well formed. Every entry
            // needs at least three '|' fields, with integers in the first and third. Otherwise
            // Convert.ToInt32 or the array index throws before AddExp is reached, and no task is
            // added.
            s_task_info.s_task_info_data info = s_task_info.GetDataById(taskId);
            string[] conditions = info.completeConditions.Split(new char[] { ',' });
            for (int j = 0; j < conditions.Length; j++)
            {
                TaskCondition condData = new TaskCondition();
                string[] condition = conditions[j].Split(new char[] { '|' });
                condData.Id = (TaskCondition.TaskConditionType)System.Convert.ToInt32(condition[0]);
                condData.Num1 = 0;
                condData.Num2 = System.Convert.ToInt32(condition[2]);
                task.conditions.Add(condData);
            }
            AddExp(task);
        }

        /// <summary>
        /// Drops every exp task still in ACTIVE state; accepted, complete and submitted exp tasks
        /// stay.
        /// </summary>
        public void CleanActiveExp()
        { // 情况正在接取状态的经验任务
            TaskInfo task = null;
            // Walks backwards so that RemoveAt never shifts an element that has not yet been
            // visited. A forward loop would skip the item that follows each removal.
            for (int i = expList.Count - 1; i >= 0; i--)
            {
                task = expList[i];
                if (task.state == TaskInfo.TaskState.ACTIVE)
                {
                    expList.RemoveAt(i);
                }
            }
        }

        public void AddMain(TaskInfo task)
        { mainList.Add(task); }

        public void AddAcceptBranch(TaskInfo task)
        { acceptBranchList.Add(task); }

        public void AddNoAcceptBranch(TaskInfo task)
        { noAcceptBranchList.Add(task); }

        public void ClearDaily()
        { dailyList.Clear(); }

        public void ClearExp()
        { expList.Clear(); }

        /// <summary>
        /// Index-based removers. The index must lie within the list or RemoveAt throws
        /// ArgumentOutOfRangeException; callers in this class get it from a preceding id search.
        /// </summary>
        public void RemoveDaily(int index)
        { dailyList.RemoveAt(index); }

        public void RemoveExp(int index)
        { expList.RemoveAt(index); }

        public void RemoveMain(int index)
        { mainList.RemoveAt(index); }

        public void RemoveAcceptBranch(int index)
        { acceptBranchList.RemoveAt(index); }

        public void RemoveNoAcceptBranch(int index)
        { noAcceptBranchList.RemoveAt(index); }

        public int GetDailyCount()
        { return dailyList.Count; }

        public int GetExpCount()
        { return expList.Count; }

        public int GetMainCount()
        { return mainList.Count; }

        public int GetAcceptBranchCount()
        { return acceptBranchList.Count; }

        public int GetNoAcceptBranchCount()
        { return noAcceptBranchList.Count; }

        public TaskInfo GetDailyByIndex(int index)
        { return dailyList[index]; }

        public TaskInfo GetExpByIndex(int index)
        { return expList[index]; }

        /// <summary>
        /// Index getters throw on an out-of-range index. The ArrayList getters use 'as', so a
        /// non-TaskInfo entry comes back as null instead of throwing.
        /// </summary>
        public TaskInfo GetMainByIndex(int index)
        { return mainList[index] as TaskInfo; }

        /// <summary>
        /// Linear search returning the first main task with this id, or null when there is none.
        /// The by-id lookups for both branch lists below work the same way.
        /// </summary>
        public TaskInfo GetMainTaskInfoById(int taskid)
        {
            for (int i = 0; i < mainList.Count; i++)
            {
                TaskInfo info = (TaskInfo)mainList[i];
                if (info.TaskId == taskid)
                {
                    return info;
                }
            }
            return null;
        }

        public TaskInfo GetAcceptBranchByIndex(int index)
        { return acceptBranchList[index] as TaskInfo; }

        public TaskInfo GetAcceptBranchById(int taskid)
        {
            for (int i = 0; i < acceptBranchList.Count; i++)
            {
                TaskInfo info = (TaskInfo)acceptBranchList[i];
                if (info.TaskId == taskid)
                {
                    return info;
                }
            }
            return null;
        }

        public TaskInfo GetNoAcceptBranchByIndex(int index)
        { return noAcceptBranchList[index] as TaskInfo; }

        public TaskInfo GetNoAcceptBranchById(int taskid)
        {
            for (int i = 0; i < noAcceptBranchList.Count; i++)
            {
                TaskInfo info = (TaskInfo)noAcceptBranchList[i];
                if (info.TaskId == taskid)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// 刷新主城上的任务文本
        /// </summary>
        public void RefreshCityTaskFrame()
        {
            // Rebuilds the main-city task panel from the main list and both branch lists. It does
            // nothing at all when the MainCityFunc frame is not open. Panel items are filled in
            // two passes, completed tasks first, and the callbacks are raised item by item while
            // filling.
            if (App.game.guiMgr.getFrame("MainCityFunc") != null)
            {
                // The PVE map selection follows the first main task. Its target map, read from
                // pendingDialogueConditions1, is copied when non-zero; an unset field leaves the
                // previous selection. With no main tasks the selection is reset to 0.
                if (mainList.Count > 0)
                {
                    TaskInfo GotoTaskInfo = getMainTask();
                    if (getTargetMapID(GotoTaskInfo) != 0)
                    {
                        SinglePveMapMgr.selectID = getTargetMapID(GotoTaskInfo);
                    }
                }
                else { SinglePveMapMgr.selectID = 0; }

                // The item count and layout order are main tasks, then accepted branches, then
                // unaccepted branches. CreateTaskItems makes this many items, and the two passes
                // below fill indices 0 to num-1 between them.
                int num = mainList.Count + acceptBranchList.Count + noAcceptBranchList.Count;
                MainCityFunc.Instance.tasknum.text = "(" + num + App.game.multiLangMgr.GetText(10521, null) + ")";

                // With any task present, the placeholder label is hidden by scaling it to zero.
                // With none, the label is shown and the guide arrow is turned off.
                if (num > 0)
                {
                    MainCityFunc.Instance.taskLabel.localScale = Vector3.zero; //有任务不显示taskLabel
                }
                else 
                {
                    MainCityFunc.Instance.taskLabel.localScale = Vector3.one;//暂时无任务。
                    MainCityFunc.Instance.Arrow.SetActive(false); 
                }
                MainCityFunc.Instance.mainTasksControl.CreateTaskItems(num);

                MainTaskItem item = null; //任务对象
                TaskInfo taskInfo = null;              //任务
                s_task_info.s_task_info_data infoData = null; //任务属性  
                string prefixName = string.Empty;  //任务前面那两个字 主线还是支线
                int itemIndex = 0;
                // Effect flag: 0 means not yet decided, 1 means the next item written gets the
                // highlight effect, and 2 means the effect has been given. It becomes 1 when a
                // main entry is visited while the player's level is below task_effect_level, even
                // if that entry is skipped in the current pass. The effect then goes to the next
                // item actually written. For example, with the setting at 10 and the player at
                // level 8, the first main entry arms it.
                int isBegin = 0;
                // The task_effect_level setting must parse as an integer; otherwise int.Parse
                // throws before any item is filled.
                int level = int.Parse(SysDef.GetConfig("task_effect_level"));
                //先显示已经完成的任务
                for (int i = 0; i < num; i++)
                {
                    // Maps the flat index onto the three lists. With 2 main, 1 accepted and 3
                    // unaccepted tasks, i = 1 reads mainList[1], i = 2 reads acceptBranchList[0],
                    // and i = 4 reads noAcceptBranchList[4 - 2 - 1], which is [1].
                    if (i < mainList.Count)
                    {
                        taskInfo = mainList[i] as TaskInfo;
                        prefixName = App.game.multiLangMgr.GetText("task_main", null);

                        //判断是否需要播放特效
                        if (isBegin == 0 && App.game.localUserData.Level < level)
                        {
                            isBegin = 1;
                        }

                    }
                    else
                    {
                        if ((i - mainList.Count) < acceptBranchList.Count)
                        { taskInfo = acceptBranchList[i - mainList.Count] as TaskInfo; }
                        else
                        { taskInfo = noAcceptBranchList[i - mainList.Count - acceptBranchList.Count] as TaskInfo; }

                        prefixName = App.game.multiLangMgr.GetText("task_branch", null);
                    }

                    // The first pass keeps COMPLETE tasks only, so finished tasks take the top
                    // item slots. itemIndex counts the items written and carries over into the
                    // second pass.
                    if (taskInfo.state != TaskInfo.TaskState.COMPLETE)
                        continue;
                    infoData = s_task_info.GetDataById(taskInfo.TaskId);

                    // GetTaskItem depends on CreateTaskItems(num) above having created at least
                    // itemIndex + 1 items.
                    item = MainCityFunc.Instance.mainTasksControl.GetTaskItem(itemIndex);//item

                    item.Name.text = prefixName + App.game.multiLangMgr.GetText(infoData.name, null);
                    item.Desc.text = GetTaskDesc(taskInfo);
                    item.ItemID = taskInfo.TaskId;
                    // Completed items get the 'clear_img' tag. Ongoing items get 'jinxing_img' for
                    // ACCEPT or 'weijie_img' for ACTIVE in the second pass.
                    item.TagBg.enabled = true;
                    item.TagBg.spriteName = "clear_img";

                    // Shows the highlight effect on one item and hides it on every other item
                    // written. When the effect has a GUIModel, its UpCount is reset to 0.
                    if (isBegin == 1)
                    {
                        isBegin = 2;
                        item.effectobj.SetActive(true);
                        GUIModel gUIModel = item.effectobj.GetComponentInChildren<GUIModel>();
                        if (gUIModel != null) gUIModel.UpCount = 0;
                    }
                    else
                    {
                        item.effectobj.SetActive(false);
                    }

                    #region 改变该任务是否更新的状态
                    // Plays the item's animation when UpdateTask has just put this id into
                    // finishList. The list is emptied right after this check, so later items in
                    // the same pass find it empty and an id animates at most once.
                    for (int j = 0; j < finishList.Count; j++)
                    {
                        if (finishList[j] == taskInfo.TaskId)
                        {
                            item.Play();
                        }
                    }
                    finishList.Clear();
                    #endregion
                    itemIndex++;

                    // Raised for each completed task on every refresh, not only when the task
                    // first becomes complete.
                    if (completeTask != null)
                        completeTask(taskInfo.TaskId);

                }

                // The second pass uses the same index mapping and writes every task that is not
                // COMPLETE after the completed ones. isBegin keeps its value from the first pass,
                // so the effect is given at most once per refresh.
                for (int i = 0; i < num; i++)
                {
                    if (i < mainList.Count)
                    {
                        taskInfo = mainList[i] as TaskInfo;
                        prefixName = App.game.multiLangMgr.GetText("task_main", null);

                        if (isBegin == 0 && App.game.localUserData.Level < level)
                        {
                            isBegin = 1;
                        }

                    }
                    else
                    {
                        if ((i - mainList.Count) < acceptBranchList.Count)
                        { taskInfo = acceptBranchList[i - mainList.Count] as TaskInfo; }
                        else
                        { taskInfo = noAcceptBranchList[i - mainList.Count - acceptBranchList.Count] as TaskInfo; }

                        prefixName = App.game.multiLangMgr.GetText("task_branch", null);
                    }

                    if (taskInfo.state == TaskInfo.TaskState.COMPLETE)
                        continue;
                    infoData = s_task_info.GetDataById(taskInfo.TaskId);

                    item = MainCityFunc.Instance.mainTasksControl.GetTaskItem(itemIndex);//item

                    item.Name.text = prefixName + App.game.multiLangMgr.GetText(infoData.name, null);
                    item.Desc.text = GetTaskDesc(taskInfo);
                    item.ItemID = taskInfo.TaskId;

                    if (isBegin == 1)
                    {
                        isBegin = 2;
                        item.effectobj.SetActive(true);
                        GUIModel gUIModel = item.effectobj.GetComponentInChildren<GUIModel>();
                        if (gUIModel != null) gUIModel.UpCount = 0;
                    }
                    else
                    {
                        item.effectobj.SetActive(false);
                    }

                    itemIndex++;

                    // The tag and the callback depend on state. ACCEPT gets the in-progress tag
                    // and acceptTask; ACTIVE gets the not-accepted tag and activeTask. Any other
                    // state leaves TagBg as the item already had it and raises nothing.
                    if (taskInfo.state == TaskInfo.TaskState.ACCEPT)
                    {
                        item.TagBg.enabled = true;
                        item.TagBg.spriteName = "jinxing_img";
                        if (acceptTask != null)
                            acceptTask(taskInfo.TaskId);
                    }
                    else if (taskInfo.state == TaskInfo.TaskState.ACTIVE)
                    {
                        item.TagBg.enabled = true;
                        item.TagBg.spriteName = "weijie_img";
                        if (activeTask != null)
                            activeTask(taskInfo.TaskId);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first '|' field of the task's pendingDialogueConditions1 as an int, or 0
        /// when that field is empty; for example, '1203|2' gives 1203. Split returns at least one
        /// element, so the length test passes whenever the string is non-empty. A non-numeric first
        /// field makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public int getTargetMapID(TaskInfo info)
        {
            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(info.TaskId);
            if (!string.IsNullOrEmpty(infoData.pendingDialogueConditions1))
            {
                string[] fargetMap = infoData.pendingDialogueConditions1.Split(new char[] { '|' });
                if (fargetMap.Length > 0)
                    return System.Convert.ToInt32(fargetMap[0]);
            }
            return 0;
        }

        /// <summary>
        /// Id of the first main task, or 1000 when the main list is empty.
        /// </summary>
        public int getMainTaskID()
        {
            if (mainList.Count > 0)
            {
                return ((TaskInfo)mainList[0]).TaskId;
            }
            return 1000;
        }

        /// <summary>
        /// 获取到主线任务的内容
        /// </summary>
        public TaskInfo getMainTask()
        {
            // Returns the first main task, or null when the list is empty. RefreshCityTaskFrame
            // calls it only after checking the count.
            if (mainList.Count > 0)
            {
                return (TaskInfo)mainList[0];
            }
            return null;
        }

        /// <summary>
        /// 获得任务描述字符串
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetTaskDesc(TaskInfo info)
        {
            // Builds the panel description from the task's conditions and its table row, returning
            // an empty string when the row is missing. Each handled condition overwrites str, so
            // with several conditions the text comes from the last one the switch handles. A
            // condition type outside all three groups leaves the previous text in place.
            string str = string.Empty;
            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(info.TaskId);
            if (infoData == null)
            {
                return str;
            }
            string[] conditionData = infoData.completeConditions.Split(new char[] { ',' });
            // Condition i of the task is paired by position with entry i of completeConditions.
            // The table therefore needs at least as many comma entries as the task has conditions,
            // or conditionData[i] throws IndexOutOfRangeException.
            for (int i = 0; i < info.conditions.Count; i++)
            {
                TaskCondition condition = (TaskCondition)info.conditions[i];
                string[] value = conditionData[i].Split(new char[] { '|' });
                // num2 is the table entry's second field (index 1); only the third group below
                // uses it.
                int num2 = int.Parse(value[1]);

                // The three groups produce three text forms. The first shows describe2 with no
                // arguments. The second fills in progress and Num2. The third fills in progress
                // alone, compared against the table's own second field. Progress is wrapped in the
                // red colour tag while below its target and in green once it reaches it.
                switch (condition.Id)
                {
                    case TaskCondition.TaskConditionType.TASK_CONDITION_COMPLETE_NOVICE_STEP:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_X_POSITION_EQUIP_Y_LEVEL:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_X_POSITION_BINDGOD_Y_LEVEL:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_X_POSITION_BINDGOD_Y_LEVEL:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_STAR_PASS_Y_MAP:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_DIALOGUE_X_NPC:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_EQUIP_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_BINDGOD_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_BINDGOD_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_SUCCINCT_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_ENDWAR_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_ACTIVITIES_COMPLETE:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_CARD_ACHIEVE_X_LEVEL:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_ALREADY_X_STAR_PASS_Y_MAP:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_LEVEL_Y_SKILL:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_SKILL_STUDY_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_HP_PASS_Y_MAP:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_MAP_EXCEED_Y_COMBO:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_PET_PASS_Y_MAP:
                        {
                            str = App.game.multiLangMgr.GetText(infoData.describe2, null);
                            break;
                        }

                    case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_X_POSITION_EQUIP_Y_LEVEL:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_EQUIP_X_NUM:

                    case TaskCondition.TaskConditionType.TASK_CONDITION_BANQUET_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_SEND_MESSAGE_FRIEND_X_NUM:

                    case TaskCondition.TaskConditionType.TASK_CONDITION_COST_BLUE_DIAMONDS:
                        {
                            // Compares progress with the task's Num2. With Num1 3 and Num2 5, the
                            // text gets a red '3' and '5'; with Num1 5 it gets a green '5' and
                            // '5'.
                            if (condition.Num1 < condition.Num2)
                            {
                                str = App.game.multiLangMgr.GetText(
                                    infoData.describe2, new string[] { CommonTools.task_red + condition.Num1.ToString()
                                        + CommonTools.multiLanguageColor_end, condition.Num2.ToString() });
                            }
                            else
                            {
                                str = App.game.multiLangMgr.GetText(
                                    infoData.describe2, new string[] { CommonTools.task_green + condition.Num1.ToString() +
                                        CommonTools.multiLanguageColor_end, condition.Num2.ToString() });
                            }
                            break;
                        }

                    case TaskCondition.TaskConditionType.TASK_CONDITION_COLLECT_X_ITEM_Y_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_ACHIEVE_X_LEVEL:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_UPGRADE_ROLE_SKILL_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_SYNTHESIS_STONE_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_CLIMBING_TOWER_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_PASS_MAP_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_WANTED_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_KILL_X_MONSTER_Y_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_NUM_PASS_Y_MAP:

                    case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_ROLE_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_PET_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_PASS_MULIT_MAP_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_TRUMP_UPGRADE_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_STAR_GROW_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_CAT_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_PET_UPGRADE_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_PVP_X_NUM:
                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_NUM_PET_SUMMON:

                    case TaskCondition.TaskConditionType.TASK_CONDITION_X_NUM_EQUIP_REFINE:
                        {
                            // Compares progress with the table's second field rather than Num2.
                            // With that field at 10 and Num1 at 12, the text gets a green '12'.
                            if (condition.Num1 < num2)
                            {
                                str = App.game.multiLangMgr.GetText(infoData.describe2,
                                    new string[] { CommonTools.task_red + condition.Num1.ToString() + CommonTools.multiLanguageColor_end });
                            }
                            else
                            {
                                str = App.game.multiLangMgr.GetText(infoData.describe2,
                                    new string[] { CommonTools.task_green + condition.Num1.ToString() + CommonTools.multiLanguageColor_end });
                            }
                            break;
                        }

                } // end switch 
            }
            return str;
        }

        /// <summary>
        /// 前往任务【系统自动寻路，自动触发点击NPC或者副本】
        /// </summary>
        /// <param name="task"></param>
        public void OnGotoTask(TaskInfo task)
        {
            // Starts the next step of a task according to its state. ACTIVE walks to the start NPC
            // or sends an accept request. ACCEPT acts on the first unmet condition. COMPLETE walks
            // to the end NPC, or else opens the award and sends the submit request. SUBMIT or any
            // other state does nothing. The task's s_task_info row must exist.
            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(task.TaskId);

            if (task.state == TaskInfo.TaskState.ACTIVE) //激活
            {
                // A positive startNpcId means the task is accepted by talking to that NPC;
                // otherwise the accept request goes straight to the server.
                if (infoData.startNpcId > 0) //客户端寻路
                {
                    if (ActorBloodFrame.Instance != null)
                    {
                        ActorBloodFrame.Instance.ShowNavigate();
                    }

                    s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(infoData.startNpcId);
                    int cityId = npcData.citymap;
                    NpcSceneState state = App.game.sceneMgr.State as NpcSceneState;
                    // When the NPC stands in a city other than the current map, the player walks
                    // to the portal whose portalId equals that city, and no talk is set up. The
                    // loop has no break, so every matching portal entry gets a walk order. A
                    // citymap of 0, or one equal to the current map, walks straight to the NPC.
                    // The current scene is expected to be an NpcSceneState.
                    if (cityId != 0 && state.MapId != cityId)
                    {
                        for (int i = state.cityInfoL.Count, j = 0; j < i; j++)
                        {
                            if (cityId == state.cityInfoL[j].portalId)
                            {
                                RoleWalkPortal(state.cityInfoL[j].pos);
                            }
                        }
                    }
                    else
                    {
                        // goTask and talkNpcId are set before RoleWalk because RoleWalk can call
                        // the handler at once when the player is already in range, and
                        // FinishNavigationTalk reads goTask.
                        goTask = task;
                        talkNpcId = infoData.startNpcId;
                        RoleWalk(talkNpcId, this.FinishNavigationHandleTalk);
                    }
                    if (App.game.guiMgr.getFrame("Task") != null)
                    {
                        App.game.guiMgr.CloseFrame("Task");
                        TaskFrame.UnRegister();
                    }
                }
                else
                { // 客户自动接取任务
                    MsgTask.SendAcceptTask(task.TaskId);
                }
            }
            else if (task.state == TaskInfo.TaskState.ACCEPT) //接取
            {
                // For an accepted task, the table conditions are scanned in order. An entry counts
                // as done when the task holds a condition with the same type and exactly the same
                // second and third fields, so progress must equal the table value, not exceed it.
                // The first entry not done runs its case. The break at the end of the loop stops
                // the scan there, even when that case does nothing. For '5|1|3,9|12|0' and a task
                // holding {5, 1, 3}, the first entry is skipped and the second runs.
                string[] conditions = infoData.completeConditions.Split(new char[] { ',' });
                string str = string.Empty;
                int num2 = 0;
                bool isDone = false;
                for (int i = 0; i < conditions.Length; i++)
                {
                    string[] value = conditions[i].Split(new char[] { '|' });
                    // detailConditions holds the fields of the entry being examined. After the
                    // loop it holds the entry that was acted on, or the last entry when all were
                    // done; FinishNavigationTalk, FinishTaskTalk and CompleteTalk read it later.
                    detailConditions[0] = System.Convert.ToInt32(value[0]); //j
                    detailConditions[1] = System.Convert.ToInt32(value[1]); //m
                    detailConditions[2] = System.Convert.ToInt32(value[2]); //q
                    num2 = detailConditions[0];
                    isDone = false;
                    foreach (TaskCondition taskItem in task.conditions)
                    {
                        if ((num2 == (int)taskItem.Id)
                            && (detailConditions[1] == taskItem.Num1)
                            && (detailConditions[2] == taskItem.Num2))
                        {
                            isDone = true;
                            break;
                        }
                    }
                    if (isDone)
                    {
                        continue;
                    }

                    switch ((TaskCondition.TaskConditionType)num2)
                    {
                        case TaskCondition.TaskConditionType.TASK_CONDITION_COMPLETE_NOVICE_STEP://keleA

                            if (App.game.guiMgr.getFrame("Task") != null)
                            {
                                str = App.game.multiLangMgr.GetText(str, new string[] { value[1] });
                                ObtainTipsFrame.AddStringTip(str);
                            }
                            break;
                        // When the player's level is below the entry's second field, the task
                        // guide frame is opened before the tip is shown.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_ACHIEVE_X_LEVEL: //k
                            if (App.game.localUserData.Level < detailConditions[1])
                            {
                                TaskGuideFrame.Register(true);
                            }
                            if (App.game.guiMgr.getFrame("Task") != null)
                            {
                                str = App.game.multiLangMgr.GetText(str, new string[] { value[1] });
                                ObtainTipsFrame.AddStringTip(str);
                            }
                            break;
                        // Star-rated and counted map clears take the pass id from the third field,
                        // close the task frame and branch on the PVE row's type. Type 4 asks for
                        // challenge info, types 1 to 3 open the PVE map at once through
                        // OnGotoPveMap, type 5 asks for a resource challenge, and any other type
                        // does nothing. Within this case, only the OnGotoPveMap path clears
                        // taskDuplicateId.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_X_STAR_PASS_Y_MAP:           //n 
                        case TaskCondition.TaskConditionType.TASK_CONDITION_ALREADY_X_STAR_PASS_Y_MAP:   //s
                        case TaskCondition.TaskConditionType.TASK_CONDITION_X_NUM_PASS_Y_MAP:            //B

                            if (App.game.guiMgr.getFrame("Task") != null)
                            {
                                App.game.guiMgr.CloseFrame("Task");
                                TaskFrame.UnRegister();
                            }

                            taskDuplicateId = System.Convert.ToInt32(value[2]);
                            s_pve_info.s_pve_info_data singleMapData = s_pve_info.GetDataById(taskDuplicateId);
                            if (singleMapData.type == 4)
                            {
                                MsgPVE.SendGetChallengeInfo();
                            }
                            else if (singleMapData.type == 1 || singleMapData.type == 2 || singleMapData.type == 3)
                            {
                                OnGotoPveMap();
                            }
                            else if (singleMapData.type == 5)
                            {
                                MsgPVE.SendResourceChallenge();
                            }
                            break;

                        // These conditions take the pass id from the task's targetMap rather than
                        // from a condition field. A value of 0 means nothing happens beyond the
                        // task frame being closed.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_COLLECT_X_ITEM_Y_NUM://G
                        case TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM:   //q
                        case TaskCondition.TaskConditionType.TASK_CONDITION_KILL_X_MONSTER_Y_NUM://t
                        case TaskCondition.TaskConditionType.TASK_CONDITION_X_HP_PASS_Y_MAP:     //u
                        case TaskCondition.TaskConditionType.TASK_CONDITION_X_MAP_EXCEED_Y_COMBO://v
                        case TaskCondition.TaskConditionType.TASK_CONDITION_X_PET_PASS_Y_MAP:    //w
                            if (App.game.guiMgr.getFrame("Task") != null)
                            {
                                App.game.guiMgr.CloseFrame("Task");
                                TaskFrame.UnRegister();
                            }
                            taskDuplicateId = infoData.targetMap;
                            if (taskDuplicateId != 0)
                            {
                                s_pve_info.s_pve_info_data singleMapData0 = s_pve_info.GetDataById(taskDuplicateId);
                                
                                // Types 3 and 4 ask for challenge info, and type 5 asks for a
                                // resource challenge. For types 1 and 2 the map opens at once when
                                // TaskTapFrame exists. Otherwise the player walks to the current
                                // city's portal, and FinishNavigationPve opens the map on arrival.
                                if (singleMapData0.type == 3 || singleMapData0.type == 4)
                                { // 精英副本
                                    MsgPVE.SendGetChallengeInfo();
                                }
                                else if (singleMapData0.type == 1 || singleMapData0.type == 2)
                                {
                                    if (TaskTapFrame.Instance != null)
                                    {
                                        OnGotoPveMap();
                                    }
                                    else
                                    {
                                        if (ActorBloodFrame.Instance != null)
                                        {
                                            ActorBloodFrame.Instance.ShowNavigate();
                                        }

                                        GameAction nAction = new GameNavigationAction(this.FinishNavigationPve);
                                        
                                        PlayerObject localPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                                        
                                        NpcSceneState npcSceneState = App.game.sceneMgr.State as NpcSceneState;
                                        s_city_info.s_city_info_data cityInfoData = s_city_info.GetDataById(npcSceneState.MapId);
                                        // portalPos is 'x,y,z' in hundredths of a unit, so
                                        // '1250,0,-300' becomes (12.5, 0, -3). An empty string
                                        // leaves the target at the origin. Every navigation start
                                        // in this class uses the same 0.5 attack distance.
                                        string posStr = cityInfoData.portalPos;
                                        Vector3 portalPos = Vector3.zero;
                                        if (!string.IsNullOrEmpty(posStr))
                                        {
                                            string[] posArr = posStr.Split(new char[] { ',' });
                                            portalPos.x = int.Parse(posArr[0]) / 100f;
                                            portalPos.y = int.Parse(posArr[1]) / 100f;
                                            portalPos.z = int.Parse(posArr[2]) / 100f;
                                        }
                                        localPlayer.actorData.moveDir = portalPos;
                                        localPlayer.actorData.attackDistance = 0.5f;

                                        // The navigation action carries FinishNavigationPve as its
                                        // finish handler, so taskDuplicateId must still hold the
                                        // pass id when that handler runs.
                                        localPlayer.SetGameAction(nAction);
                                    }
                                }
                                else if (singleMapData0.type == 5)
                                {
                                    MsgPVE.SendResourceChallenge();
                                }
                            }
                            break;

                        case TaskCondition.TaskConditionType.TASK_CONDITION_UPGRADE_ROLE_SKILL_X_NUM://l
                        case TaskCondition.TaskConditionType.TASK_CONDITION_SKILL_STUDY_X_NUM:        //r
                            if (App.game.guiMgr.getFrame("Task") != null)
                            {
                                App.game.guiMgr.CloseFrame("Task");
                                TaskFrame.UnRegister();
                            }
                            MsgSkill.SendSkillList();
                            break;
                        // Stone synthesis has its own level gate. When equip_open_synthesise is
                        // above the player's level, a tip naming that level is shown and the whole
                        // method returns, leaving the task frame open. With the setting at 30 and
                        // the player at level 25, the tip says 30.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_SYNTHESIS_STONE_X_NUM://x
                            {
                                int open_level_diamond = int.Parse(SysDef.GetConfig("equip_open_synthesise"));
                                if (open_level_diamond > App.game.localUserData.Level)
                                {
                                    string str_temp = App.game.multiLangMgr.GetText("level_open_func", new string[] { open_level_diamond.ToString() });
                                    ObtainTipsFrame.AddStringTip(str_temp);
                                    return;
                                }
                            }
                            MsgEquipment.OpenDiamondCompound();
                            break;
                        // Cases with an empty body still reach the break after the switch, so no
                        // later condition of the task is tried.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PET_CULTURE_X_NUM://y
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_SUCCINCT_X_NUM://z
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_BANQUET_X_NUM://A
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_SEND_MESSAGE_FRIEND_X_NUM://C
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_ENDWAR_X_NUM://D
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PASS_MAP_X_NUM://E
                            // Raises the GUI event 'MainCityFunc_Click1' with the argument 'map'
                            // and leaves the task frame open.
                            App.game.guiMgr.sendEvnet("MainCityFunc_Click1", "map");
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_WANTED_X_NUM://F
                            if (App.game.guiMgr.getFrame("Task") != null)
                            {
                                App.game.guiMgr.CloseFrame("Task");
                                TaskFrame.UnRegister();
                            }
                            MsgWanted.SendWantedListInfo();
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_X_ACTIVITIES_COMPLETE://I
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_COST_BLUE_DIAMONDS://L
                            break;
                        // All of the equipment and bind-god strengthen or promote conditions, plus
                        // role strengthen, close the task frame and request role equipment in the
                        // Strength mode. The manager's mode fields are set before the request is
                        // sent.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_X_POSITION_EQUIP_Y_LEVEL://M
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_X_POSITION_EQUIP_Y_LEVEL://O
                        case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_X_POSITION_BINDGOD_Y_LEVEL://P
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_X_POSITION_BINDGOD_Y_LEVEL://T
                        case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_EQUIP_X_NUM://Q
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_EQUIP_X_NUM://U
                        case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_BINDGOD_X_NUM://R
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_BINDGOD_X_NUM://V
                        case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_ROLE_X_NUM:
                            if (App.game.guiMgr.getFrame("Task") != null)
                            {
                                App.game.guiMgr.CloseFrame("Task");
                                TaskFrame.UnRegister();
                            }
                            EquipMgr.Instance.mEquipType = EquipTypeE.Strength;
                            EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
                            MsgEquipment.SendFindRoleEquip(true);
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_CARD_ACHIEVE_X_LEVEL://Y
                            break;
                        // Talk-to-NPC conditions take the NPC id from the second field and follow
                        // the same routine as the ACTIVE branch. When the NPC is in another city
                        // the player walks to the portal; otherwise the walk to the NPC ends in
                        // FinishNavigationTalk, with goTask and talkNpcId set.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_DIALOGUE_X_NPC://H
                            if (ActorBloodFrame.Instance != null)
                            {
                                ActorBloodFrame.Instance.ShowNavigate();
                            }

                            s_npc_info.s_npc_info_data talkNpcInfoData = s_npc_info.GetDataById(System.Convert.ToInt32(value[1]));
                            int talkCityId = talkNpcInfoData.citymap;

                            NpcSceneState stateTalk = App.game.sceneMgr.State as NpcSceneState;
                            if (talkCityId != 0 && stateTalk.MapId != talkCityId)
                            {
                                for (int count = stateTalk.cityInfoL.Count, j = 0; j < count; j++)
                                {
                                    if (talkCityId == stateTalk.cityInfoL[j].portalId)
                                    {
                                        RoleWalkPortal(stateTalk.cityInfoL[j].pos);
                                    }
                                }
                            }
                            else
                            {
                                goTask = task;
                                talkNpcId = System.Convert.ToInt32(value[1]);
                                RoleWalk(talkNpcId, this.FinishNavigationHandleTalk);
                            }
                            if (App.game.guiMgr.getFrame("Task") != null)
                            {
                                App.game.guiMgr.CloseFrame("Task");
                                TaskFrame.UnRegister();
                            }
                            break;
                        // Multi-player map clears are gated by pve_open_time, read as four comma
                        // fields. The first two go to NowLaterThanIt and the last two to
                        // NowEarlierThanIt, and both checks must pass. Inside the window, a guide
                        // step index below guide_enter_pve shows a message and returns from the
                        // method. Outside the window, a different message is shown and no request
                        // is sent.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PASS_MULIT_MAP_X_NUM://J
                            {
                                string[] strArr = SysDef.GetConfig("pve_open_time").Split(new char[] { ',' });
                                if (App.game.timeMgr.NowLaterThanIt(strArr[0], strArr[1])
                                    && App.game.timeMgr.NowEarlierThanIt(strArr[2], strArr[3]))
                                {
                                    if (App.game.guideMgr.CurEventIndex < int.Parse(SysDef.GetConfig("guide_enter_pve")))
                                    {
                                        CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("guide_couldnt_use", null), //引导中未开启无法使用
                                                                          string.Empty, null, false);

                                        return;
                                    }
                                    MsgPVE.SendGetChallengeInfo();
                                }
                                else
                                {
                                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(11108, null),//副本未开放提示
                                                                      string.Empty, null, false);
                                }
                                break;
                            }
                        case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_PET_X_NUM://K
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_TRUMP_UPGRADE_X_NUM://N
                            MsgWeapon.Show();
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_STAR_GROW_X_NUM://S
                            MsgConstellation.SendFindWords();
                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_CAT_X_NUM://W
                            MsgGift.SendCatShow();
                            break;
                        // Pet upgrade releases the task tab frame and sets the pet frame to
                        // training mode. It opens the pet tab only when it is not already open,
                        // then requests pet info with argument 0.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PET_UPGRADE_X_NUM://X
                            if (TaskTapFrame.Instance != null)
                            {
                                TaskTapFrame.Instance.Release();
                            }

                            MsgPet.openPetType = MsgPet.OpenPetTypeE.Train;
                            if (PetTapFrame.Instance == null)
                            {
                                PetTapFrame.Register();
                                App.game.guiMgr.ShowFrame("WinTap", false);
                            }

                            MsgPet.SendFindPetInfo(0);

                            break;
                        case TaskCondition.TaskConditionType.TASK_CONDITION_CLIMBING_TOWER_X_NUM://E
                            break;
                        // PVP follows the same pattern as the multi-player map case, using
                        // pvp_open_time and guide_enter_pvp, and ends in a single PVP request.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_PVP_X_NUM://Y
                            {
                                string[] strArr = SysDef.GetConfig("pvp_open_time").Split(new char[] { ',' });
                                if (App.game.timeMgr.NowLaterThanIt(strArr[0], strArr[1])
                                    && App.game.timeMgr.NowEarlierThanIt(strArr[2], strArr[3]))
                                {
                                    if (App.game.guideMgr.CurEventIndex < int.Parse(SysDef.GetConfig("guide_enter_pvp")))
                                    {
                                        CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("guide_couldnt_use", null), //引导中未开启无法使用
                                                                          string.Empty, null, false);

                                        return;
                                    }
                                    MsgPVP.SendSinglePvp();
                                }
                                else
                                {
                                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(11109, null),//pvp模式未开好提示
                                                                      string.Empty, null, false);
                                }
                                break;
                            }
                        // Pet summon opens the treasure frame on its pet tab unless that frame
                        // already exists; in that case nothing happens beyond releasing the task
                        // tab frame.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_X_NUM_PET_SUMMON:
                            if (TaskTapFrame.Instance != null)
                            {
                                TaskTapFrame.Instance.Release();
                            }
                            if (JPTreasureFrame.Instance == null)
                            {
                                JPTreasureFrame.Register();
                                App.game.guiMgr.ShowFrame("JPTreasure", false);
                                JPTreasureFrame.Instance.SetPetTap();
                            }
                            break;
                        // Refine uses the same equipment request as the strengthen group but in
                        // the Devour mode, and it leaves the task frame open.
                        case TaskCondition.TaskConditionType.TASK_CONDITION_X_NUM_EQUIP_REFINE:
                            EquipMgr.Instance.mEquipType = EquipTypeE.Devour;
                            EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
                            MsgEquipment.SendFindRoleEquip(true);
                            break;

                    } // end switch 
                    // Ends the scan after the first condition that was not done, whatever its case
                    // did.
                    break;
                }// end for
            }
            else if (task.state == TaskInfo.TaskState.COMPLETE) //完成
            {
                // A positive endNpcId means the task is handed in by walking to that NPC, with the
                // same portal handling as the ACTIVE branch. Otherwise the award frame is opened
                // and the submit request is sent right away, without the end dialogue.
                if (infoData.endNpcId > 0)
                {//跑图交付
                    if (ActorBloodFrame.Instance != null)
                    {
                        ActorBloodFrame.Instance.ShowNavigate();
                    }

                    s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(infoData.endNpcId);
                    int cityId = npcData.citymap;//目标场景map

                    NpcSceneState state = App.game.sceneMgr.State as NpcSceneState; //当前场景
                    if (cityId != 0 && state.MapId != cityId)
                    {
                        for (int i = state.cityInfoL.Count, j = 0; j < i; j++)
                        {
                            if (cityId == state.cityInfoL[j].portalId)
                            {
                                RoleWalkPortal(state.cityInfoL[j].pos);
                            }
                        }
                    }
                    else
                    {
                        goTask = task;
                        talkNpcId = infoData.endNpcId;
                        RoleWalk(talkNpcId, this.FinishNavigationHandleTalk);
                    }
                    if (App.game.guiMgr.getFrame("Task") != null)
                    {
                        App.game.guiMgr.CloseFrame("Task");
                        TaskFrame.UnRegister();
                    }
                }
                else
                { // 触发提交给服务器
                    GetAward(task.TaskId);
                    MsgTask.SendSubmitTask(task.TaskId);
                }
            }
        }

        /// <summary>
        /// Adapter with the navigation finish signature. It drops the given tag and calls
        /// FinishNavigationTalk with an empty one, so an arrival by walking takes the default
        /// dialogue paths, not the click or PVE ones.
        /// </summary>
        protected void FinishNavigationHandleTalk(long netId, string tag)
        {
            FinishNavigationTalk(netId, string.Empty);
        }

        /// <summary>
        /// Opens the task dialogue for goTask, which must be set beforehand, choosing the lines by
        /// the task's state and the tag. ACTIVE plays the start dialogue. ACCEPT plays pending
        /// lines for a clicked start NPC, a PVE trigger or an observed NPC. COMPLETE plays PVE
        /// lines or the end dialogue. Other frames in a fixed set are closed first, and every
        /// branch ends by stopping the local player's movement.
        /// </summary>
        protected void FinishNavigationTalk(long netId, string tag)
        {
            if (ActorBloodFrame.Instance != null)
            {
                ActorBloodFrame.Instance.HideNavigete();
            }

            // The talk frame is registered, shown and cleared before any lines are added, so lines
            // from an earlier talk do not carry over.
            TaskTalkFrame.Register();
            App.game.guiMgr.ShowFrame("TaskTalk",false);

            TaskTalkFrame.Instance.ClearTalks();

            #region 关闭TaskFrame
            if (FeedbackFrame.Instance != null)
            {
                FeedbackFrame.UnRegister();
            }

            if (EquipmentFrame.Instance != null)
            {
                EquipmentFrame.UnRegister();
            }

            if (FriendsKrFrame.Instance != null)
            {
                FriendsKrFrame.UnRegister();
            }

            if (SkillFrame.Instance != null)
            {
                SkillFrame.UnRegister();
            }

            if (BagFrame.Instance != null)
            {
                BagFrame.UnRegister();
            }

            if (TaskFrame.Instance != null)
            {
                TaskFrame.UnRegister();
            }

            if (RankFrame.Instance != null)
            {
                RankFrame.UnRegister();
            }

            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.UnRegister();
            }
            #endregion
            // Fetched here but used only by the stop action at the end of the method; the local
            // player object must exist by then.
            PlayerObject localPlayer = ObjectContainer.GetPlayerObject( App.game.localUserData.UserID);

            if (talkNpcId != 0)//如果触发对话NPC 不为 0【只有主任务，支线任务着触发】
            {
                PlayerObject npcPlayer = ObjectContainer.GetPlayerObjectByClientId(talkNpcId);
            }

            // The s_task_info row of goTask supplies every dialogue string below. Each string is a
            // comma list of per-career variants, and each variant is a '|' list of talk ids.
            s_task_info.s_task_info_data taskInfo = s_task_info.GetDataById(goTask.TaskId);
            if (goTask.state == TaskInfo.TaskState.ACTIVE) //激活[接取之后弹出对话]
            {
                // With more than one comma variant, the player's Career picks one, Career 1 taking
                // the first. For '101|102,201|202' and Career 2, the talk ids are 201 and 202.
                // With a single variant, that variant is used for every career.
                string[] talkData = taskInfo.startDialogueId.Split(new char[] { ',' });
                int taskTalkIndex = 0;
                if (talkData.Length > 1)
                {
                    taskTalkIndex = App.game.localUserData.Career - 1;
                }
                string[] strArr = talkData[taskTalkIndex].Split(new char[] { '|' });
               
                foreach (string str in strArr)
                {
                    TaskTalkFrame.Instance.AddTalk(System.Convert.ToInt32(str));
                }

                TaskTalkFrame.Instance.InitTalk();
                // After the start dialogue closes, FinishTalk sends the accept request.
                TaskTalkFrame.Instance.finishTalk = FinishTalk;
            }
            else if (goTask.state == TaskInfo.TaskState.ACCEPT) //接取
            {
                // A click on the start NPC of a task already accepted replays its
                // pendingDialogueId. Adding stops at the first empty entry, so an empty field adds
                // no lines. finishTalk is cleared, so closing the talk triggers nothing.
                if ("clickNpcInvalidTalk" == tag)//点击NPC[Client验证]
                {
                    string[] talkData = taskInfo.pendingDialogueId.Split(new char[] { ',' });
                    int taskTalkIndex = 0;
                    if (talkData.Length > 1)
                    {
                        taskTalkIndex = App.game.localUserData.Career - 1;
                    }
                    string[] strArr = talkData[taskTalkIndex].Split(new char[] { '|' });
                    foreach (string str in strArr)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            break;
                        }
                        TaskTalkFrame.Instance.AddTalk(System.Convert.ToInt32(str));
                    }
                    TaskTalkFrame.Instance.InitTalk();
                    TaskTalkFrame.Instance.finishTalk = null;
                }
                else if ("CheckPVETalk" == tag)//副本内部
                {
                    // The player object registered under the negated user id has its AI paused
                    // during the dungeon talk, when that object exists. FinishPVETalk later
                    // unpauses the AI of each pet in a PVE scene.
                    PlayerObject otherPlayer = ObjectContainer.GetPlayerObject(-App.game.localUserData.UserID);
                    if (otherPlayer != null)
                    {
                        otherPlayer.aiMgr.Pause(true);
                    }

                    string pendTalk = string.Empty;

                    // taskConditionIndex chooses which of the three pending dialogue fields to
                    // play. CheckPVETalkCondition used the same index to choose the condition
                    // string that matched, so the lines follow the trigger that fired.
                    if (goTask.taskConditionIndex == 0)
                    {
                        pendTalk = taskInfo.pendingDialogueId1;
                    }
                    else if (goTask.taskConditionIndex == 1)
                    {
                        pendTalk = taskInfo.pendingDialogueId2;
                    }
                    else if (goTask.taskConditionIndex == 2)
                    {
                        pendTalk = taskInfo.pendingDialogueId3;
                    }
                    string[] talkData = pendTalk.Split(new char[] { ',' });
                    int taskTalkIndex = 0;
                    if (talkData.Length > 1)
                    {
                        taskTalkIndex = App.game.localUserData.Career - 1;
                    }
                    string[] strArr = talkData[taskTalkIndex].Split(new char[] { '|' });
                    foreach (string str in strArr)
                    {
                        TaskTalkFrame.Instance.AddTalk(System.Convert.ToInt32(str));
                    }
                    TaskTalkFrame.Instance.InitTalk();
                    TaskTalkFrame.Instance.finishTalk = FinishPVETalk;
                }
                else if (this.detailConditions[0] == 9) //指定观测对话ID
                {
                    // Reached for an accepted task when the first field of the condition last
                    // parsed into detailConditions is 9. The second field is compared with
                    // pendingDialogueConditions1 and then with pendingDialogueConditions2, each
                    // parsed as a whole integer. The first match chooses pendingDialogueId1 or
                    // pendingDialogueId2. When the talk closes, FinishTaskTalk reports that same
                    // second field to the server.
                    string dialogueStr1but = string.Empty; //对应的对话条件
                    bool isFind = false;
                    int dialogueIDbut = 0;

                    if (!string.IsNullOrEmpty(taskInfo.pendingDialogueConditions1))
                    {
                        dialogueIDbut = int.Parse(taskInfo.pendingDialogueConditions1);
                        if (detailConditions[1] == dialogueIDbut)
                        {
                            dialogueStr1but = taskInfo.pendingDialogueId1;
                            isFind = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(taskInfo.pendingDialogueConditions2))
                    {
                        dialogueIDbut = int.Parse(taskInfo.pendingDialogueConditions2);
                        if (!isFind && detailConditions[1] == dialogueIDbut)
                        {
                            dialogueStr1but = taskInfo.pendingDialogueId2;
                        }
                    }

                    string[] talkData = dialogueStr1but.Split(new char[] { ',' });
                    int taskTalkIndex = 0;
                    if (talkData.Length > 1)
                    {
                        taskTalkIndex = App.game.localUserData.Career - 1;
                    }
                    string[] strArr = talkData[taskTalkIndex].Split(new char[] { '|' });
                    foreach (string str in strArr)
                    {
                        TaskTalkFrame.Instance.AddTalk(System.Convert.ToInt32(str));
                    }
                    TaskTalkFrame.Instance.InitTalk();
                    TaskTalkFrame.Instance.finishTalk = FinishTaskTalk;
                }
                else
                {
                    // Any other accepted-task case closes and unregisters the talk frame that was
                    // just opened, playing no lines.
                    App.game.guiMgr.CloseFrame("TaskTalk");
                    TaskTalkFrame.UnRegister();
                }
            }
            else if (goTask.state == TaskInfo.TaskState.COMPLETE) //完成
            {
                if ("CheckPVETalk" == tag) //副本对话
                {
                    // Inside a dungeon, the completed task's talk is not flagged as the hand-in
                    // talk, and it ends in FinishPVETalk rather than in the award.
                    TaskTalkFrame.Instance.isCompleteTaskTalk = false;
                    string pendTalk = string.Empty;// 默认原则 
                    if (goTask.taskConditionIndex == 0)
                    {
                        pendTalk = taskInfo.pendingDialogueId1;
                    }
                    else if (goTask.taskConditionIndex == 1)
                    {
                        pendTalk = taskInfo.pendingDialogueId2;
                    }
                    else if (goTask.taskConditionIndex == 2)
                    {
                        pendTalk = taskInfo.pendingDialogueId3;
                    }
                    string[] talkData = pendTalk.Split(new char[] { ',' });
                    int taskTalkIndex = 0;
                    if (talkData.Length > 1)
                    {
                        taskTalkIndex = App.game.localUserData.Career - 1;
                    }
                    string[] strArr = talkData[taskTalkIndex].Split(new char[] { '|' });
                    foreach (string str in strArr)
                    {
                        TaskTalkFrame.Instance.AddTalk(System.Convert.ToInt32(str));
                    }
                    TaskTalkFrame.Instance.InitTalk();
                    TaskTalkFrame.Instance.finishTalk = FinishPVETalk;
                }
                else
                {
                    //以下是正常的提交任务
                    TaskTalkFrame.Instance.isCompleteTaskTalk = true;

                    // The regular hand-in: the talk is flagged as the completion talk, and
                    // FinishTalk opens the award frame afterwards.
                    string[] talkData = taskInfo.endDialogueId.Split(new char[] { ',' });
                    int taskTalkIndex = 0;
                    if (talkData.Length > 1)
                    {
                        taskTalkIndex = App.game.localUserData.Career - 1;
                    }
                    string[] strArr = talkData[taskTalkIndex].Split(new char[] { '|' });
                    foreach (string str in strArr)
                    {
                        TaskTalkFrame.Instance.AddTalk(System.Convert.ToInt32(str));
                    }
                    TaskTalkFrame.Instance.InitTalk();
                    TaskTalkFrame.Instance.finishTalk = FinishTalk;
                }
            }

            // The stop action is issued after the dialogue is set up, whichever branch ran,
            // including when goTask is in a state none of the branches handle.
            GameAction stopAction = new GameStopAction(null);
            localPlayer.SetGameAction(stopAction);
        }

        /// <summary>
        /// Runs when a start or end dialogue closes. An ACTIVE goTask sends the accept request; an
        /// ACCEPT or COMPLETE one opens the award frame through GetAward. GetAward itself sends
        /// nothing to the server; GetAwardEnd sends the submit request.
        /// </summary>
        public void FinishTalk() //找NPC自动触发的情况
        {
            if (goTask.state == TaskInfo.TaskState.ACTIVE)
            {
                MsgTask.SendAcceptTask(goTask.TaskId);
            }
            else if (goTask.state == TaskInfo.TaskState.ACCEPT)
            {
                GetAward(goTask.TaskId);
            }
            else if (goTask.state == TaskInfo.TaskState.COMPLETE)
            {
                GetAward(goTask.TaskId);
            }
        }

        /// <summary>
        /// Handles the close of a dungeon talk. At EndDuplicate it shows the task's illustration,
        /// or the battle results frame when the illustration field is empty. Otherwise it returns
        /// to combat: it calls ControlAllMonstersImmediately(false), shows the joystick frame,
        /// redraws skill icons and cool-downs, and unpauses the pets' AI in a PVE scene.
        /// </summary>
        public void FinishPVETalk()
        {
            if (duplicateStage == TaskDuplicateStage.EndDuplicate)
            {
                // 副本结束-胜利-提交任务-显示插画
                IllustrationFrame.Register();
                // IllustrationFrame is registered just before this line, even when the battle
                // results frame is shown instead.
                string str = s_task_info.GetDataById(goTask.TaskId).illustration;
                if (str.CompareTo(string.Empty) == 0)
                {
                    BattleAccountsFrame.Instance.ShowFrame();
                }
                else
                {
                    IllustrationFrame.Instance.Show(str, IllustrationFrame.Type.taskPveFinish);
                }
            }
            else
            {
                ActorAction.ControlAllMonstersImmediately(false);
                App.game.guiMgr.RegisterFrame<JoyStickFrame>("joystick");
                App.game.guiMgr.ShowFrame("joystick", false);

                BattleSkill skill = null;
                // Loops over each battle skill slot. Icons are addressed from 1 (i + 1), while the
                // joystick wrapper uses 0-based slots. Cooling skills get the '_cool' icon, and
                // cooling skills without energy also get their plain cool time.
                for (int i = 0; i < LocalUserData.S_MaxBattleSkill; i++)
                {
                    skill = App.game.localUserData.battleSkills[i] as BattleSkill;
                    if (skill.IsCool)
                    {
                        if (JoyStickFrame.Instance != null)
                            JoyStickFrame.Instance.SetSkillIcon(i + 1, skill.ShowIcon + "_cool");

                        if (skill.EnergyMax == 0)
                        {
                            if (null != joystickWarpper.Instance)
                            {
                                joystickWarpper.Instance.SetSkillCoolTime(i, skill.CoolTime);
                            }
                        }
                    }
                    if (null != joystickWarpper.Instance)
                    {
                        joystickWarpper.Instance.SetEnergyNum(i, (int)skill.CurEnergy);
                    }
                    if (skill.EnergyMax > 0)
                    {
                        // For energy skills, the timer shows the seconds left until the next whole
                        // energy point: (ceil(CurEnergy) - CurEnergy) * EnergyInterval / 1000.
                        // With CurEnergy 2.25 and an interval of 4000 ms, that is 0.75 * 4 = 3 s.
                        // At a whole value below the maximum, such as 2 of 3, the full interval of
                        // 4 s is used. At the maximum the timer stays 0.
                        float time = (Mathf.Ceil(skill.CurEnergy) - skill.CurEnergy) * skill.EnergyInterval / 1000.0f;
                        if (time == 0 && skill.CurEnergy != skill.EnergyMax)
                        {
                            time = skill.EnergyInterval / 1000.0f;
                        }
                        if (null != joystickWarpper.Instance)
                        {
                            joystickWarpper.Instance.SetSkillCoolTime(i, time);
                        }
                    }
                }

                if (App.game.sceneMgr.State is PveSceneState)
                {//重新开启战斗
                    // Only in a PVE scene: the AI of each pet id in petInfo is unpaused when both
                    // the object and its AI manager exist.
                    if (App.game.localUserData.actorData.petInfo.Count > 0)
                    {
                        foreach (long key in App.game.localUserData.actorData.petInfo.Keys)
                        {
                            PlayerObject player = ObjectContainer.GetPlayerObject(key);
                            if (player != null && player.aiMgr != null)
                            {
                                player.aiMgr.Pause(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the observed-NPC dialogue report with detailConditions[1]. This is the value that
        /// chose the dialogue in FinishNavigationTalk, as long as no other condition scan ran in
        /// between.
        /// </summary>
        public void FinishTaskTalk()
        {
            //最后提交触发指定对话之后的SendDialogueNPC
            MsgTask.SendDialogueNPC(detailConditions[1]);
        }

        /// <summary>
        /// 更新任务Frame的数据
        /// </summary>
        /// <param name="task"></param>
        public void UpdateTask(TaskInfo task)
        {
            // Merges a server update into the stored task with the same id. The lists are searched
            // in the order daily, exp, main, accepted branch, unaccepted branch, and the first
            // match ends the call. Only condition progress is merged; the stored state is kept. A
            // stored ACCEPT task whose conditions are now all met is switched to COMPLETE and its
            // UI refreshed. An id found in no list is ignored.
            TaskInfo taskInfo = null;

            //遍历日常list
            for (int i = 0; i < dailyList.Count; i++)
            {
                taskInfo = dailyList[i];
                if (taskInfo.TaskId == task.TaskId)
                {
                    UpdateTaskFromSrc( ref taskInfo, task);
                    if (taskInfo.state == TaskInfo.TaskState.ACCEPT)//下次触发
                    {
                        if (Instance.CheckCompleteTask(taskInfo))
                        { taskInfo.state = TaskInfo.TaskState.COMPLETE; }

                        if (App.game.guiMgr.getFrame("DailyTask") != null)
                        {
                            TaskDailyFrame.Instance.RefreshDailyFrame();
                        }
                    }
                    return;
                }
            }


            //遍历经验任务list
            for (int i = 0; i < expList.Count; i++)
            {
                taskInfo = expList[i];
                if (taskInfo.TaskId == task.TaskId)
                {
                    UpdateTaskFromSrc(ref taskInfo, task);
                    if (taskInfo.state == TaskInfo.TaskState.ACCEPT)
                    {
                        if (Instance.CheckCompleteTask(taskInfo))
                        { taskInfo.state = TaskInfo.TaskState.COMPLETE; }

                        if (App.game.guiMgr.getFrame("ExpTask") != null)
                        {
                            TaskExpFrame.Instance.RefreshExpFrame();
                        }
                    }
                    return;
                }
            }


            // finishList is emptied only after the daily and exp searches have missed, so it is
            // cleared even when the id is then found in no main task.
            finishList.Clear();
            //遍历主任务list
            for (int i = 0; i < mainList.Count; i++)
            {
                taskInfo = mainList[i] as TaskInfo;
                if (taskInfo.TaskId == task.TaskId)
                {
                    UpdateTaskFromSrc(ref taskInfo, task);
                    if (taskInfo.state == TaskInfo.TaskState.ACCEPT)//自动完成
                    {
                        if (Instance.CheckCompleteTask(taskInfo))
                        {
                            // A main task that has just completed is recorded here so
                            // RefreshCityTaskFrame plays its item animation. The panel is
                            // refreshed for every accepted main update, whether or not the task
                            // completed.
                            finishList.Add(task.TaskId); taskInfo.state = TaskInfo.TaskState.COMPLETE;
                        }

                        RefreshCityTaskFrame();
                    }
                    return;
                }
            }

            //遍历支线任务list
            for (int i = 0; i < acceptBranchList.Count; i++)
            {
                taskInfo = acceptBranchList[i] as TaskInfo;
                if (taskInfo.TaskId == task.TaskId)
                {
                    UpdateTaskFromSrc(ref taskInfo, task);
                    if (taskInfo.state == TaskInfo.TaskState.ACCEPT)
                    {
                        if (Instance.CheckCompleteTask(taskInfo))
                        { taskInfo.state = TaskInfo.TaskState.COMPLETE; }

                        RefreshCityTaskFrame();
                    }
                    return;
                }
            }
            for (int i = 0; i < noAcceptBranchList.Count; i++)
            {
                taskInfo = noAcceptBranchList[i] as TaskInfo;
                if (taskInfo.TaskId == task.TaskId)
                {
                    // Unaccepted branch tasks only get their progress merged; no completion check
                    // or refresh follows.
                    UpdateTaskFromSrc(ref taskInfo, task);
                    return;
                }
            }
        }

        public void UpdateTaskFromSrc(ref TaskInfo taskDes, TaskInfo taskSrc)
        {
            // Copies progress from taskSrc into taskDes. A source condition matches a stored one
            // with the same Id and the same Num2, and only Num1 is copied. An unmatched source
            // condition object is appended to taskDes as it is. For example, stored {Id 4, Num1 2,
            // Num2 5} and source {4, 4, 5} leave stored Num1 at 4, while a source {4, 1, 6} is
            // appended. desNum is taken before the loop, so appended entries are not matched again
            // in the same call.
            int srcNum = taskSrc.conditions.Count;
            int desNum = taskDes.conditions.Count;
            bool isFind = false;
            TaskCondition srcCondition = null;
            TaskCondition desCondition = null;
            for (int i = 0; i < srcNum; i++)
            {
                isFind = false;
                srcCondition = taskSrc.conditions[i] as TaskCondition;
                for (int j = 0; j < desNum; j++)
                {
                    desCondition = taskDes.conditions[j] as TaskCondition;
                    if (srcCondition.Id == desCondition.Id && desCondition.Num2 == srcCondition.Num2)
                    {
                        desCondition.Num1 = srcCondition.Num1;
                        isFind = true;
                        break;
                    }
                }

                if (!isFind)
                {
                    taskDes.conditions.Add(srcCondition);
                }
            }
        }

        /// <summary>
        /// 当前任务列表有做刷新
        /// </summary>
        /// <param name="task"></param>
        public void AcceptTask(TaskInfo task)
        {
            // Stores a task the server reports as accepted, after recording the accept with
            // PlatformStatistics. Daily, exp and main tasks replace the entry with the same id at
            // its position, or are appended. A branch task is removed from the unaccepted list and
            // appended to the accepted list. The matching frames are refreshed, and for main and
            // branch tasks the city panel is refreshed last. Other task types are only recorded.
            PlatformStatistics.AcceptMission(task.TaskId.ToString());
            if (task.Type == TaskInfo.TaskType.DAILY)
            {
                bool isFind = false;
                for (int i = 0; i < dailyList.Count; i++)
                {
                    if (dailyList[i].TaskId == task.TaskId)
                    {
                        RemoveDaily(i);
                        dailyList.Insert(i, task);
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    AddDaily(task);
                }

                if (App.game.guiMgr.getFrame("DailyTask") != null)
                {
                    TaskDailyFrame.Instance.RefreshDailyFrame();
                }
            }
            else if (task.Type == TaskInfo.TaskType.Exp)
            {
                bool isFind = false;
                for (int i = 0; i < expList.Count; i++)
                {
                    if (expList[i].TaskId == task.TaskId)
                    {
                        RemoveExp(i);
                        expList.Insert(i, task);
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    AddExp(task);
                }
            
                if (App.game.guiMgr.getFrame("ExpTask") != null)
                {
                    TaskExpFrame.Instance.RefreshExpFrame();
                }
            }
            else if (task.Type == TaskInfo.TaskType.MAIN)//ACTIVE -- ACCEPT
            {
                bool bCreated = false;
                for (int i = 0; i < mainList.Count; i++)
                {
                    if ((mainList[i] as TaskInfo).TaskId == task.TaskId)
                    {
                        RemoveMain(i);
                        mainList.Insert(i, task);
                        bCreated = true;
                        break;
                    }
                }
                if (!bCreated)
                {
                    AddMain(task);
                }
                if (App.game.guiMgr.getFrame("Task") != null)
                {
                    // With the task frame open, its selection is reset to the first main task
                    // before the frame is refreshed.
                    TaskFrame.Instance.lastSelMainIndex = 0;//默认选择主任务
                    TaskFrame.Instance.lastSelIndex = -1;//默认选择主任务

                    TaskFrame.Instance.RefreshAcceptFrame();
                }

                RefreshCityTaskFrame();
            }
            else if (task.Type == TaskInfo.TaskType.SUB)
            {
                #region 分支任务  从未接列表中删除，从已接任务中添加
                for (int i = 0; i < noAcceptBranchList.Count; i++)
                {
                    if ((noAcceptBranchList[i] as TaskInfo).TaskId == task.TaskId)
                    {
                        RemoveNoAcceptBranch(i);
                        break;
                    }
                }

                AddAcceptBranch(task);

                //这两个frame有依赖关系先接口，影响cityTaskFrame刷新
                if (App.game.guiMgr.getFrame("Task") != null)
                {
                    // The selection moves to the first accepted branch, and the task frame is
                    // refreshed before RefreshCityTaskFrame runs.
                    TaskFrame.Instance.lastSelIndex = 0;//已接那默认第一个
                    TaskFrame.Instance.RefreshBranchFrame();
                }

                RefreshCityTaskFrame();
                #endregion
            }
        }

        /// <summary>
        /// 添加未接任务
        /// </summary>
        /// <param name="task"></param>
        public void AddActiveTask(TaskInfo task)
        {
            // Stores a task the server reports as available but not yet accepted. Daily and main
            // tasks replace their entry in place or are appended. A branch task is moved to the
            // end of the unaccepted list. Exp tasks are not handled here, and for branch tasks the
            // city panel is not refreshed.
            if (task.Type == TaskInfo.TaskType.DAILY)
            {
                bool isFind = false;
                for (int i = 0; i < dailyList.Count; i++)
                {
                    if (dailyList[i].TaskId == task.TaskId)
                    {
                        RemoveDaily(i);
                        dailyList.Insert(i, task);
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    AddDaily(task);
                }

                if (App.game.guiMgr.getFrame("DailyTask") != null)
                {
                    TaskDailyFrame.Instance.RefreshDailyFrame();
                }
            }
            else if (task.Type == TaskInfo.TaskType.MAIN)
            {
                bool isFindMain = false;
                for (int i = 0; i < mainList.Count; i++)
                {
                    if ((mainList[i] as TaskInfo).TaskId == task.TaskId)
                    {
                        RemoveMain(i);
                        mainList.Insert(i, task);
                        isFindMain = true;
                        break;
                    }
                }
                if (!isFindMain)
                {
                    AddMain(task);
                }

                if (App.game.guiMgr.getFrame("Task") != null)
                {
                    TaskFrame.Instance.lastSelMainIndex = 0;//默认选择主任务
                    TaskFrame.Instance.lastSelIndex = -1;// 默认选择主任务
                    TaskFrame.Instance.RefreshAcceptFrame();
                }

                RefreshCityTaskFrame();
            }
            else if (task.Type == TaskInfo.TaskType.SUB)
            {
                for (int i = 0; i < noAcceptBranchList.Count; i++)
                {
                    if ((noAcceptBranchList[i] as TaskInfo).TaskId == task.TaskId)
                    {
                        RemoveNoAcceptBranch(i);
                        break;
                    }
                }

                AddNoAcceptBranch(task);

                //这两个frame有依赖关系先接口，影响cityTaskFrame刷新
                if (App.game.guiMgr.getFrame("Task") != null)
                {
                    TaskFrame.Instance.lastSelIndex = 0;//已接那默认第一个
                    TaskFrame.Instance.RefreshBranchFrame();
                }
            }
        }

        /// <summary>
        /// 放弃任务【主线支线】
        /// </summary>
        /// <param name="task"></param>
        public void CancelTask(TaskInfo task)
        {
            // Applies a cancel from the server. Daily and main tasks replace the stored entry in
            // place; when the id is not stored, nothing is added. A branch task leaves the
            // accepted list and is appended to the unaccepted one. Exp tasks are not handled here;
            // CancelExpTask resets them.
            if (task.Type == TaskInfo.TaskType.DAILY)
            {
                for (int i = 0; i < dailyList.Count; i++)
                {
                    if (dailyList[i].TaskId == task.TaskId)
                    {
                        RemoveDaily(i);
                        dailyList.Insert(i, task);
                        break;
                    }
                }

                if (App.game.guiMgr.getFrame("DailyTask") != null)
                {
                    TaskDailyFrame.Instance.RefreshDailyFrame();
                }
            }
            else if (task.Type == TaskInfo.TaskType.MAIN)
            {
                for (int i = 0; i < mainList.Count; i++)
                {
                    if ((mainList[i] as TaskInfo).TaskId == task.TaskId)
                    {
                        RemoveMain(i);
                        mainList.Insert(i, task);
                        break;
                    }
                }

                if (App.game.guiMgr.getFrame("Task") != null)
                {
                    TaskFrame.Instance.lastSelMainIndex = 0;//默认选择主任务
                    TaskFrame.Instance.lastSelIndex = -1;//默认选择主任务
                    TaskFrame.Instance.RefreshAcceptFrame();
                }

                RefreshCityTaskFrame();
            }
            else if (task.Type == TaskInfo.TaskType.SUB)
            {
                #region  分支任务   添加至待接表，从已接表中删除
                for (int i = 0; i < acceptBranchList.Count; i++)
                {
                    if ((acceptBranchList[i] as TaskInfo).TaskId == task.TaskId)
                    {
                        RemoveAcceptBranch(i);
                        break;
                    }
                }

                AddNoAcceptBranch(task);

                if (App.game.guiMgr.getFrame("Task") != null)
                {
                    TaskFrame.Instance.lastSelMainIndex = 0;//默认选择主任务
                    TaskFrame.Instance.lastSelIndex = -1;//默认选择主任务
                    TaskFrame.Instance.RefreshAcceptFrame();
                }
                RefreshCityTaskFrame();
                #endregion
            }
        }

        public void CancelExpTask(int taskId)
        {
            // Puts the exp task with this id back into ACTIVE state with zero progress, rebuilding
            // its conditions from the table in the same way as ActiveExpById. The exp frame is
            // refreshed even when the id is not found.
            TaskInfo taskInfo = null;
            for (int i = 0; i < expList.Count; i++)
            {
                taskInfo = expList[i];
                if (taskInfo.TaskId == taskId)
                {
                    taskInfo.state = TaskInfo.TaskState.ACTIVE;
                    taskInfo.submitTime = 0;
                    taskInfo.taskConditionIndex = 0;

                    taskInfo.conditions.Clear();
                    s_task_info.s_task_info_data info = s_task_info.GetDataById(taskId);
                    string[] conditions = info.completeConditions.Split(new char[] { ',' });
                    for (int j = 0; j < conditions.Length; j++)
                    {
                        TaskCondition condData = new TaskCondition();
                        string[] condition = conditions[j].Split(new char[] { '|' });
                        condData.Id = (TaskCondition.TaskConditionType)System.Convert.ToInt32(condition[0]);
                        condData.Num1 = 0;
                        condData.Num2 = System.Convert.ToInt32(condition[2]);
                        taskInfo.conditions.Add(condData);
                    }
                    break;
                }
            }
            if (App.game.guiMgr.getFrame("ExpTask") != null)
            {
                TaskExpFrame.Instance.RefreshExpFrame();
            }
        }

        /// <summary>
        /// 提交任务
        /// </summary>
        /// <param name="taskId"></param>
        public void GetAward(int taskId)
        {
            // Opens the award frame for a task and records its id in curTaskId, after clearing any
            // queued talk lines. No server request is sent here.
            if (TaskTalkFrame.Instance != null)
            { TaskTalkFrame.Instance.ClearTalks(); }
            curTaskId = taskId;
            TaskAwardFrame.Register();
            App.game.guiMgr.ShowFrame("TaskAward", false);
        }

        /// <summary>
        /// Only sends the submit request; the lists change when SubmitTask is called.
        /// </summary>
        public void GetAwardEnd(int taskId)//完成提交  
        {
            MsgTask.SendSubmitTask(taskId);
        }

        /// <summary>
        /// 刷新UI元素
        /// </summary>
        /// <param name="taskId"></param>
        public void SubmitTask(int taskId)
        {
            // Applies a confirmed submission, after recording it with PlatformStatistics. The
            // lists are tried in the order daily, exp, main, accepted branch, and the first hit
            // stops the search. A daily task stays in its list marked SUBMIT, while exp, main and
            // branch tasks are removed. Unaccepted branches are not searched. submitTask is raised
            // with the id even when nothing matched.
            PlatformStatistics.CommitMission(taskId.ToString());
            TaskInfo taskInfo = null;
            bool bSubmit = false;
            //从日常任务中查
            if (!bSubmit)
            {
                for (int i = 0; i < dailyList.Count; i++)
                {
                    if (dailyList[i].TaskId == taskId)
                    {
                        taskInfo = dailyList[i];
                        taskInfo.state = TaskInfo.TaskState.SUBMIT;
                        bSubmit = true;
                        break;
                    }
                }
                if (bSubmit)
                {
                    if (App.game.guiMgr.getFrame("DailyTask") != null)
                    {
                        TaskDailyFrame.Instance.RefreshDailyFrame();
                    }
                }
            }

            //从经验任务中查
            if (!bSubmit)
            {
                for (int i = 0; i < expList.Count; i++)
                {
                    if (expList[i].TaskId == taskId)
                    {
                        RemoveExp(i);
                        bSubmit = true;
                        break;
                    }
                }
                if (bSubmit)
                {
                    if (App.game.guiMgr.getFrame("ExpTask") != null)
                    {
                        TaskExpFrame.Instance.RefreshExpFrame();
                    }
                }
            }
            //从主线任务中查
            if (!bSubmit)
            {
                for (int i = 0; i < mainList.Count; i++)
                {
                    if ((mainList[i] as TaskInfo).TaskId == taskId)
                    {
                        taskInfo = mainList[i] as TaskInfo;
                        RemoveMain(i);
                        bSubmit = true;
                        break;
                    }
                }
                if (bSubmit)
                {
                    if (App.game.guiMgr.getFrame("Task") != null)
                    {
                        // Picks the task frame's new selection: the first main task if any remain,
                        // otherwise the first accepted branch, otherwise nothing (-1).
                        if (0 < mainList.Count)
                        {
                            TaskFrame.Instance.lastSelMainIndex = 0;
                            TaskFrame.Instance.lastSelIndex = -1;
                        }
                        else
                        {
                            TaskFrame.Instance.lastSelMainIndex = -1;
                            if (0 < acceptBranchList.Count)
                            { TaskFrame.Instance.lastSelIndex = 0; }
                            else { TaskFrame.Instance.lastSelIndex = -1; }
                        }
                        TaskFrame.Instance.RefreshAcceptFrame();
                    }
                    RefreshCityTaskFrame();
                }
            }

            //从分支任务中查
            if (!bSubmit)
            {
                for (int i = 0; i < acceptBranchList.Count; i++)
                {
                    if ((acceptBranchList[i] as TaskInfo).TaskId == taskId)
                    {
                        taskInfo = acceptBranchList[i] as TaskInfo;
                        RemoveAcceptBranch(i);
                        bSubmit = true;
                        break;
                    }
                }
                if (bSubmit)
                {
                    //这两个frame有依赖关系先接口，影响cityTaskFrame刷新
                    if (App.game.guiMgr.getFrame("Task") != null)
                    {
                        TaskFrame.Instance.lastSelMainIndex = -1;
                        TaskFrame.Instance.lastSelIndex = 0;
                        TaskFrame.Instance.RefreshAcceptFrame();
                    }
                    RefreshCityTaskFrame();
                }
            }

            if (submitTask != null)
                submitTask(taskId);
        }

        /// <summary>
        /// 点击NPC [人物2,商店1] 对话
        /// </summary>
        public void ClickNpc(int clientId)
        {
            // Handles a click on an NPC by trying tasks in priority order. Completed main and
            // accepted-branch tasks come first, so a hand-in wins; then every main task; then
            // unaccepted branches; then accepted branches. The first task that opens a dialogue
            // ends the search. Each check overwrites goTask and talkNpcId, even when it does not
            // match.
            bool ret = false;
            s_task_info.s_task_info_data infoData = null;
            TaskInfo task = null;

            ret = CheckClickNpcComplete(clientId);
            if (ret)
                return;

            for (int i = 0; i < mainList.Count; i++)
            {
                ret = CheckClickNpcCondition(mainList[i] as TaskInfo, clientId);
                if (ret)
                    return;
            }

            for (int i = 0; i < noAcceptBranchList.Count; i++)
            {
                ret = CheckClickNpcCondition(noAcceptBranchList[i] as TaskInfo, clientId);
                if (ret)
                    return;
            }

            for (int i = 0; i < acceptBranchList.Count; i++)
            {
                ret = CheckClickNpcCondition(acceptBranchList[i] as TaskInfo, clientId);
                if (ret)
                    return;
            }
        }

        /// <summary>
        /// Checks only COMPLETE tasks in the main and accepted branch lists, main first, and
        /// returns on the first dialogue opened.
        /// </summary>
        private bool CheckClickNpcComplete(int clientId)
        {
            TaskInfo taskInfo = null;
            bool ret = false;

            for (int i = 0; i < mainList.Count; i++)
            {
                taskInfo = mainList[i] as TaskInfo;
                if (taskInfo.state == TaskInfo.TaskState.COMPLETE)
                {
                    ret = CheckClickNpcCondition(taskInfo, clientId);
                    if (ret)
                        return true;
                }
            }

            for (int i = 0; i < acceptBranchList.Count; i++)
            {
                taskInfo = acceptBranchList[i] as TaskInfo;
                if (taskInfo.state == TaskInfo.TaskState.COMPLETE)
                {
                    ret = CheckClickNpcCondition(taskInfo, clientId);
                    if (ret)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tries to open a dialogue for this task at the clicked NPC. At the start NPC, it opens
        /// the start dialogue for ACTIVE tasks or replays the pending lines for ACCEPT ones. At the
        /// end NPC, it opens the hand-in for COMPLETE tasks. Each of these returns true. goTask and
        /// talkNpcId are set first, whatever the outcome.
        /// </summary>
        private bool CheckClickNpcCondition(TaskInfo taskInfo, int clientId)
        {
            talkNpcId = clientId;

            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(taskInfo.TaskId);
            goTask = taskInfo;
            if (infoData.startNpcId == clientId)
            {
                if (taskInfo.state == TaskInfo.TaskState.ACTIVE)
                {
                    // FinishNavigationTalk does not test the 'clickNpcActive' tag, so this call
                    // takes the ACTIVE branch's start dialogue.
                    FinishNavigationTalk(0, "clickNpcActive");
                    return true;
                }
                else if (taskInfo.state == TaskInfo.TaskState.ACCEPT)
                {
                    FinishNavigationTalk(0, "clickNpcInvalidTalk");
                    return true;
                }
            }

            if (taskInfo.state == TaskInfo.TaskState.ACCEPT)
            {
                //n 为 1 ： 如果任务进行状态，点击前置随机NPC事件之后，当配置的随机事件ID和服务端传回的一致是，自动弹出此对话【前置对话】
                string[] conditions = infoData.completeConditions.Split(new char[] { ',' });
                // For accepted tasks, scans for entries whose first field is 9, whose second field
                // is the clicked NPC, and which are not yet met. Only the first two entries have a
                // pending condition: entry 0 is paired with pendingDialogueConditions1 and entry 1
                // with pendingDialogueConditions2, each parsed as a whole integer. A match opens
                // the talk with an empty tag, which reaches the observed-dialogue branch because
                // detailConditions holds this entry. The scan then continues, and a match here
                // does not make the method return true.
                int num2 = 0;
                bool isDone = false;
                for (int i = 0; i < conditions.Length; i++)
                {
                    string[] value = conditions[i].Split(new char[] { '|' });
                    detailConditions[0] = System.Convert.ToInt32(value[0]); //j
                    detailConditions[1] = System.Convert.ToInt32(value[1]); //m
                    detailConditions[2] = System.Convert.ToInt32(value[2]); //q
                 
                    if (detailConditions[0] == 9 && detailConditions[1] == clientId) 
                    {
                        isDone = false;
                        foreach (TaskCondition taskItem in taskInfo.conditions)
                        {
                            if ((detailConditions[0] == (int)taskItem.Id)
                                && (detailConditions[1] == taskItem.Num1)
                                && (detailConditions[2] == taskItem.Num2))
                            {
                                isDone = true;
                                break;
                            }
                        }
                        if (isDone)
                        {
                            continue;
                        }

                        if (i == 0)
                        {
                            num2 = int.Parse(infoData.pendingDialogueConditions1);

                            if (detailConditions[1] == num2)
                            {
                                FinishNavigationTalk(0, string.Empty);
                            }
                        }
                        else if (i == 1)
                        {

                            num2 = int.Parse(infoData.pendingDialogueConditions2);

                            if (detailConditions[1] == num2)
                            {
                                FinishNavigationTalk(0, string.Empty);
                            }
                        }
                    }
                }
            }

            // The end NPC check runs last, so a COMPLETE task whose start and end NPC are the same
            // still reaches the hand-in.
            if (infoData.endNpcId == clientId)
            {
                if (taskInfo.state == TaskInfo.TaskState.COMPLETE)
                {
                    FinishNavigationTalk(0, "clickNpcComplete");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ####################################################################
        ///              本项目副本中，指定对话仅仅在单人副本，组队副本中有用
        ///                         （单人副本，组队副本是关卡树心）
        /// ----------------------------------------------------------------
        ///  11.11.2014确定以下问题： 
        ///  if(关卡是副本){ 
        ///         关卡的怪物怪物死亡会触发chat表
        ///                      不会触发taskTarget表的条件对势奥聊天 
        ///  }
        /// -------------------------------------------------------------------
        /// 是否有副本ID触发 指定聊天的情况 
        ///    1、个人副本     有           ---     已解决，组队副本不参与普通聊天条件【processCondition】
        ///    2、组队副本     没有
        ///    3、决战之巅     没有        
        ///    4、其他副本     没有
        /// ####################################################################
        /// </summary>
        /// <returns></returns>
        public bool CheckPVETalk(int duplicateId, int sceneId = -10, int monsterId = -10)
        {
            // Checks whether arriving at a dungeon point should open a task talk. Only main tasks
            // in ACCEPT or COMPLETE take part, in list order, and the first match opens its talk
            // and returns true. A value of -10 in sceneId or monsterId means that argument was not
            // given.
            for (int i = 0; i < mainList.Count; i++)
            {
                if ((mainList[i] as TaskInfo).state == TaskInfo.TaskState.ACCEPT
                    || (mainList[i] as TaskInfo).state == TaskInfo.TaskState.COMPLETE)
                {
                    if (CheckPVETalkCondition(mainList[i] as TaskInfo, duplicateId, sceneId, monsterId))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckPVETalkCondition(TaskInfo taskInfo, int duplicateId, int sceneId, int monsterId)
        {
            // talkNpcId is set to 0 before matching, whether or not this task matches.
            talkNpcId = 0;
            string pendTalkConditions = string.Empty;

            // Matches the task's current pending condition, chosen by taskConditionIndex, against
            // the arguments. The condition is a list of '|' fields. One field needs the duplicate
            // id with no scene or monster given; two fields need duplicate and scene with no
            // monster; three fields need all three. '3001|2' matches (3001, 2) but neither (3001)
            // nor (3001, 2, 7). An empty condition, an index above 2, or more than three fields
            // give false.
            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(taskInfo.TaskId);
            //DialogueStr
            if (taskInfo.taskConditionIndex == 0)
            {
                pendTalkConditions = infoData.pendingDialogueConditions1;
            }
            if (taskInfo.taskConditionIndex == 1)
            {
                pendTalkConditions = infoData.pendingDialogueConditions2;
            }
            if (taskInfo.taskConditionIndex == 2)
            {
                pendTalkConditions = infoData.pendingDialogueConditions3;
            }
            //第一次进入副本
            if (string.IsNullOrEmpty(pendTalkConditions))
            {
                return false;
            }
            string[] talkData = pendTalkConditions.Split(new char[] { '|' });
            if (talkData.Length == 1)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && sceneId == -10 && monsterId == -10)
                {
                    // goTask is set before FinishNavigationTalk because that method reads it, and
                    // the 'CheckPVETalk' tag routes to the dungeon branches. This path leaves
                    // taskConditionIndex unchanged, unlike CheckMapEnterTalk and CheckMapOutTalk.
                    goTask = taskInfo;
                    FinishNavigationTalk(0, "CheckPVETalk");
                    return true;
                }
            }
            else if (talkData.Length == 2)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && System.Convert.ToInt32(talkData[1]) == sceneId && monsterId == -10)
                {
                    goTask = taskInfo;
                    FinishNavigationTalk(0, "CheckPVETalk");
                    return true;
                }
            }
            else if (talkData.Length == 3)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && System.Convert.ToInt32(talkData[1]) == sceneId && System.Convert.ToInt32(talkData[2]) == monsterId)
                {
                    goTask = taskInfo;
                    FinishNavigationTalk(0, "CheckPVETalk");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 检查是否完成任务
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <returns></returns>
        public bool CheckCompleteTask(TaskInfo taskInfo)
        {
            // j 123 m 1 q [2(task), 3(daily)] n [1(level)]
            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(taskInfo.TaskId);
            // A task counts as complete when every comma entry 'type|a|b' in completeConditions
            // has a task condition with the same type and a Num2 equal to b. Talk-to-NPC
            // conditions need Num1 to equal a exactly; all others need Num1 >= a. For '7|10|501',
            // Num1 12 with Num2 501 passes, while Num2 502 fails. Entries are checked in order,
            // and the first unmet one returns false.
            string[] conditions = infoData.completeConditions.Split(new char[] { ',' });
            int num2 = 0;
            bool isDone = false;
            for (int i = 0; i < conditions.Length; i++)
            {
                string[] value = conditions[i].Split(new char[] { '|' });
                num2 = System.Convert.ToInt32(value[0]);
                isDone = false;
                foreach (TaskCondition taskItem in taskInfo.conditions)
                {
                    if (taskItem.Id == TaskCondition.TaskConditionType.TASK_CONDITION_DIALOGUE_X_NPC)
                    {
                        if ((num2 == (int)taskItem.Id)
                            && (System.Convert.ToInt32(value[1]) == taskItem.Num1)
                            && (System.Convert.ToInt32(value[2]) == taskItem.Num2))
                        {
                            isDone = true;
                            break;
                        }
                    }
                    else if ((num2 == (int)taskItem.Id)
                        && (System.Convert.ToInt32(value[1]) <= taskItem.Num1)
                        && (System.Convert.ToInt32(value[2]) == taskItem.Num2))
                    {
                        isDone = true;
                        break;
                    }
                }

                if (isDone)
                {
                    continue;
                }
                return false;
            }
            //红点新说明
            if (MainCityFuncFrame.Instance != null)
            {
                // On success, for any task type, the 'dailytask' menu count is set to 0 when the
                // main-city frame instance exists.
                App.game.localUserData.menuMgr.SetMenuInfoNum("dailytask", 0);
            }
            return true;
        }

        public bool CheckMainTaskIsAccept(int taskId)
        {
            foreach (TaskInfo infoTask in mainList)
            {
                if (infoTask.state == TaskInfo.TaskState.ACCEPT && infoTask.TaskId == taskId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks a reachable point talkRange units from pos, within 90 degrees either side of
        /// forward. Each try casts a ray down from 100 units above the candidate onto the 'Runable'
        /// layer, up to 5000 units, and returns the hit point. Each miss lowers the upper angle by
        /// 10, so the arc shrinks toward the -90 side. After 19 misses the bound falls below -90,
        /// and pos itself is returned.
        /// </summary>
        public Vector3 GetRandomPos(Vector3 pos, Vector3 forward)
        {
            float angle = 0;
            Vector3 dir = Vector3.zero;
            int mask = (1 << UnityEngine.LayerMask.NameToLayer("Runable"));
            float maxAngle = 90;
            float minAngle = -90;
            while (true)
            {
                angle = UnityEngine.Random.Range(minAngle, maxAngle);
                dir = Quaternion.Euler(0, angle, 0) * forward;

                dir *= talkRange;
                dir += pos;
                dir.y += 100;

                RaycastHit hit;
                if (UnityEngine.Physics.Raycast(dir, Vector3.down, out hit, 5000, mask))
                {
                    dir = hit.point;
                    break;
                }
                else
                {
                    maxAngle -= 10;
                    if (maxAngle < minAngle)
                    {
                        return pos;
                    }
                }
            }
            return dir;
        }

        /// <summary>
        /// Navigation finish handler set by OnGotoTask. When a pass id is waiting, it records the
        /// current NPC map as SceneLastNpcMapId and stops the local player at its current position
        /// and rotation. It then opens the PVE map at that pass and clears taskDuplicateId. With -1
        /// it only calls HideNavigete.
        /// </summary>
        protected void FinishNavigationPve(long netId, string tag)
        {
            if (ActorBloodFrame.Instance != null)
            {
                ActorBloodFrame.Instance.HideNavigete();
            }

            if (taskDuplicateId != -1)
            {
                NpcSceneState npcSceneState = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = npcSceneState.MapId;

                PlayerObject localPlayer = ObjectContainer.GetPlayerObject( App.game.localUserData.UserID);
                ActorAction.StopMove( App.game.localUserData.UserID, localPlayer.Position, localPlayer.Rotation);

                int passId = taskDuplicateId;
                int mapId = CommonTools.GetMapIdByPassId(passId);

                SinglePveMapFrame.Register();
                SinglePveMapMgr.Instance.ShowMap(mapId, passId);
                taskDuplicateId = -1;
            }
        }

        public void OnGotoPveMap()
        {
            // Works like FinishNavigationPve but without stopping the player or hiding navigation.
            // The current scene is expected to be an NpcSceneState, since its MapId is saved
            // before the map opens.
            if (taskDuplicateId != -1)
            {
                //当前的地图信息
                NpcSceneState npcSceneState = App.game.sceneMgr.State as NpcSceneState;
                //进入副本之前缓存一下
                App.game.sceneMgr.SceneLastNpcMapId = npcSceneState.MapId;

                int passId = taskDuplicateId;
                int mapId = CommonTools.GetMapIdByPassId(passId);

                SinglePveMapFrame.Register();
                SinglePveMapMgr.Instance.ShowMap(mapId, passId);
                taskDuplicateId = -1;
            }
        }


        /// <summary>
        /// PVE 内部对话完成处理
        /// </summary>
        public void CompleteTalk()
        {
            // Finds the first condition entry of goTask whose second field equals
            // detailConditions[1], as left by the last condition scan. When that entry has a
            // fourth field, the player is sent to the city with that id. For example, '9|12|0|3'
            // with detailConditions[1] at 12 enters city 3 with ShowOtherFrame set to 0. The scan
            // stops at the first match either way.
            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(goTask.TaskId);
            string[] conditions = infoData.completeConditions.Split(new char[] { ',' });
            int num2 = 0;
            for (int i = 0; i < conditions.Length; i++)
            {
                string[] value = conditions[i].Split(new char[] { '|' });
                num2 = System.Convert.ToInt32(value[1]);
                if (num2 == detailConditions[1])
                {
                    // 传送至指定城镇
                    if (value.Length > 3)
                    {
                        s_city_info.s_city_info_data data = s_city_info.GetDataById(System.Convert.ToInt32(value[3]));
                        NpcSceneState state = new NpcSceneState(System.Convert.ToInt32(value[3]), data.scene, App.game.sceneMgr);
                        state.ShowOtherFrame = 0;
                        App.game.sceneMgr.enterScene(state);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Navigation finish handler for a map change. It hides navigation, stops the player, opens
        /// and initialises the MapPortal frame, and closes the same set of frames as
        /// FinishNavigationTalk.
        /// </summary>
        public void FinishNavGotoOtherMap(long netId, string tag)
        {
            if (ActorBloodFrame.Instance != null)
            {
                ActorBloodFrame.Instance.HideNavigete();
            }
            PlayerObject localPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            GameAction stopAction = new GameStopAction(null);
            localPlayer.SetGameAction(stopAction);

            MapPortalFrame.Register();
            App.game.guiMgr.ShowFrame("MapPortal", false);
            MapPortalFrame.Instance.Init();

            #region 关闭TaskFrame
            if (FeedbackFrame.Instance != null)
            {
                FeedbackFrame.UnRegister();
            }

            if (EquipmentFrame.Instance != null)
            {
                EquipmentFrame.UnRegister();
            }

            if (FriendsKrFrame.Instance != null)
            {
                FriendsKrFrame.UnRegister();
            }

            if (SkillFrame.Instance != null)
            {
                SkillFrame.UnRegister();
            }

            if (BagFrame.Instance != null)
            {
                BagFrame.UnRegister();
            }

            if (TaskFrame.Instance != null)
            {
                TaskFrame.UnRegister();
            }

            if (RankFrame.Instance != null)
            {
                RankFrame.UnRegister();
            }

            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.UnRegister();
            }
            #endregion
        }

        /// <summary>
        /// 寻路到指定坐标
        /// </summary>
        /// <param name="moveToPos"></param>
        public void RoleWalkPortal(Vector3 moveToPos)
        {
            // Walks the local player to a world position with no finish handler, so nothing runs
            // on arrival; OnGotoTask uses it for portal walks.
            PlayerObject localPlayer = ObjectContainer.GetPlayerObject( App.game.localUserData.UserID);
            GameAction nAction = new GameNavigationAction(null);
            localPlayer.actorData.moveDir = moveToPos;
            localPlayer.actorData.attackDistance = 0.5f;

            localPlayer.SetGameAction(nAction);
        }

        /// <summary>
        /// 寻路至NPC
        /// </summary>
        /// <param name="targetNpcId"></param>
        /// <param name="handler"></param>
        public void RoleWalk(int targetNpcId, GameAction.ActionFinishHandler handler)
        {
            // Walks to an NPC and calls handler on arrival. When either the NPC or the local
            // player object is missing, nothing happens and handler is never called. Within
            // talkRange + 0.7 (3.7 by default), handler runs at once with (0, ''). Otherwise a
            // GetRandomPos point ahead of the NPC becomes the walk target.
            PlayerObject npcPlayer = ObjectContainer.GetPlayerObjectByClientId(targetNpcId);
            PlayerObject localPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (npcPlayer != null && localPlayer != null)
            {
                if (Vector3.Distance(npcPlayer.Position, localPlayer.Position) < talkRange + 0.7f)
                {
                    handler(0, string.Empty);
                }
                else
                {
                    GameAction nAction = new GameNavigationAction(handler);

                    Vector3 dir = GetRandomPos(npcPlayer.Position, npcPlayer.Forward);

                    localPlayer.actorData.moveDir = dir;
                    localPlayer.actorData.attackDistance = 0.5f;

                    localPlayer.SetGameAction(nAction);
                }
            }
        }

        /// <summary>
        /// 检测日常是否有未领取的任务
        /// </summary>
        /// <returns></returns>
        public bool CheckDailyNoGetAward()
        {
            TaskInfo taskInfo = null;
            for (int i = 0; i < dailyList.Count; i++)
            {
                taskInfo = dailyList[i];
                if (taskInfo.state == TaskInfo.TaskState.COMPLETE)
                {
                    return true;
                }
            }
            return false;
        }

        public int CurTaskID
        {
            set { curTaskId = value; }
            get { return curTaskId; }
        }

        public void SortDailyTask()
        {
            // Sorts dailyList in place with CompareDailyTaskFunc. List.Sort is not stable, so
            // tasks the comparer rates equal may change places.
            dailyList.Sort(CompareDailyTaskFunc);
        }

        public void SortExpTask()
        {
            expList.Sort(CompareExpTaskFunc);
        }

        /// <summary>
        /// Daily order: SUBMIT tasks last, ACCEPT tasks just before them, everything else first,
        /// and ascending TaskId within one state. Two different states that are neither SUBMIT nor
        /// ACCEPT compare equal, as does a null on either side. For ACTIVE 5, ACCEPT 2 and SUBMIT
        /// 1, the result is 5, 2, 1.
        /// </summary>
        public static int CompareDailyTaskFunc(TaskInfo a, TaskInfo b)
        {
            if (a != null && b != null)
            {
                if (a.state != b.state)
                {
                    if (a.state == TaskInfo.TaskState.SUBMIT)
                    {
                        return 1;
                    }
                    else if (b.state == TaskInfo.TaskState.SUBMIT)
                    {
                        return -1;
                    }
                    else if (a.state == TaskInfo.TaskState.ACCEPT)
                    {
                        return 1;
                    }
                    else if (b.state == TaskInfo.TaskState.ACCEPT)
                    {
                        return -1;
                    }
                }
                else
                {
                    if (a.TaskId < b.TaskId)
                    {
                        return -1;
                    }
                    else if (a.TaskId > b.TaskId)
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Exp order: COMPLETE first, then ACCEPT, then the rest, with ascending TaskId within a
        /// state. Other pairs of differing states, and nulls, compare equal.
        /// </summary>
        public static int CompareExpTaskFunc(TaskInfo a, TaskInfo b)
        {
            if (a != null && b != null)
            {
                if (a.state != b.state)
                {
                    if (a.state == TaskInfo.TaskState.COMPLETE)
                    {
                        return -1;
                    }
                    else if (b.state == TaskInfo.TaskState.COMPLETE)
                    {
                        return 1;
                    }
                    else if (a.state == TaskInfo.TaskState.ACCEPT)
                    {
                        return -1;
                    }
                    else if (b.state == TaskInfo.TaskState.ACCEPT)
                    {
                        return 1;
                    }
                }
                else
                {
                    if (a.TaskId < b.TaskId)
                    {
                        return -1;
                    }
                    else if (a.TaskId > b.TaskId)
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// These three methods report whether any daily task is ACCEPT, any daily task is COMPLETE,
        /// or any exp task is COMPLETE; empty lists give false.
        /// </summary>
        public bool HasAcceptDailyTask()
        {
            bool accept = false;
            for (int i = 0; i < dailyList.Count; i++)
            {
                if (dailyList[i].state == TaskInfo.TaskState.ACCEPT)
                {
                    accept = true;
                    break;
                }
            }
            return accept;
        }

        public bool HasCompleteDailyTask()
        {
            bool accept = false;
            for (int i = 0; i < dailyList.Count; i++)
            {
                if (dailyList[i].state == TaskInfo.TaskState.COMPLETE)
                {
                    accept = true;
                    break;
                }
            }
            return accept;
        }

        public bool HasCompleteExpTask()
        {
            bool accept = false;
            for (int i = 0; i < expList.Count; i++)
            {
                if (expList[i].state == TaskInfo.TaskState.COMPLETE)
                {
                    accept = true;
                    break;
                }
            }
            return accept;
        }

        /// <summary>
        /// Writes a new player level into every ACHIEVE_X_LEVEL condition of daily, exp, main and
        /// accepted-branch tasks. It then runs UpdateTask on the stored task itself, which does the
        /// completion check and UI refresh. UpdateTask runs once per matching condition, and
        /// unaccepted branches are left alone.
        /// </summary>
        public void UpdateLevelup(int level)
        {
            TaskInfo info = null;
            for (int i = 0; i < dailyList.Count; i++)
            {
                info = dailyList[i];
                for (int j = 0; j < info.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)info.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_ACHIEVE_X_LEVEL)
                    {
                        condition.Num1 = level;
                        UpdateTask(info);
                    }
                }
            }
            for (int i = 0; i < expList.Count; i++)
            {
                info = expList[i];
                for (int j = 0; j < info.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)info.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_ACHIEVE_X_LEVEL)
                    {
                        condition.Num1 = level;
                        UpdateTask(info);
                    }
                }
            }
            for (int i = 0; i < mainList.Count; i++)
            {
                info = mainList[i] as TaskInfo;
                for (int j = 0; j < info.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)info.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_ACHIEVE_X_LEVEL)
                    {
                        condition.Num1 = level;
                        UpdateTask(info);
                    }
                }
            }
            for (int i = 0; i < acceptBranchList.Count; i++)
            {
                info = acceptBranchList[i] as TaskInfo;
                for (int j = 0; j < info.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)info.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_ACHIEVE_X_LEVEL)
                    {
                        condition.Num1 = level;
                        UpdateTask(info);
                    }
                }
            }
        }

        /// <summary>
        /// Applies item counts from the dictionary to HAVE_X_ITEM_Y_NUM conditions, using Num2 as
        /// the dictionary key. For example, {501: 3} sets Num1 to 3 on such a condition with Num2
        /// 501. A key that is absent leaves the condition unchanged. It covers the same four lists
        /// as UpdateLevelup, and each hit is followed by UpdateTask.
        /// </summary>
        public void UpdateHaveItemNum(Dictionary<int, int> info)
        {
            TaskInfo taskInfo = null;
            for (int i = 0; i < dailyList.Count; i++)
            {
                taskInfo = dailyList[i];
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)taskInfo.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM && info.ContainsKey(condition.Num2))
                    {
                        condition.Num1 = info[condition.Num2];
                        UpdateTask(taskInfo);
                    }
                }
            }

            for (int i = 0; i < expList.Count; i++)
            {
                taskInfo = expList[i];
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)taskInfo.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM && info.ContainsKey(condition.Num2))
                    {
                        condition.Num1 = info[condition.Num2];
                        UpdateTask(taskInfo);
                    }
                }
            }

            for (int i = 0; i < mainList.Count; i++)
            {
                taskInfo = mainList[i] as TaskInfo;
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)taskInfo.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM && info.ContainsKey(condition.Num2))
                    {
                        condition.Num1 = info[condition.Num2];
                        UpdateTask(taskInfo);
                    }
                }
            }
            for (int i = 0; i < acceptBranchList.Count; i++)
            {
                taskInfo = acceptBranchList[i] as TaskInfo;
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)taskInfo.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM && info.ContainsKey(condition.Num2))
                    {
                        condition.Num1 = info[condition.Num2];
                        UpdateTask(taskInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Hooks UpdateHaveItemNum into BagMgr's taskItemAction when any daily, exp, main or
        /// accepted-branch task has a HAVE_X_ITEM_Y_NUM condition, stopping at the first one found.
        /// When none has, it clears the hook. The hook reflects the lists only as they stood at
        /// this call.
        /// </summary>
        public void RefreshHaveItemNum()
        {
            TaskInfo taskInfo = null;
            for (int i = 0; i < dailyList.Count; i++)
            {
                taskInfo = dailyList[i];
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)taskInfo.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM)
                    {
                        BagMgr.Instance.taskItemAction = UpdateHaveItemNum;
                        return;
                    }
                }
            }
            for (int i = 0; i < expList.Count; i++)
            {
                taskInfo = expList[i];
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)taskInfo.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM)
                    {
                        BagMgr.Instance.taskItemAction = UpdateHaveItemNum;
                        return;
                    }
                }
            }
            for (int i = 0; i < mainList.Count; i++)
            {
                taskInfo = mainList[i] as TaskInfo;
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)taskInfo.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM)
                    {
                        BagMgr.Instance.taskItemAction = UpdateHaveItemNum;
                        return;
                    }
                }
            }
            for (int i = 0; i < acceptBranchList.Count; i++)
            {
                taskInfo = acceptBranchList[i] as TaskInfo;
                for (int j = 0; j < taskInfo.conditions.Count; j++)
                {
                    TaskCondition condition = (TaskCondition)taskInfo.conditions[j];
                    if (condition.Id == TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM)
                    {
                        BagMgr.Instance.taskItemAction = UpdateHaveItemNum;
                        return;
                    }
                }
            }
            BagMgr.Instance.taskItemAction = null;
        }

        public bool CheckMapEnterTalk(int duplicateId, int sceneId = -10, int monsterId = -10)
        {
            bool ret = false;
            for (int i = 0; i < mainList.Count; i++)
            {
                if ((mainList[i] as TaskInfo).state == TaskInfo.TaskState.ACCEPT
                    || (mainList[i] as TaskInfo).state == TaskInfo.TaskState.COMPLETE)
                {
                    ret = CheckMapEnterTalkCondition(mainList[i] as TaskInfo, duplicateId, sceneId, monsterId);
                    // Like CheckPVETalk, but opens the map-entry talk. On a match it advances that
                    // task's taskConditionIndex, so the next check uses the next pending
                    // condition. The talk is built before the increment, so it uses the index that
                    // matched. Once the index passes 2, the task matches no more.
                    if (ret == true)
                    {
                        (mainList[i] as TaskInfo).taskConditionIndex++;
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckMapEnterTalkCondition(TaskInfo taskInfo, int duplicateId, int sceneId, int monsterId)
        {
            // Same matching rules as CheckPVETalkCondition, including the -10 defaults; a match
            // sets goTask and opens EnterMapTalk instead of the navigation talk.
            talkNpcId = 0;
            string pendTalkConditions = string.Empty;
            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(taskInfo.TaskId);
            if (taskInfo.taskConditionIndex == 0)
            {
                pendTalkConditions = infoData.pendingDialogueConditions1;
            }
            else if (taskInfo.taskConditionIndex == 1)
            {
                pendTalkConditions = infoData.pendingDialogueConditions2;
            }
            else if (taskInfo.taskConditionIndex == 2)
            {
                pendTalkConditions = infoData.pendingDialogueConditions3;
            }
            if (string.IsNullOrEmpty(pendTalkConditions))
            {
                return false;
            }
            string[] talkData = pendTalkConditions.Split(new char[] { '|' });
            if (talkData.Length == 1)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && sceneId == -10 && monsterId == -10)
                {
                    goTask = taskInfo;
                    EnterMapTalk();
                    return true;
                }
            }
            else if (talkData.Length == 2)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && System.Convert.ToInt32(talkData[1]) == sceneId && monsterId == -10)
                {
                    goTask = taskInfo;
                    EnterMapTalk();
                    return true;
                }
            }
            else if (talkData.Length == 3)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && System.Convert.ToInt32(talkData[1]) == sceneId && System.Convert.ToInt32(talkData[2]) == monsterId)
                {
                    goTask = taskInfo;
                    EnterMapTalk();
                    return true;
                }
            }
            return false;
        }


        public void EnterMapTalk()
        {
            // Plays the pending dialogue for goTask's current taskConditionIndex, with no finish
            // action. Empty entries are skipped, so a trailing '|' adds nothing. An index outside
            // 0 to 2 leaves the dialogue string empty, and no lines are added.
            TaskTalkFrame.Register();
            App.game.guiMgr.ShowFrame("TaskTalk", false);
            TaskTalkFrame.Instance.ClearTalks();
            s_task_info.s_task_info_data taskInfo = s_task_info.GetDataById(goTask.TaskId);
            string pendTalk = string.Empty;
            if (goTask.taskConditionIndex == 0)
            {
                pendTalk = taskInfo.pendingDialogueId1;
            }
            else if (goTask.taskConditionIndex == 1)
            {
                pendTalk = taskInfo.pendingDialogueId2;
            }
            else if (goTask.taskConditionIndex == 2)
            {
                pendTalk = taskInfo.pendingDialogueId3;
            }
            string[] talkData = pendTalk.Split(new char[] { ',' });
            int taskTalkIndex = 0;
            if (talkData.Length > 1)
            {
                taskTalkIndex = App.game.localUserData.Career - 1;
            }
            string[] strArr = talkData[taskTalkIndex].Split(new char[] { '|' });
            foreach (string str in strArr)
            {
                if (string.IsNullOrEmpty(str))
                {
                    continue;
                }
                TaskTalkFrame.Instance.AddTalk(System.Convert.ToInt32(str));
            }
            TaskTalkFrame.Instance.InitTalk();
            TaskTalkFrame.Instance.finishTalk = null;
        }

        public bool CheckMapOutTalk(int duplicateId, int sceneId = -10, int monsterId = -10)
        {
            bool ret = false;
            for (int i = 0; i < mainList.Count; i++)
            {
                if ((mainList[i] as TaskInfo).state == TaskInfo.TaskState.ACCEPT
                    || (mainList[i] as TaskInfo).state == TaskInfo.TaskState.COMPLETE)
                {
                    ret = CheckMapOutTalkCondition(mainList[i] as TaskInfo, duplicateId, sceneId, monsterId);
                    // Same as CheckMapEnterTalk but for leaving a map: a match opens OutMapTalk
                    // and advances taskConditionIndex.
                    if (ret == true)
                    {
                        (mainList[i] as TaskInfo).taskConditionIndex++;
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckMapOutTalkCondition(TaskInfo taskInfo, int duplicateId, int sceneId, int monsterId)
        {
            // Matching is identical to CheckPVETalkCondition, including the -10 defaults; only the
            // talk that opens differs.
            talkNpcId = 0;
            string pendTalkConditions = string.Empty;

            s_task_info.s_task_info_data infoData = s_task_info.GetDataById(taskInfo.TaskId);
            //DialogueStr
            if (taskInfo.taskConditionIndex == 0)
            {
                pendTalkConditions = infoData.pendingDialogueConditions1;
            }
            if (taskInfo.taskConditionIndex == 1)
            {
                pendTalkConditions = infoData.pendingDialogueConditions2;
            }
            if (taskInfo.taskConditionIndex == 2)
            {
                pendTalkConditions = infoData.pendingDialogueConditions3;
            }
            //第一次进入副本
            if (string.IsNullOrEmpty(pendTalkConditions))
            {
                return false;
            }
            string[] talkData = pendTalkConditions.Split(new char[] { '|' });
            if (talkData.Length == 1)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && sceneId == -10 && monsterId == -10)
                {
                    goTask = taskInfo;
                    OutMapTalk();
                    return true;
                }
            }
            else if (talkData.Length == 2)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && System.Convert.ToInt32(talkData[1]) == sceneId && monsterId == -10)
                {
                    goTask = taskInfo;
                    OutMapTalk();
                    return true;
                }
            }
            else if (talkData.Length == 3)
            {
                if (System.Convert.ToInt32(talkData[0]) == duplicateId && System.Convert.ToInt32(talkData[1]) == sceneId && System.Convert.ToInt32(talkData[2]) == monsterId)
                {
                    goTask = taskInfo;
                    OutMapTalk();
                    return true;
                }
            }
            return false;
        }

        public void OutMapTalk()
        {
            // Plays the task's pveend_talk lines whatever the taskConditionIndex, and leaves the
            // map through FinishOutMapTalk when the talk closes.
            TaskTalkFrame.Register();
            App.game.guiMgr.ShowFrame("TaskTalk", false);
            TaskTalkFrame.Instance.ClearTalks();
            s_task_info.s_task_info_data taskInfo = s_task_info.GetDataById(goTask.TaskId);
            string pendTalk = taskInfo.pveend_talk;
            string[] talkData = pendTalk.Split(new char[] { ',' });
            int taskTalkIndex = 0;
            if (talkData.Length > 1)
            {
                taskTalkIndex = App.game.localUserData.Career - 1;
            }
            string[] strArr = talkData[taskTalkIndex].Split(new char[] { '|' });
            foreach (string str in strArr)
            {
                TaskTalkFrame.Instance.AddTalk(System.Convert.ToInt32(str));
            }
            TaskTalkFrame.Instance.InitTalk();
            TaskTalkFrame.Instance.finishTalk = FinishOutMapTalk;
        }

        public void FinishOutMapTalk()
        {
            // Leaves the dungeon by the single-player route or the counterpart route, depending on
            // isSingle. The current scene is expected to be a PveSceneState.
            PveSceneState pveState = App.game.sceneMgr.State as PveSceneState;
            if (pveState.isSingle)
                BattleAccountsFrame.LeaveMap();
            else
                MsgCounterpart.LeaveMap();
        }
    }

} // Namespace
