// Stand-in for the game server's tasks (package task) and NPC talk (package dialogue): each role's tasks in memory,
// from the rows of s_task_info. A new role holds every task no other task leads to (nextTaskId); a task is accepted,
// its conditions ("type|target|value" in completeConditions) progress (the role's level for a level condition, the
// NPC talked to for a talk condition, the stars of the stage won for a pass condition) and, once all are met, it is
// complete and can be handed in for its reward (rewardExp, rewardGold, rewardItem); the task it leads to is then given.
// Daily tasks need no accepting and stay, submitted.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class TaskReplies
{
	const int PassCondition = 6, LevelCondition = 8, TalkCondition = 9, RatedPassCondition = 42;

	static readonly Dictionary<long, List<task.RoleTaskInfo>> tasks = new Dictionary<long, List<task.RoleTaskInfo>>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Task, Messages.TaskFindRoleTask), FindRoleTask },
		{ SysUtil.MsgIdSplice(Packages.Task, Messages.TaskAcceptTask), AcceptTask },
		{ SysUtil.MsgIdSplice(Packages.Task, Messages.TaskCancelTask), CancelTask },
		{ SysUtil.MsgIdSplice(Packages.Task, Messages.TaskSubmitTask), SubmitTask },
		{ SysUtil.MsgIdSplice(Packages.Dialogue, Messages.DialogueDialogueNPC), DialogueNPC },
	};

	static List<task.RoleTaskInfo> TasksOf(Role role)
	{
		List<task.RoleTaskInfo> list;
		if (!tasks.TryGetValue(role.Id, out list))
		{
			tasks[role.Id] = list = new List<task.RoleTaskInfo>();
			foreach (Dictionary<string, object> row in Tables.Rows("SELECT id FROM s_task_info WHERE NOT EXISTS (SELECT 1 FROM s_task_info t WHERE ',' || t.nextTaskId || ',' LIKE '%,' || s_task_info.id || ',%') ORDER BY id"))
				list.Add(Give(role, Tables.Int(row["id"])));
		}
		return list;
	}

	static Dictionary<string, object> Row(int taskId)
	{
		return Tables.Rows("SELECT * FROM s_task_info WHERE id = @p", taskId).FirstOrDefault();
	}

	// A task as the role is given it: active (a daily one accepted), its conditions at their start.
	static task.RoleTaskInfo Give(Role role, int taskId)
	{
		Dictionary<string, object> row = Row(taskId);
		task.RoleTaskInfo info = new task.RoleTaskInfo { taskId = taskId, type = Tables.Int(row["type"]), state = (int)task.TaskState.ACTIVE };
		foreach (string condition in ((string)row["completeConditions"]).Split(','))
		{
			int[] value = condition.Split('|').Select(int.Parse).ToArray();
			info.conditions.Add(new lib.IdNumberVo { int1 = value[0], int2 = value[0] == LevelCondition ? role.info.level : 0, int3 = value[2] });
		}
		if (info.type == (int)task.TaskType.DAILY)
			Accept(info);
		return info;
	}

	// Accepted; complete at once when its conditions are met already.
	static void Accept(task.RoleTaskInfo info)
	{
		info.state = (int)task.TaskState.ACCEPT;
		string[] conditions = ((string)Row(info.taskId)["completeConditions"]).Split(',');
		if (conditions.All(c => info.conditions.Any(have => Met(have, c.Split('|').Select(int.Parse).ToArray()))))
			info.state = (int)task.TaskState.COMPLETE;
	}

	// A talk is met by that NPC, any other condition by reaching its target.
	static bool Met(lib.IdNumberVo have, int[] want)
	{
		return have.int1 == want[0] && have.int3 == want[2] && (want[0] == TalkCondition ? have.int2 == want[1] : have.int2 >= want[1]);
	}

	static task.RoleTaskInfo Find(GameSession session, int taskId)
	{
		return TasksOf(session.role).FirstOrDefault(t => t.taskId == taskId);
	}

	static void FindRoleTask(GameSession session, byte[] body)
	{
		task.FindRoleTaskResponse reply = new task.FindRoleTaskResponse();
		reply.list.AddRange(TasksOf(session.role));
		session.Send(Packages.Task, Messages.TaskFindRoleTaskResponse, reply);
	}

	static void AcceptTask(GameSession session, byte[] body)
	{
		task.RoleTaskInfo info = Find(session, SysUtil.DeserializeProtobuf<task.AcceptTask>(body).task_id);
		if (info == null)
			session.Refuse(lib.LogicError.Task_AcceptTask_Not_Find_Task_Info);
		else if (info.type == (int)task.TaskType.DAILY)
			session.Refuse(lib.LogicError.Task_AcceptTask_Daily_Dont_Need_Accept);
		else if (info.state != (int)task.TaskState.ACTIVE)
			session.Refuse(lib.LogicError.Task_AcceptTask_Already_Accept);
		else
		{
			Accept(info);
			session.Send(Packages.Task, Messages.TaskAcceptTaskResponse, new task.AcceptTaskResponse { info = info });
		}
	}

	// Only a branch task can be given up: it is active again.
	static void CancelTask(GameSession session, byte[] body)
	{
		task.RoleTaskInfo info = Find(session, SysUtil.DeserializeProtobuf<task.CancelTask>(body).task_id);
		if (info == null)
			session.Refuse(lib.LogicError.Task_CancelTask_Not_Find_Task_Info);
		else if (info.type == (int)task.TaskType.DAILY)
			session.Refuse(lib.LogicError.Task_CancelTask_Daily_Dont_Cancel);
		else if (info.type != (int)task.TaskType.SUB)
			session.Refuse(lib.LogicError.Task_CancelTask_Cant_Cancel);
		else
		{
			info.state = (int)task.TaskState.ACTIVE;
			session.Send(Packages.Task, Messages.TaskCancelTaskResponse, new task.CancelTaskResponse { info = info });
		}
	}

	// The talk meets the talk conditions of the accepted tasks that name this NPC; the client hears of each change.
	static void DialogueNPC(GameSession session, byte[] body)
	{
		dialogue.DialogueNPC request = SysUtil.DeserializeProtobuf<dialogue.DialogueNPC>(body);
		foreach (task.RoleTaskInfo info in TasksOf(session.role).Where(t => t.state == (int)task.TaskState.ACCEPT))
		{
			bool changed = false;
			foreach (string condition in ((string)Row(info.taskId)["completeConditions"]).Split(','))
			{
				int[] want = condition.Split('|').Select(int.Parse).ToArray();
				lib.IdNumberVo have = info.conditions.FirstOrDefault(c => c.int1 == TalkCondition && c.int3 == want[2]);
				if (want[0] == TalkCondition && want[1] == request.npc_id && have != null)
				{
					have.int2 = request.npc_id;
					changed = true;
				}
			}
			if (changed)
				Progress(session, info);
		}
		session.Send(Packages.Dialogue, Messages.DialogueDialogueNPCResponse, request);
	}

	// A stage won (PveReplies, or a room's of CounterpartReplies) with more stars than before meets the pass conditions
	// (and rated passes) of the accepted tasks that name it.
	public static void Passed(GameSession session, int stage, int stars)
	{
		foreach (task.RoleTaskInfo info in TasksOf(session.role).Where(t => t.state == (int)task.TaskState.ACCEPT))
		{
			lib.IdNumberVo have = info.conditions.FirstOrDefault(c => (c.int1 == PassCondition || c.int1 == RatedPassCondition) && c.int3 == stage);
			if (have == null || have.int2 >= stars)
				continue;
			have.int2 = stars;
			Progress(session, info);
		}
	}

	// The role's level changed (a level-up, the GM's "role level"): the level conditions of its tasks follow it.
	public static void Leveled(GameSession session)
	{
		foreach (task.RoleTaskInfo info in TasksOf(session.role).Where(t => t.conditions.Any(c => c.int1 == LevelCondition)))
		{
			foreach (lib.IdNumberVo have in info.conditions.Where(c => c.int1 == LevelCondition))
				have.int2 = session.role.info.level;
			Progress(session, info);
		}
	}

	// A condition changed: an accepted task is complete once all are met, and the client hears of it.
	static void Progress(GameSession session, task.RoleTaskInfo info)
	{
		if (info.state == (int)task.TaskState.ACCEPT)
			Accept(info);
		task.RoleTaskConditionInfo progress = new task.RoleTaskConditionInfo { task_id = info.taskId };
		progress.list.AddRange(info.conditions);
		session.Send(Packages.Task, Messages.TaskUpdateTaskAtuoSendResponse, new task.UpdateTaskAtuoSendResponse { info = progress });
	}

	// A complete task gives its reward; a daily one stays submitted, any other goes and the task it leads to comes.
	static void SubmitTask(GameSession session, byte[] body)
	{
		task.RoleTaskInfo info = Find(session, SysUtil.DeserializeProtobuf<task.SubmitTask>(body).task_id);
		if (info == null)
		{
			session.Refuse(lib.LogicError.Task_SubmitTask_Not_Find_Task_Info);
			return;
		}
		if (info.state != (int)task.TaskState.COMPLETE)
		{
			session.Refuse(lib.LogicError.Task_SubmitTask_Submit_Condition_Not_Enough);
			return;
		}
		Dictionary<string, object> row = Row(info.taskId);
		task.SubmitTaskResponse reply = new task.SubmitTaskResponse { task_id = info.taskId };
		session.role.AddCoin(session, Tables.Int(row["rewardGold"]));
		session.role.AddExp(session, Tables.Int(row["rewardExp"]), SyncSource.TASK_SUBMIT);
		foreach (string item in ((string)row["rewardItem"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			int[] value = item.Split('|').Select(int.Parse).ToArray();
			session.role.AddItem(session, value[0], value[1]);
			reply.list.Add(new lib.Item { type = lib.ItemType.Goods, item_id = value[0], num = value[1] });
		}
		if (info.type == (int)task.TaskType.DAILY)
			info.state = (int)task.TaskState.SUBMIT;
		else
			TasksOf(session.role).Remove(info);
		session.Send(Packages.Task, Messages.TaskSubmitTaskResponse, reply);
		foreach (string next in ((string)row["nextTaskId"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			task.RoleTaskInfo given = Give(session.role, int.Parse(next));
			TasksOf(session.role).Add(given);
			session.Send(Packages.Task, Messages.TaskActiveTaskAtuoSendResponse, new task.AcceptTaskResponse { info = given });
		}
	}
}
