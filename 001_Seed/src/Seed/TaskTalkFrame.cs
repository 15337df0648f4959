/*
 * Drives the task dialogue window, which either steps through a conversation or shows a reward
 * summary, depending on whether InitTalk or InitAward was called last. Callers queue dialogue ids
 * with AddTalk after ClearTalks, then call InitTalk to show the first line. Each later click, or
 * closing the window, goes to TaskTalk_Talk, which shows the next line or, past the last one,
 * fires finishTalk and closes. Portraits, text and sound come from dialogue table rows and are
 * written into the TaskTalk view through its static Instance, so that view must exist before any
 * of these calls.
 */
namespace Seed
{
	using UnityEngine;
	using System.Collections;

	class TaskTalkFrame : GUIFrame 
	{
		public delegate void deleFinishTalk();
		/// <summary>
		/// In both the end-of-talk path and the skip path, this callback runs before close().
		/// </summary>
		public deleFinishTalk finishTalk;

		/// <summary>
		/// Dialogue ids are held as boxed ints, and every read casts them back with (int), so only
		/// ints may be added, as AddTalk does.
		/// </summary>
		private ArrayList talkIdList = new ArrayList() ;

		/// <summary>
		/// Index of the next line to show, not the one on screen: InitTalk shows entry 0 and leaves
		/// this at 1. With three ids, two clicks show entries 1 and 2, and the third click sees 3
		/// == Count and finishes.
		/// </summary>
		private int talkIndex;

		/// <summary>
		/// Raw npcIcon of the current speaker; the portrait is swapped only when the next row's
		/// npcIcon differs, so consecutive lines from one speaker keep their side.
		/// </summary>
		private string lastCharacterIcon = string.Empty;

		public bool isCompleteTaskTalk = false;

		public enum TaskType
		{
			Talk = 1,
			Award = 2,
		}

		/// <summary>
		/// Selects what a click does in TaskTalk_Talk: Talk advances the conversation, Award hands
		/// the reward step to TaskMgr.
		/// </summary>
		private TaskType taskType = TaskType.Talk;
		
		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while this
		/// frame's events are registered.
		/// </summary>
		public static TaskTalkFrame Instance = null;

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<TaskTalkFrame>("TaskTalk");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("TaskTalk", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent( "TaskTalk_Talk", new GUIMgr.ButtonEvent(TaskTalk_Talk) );
			App.game.guiMgr.RegisterEvent( "TaskTalk_Skip", new GUIMgr.ButtonEvent(TaskTalk_Skip) );
			
			// Closing the window is routed to the same handler as a click, so it advances the
			// conversation (or the award step) instead of just hiding the window.
			App.game.guiMgr.RegisterCloseEvent("TaskTalk", new GUIMgr.ButtonEvent(TaskTalk_Talk));
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("TaskTalk_Talk");
			App.game.guiMgr.UnRegisterEvent("TaskTalk_Skip");
			App.game.guiMgr.UnRegisterCloseEvent("TaskTalk");
		}
		
		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}

		private void TaskTalk_Talk( string msg)
		{
			if(taskType == TaskType.Talk)
			{
				// Past the last queued line: the caller is notified, then the window closes.
				if(talkIndex == talkIdList.Count)
				{
					if(finishTalk!=null)
					{
						finishTalk();
					}
					close();
					return;
				}
				
				s_task_dialogue_info.s_task_dialogue_info_data data = s_task_dialogue_info.GetDataById((int)talkIdList[talkIndex]);
				// The speaker changed. npcIcon "0" means the player's own portrait and "-1" its
				// larger "_80" variant, both picked by Career 1 to 4, and other career values
				// leave texture unset. Any other npcIcon is used directly as the texture name.
				if(data.npcIcon != lastCharacterIcon)
				{
					string texture = string.Empty;
					//自己
					if("0" == data.npcIcon)
					{
						switch(App.game.localUserData.Career)
						{
						case 1:
							texture = "hou";
							break;
						case 2:
							texture = "yaohu";
							break;
						case 3:
							texture = "yutu";
							break;
						case 4:
							texture = "kuangniu";
							break;
						default:
							break;
						}
					}
					//自己大图
					else if("-1" == data.npcIcon)
					{
						switch(App.game.localUserData.Career)
						{
						case 1:
							texture = "hou_80";
							break;
						case 2:
							texture = "hu_80";
							break;
						case 3:
							texture = "tu_80";
							break;
						case 4:
							texture = "niu_80";
							break;
						default:
							break;
						}
					}
					else
					{
						texture = data.npcIcon;
					}
					
					// Stores the raw icon code, not the resolved texture, so "0" followed by "-1"
					// still counts as a change of speaker.
					lastCharacterIcon = data.npcIcon;

					// Each change of speaker moves the portrait to the other side: if the left
					// sprite is hidden it is shown, otherwise the right one is shown and the left
					// hidden. After ClearTalks both are hidden, so the first speaker appears on
					// the left.
					if(!TaskTalk.Instance.LeftSprite.gameObject.activeSelf)
					{
						TaskTalk.Instance.LeftSprite.gameObject.SetActive(true);
						TaskTalk.Instance.LeftSprite.SetTexture(texture);
						TaskTalk.Instance.RightSprite.gameObject.SetActive(false);
					}
					else
					{
						TaskTalk.Instance.RightSprite.gameObject.SetActive(true);
						TaskTalk.Instance.RightSprite.SetTexture(texture);
						TaskTalk.Instance.LeftSprite.gameObject.SetActive(false);
					}
				}

				// Advanced before the text is shown, so the end test above fires on the click
				// after the last line.
				talkIndex ++;
				
				
				string talk = App.game.multiLangMgr.GetText(data.dialogueId,null);
				
				// Every '#' in the localized line is replaced with the player's nickname.
				if(talk.Contains("#"))
				{
					talk = talk.Replace("#",App.game.localUserData.Nickname);
				}
				
				TaskTalk.Instance.TalkVal.text = talk;
				
				App.game.sceneMgr.soundManager.PlaySound(data.sound,SoundManager.SOUND_PLAY_MODE.PREEMPT);
			}
			else if(taskType == TaskType.Award)
			{
				// Award mode: the click closes the window and then passes the entry at talkIndex
				// to TaskMgr.GetAwardEnd.
				App.game.guiMgr.CloseFrame("Task");
				UnRegister();
				// 发送完成任务的协议；
				TaskMgr.Instance.GetAwardEnd((int)talkIdList[talkIndex]);
			}
		}

		/// <summary>
		/// Ends the conversation at once, with the same callback and close as reaching the last
		/// line.
		/// </summary>
		private void TaskTalk_Skip( string msg)
		{
			if(finishTalk!=null)
			{
				finishTalk();
			}
			close();
		}

		/// <summary>
		/// Closes the frame named "Task" and unregisters "TaskTalk"; the award path and the
		/// empty-list exit in InitTalk repeat these same two calls inline.
		/// </summary>
		public void close() 
		{
			App.game.guiMgr.CloseFrame("Task");
			UnRegister();
		}

		public void AddTalk(int Id)
		{
			talkIdList.Add(Id);
		}

		/// <summary>
		/// Call before queuing a new conversation: it drops old ids, rewinds the index and hides
		/// both portraits, so the side alternation restarts on the left.
		/// </summary>
		public void ClearTalks()
		{
			talkIdList.Clear();
			talkIndex = 0;
			TaskTalk.Instance.LeftSprite.gameObject.SetActive(false);
			TaskTalk.Instance.RightSprite.gameObject.SetActive(false);
			lastCharacterIcon = string.Empty;
		}

		/// <summary>
		/// Starts Talk mode from entry 0. With nothing queued, it closes the window immediately
		/// without calling finishTalk.
		/// </summary>
		public void InitTalk()
		{
			taskType = TaskType.Talk;
			talkIndex = 0;
			if(talkIdList.Count == 0){
				App.game.guiMgr.CloseFrame("Task");
				UnRegister();
				return;
			}
			
			s_task_dialogue_info.s_task_dialogue_info_data data = s_task_dialogue_info.GetDataById((int)talkIdList[talkIndex]);

			// If the first row is missing, nothing is shown and talkIndex stays 0, so the next
			// click retries entry 0 through TaskTalk_Talk.
			if(data!=null)
			{
				// Shows the talk panel and hides the award panel that InitAward may have left
				// active; the rest repeats one step of TaskTalk_Talk.
				TaskTalk.Instance.TalkObj.SetActive(true);
				TaskTalk.Instance.AwardObj.SetActive(false);
				if(data.npcIcon != lastCharacterIcon)
				{
					string texture = string.Empty;
					//自己
					if("0" == data.npcIcon)
					{
						switch(App.game.localUserData.Career)
						{
						case 1:
							texture = "hou";
							break;
						case 2:
							texture = "yaohu";
							break;
						case 3:
							texture = "yutu";
							break;
						case 4:
							texture = "kuangniu";
							break;
						default:
							break;
						}
					}
					//自己大图
					else if("-1" == data.npcIcon)
					{
						switch(App.game.localUserData.Career)
						{
						case 1:
							texture = "hou_80";
							break;
						case 2:
							texture = "hu_80";
							break;
						case 3:
							texture = "tu_80";
							break;
						case 4:
							texture = "niu_80";
							break;
						default:
							break;
						}
					}
					else
					{
						texture = data.npcIcon;
					}
					
					lastCharacterIcon = data.npcIcon;
					
					if(!TaskTalk.Instance.LeftSprite.gameObject.activeSelf)
					{
						TaskTalk.Instance.LeftSprite.gameObject.SetActive(true);
						TaskTalk.Instance.LeftSprite.SetTexture(texture);
						
						TaskTalk.Instance.RightSprite.gameObject.SetActive(false);
					}
					else
					{
						TaskTalk.Instance.RightSprite.gameObject.SetActive(true);
						TaskTalk.Instance.RightSprite.SetTexture(texture);
						TaskTalk.Instance.LeftSprite.gameObject.SetActive(false);
					}
				}
				
				talkIndex ++;

				
				string talk = App.game.multiLangMgr.GetText(data.dialogueId,null);

				if(talk.Contains("#"))
				{
					talk = talk.Replace("#",App.game.localUserData.Nickname);
				}

				TaskTalk.Instance.TalkVal.text = talk;
				
				App.game.sceneMgr.soundManager.PlaySound(data.sound,SoundManager.SOUND_PLAY_MODE.PREEMPT);
			}
		}
		
		/// <summary>
		/// Switches to Award mode and fills the reward panel from the task table row for taskId,
		/// with the player's career portrait in the middle.
		/// </summary>
		public void InitAward(int taskId)
		{
			taskType = TaskType.Award;
			TaskTalk.Instance.AwardObj.SetActive(true);
			TaskTalk.Instance.TalkObj.SetActive(false);
			TaskTalk.Instance.LeftSprite.gameObject.SetActive(false);
			TaskTalk.Instance.RightSprite.gameObject.SetActive(false);

			string texture = string.Empty;
			switch(App.game.localUserData.Career)
			{
			case 1:
				texture = "hou";
				break;
			case 2:
				texture = "yaohu";
				break;
			case 3:
				texture = "yutu";
				break;
			case 4:
				texture = "kuangniu";
				break;
			default:
				break;
			}
			
			TaskTalk.Instance.MiddleSprite.SetTexture(texture);
			
			s_task_info.s_task_info_data taskData = s_task_info.GetDataById(taskId);
			
			// Experience and gold are always shown; essence, blue diamond and item rows are shown
			// only when the task has them.
			TaskTalk.Instance.Explabel.text = taskData.rewardExp.ToString();

			TaskTalk.Instance.Moneylabel.text = taskData.rewardGold.ToString();
			
			if(taskData.rewardEssence > 0)
			{
				TaskTalk.Instance.HonorObj.SetActive(true);
				TaskTalk.Instance.Honorlabel.text = taskData.rewardEssence.ToString();
			}
			else
			{
				TaskTalk.Instance.HonorObj.SetActive(false);
			}
			
			if(taskData.rewardBuleDiamond > 0)
			{
				TaskTalk.Instance.CoinObj.SetActive(true);
				TaskTalk.Instance.Coinlabel.text = taskData.rewardBuleDiamond.ToString();
			}
			else
			{
				TaskTalk.Instance.CoinObj.SetActive(false);
			}
			
			if(!string.IsNullOrEmpty(taskData.rewardItem))
			{
				TaskTalk.Instance.ItemsObj.SetActive(true);
				// rewardItem is a comma-separated list of id|count pairs: "501|2,502|1" gives two
				// slots, the first showing item 501's icon with count 2.
				string[] itemArr = taskData.rewardItem.Split(',');
				
				// Slots are created for the whole list before the loop fetches each one by index.
				TaskTalk.Instance.CreateAwardItems(itemArr.Length);
				
				TaskAwardItem item = null;
				s_item_info.s_item_info_data itemdata = null;
				for(int i=0;i<itemArr.Length;i++)
				{
					string[] itemArrEach = itemArr[i].Split('|');
					item = TaskTalk.Instance.GetAwardItem(i);

					itemdata = s_item_info.GetDataById(System.Convert.ToInt32(itemArrEach[0]));
					
					item.SetIcon(itemdata.icon);
					item.SetNum( System.Convert.ToInt32(itemArrEach[1]) );
				}
			}
			else
			{
				// With no items, zero slots are requested and the item row is hidden.
				TaskTalk.Instance.CreateAwardItems(0);
				TaskTalk.Instance.ItemsObj.SetActive(false);
			}
		}
	}

}
