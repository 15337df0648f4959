/*
 * Runs the quest window registered as "Task". It binds the window's button event names to
 * handlers, fills the quest lists from TaskMgr and the s_task_info table, and shows the chosen
 * quest's text, goal progress and rewards. One tab lists taken quests (main quests above accepted
 * branch quests), and the other lists branch quests not yet accepted. The chosen quest is kept in
 * SelTask, while lastSelMainIndex and lastSelIndex record the highlighted row so a list rebuild
 * can restore it. Each path that changes the selection ends in RefreshTaskDesc, which calls
 * RefreshTaskProcess for the goal lines.
 */
using System;
using UnityEngine;

namespace Seed
{
	class TaskFrame : GUIFrame 
	{
		public TaskInfo				DealTask = null;
		/// <summary>
		/// Quest whose details are on screen. Task_Ok and Task_Cancel both act on it, so it must be
		/// set before either button is pressed.
		/// </summary>
		public TaskInfo				SelTask = null;
		/// <summary>
		/// Row of the highlighted main quest on the taken tab, or -1 for none. The taken-tab click
		/// handlers clear this when they set lastSelIndex, and the reverse.
		/// </summary>
		public int					lastSelMainIndex = -1;
		/// <summary>
		/// Highlighted row in whichever branch list is shown, or -1 for none. On the taken tab this
		/// is the accepted branch list; on the branch tab it is the unaccepted list.
		/// </summary>
		public int					lastSelIndex = -1;
		
		/// <summary>
		/// Set while the frame's events are registered and cleared when they are removed.
		/// </summary>
		public static TaskFrame		Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<TaskFrame>("Task");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Task", false);
		}

		/// <summary>
		/// Each name registered here is removed again in UnRegisteEvents, so a new button needs an
		/// entry in both places. The close event is routed to Task_Close as well.
		/// </summary>
		public override void		RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Task_ClickBg", new GUIMgr.ButtonEvent(Task_ClickBg));
			App.game.guiMgr.RegisterEvent("Task_Close", new GUIMgr.ButtonEvent(Task_Close));
			App.game.guiMgr.RegisterEvent("Task_ChooseAccept", new GUIMgr.ButtonEvent(Task_ChooseAccept));
			App.game.guiMgr.RegisterEvent("Task_ChooseBranch", new GUIMgr.ButtonEvent(Task_ChooseBranch));
			App.game.guiMgr.RegisterEvent("Task_Ok", new GUIMgr.ButtonEvent(Task_Ok));
			App.game.guiMgr.RegisterEvent("Task_Cancel", new GUIMgr.ButtonEvent(Task_Cancel));

			App.game.guiMgr.RegisterEvent("Task_ClickMainTask", new GUIMgr.ButtonEvent(OnClickAcceptMainTask));
			App.game.guiMgr.RegisterEvent("Task_ClickBranchTask", new GUIMgr.ButtonEvent(OnClickAcceptBranchTask));
			App.game.guiMgr.RegisterEvent("Task_ClickActiveBranchTask", new GUIMgr.ButtonEvent(OnClickBranchTask));
			App.game.guiMgr.RegisterCloseEvent("Task", new GUIMgr.ButtonEvent(Task_Close));
		}
		
		public override void		UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Task_ClickBg");
			App.game.guiMgr.UnRegisterEvent("Task_Close");
			App.game.guiMgr.UnRegisterEvent("Task_ChooseAccept");
			App.game.guiMgr.UnRegisterEvent("Task_ChooseBranch");
			App.game.guiMgr.UnRegisterEvent("Task_Ok");
			App.game.guiMgr.UnRegisterEvent("Task_Cancel");

			App.game.guiMgr.UnRegisterEvent("Task_ClickMainTask");
			App.game.guiMgr.UnRegisterEvent("Task_ClickBranchTask");
			App.game.guiMgr.UnRegisterEvent("Task_ClickActiveBranchTask");	
			App.game.guiMgr.UnRegisterCloseEvent("Task");
		}
		
		public override void		Start()
		{
			base.Start();
		}
		
		public override void		Update()
		{
			base.Update();
		}

		/// <summary>
		/// Closes the window before unregistering the frame type, so the window must go through
		/// Register again before it is next opened.
		/// </summary>
		private void					Task_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("Task");
			UnRegister();
		}
		/// <summary>
		/// Clicking the background behaves exactly like the close button.
		/// </summary>
		private void					Task_ClickBg(string msg)
		{
			App.game.guiMgr.CloseFrame("Task");
			UnRegister();
		}

		/// <summary>
		/// Opens the taken tab with a row preselected: the first main quest if any exist, otherwise
		/// the first accepted branch quest. NoDailyTaskObj is shown only when one of those lists
		/// has a row. RefreshAcceptFrame then loads the chosen quest.
		/// </summary>
		private void					Task_ChooseAccept(string msg)
		{
			if (TaskMgr.Instance.GetMainCount() > 0)
			{
				lastSelMainIndex = 0;
				lastSelIndex = -1;
				Task.Instance.NoDailyTaskObj.SetActive(true);
			}
			else
			{
				lastSelMainIndex = -1;
				if (TaskMgr.Instance.GetAcceptBranchCount() > 0)
				{
					lastSelIndex = 0;
					Task.Instance.NoDailyTaskObj.SetActive(true);
				}
				else
				{
					lastSelIndex = -1;
					Task.Instance.NoDailyTaskObj.SetActive(false);
				}
			}
			RefreshAcceptFrame();
		}
		/// <summary>
		/// Opens the branch tab. Row 0 of the unaccepted list is preselected, or -1 is set and
		/// NoDailyTaskObj is hidden when that list is empty. lastSelMainIndex is left as it was.
		/// </summary>
		private void					Task_ChooseBranch(string msg)
		{
			if (TaskMgr.Instance.GetNoAcceptBranchCount() > 0)
			{
				lastSelIndex = 0;
				Task.Instance.NoDailyTaskObj.SetActive(true);
			}
			else
			{
				lastSelIndex = -1;
				Task.Instance.NoDailyTaskObj.SetActive(false);
			}
			RefreshBranchFrame();
		}

		/// <summary>
		/// RefreshTaskDesc chose this button's label from SelTask's state. The action itself is
		/// handled by TaskMgr.OnGotoTask.
		/// </summary>
		private void					Task_Ok(string msg)
		{
			Debuger.Log("Task_Ok");
			TaskMgr.Instance.OnGotoTask(SelTask);
		}
		/// <summary>
		/// Sends a cancel request for the shown quest. The cancel button is visible only for quests
		/// in the ACCEPT state (see RefreshTaskDesc).
		/// </summary>
		private void					Task_Cancel(string msg)
		{
			Debuger.Log("Task_Cancel");
			MsgTask.SendCancelTask(SelTask.TaskId);
		}

		public void						OnClickAcceptMainTask(string msg)
		{
			// msg carries the row index as text, such as "2". Convert.ToInt32 throws on text that
			// is not a number, and an index past the main list is ignored below.
			int Index = System.Convert.ToInt32(msg);
			Debuger.Log("OnClickAcceptMainTask");
			if (TaskMgr.Instance.GetMainCount() > Index)
			{
				SelTask = TaskMgr.Instance.GetMainByIndex(Index);
				RefreshTaskDesc();

				// Unhighlights the previous row first. If a branch row was selected, it is cleared
				// along with its index; otherwise the previous main row is cleared.
				if (lastSelIndex != -1)
				{
					Task.Instance.AcceptBranchTasks.GetTaskItem(lastSelIndex).SelBg.enabled = false;
					lastSelIndex = -1;
				}
				else
				{
					Task.Instance.AcceptMainTasks.GetTaskItem(lastSelMainIndex).SelBg.enabled = false;
				} 

				lastSelMainIndex = Index;
				Task.Instance.AcceptMainTasks.GetTaskItem(lastSelMainIndex).SelBg.enabled = true;
			}
		}
		
		/// <summary>
		/// Mirror of OnClickAcceptMainTask for the accepted branch list. It clears a main-quest
		/// highlight if there is one, otherwise the previous branch row, before highlighting the
		/// clicked row.
		/// </summary>
		public void						OnClickAcceptBranchTask(string msg)
		{
			int Index = System.Convert.ToInt32(msg);
			Debuger.Log("OnClickAcceptBranchTask");
			if (TaskMgr.Instance.GetAcceptBranchCount() > Index) 
			{
				SelTask = TaskMgr.Instance.GetAcceptBranchByIndex(Index);
				RefreshTaskDesc();

				if (lastSelMainIndex != -1)
				{
					Task.Instance.AcceptMainTasks.GetTaskItem(lastSelMainIndex).SelBg.enabled = false;
					lastSelMainIndex = -1;
				}
				else
				{
					Task.Instance.AcceptBranchTasks.GetTaskItem(lastSelIndex).SelBg.enabled = false;
				} 
				
				lastSelIndex = Index;
				Task.Instance.AcceptBranchTasks.GetTaskItem(lastSelIndex).SelBg.enabled = true;
			}
		}
		
		/// <summary>
		/// The branch tab has only one list, so only lastSelIndex moves: the old row is
		/// unhighlighted and the clicked row is highlighted.
		/// </summary>
		public void						OnClickBranchTask(string msg)
		{
			int Index = System.Convert.ToInt32(msg);
			Debuger.Log("OnClickBranchTask");
			if (TaskMgr.Instance.GetNoAcceptBranchCount() > Index)
			{
				SelTask = TaskMgr.Instance.GetNoAcceptBranchByIndex(Index);
				RefreshTaskDesc();

				Task.Instance.BranchTasks.GetTaskItem(lastSelIndex).SelBg.enabled = false;
				lastSelIndex = Index;
				Task.Instance.BranchTasks.GetTaskItem(lastSelIndex).SelBg.enabled = true;
			}
		}
		
		/// <summary>
		/// Rebuilds both lists on the taken tab, sizing each to its current count. Each row's name
		/// comes from the quest's s_task_info entry, passed through the language manager. Rows
		/// follow TaskMgr order, so a row index here is the same index the click handlers pass to
		/// GetMainByIndex and GetAcceptBranchByIndex. After filling the rows, the saved highlight
		/// is restored.
		/// </summary>
		public void						RefreshAcceptFrame()
		{
			int	 mainCount = TaskMgr.Instance.GetMainCount();
			Task.Instance.AcceptMainTasks.CreateTaskItems(mainCount);

			TaskItem TaskItem = null;
			s_task_info.s_task_info_data sTaskInfo = null;
			TaskInfo TaskInfo = null;
			for (int i = 0; i < mainCount; ++i)
			{
				TaskItem = Task.Instance.AcceptMainTasks.GetTaskItem(i);
				TaskInfo = TaskMgr.Instance.GetMainByIndex(i);
				sTaskInfo = s_task_info.GetDataById(TaskInfo.TaskId);
				TaskItem.Name.text = App.game.multiLangMgr.GetText(sTaskInfo.name);
			}

			int	 acceptCount = TaskMgr.Instance.GetAcceptBranchCount();
			Task.Instance.AcceptBranchTasks.CreateTaskItems(acceptCount);
			
			for (int i = 0; i < acceptCount; ++i)
			{
				TaskItem = Task.Instance.AcceptBranchTasks.GetTaskItem(i);
				TaskInfo = TaskMgr.Instance.GetAcceptBranchByIndex(i);
				sTaskInfo = s_task_info.GetDataById(TaskInfo.TaskId);
				TaskItem.Name.text = App.game.multiLangMgr.GetText(sTaskInfo.name);
			}

			if (lastSelMainIndex != -1)
			{
				// The saved selection is restored if it still fits the list. If a quest was
				// claimed and the list shrank, the last main row is selected instead, or the
				// first taken branch quest when no main quest is left.
				if (TaskMgr.Instance.GetMainCount() > lastSelMainIndex)
				{
					SelTask = TaskMgr.Instance.GetMainByIndex(lastSelMainIndex);
					RefreshTaskDesc();

					Task.Instance.AcceptMainTasks.GetTaskItem(lastSelMainIndex).SelBg.enabled = true;
				}
				else
				{
					// Example: the main list had 3 rows with row 2 selected, and one quest was
					// claimed. mainCount is now 2, so row 1 is selected. With no main quest left,
					// mainCount - 1 is -1 and the branch fallback runs.
					lastSelMainIndex = mainCount - 1;
					if (lastSelMainIndex != -1)
					{
						SelTask = TaskMgr.Instance.GetMainByIndex(lastSelMainIndex);
						RefreshTaskDesc();
						Task.Instance.AcceptMainTasks.GetTaskItem(lastSelMainIndex).SelBg.enabled = true;
					}
					else if (acceptCount > 0)
					{
						lastSelIndex = 0;
						SelTask = TaskMgr.Instance.GetAcceptBranchByIndex(lastSelIndex);
						RefreshTaskDesc();
						Task.Instance.AcceptBranchTasks.GetTaskItem(lastSelIndex).SelBg.enabled = true;
					}
					else
					{
						// Nothing can be selected on this tab, so the object is hidden and SelTask
						// keeps its previous value.
						Task.Instance.NoDailyTaskObj.SetActive(false);
					}
				}
			}
			else
			{
				// With no main selection, a branch selection is restored only if it still fits.
				// Otherwise no row is highlighted and the panel keeps the previous SelTask.
				if (lastSelIndex != -1 && TaskMgr.Instance.GetAcceptBranchCount() > lastSelIndex)
				{
					SelTask = TaskMgr.Instance.GetAcceptBranchByIndex(lastSelIndex);
					RefreshTaskDesc();

					Task.Instance.AcceptBranchTasks.GetTaskItem(lastSelIndex).SelBg.enabled = true;
				}
				else
				{

				}
			}
		}

		/// <summary>
		/// Rebuilds the unaccepted branch list the same way. An empty list returns early with the
		/// selection reset, so no row lookup runs on it.
		/// </summary>
		public void						RefreshBranchFrame()
		{
			int	 branchCount = TaskMgr.Instance.GetNoAcceptBranchCount();
			Task.Instance.BranchTasks.CreateTaskItems(branchCount);
			if (branchCount == 0)
			{
				lastSelIndex = -1;
				Task.Instance.NoDailyTaskObj.SetActive(false);
				return;
			}

			TaskItem TaskItem = null;
			s_task_info.s_task_info_data sTaskInfo = null;
			TaskInfo TaskInfo = null;
			for (int i = 0; i < branchCount; ++i)
			{
				TaskItem = Task.Instance.BranchTasks.GetTaskItem(i);
				TaskInfo = TaskMgr.Instance.GetNoAcceptBranchByIndex(i);
				sTaskInfo = s_task_info.GetDataById(TaskInfo.TaskId);
				TaskItem.Name.text = App.game.multiLangMgr.GetText(sTaskInfo.name);
			}

			// Restores the saved row if it is still inside the list. Task_ChooseBranch sets it to
			// 0 just before calling here, so on that path the first row is selected.
			if (TaskMgr.Instance.GetNoAcceptBranchCount() > lastSelIndex)
			{
				SelTask = TaskMgr.Instance.GetNoAcceptBranchByIndex(lastSelIndex);
				RefreshTaskDesc();

				Task.Instance.BranchTasks.GetTaskItem(lastSelIndex).SelBg.enabled = true;
			}
			else
			{
				
			}
		}

		/// <summary>
		/// Fills the detail panel for SelTask from its s_task_info entry: the translated
		/// description, the goal lines from RefreshTaskProcess, then the rewards and buttons.
		/// SelTask must be non-null.
		/// </summary>
		private void					RefreshTaskDesc()
		{
			s_task_info.s_task_info_data sTaskInfo = s_task_info.GetDataById(SelTask.TaskId);
			Task.Instance.Desclabel.text = App.game.multiLangMgr.GetText(sTaskInfo.describe1);
			RefreshTaskProcess();

			Task.Instance.Explabel.text = sTaskInfo.rewardExp.ToString();
			Task.Instance.Moneylabel.text = sTaskInfo.rewardGold.ToString();
			// Essence and blue-diamond rewards appear only when above zero. Exp and gold are
			// always written, even when zero.
			if (sTaskInfo.rewardEssence > 0)
			{
				Task.Instance.HonorObj.SetActive(true);
				Task.Instance.Honorlabel.text = sTaskInfo.rewardEssence.ToString();
			}
			else
				Task.Instance.HonorObj.SetActive(false);
			if (sTaskInfo.rewardBuleDiamond > 0)
			{
				Task.Instance.CoinObj.SetActive(true);
				Task.Instance.Coinlabel.text = sTaskInfo.rewardBuleDiamond.ToString();
			}
			else
				Task.Instance.CoinObj.SetActive(false);

			// rewardItem is a comma-separated list of id|count pairs. For example, "7|2,9|1" fills
			// two award slots: item 7 with count 2 and item 9 with count 1, with icons from
			// s_item_info. CreateAwardItems runs first so that GetAwardItem(i) exists for each
			// pair.
			if (!string.IsNullOrEmpty(sTaskInfo.rewardItem))
			{
				Task.Instance.ItemsObj.SetActive(true);
				int i = 0;
				string[] TempNums = sTaskInfo.rewardItem.Split(',');
				Task.Instance.CreateAwardItems(TempNums.Length);
				TaskAwardItem TaskAwardItem = null;
				s_item_info.s_item_info_data sItemInfo = null;
				foreach(string Tempstr in TempNums)
				{
					string[] Temp2Nums = Tempstr.Split('|');
					TaskAwardItem = Task.Instance.GetAwardItem(i);
					sItemInfo = s_item_info.GetDataById(System.Convert.ToInt32(Temp2Nums[0]));
					TaskAwardItem.SetIcon(sItemInfo.icon);
					TaskAwardItem.SetNum(System.Convert.ToInt32(Temp2Nums[1]));
					++i;
				}
			}
			else
				Task.Instance.ItemsObj.SetActive(false);

			// Button setup by quest state. ACTIVE shows an accept label, ACCEPT shows a go label
			// plus cancel, and COMPLETE shows a claim label on the red sprite. Any other state
			// leaves the buttons as the previous quest set them.
			if (SelTask.state == TaskInfo.TaskState.ACTIVE)
			{
				Task.Instance.CancelBtnObj.SetActive(false);
				Task.Instance.OkBtnlabel.text = App.game.multiLangMgr.GetText("task_accept");
				Task.Instance.OkBtnBg.spriteName = "green_btn";
			}
			else if (SelTask.state == TaskInfo.TaskState.ACCEPT)
			{
				Task.Instance.CancelBtnObj.SetActive(true);
				Task.Instance.OkBtnlabel.text = App.game.multiLangMgr.GetText("task_go");
				Task.Instance.OkBtnBg.spriteName = "green_btn";
			}
			else if (SelTask.state == TaskInfo.TaskState.COMPLETE)
			{
				Task.Instance.CancelBtnObj.SetActive(false);
				Task.Instance.OkBtnlabel.text = App.game.multiLangMgr.GetText("task_gain");
				Task.Instance.OkBtnBg.spriteName = "red_btn";
			}
		}
		
		/// <summary>
		/// Writes up to two goal lines. completeConditions is a comma-separated list of
		/// type|target|extra entries. The number of lines is SelTask.conditions.Count capped at 2,
		/// not the number of table entries. Each line's language key is "task_completeconditions"
		/// followed by the type id.
		/// </summary>
		private void					RefreshTaskProcess()
		{
			s_task_info.s_task_info_data sTaskInfo = s_task_info.GetDataById(SelTask.TaskId);
			string[] TempCondition = sTaskInfo.completeConditions.Split(',');
			int TempCount = SelTask.conditions.Count;
			if (TempCount > 2) TempCount = 2;
			// A single scratch condition, reused for both lines, stands in when the quest has no
			// live condition matching the entry. Only its Id is set here.
			TaskCondition TempTaskCondition = new TaskCondition();
			TaskCondition ShowTaskCondition = null;
			string TempShowStr = string.Empty;
			string TempShowStr2 = string.Empty;
			int	   TempConditionId = 0;

			for (int i = 0; i < TempCount; ++i)
			{
				string[] TempCondition2 = TempCondition[i].Split('|');
				TempConditionId = System.Convert.ToInt32(TempCondition2[0]);
				ShowTaskCondition = TempTaskCondition;
				ShowTaskCondition.Id = (TaskCondition.TaskConditionType)TempConditionId;
				// A live condition that matches both the type and the entry's third field supplies
				// the current progress in Num1.
				foreach (TaskCondition TempTaskCondition2 in SelTask.conditions)
				{
					if (TempConditionId == (int)TempTaskCondition2.Id && System.Convert.ToInt32(TempCondition2[2]) == TempTaskCondition2.Num2)
					{
						ShowTaskCondition = TempTaskCondition2;
						break;
					}
				}
				TempShowStr = "task_completeconditions" + TempConditionId;
				switch(ShowTaskCondition.Id)
				{
				case TaskCondition.TaskConditionType.TASK_CONDITION_COMPLETE_NOVICE_STEP:
				case TaskCondition.TaskConditionType.TASK_CONDITION_ACHIEVE_X_LEVEL:
				case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_EQUIP_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_EQUIP_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_BINDGOD_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_BINDGOD_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_UPGRADE_ROLE_SKILL_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_SYNTHESIS_STONE_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PET_CULTURE_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_SUCCINCT_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_BANQUET_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_SEND_MESSAGE_FRIEND_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_CLIMBING_TOWER_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_ENDWAR_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PASS_MAP_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_WANTED_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_X_ACTIVITIES_COMPLETE:
				case TaskCondition.TaskConditionType.TASK_CONDITION_COST_BLUE_DIAMONDS:
				case TaskCondition.TaskConditionType.TASK_CONDITION_CARD_ACHIEVE_X_LEVEL:
				case TaskCondition.TaskConditionType.TASK_CONDITION_SKILL_STUDY_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_ROLE_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_PET_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PASS_MULIT_MAP_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_TRUMP_UPGRADE_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_STAR_GROW_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_CAT_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PET_UPGRADE_X_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PVP_X_NUM:
					// Counter goals show "(progress/target)"; for example, Num1 3 with target
					// field "5" gives "(3/5)". When the quest is not ACTIVE, the same text is
					// wrapped in the [54ff00]...[-] color tag.
					if (SelTask.state == TaskInfo.TaskState.ACTIVE)
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, "(" + ShowTaskCondition.Num1.ToString() + "/" + TempCondition2[1] + ")");
					}
					else
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, "[54ff00](" + ShowTaskCondition.Num1.ToString() + "/" + TempCondition2[1] + ")[-]");
					}
					break;
				case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_X_POSITION_EQUIP_Y_LEVEL:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_X_POSITION_EQUIP_Y_LEVEL:
				case TaskCondition.TaskConditionType.TASK_CONDITION_STRENGTHEN_X_POSITION_BINDGOD_Y_LEVEL:
				case TaskCondition.TaskConditionType.TASK_CONDITION_PROMOTE_X_POSITION_BINDGOD_Y_LEVEL:
					string posStr = string.Empty;
					// A slot number outside 1 to 6 leaves posStr empty, so the line is built with
					// an empty slot name.
					switch (ShowTaskCondition.Num2) // 1武器 2戒指 3头部 4胸部 5鞋子 6项链
                    {
						case 1:
							posStr = App.game.multiLangMgr.GetText("weapon");
                            break;
						case 2:
							posStr = App.game.multiLangMgr.GetText("ring");
                            break;
						case 3:
							posStr = App.game.multiLangMgr.GetText("head");
                            break;
						case 4:
							posStr = App.game.multiLangMgr.GetText("chest");
                            break;
						case 5:
							posStr = App.game.multiLangMgr.GetText("shoes");
                            break;
						case 6:
							posStr = App.game.multiLangMgr.GetText("necklace");
                            break;
						default:
							break;
                    }
					if (SelTask.state == TaskInfo.TaskState.ACTIVE)
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, posStr, "(" + ShowTaskCondition.Num1.ToString() + "/" + TempCondition2[1] + ")");
					}
					else
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, posStr, "[54ff00](" + ShowTaskCondition.Num1.ToString() + "/" + TempCondition2[1] + ")[-]");
					}
					break;
				case TaskCondition.TaskConditionType.TASK_CONDITION_X_STAR_PASS_Y_MAP:
				case TaskCondition.TaskConditionType.TASK_CONDITION_ALREADY_X_STAR_PASS_Y_MAP:
				case TaskCondition.TaskConditionType.TASK_CONDITION_X_NUM_PASS_Y_MAP:
					// For map goals the map id is the table's third field, which a matched live
					// condition also carries as Num2.
					s_pve_info.s_pve_info_data sPveInfo = s_pve_info.GetDataById(System.Convert.ToInt32(TempCondition2[2]));
					if (SelTask.state == TaskInfo.TaskState.ACTIVE)
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, TempCondition2[1].ToString(), App.game.multiLangMgr.GetText(sPveInfo.mapName));
					}
					else
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, "[54ff00]" + TempCondition2[1].ToString() + "[-]", App.game.multiLangMgr.GetText(sPveInfo.mapName));
					}
					break;
				// The item id is the entry's third field. The item's translated name fills the
				// first argument and the counter fills the second.
				case TaskCondition.TaskConditionType.TASK_CONDITION_COLLECT_X_ITEM_Y_NUM:
				case TaskCondition.TaskConditionType.TASK_CONDITION_HAVE_X_ITEM_Y_NUM:
					s_item_info.s_item_info_data sItemInfo = s_item_info.GetDataById(System.Convert.ToInt32(TempCondition2[2]));
					if (SelTask.state == TaskInfo.TaskState.ACTIVE)
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, App.game.multiLangMgr.GetText(sItemInfo.name), "(" + ShowTaskCondition.Num1.ToString() + "/" + TempCondition2[1] + ")");
					}
					else
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, App.game.multiLangMgr.GetText(sItemInfo.name), "[54ff00](" + ShowTaskCondition.Num1.ToString() + "/" + TempCondition2[1] + ")[-]");
					}
					break;
				// Talk goals take the NPC id from the second field and show no counter, only the
				// NPC's translated name.
				case TaskCondition.TaskConditionType.TASK_CONDITION_DIALOGUE_X_NPC:
					s_npc_info.s_npc_info_data sNpcInfo = s_npc_info.GetDataById(System.Convert.ToInt32(TempCondition2[1]));
					if (SelTask.state == TaskInfo.TaskState.ACTIVE)
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, App.game.multiLangMgr.GetText(sNpcInfo.name));
					}
					else
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, "[54ff00]" + App.game.multiLangMgr.GetText(sNpcInfo.name) + "[-]");
					}
					break;
				// The monster is looked up in the NPC table by the third field. Here the counter
				// is the first argument and the name is the second.
				case TaskCondition.TaskConditionType.TASK_CONDITION_KILL_X_MONSTER_Y_NUM:
					s_npc_info.s_npc_info_data sNpcInfo2 = s_npc_info.GetDataById(System.Convert.ToInt32(TempCondition2[2]));
					if (SelTask.state == TaskInfo.TaskState.ACTIVE)
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, "(" + ShowTaskCondition.Num1.ToString() + "/" + TempCondition2[1] + ")", App.game.multiLangMgr.GetText(sNpcInfo2.name));
					}
					else
					{
						TempShowStr2 = App.game.multiLangMgr.GetText(TempShowStr, "[54ff00](" + ShowTaskCondition.Num1.ToString() + "/" + TempCondition2[1] + ")[-]", App.game.multiLangMgr.GetText(sNpcInfo2.name));
					}
					break;
				// An unlisted type leaves TempShowStr2 holding whatever text it already had, which
				// is empty before the first line.
				default:
					break;
				}
				// The first line clears the second label so that a one-goal quest does not keep
				// another quest's second goal. The second line re-enables that label. With no live
				// conditions, neither label is touched.
				if (i == 0)
				{
					Task.Instance.Process1label.text = TempShowStr2;
					Task.Instance.Process2label.text = string.Empty;
				}
				else if (i == 1)
				{
					Task.Instance.Process2label.enabled = true;
					Task.Instance.Process2label.text = TempShowStr2;
				}
			}
		}
	}
}
