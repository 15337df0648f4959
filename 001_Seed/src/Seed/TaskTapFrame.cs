/*
 * Runs a tabbed task window whose tabs are daily tasks, login bonus, targets and an optional
 * seven-day target tab, or experience and daily tasks in InitOriginal's layout. Init builds the
 * tabs from the server's seven-day response, locks those above the player's level, picks a
 * starting tab, and then clears the GUI loading flag and sends CreateTaskTapFinishEvent. Each tab
 * handler checks its unlock level, removes the other tabs' sub-frames, marks its tab active on the
 * WinTap view, then opens its content directly or by sending a request. WinTap_Close tears down
 * whichever sub-frame is open along with this window.
 */
namespace Seed
{
	using UnityEngine;
	
	class TaskTapFrame : GUIFrame 
	{
		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents.
		/// </summary>
		public static TaskTapFrame Instance = null;
		private int openDailyTaskIndex = 0;

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<TaskTapFrame>("WinTap");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("WinTap", true);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;

			App.game.guiMgr.RegisterEvent( "WinTap_Close", new GUIMgr.ButtonEvent(WinTap_Close) );
			App.game.guiMgr.RegisterEvent( "WinTap_DailyTask", new GUIMgr.ButtonEvent(WinTap_DailyTask) );
			App.game.guiMgr.RegisterEvent( "WinTap_ExpTask", new GUIMgr.ButtonEvent(WinTap_ExpTask) );
			App.game.guiMgr.RegisterEvent( "WinTap_Trophy", new GUIMgr.ButtonEvent(WinTap_Trophy) );
			App.game.guiMgr.RegisterEvent( "WinTap_LoginBonus", new GUIMgr.ButtonEvent(WinTap_LoginBonus) );
			// Gives the event sent at the end of Init and InitOriginal a handler; the handler does
			// nothing.
			App.game.guiMgr.RegisterEvent( "CreateTaskTapFinishEvent", new GUIMgr.ButtonEvent(CreateTaskTapFinishEvent) );
			App.game.guiMgr.RegisterEvent("WinTap_SevenTarget", new GUIMgr.ButtonEvent(WinTap_SevenTarget));
			
			// Closing the window goes through WinTap_Close, so any open sub-frame is torn down
			// too.
			App.game.guiMgr.RegisterCloseEvent("WinTap", new GUIMgr.ButtonEvent(WinTap_Close));
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("WinTap_Close");
			App.game.guiMgr.UnRegisterEvent("WinTap_DailyTask");
			App.game.guiMgr.UnRegisterEvent("WinTap_ExpTask");
			App.game.guiMgr.UnRegisterEvent("WinTap_Trophy");
			App.game.guiMgr.UnRegisterEvent("WinTap_LoginBonus");
			App.game.guiMgr.UnRegisterEvent("CreateTaskTapFinishEvent");
			App.game.guiMgr.UnRegisterEvent("WinTap_SevenTarget");

			App.game.guiMgr.UnRegisterCloseEvent("WinTap");
		}
		
		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		/// <summary>
		/// Each sub-frame is checked on its own. For DailyTask, Sign, TargetGift and SevenTarget,
		/// that frame is removed and this window is also closed and unregistered, while
		/// ResourceTask is handed to ResourceTaskFrame's own close method.
		/// </summary>
		private void WinTap_Close( string msg)
		{
            Debuger.LogError("close !!");
			if(App.game.guiMgr.getFrame("ResourceTask") != null)
			{
				ResourceTaskFrame.Instance.ResourceTask_Close();
			}
			if(App.game.guiMgr.getFrame("DailyTask") != null)
			{
				TaskDailyFrame.Instance.DailyTask_Close();
				App.game.guiMgr.CloseFrame("WinTap");
				UnRegister();
			}
			if(App.game.guiMgr.getFrame("Sign") != null)
			{
				App.game.guiMgr.UnRegisterFrame("Sign", false);
				App.game.guiMgr.CloseFrame("Sign");
				App.game.guiMgr.CloseFrame("WinTap");
				UnRegister();
			}
			if(App.game.guiMgr.getFrame("TargetGift") != null)
			{
				App.game.guiMgr.UnRegisterFrame("TargetGift", false);
				App.game.guiMgr.CloseFrame("TargetGift");
				App.game.guiMgr.CloseFrame("WinTap");
				UnRegister();
			}
			if(App.game.guiMgr.getFrame("SevenTarget") != null)
			{
				App.game.guiMgr.UnRegisterFrame("SevenTarget", false);
				App.game.guiMgr.CloseFrame("SevenTarget");
				App.game.guiMgr.CloseFrame("WinTap");
				UnRegister();
			}
			
			// Runs whether or not a sub-frame was found: menu hints are refreshed and the
			// "dailytask" menu counter is reset to 0.
			App.game.localUserData.menuMgr.ShowMenuHint();	
			App.game.localUserData.menuMgr.SetMenuInfoNum("dailytask", 0);	
		}
		
		/// <summary>
		/// Public entry for closing from outside, through the same path as the close button.
		/// </summary>
		public void Release()
		{
			WinTap_Close(string.Empty);
		}

		private void CreateTaskTapFinishEvent(string msg)
		{

		}
		//每日任务
		private void WinTap_DailyTask( string msg)
		{
			// The unlock level is read from config with int.Parse, so a non-numeric value throws.
			// Below that level, a tip naming the level is shown and nothing else changes.
			int levelrUnclock = int.Parse(SysDef.GetConfig("open_dailytask_lv"));
			if(levelrUnclock > App.game.localUserData.Level)
			{
				string strTips = App.game.multiLangMgr.GetText("hint_open_dailytask", new string[]{levelrUnclock.ToString()});
				ObtainTipsFrame.AddStringTip(strTips);
				return;
			}
			
			if(App.game.guiMgr.getFrame("SevenTarget") != null)
			{
				App.game.guiMgr.UnRegisterFrame("SevenTarget", false);
				App.game.guiMgr.CloseFrame("SevenTarget");
			}
			
			// ResourceTask is only unregistered here, not passed to CloseFrame as the other
			// sub-frames are.
			if(App.game.guiMgr.getFrame("ResourceTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("ResourceTask", false);
			}
			
			// Sign is left open while MsgActivities.isSignRespone is set; otherwise it is
			// unregistered and closed.
			if(App.game.guiMgr.getFrame("Sign") != null && !MsgActivities.isSignRespone)
			{
				App.game.guiMgr.UnRegisterFrame("Sign", false);
				App.game.guiMgr.CloseFrame("Sign");
			}
			
			if(App.game.guiMgr.getFrame("TargetGift") != null)
			{
				App.game.guiMgr.UnRegisterFrame("TargetGift", false);
				App.game.guiMgr.CloseFrame("TargetGift");
			}

			// Tab 0 is the daily task tab in Init's layout. DailyTask is registered and shown
			// before its Instance is used to refresh it.
			WinTap.Instance.OnActive(0);
			TaskDailyFrame.Register();
			App.game.guiMgr.ShowFrame("DailyTask", false);
			TaskDailyFrame.Instance.RefreshDailyFrame();

			// Four tabs means Init built the seven-day tab at index 3; its red dot is refreshed
			// from the SERVENDAY hint.
			if(WinTap.Instance.winTapItems.winTapItemList.Count == 4)
			{
				WinTap.Instance.SetEffect(3, App.game.localUserData.menuMgr.CheckHintByType(profile.HintType.SERVENDAY));
			}
			RefreshTabEffect(0);
		}
		
		private void WinTap_Trophy( string msg)
		{

			// Same gating as WinTap_DailyTask, but the tip text comes from message id 21000415
			// with the level as its argument.
			int levelrUnclock = int.Parse(SysDef.GetConfig("open_target_lv"));
			if(levelrUnclock > App.game.localUserData.Level)
			{
				string strTips = App.game.multiLangMgr.GetText(21000415, new string[]{levelrUnclock.ToString()});
				ObtainTipsFrame.AddStringTip(strTips);
				return;
			}

			if(App.game.guiMgr.getFrame("SevenTarget") != null)
			{
				App.game.guiMgr.UnRegisterFrame("SevenTarget", false);
				App.game.guiMgr.CloseFrame("SevenTarget");
			}
			
			if(App.game.guiMgr.getFrame("ResourceTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("ResourceTask", false);
			}
			
			if(App.game.guiMgr.getFrame("Sign") != null && !MsgActivities.isSignRespone)
			{
				App.game.guiMgr.UnRegisterFrame("Sign", false);
				App.game.guiMgr.CloseFrame("Sign");
			}
			
			// Unlike the daily tab handler, this one also unregisters and closes DailyTask.
			if(App.game.guiMgr.getFrame("DailyTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("DailyTask", false);
				App.game.guiMgr.CloseFrame("DailyTask");
			}

			// The target tab is index 2; its content is not opened here but requested with
			// MsgGift.SendTargetList.
			WinTap.Instance.OnActive(2);
			MsgGift.SendTargetList();
		
			if(WinTap.Instance.winTapItems.winTapItemList.Count == 4)
			{
				WinTap.Instance.SetEffect(3, App.game.localUserData.menuMgr.CheckHintByType(profile.HintType.SERVENDAY));
			}
			RefreshTabEffect(0);
		}

		/// <summary>
		/// Selects tab 1 without a level check, without sending a sign request and without touching
		/// the Sign frame; the other sub-frames are removed as in the tab handlers.
		/// </summary>
		public void ShowSignFrameTap(){
			
			if(App.game.guiMgr.getFrame("ResourceTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("ResourceTask", false);
			}
			
			if(App.game.guiMgr.getFrame("DailyTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("DailyTask", false);
				App.game.guiMgr.CloseFrame("DailyTask");
			}
			
			if(App.game.guiMgr.getFrame("TargetGift") != null)
			{
				App.game.guiMgr.UnRegisterFrame("TargetGift", false);
				App.game.guiMgr.CloseFrame("TargetGift");
			}

			if(App.game.guiMgr.getFrame("SevenTarget") != null)
			{
				App.game.guiMgr.UnRegisterFrame("SevenTarget", false);
				App.game.guiMgr.CloseFrame("SevenTarget");
			}

			WinTap.Instance.OnActive(1);

			if(WinTap.Instance.winTapItems.winTapItemList.Count == 4)
			{
				WinTap.Instance.SetEffect(3, App.game.localUserData.menuMgr.CheckHintByType(profile.HintType.SERVENDAY));
			}
		}
		//登录
		private void WinTap_LoginBonus( string msg)
		{
			// Login bonus gate; on success, tab 1 is activated and its data requested with
			// MsgActivities.SendFindSign.
			int levelrUnclock = int.Parse(SysDef.GetConfig("open_sign_lv"));
			if(levelrUnclock > App.game.localUserData.Level)
			{
				string strTips = App.game.multiLangMgr.GetText(21000415, new string[]{levelrUnclock.ToString()});
				ObtainTipsFrame.AddStringTip(strTips);
				return;
			}
			if(App.game.guiMgr.getFrame("SevenTarget") != null)
			{
				App.game.guiMgr.UnRegisterFrame("SevenTarget", false);
				App.game.guiMgr.CloseFrame("SevenTarget");
			}
			
			if(App.game.guiMgr.getFrame("ResourceTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("ResourceTask", false);
			}
			
			if(App.game.guiMgr.getFrame("DailyTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("DailyTask", false);
				App.game.guiMgr.CloseFrame("DailyTask");
			}
			
			if(App.game.guiMgr.getFrame("TargetGift") != null)
			{
				App.game.guiMgr.UnRegisterFrame("TargetGift", false);
				App.game.guiMgr.CloseFrame("TargetGift");
			}

			WinTap.Instance.OnActive(1);
			MsgActivities.SendFindSign();


			if(WinTap.Instance.winTapItems.winTapItemList.Count == 4)
			{
				WinTap.Instance.SetEffect(3, App.game.localUserData.menuMgr.CheckHintByType(profile.HintType.SERVENDAY));
			}
			
			RefreshTabEffect(0);
		}

		//七天
		private void WinTap_SevenTarget( string msg)
		{
			// The seven-day tab has no level check. An existing SevenTarget frame is kept, and the
			// other sub-frames are removed as in the other tab handlers.
			if(App.game.guiMgr.getFrame("Sign") != null && !MsgActivities.isSignRespone)
			{
				App.game.guiMgr.UnRegisterFrame("Sign", false);
				App.game.guiMgr.CloseFrame("Sign");
			}
			
			if(App.game.guiMgr.getFrame("ResourceTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("ResourceTask", false);
			}
			
			if(App.game.guiMgr.getFrame("DailyTask") != null)
			{
				App.game.guiMgr.UnRegisterFrame("DailyTask", false);
				App.game.guiMgr.CloseFrame("DailyTask");
			}
			
			if(App.game.guiMgr.getFrame("TargetGift") != null)
			{
				App.game.guiMgr.UnRegisterFrame("TargetGift", false);
				App.game.guiMgr.CloseFrame("TargetGift");
			}
			
			// Tab 3 is activated, day 0 is requested, and the SERVENDAY hint is reset to 0.
			WinTap.Instance.OnActive(3);
			MsgGift.SendSevenTargetDay(0);	

			App.game.localUserData.menuMgr.SetHintInfoByType(profile.HintType.SERVENDAY, 0);
		}

		//经验
		private void WinTap_ExpTask( string msg)
		{
			// Experience tab: only DailyTask is closed, through its own close method, before tab 0
			// is activated and resource data is requested with a null argument.
			if(App.game.guiMgr.getFrame("DailyTask") != null)
			{
				TaskDailyFrame.Instance.DailyTask_Close();
			}
			WinTap.Instance.OnActive(0);

			RefreshTabEffect(0);
            MsgTask.SendEnterResource(null);
		}

		private void InitOriginal()
		{
			// Two-tab layout (experience, daily). The parallel arrays below are indexed by tab
			// position and must each hold tapCount entries.
			int tapCount = 2;
			
			WinTap.Instance.CreateItem(tapCount);
			
			string[] tapNameArr = new string[]{"tapExpTask","tapDailyTask"};
			string[] tapTextArr = new string[]{"task_exp_task_title","task_daily_task_title"};
			string[] tapClickEventArr = new string[]{"WinTap_ExpTask","WinTap_DailyTask"};
			string[] tapIconArr = new string[]{"left_tab_icon_jyrw","left_tab_icon_rcrw"};
			// An empty key means no unlock level: the experience tab gets lockLv 0, which any
			// non-negative player level passes.
			string[] tapLockLv = new string[]{string.Empty, "open_dailytask_lv"};

			UIWinTapItem item = null;
			string tapText = string.Empty;
			int lockLv = 0;

			for(int i=0 ; i < tapCount ; ++i)
			{
				item = WinTap.Instance.GetTapItem(i);
				item.name = tapNameArr[i];
				tapText = App.game.multiLangMgr.GetText(tapTextArr[i],null);
				
				//等级解锁
				if(!string.IsNullOrEmpty(tapLockLv[i]))
				{
					lockLv = int.Parse(SysDef.GetConfig(tapLockLv[i]));
				}
				else
				{
					lockLv = 0;
				}
				
				// Locked tab: shows "level_open_lock" text with the required level and blanks the
				// title. With a lock level of 10, a level 8 player sees the tab locked; at level
				// 10 it is open, since the test is strictly greater.
				if(lockLv > App.game.localUserData.Level)
				{
					string lockInfo = App.game.multiLangMgr.GetText("level_open_lock",new string[]{lockLv.ToString()});
					
					WinTap.Instance.SetLock(i , true , lockInfo);
					
					tapText = string.Empty;
				}
				else
				{
					WinTap.Instance.SetLock(i , false , string.Empty);
				}
				
				WinTap.Instance.SetTapItemInfo(i , tapClickEventArr[i] , tapText , tapIconArr[i] , lockLv);
				// Red dots start off; the tab handlers turn them on later through RefreshTabEffect
				// and SetEffect.
				WinTap.Instance.SetEffect(i, false);
			}
			
			if(tapCount>0)
			{
				// The experience tab is opened first in this layout.
				WinTap_ExpTask(string.Empty);
			}
			
			// The loading flag is cleared only after the first tab has been opened; then listeners
			// are told the tabs are ready.
			App.game.sceneMgr.GUILoaing = false;
			App.game.guiMgr.sendEvnet( "CreateTaskTapFinishEvent" ,string.Empty);
		}

		/// <summary>
		/// Builds the tab strip from the server's seven-day response: dataMsg.show adds a fourth,
		/// seven-day tab at index 3 with no unlock level.
		/// </summary>
		public void Init(gift.ServenDayShowResponse dataMsg)
		{
			int tapCount = 0;
			
			string[] tapNameArr;
			string[] tapTextArr;
			string[] tapClickEventArr;
			string[] tapIconArr;
			string[] tapLockLv;
			
			if(dataMsg.show)
			{
				tapCount = 4;
				
				WinTap.Instance.CreateItem(tapCount);
				
				tapNameArr = new string[]{"tapDailyTask","tapLoginBonus","tapTrophy", "sevenTarget"};
				// Some titles are given as digit strings; all of them go through GetText the same
				// way.
				tapTextArr = new string[]{"task_daily_task_title","12059","12012", "21000546"};
				tapClickEventArr = new string[]{"WinTap_DailyTask","WinTap_LoginBonus","WinTap_Trophy", "WinTap_SevenTarget"};
				tapIconArr = new string[]{"left_tab_icon_rcrw","left_tab_icon_bpb","left_tab_icon_bphd", "left_tab_icon_bphd"};
				tapLockLv = new string[]{"open_dailytask_lv", "open_sign_lv","open_target_lv",string.Empty};
			}
			else
			{
				tapCount = 3;
				
				WinTap.Instance.CreateItem(tapCount);
				
				tapNameArr = new string[]{"tapDailyTask","tapLoginBonus","tapTrophy"};
				tapTextArr = new string[]{"task_daily_task_title","12059","12012"};
				tapClickEventArr = new string[]{"WinTap_DailyTask","WinTap_LoginBonus","WinTap_Trophy"};
				tapIconArr = new string[]{"left_tab_icon_rcrw","left_tab_icon_bpb","left_tab_icon_bphd"};
				tapLockLv = new string[]{"open_dailytask_lv", "open_sign_lv","open_target_lv"};
			}

			UIWinTapItem item = null;
			string tapText = string.Empty;
			int lockLv = 0;

			for(int i=0 ; i<tapCount ; ++i)
			{
				item = WinTap.Instance.GetTapItem(i);
				item.name = tapNameArr[i];
				tapText = App.game.multiLangMgr.GetText(tapTextArr[i],null);
								
				// Same per-tab lock handling as InitOriginal.
				if(!string.IsNullOrEmpty(tapLockLv[i]))
				{
					lockLv = int.Parse(SysDef.GetConfig(tapLockLv[i]));
				}
				else
				{
					lockLv = 0;
				}
				
				if(lockLv > App.game.localUserData.Level)
				{
					string lockInfo = App.game.multiLangMgr.GetText("level_open_lock",new string[]{lockLv.ToString()});
					
					WinTap.Instance.SetLock(i , true , lockInfo);
					
					tapText = string.Empty;
				}
				else
				{
					WinTap.Instance.SetLock(i , false , string.Empty);
				}
				
				WinTap.Instance.SetTapItemInfo(i , tapClickEventArr[i] , tapText , tapIconArr[i] , lockLv);
				WinTap.Instance.SetEffect(i , false);
			}
			
			if(tapCount>0)
			{
				// Start tab: login bonus when isSignRespone is set; otherwise the seven-day tab
				// when shown; otherwise daily tasks, or login bonus if daily tasks are still
				// locked. If login bonus is locked too, its handler only shows a tip and no tab is
				// activated.
				if(MsgActivities.isSignRespone)
				{
					WinTap_LoginBonus(string.Empty);
				}
				else
				{
					if(dataMsg.show)
					{
						// This start path opens SevenTarget directly from dataMsg instead of
						// sending SendSevenTargetDay as WinTap_SevenTarget does.
						WinTap.Instance.OnActive(3);
						SevenTargetFrame.Register();
						App.game.guiMgr.ShowFrame("SevenTarget", false);
						SevenTargetFrame.Instance.CreateTargetRewardByDay(dataMsg);
					
						App.game.localUserData.menuMgr.SetHintInfoByType(profile.HintType.SERVENDAY, 0);
					}
					else
					{
						int levelrUnclock = int.Parse(SysDef.GetConfig("open_dailytask_lv"));
						if(levelrUnclock > App.game.localUserData.Level)
						{
							WinTap_LoginBonus(string.Empty);
						}
						else
						{
							WinTap_DailyTask(string.Empty);
						}
					}
				}
			}
			
			App.game.sceneMgr.GUILoaing = false;
			App.game.guiMgr.sendEvnet( "CreateTaskTapFinishEvent" ,string.Empty);
		}

        //红点
		public void RefreshTabEffect(int clickIndex)
		{
			// Only index 0 is handled: its red dot is on exactly when TaskMgr reports a completed
			// daily task. Other indexes change nothing.
			if (clickIndex == 0)
			{
				if(TaskMgr.Instance.HasCompleteDailyTask())
					WinTap.Instance.SetEffect(0, true);
				else
					WinTap.Instance.SetEffect(0, false);
			}
		}
	}	
}
