/*
 * Runs the small quest-guide popup registered as "TaskGuide". Its buttons either close it, ask
 * MainCityFuncFrame to start its guide, or open the "WinTap" window through TaskTapFrame. Each
 * path ends by closing and unregistering the popup.
 */
using UnityEngine;

namespace Seed{
	class TaskGuideFrame : GUIFrame {
		public TaskGuideFrame()
		{
		}
		
		public static TaskGuideFrame		Instance = null;
		
		/// <summary>
		/// When isShow is true, the popup is opened right after registering; otherwise it is only
		/// registered.
		/// </summary>
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<TaskGuideFrame>("TaskGuide");
			if (isShow)
			{
				App.game.guiMgr.ShowFrame("TaskGuide", false);	
			}
		}
		
		/// <summary>
		/// Closes the popup before unregistering, so each button handler can finish with this one
		/// call.
		/// </summary>
		public static void UnRegister()
		{
			App.game.guiMgr.CloseFrame("TaskGuide");
			App.game.guiMgr.UnRegisterFrame("TaskGuide", false);
		}
		
		public override void		RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("TaskGuide_ClickBg", new GUIMgr.ButtonEvent(TaskGuide_ClickBg));
			App.game.guiMgr.RegisterEvent("TaskGuide_Go", new GUIMgr.ButtonEvent(TaskGuide_Go));
			App.game.guiMgr.RegisterEvent("TaskGuide_Guide", new GUIMgr.ButtonEvent(TaskGuide_Guide));
			App.game.guiMgr.RegisterEvent("TaskGuide_Close", new GUIMgr.ButtonEvent(TaskGuide_Close));
			App.game.guiMgr.RegisterCloseEvent("TaskGuide", new GUIMgr.ButtonEvent(TaskGuide_Close));
		}
		
		public override void		UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("TaskGuide_ClickBg");
			App.game.guiMgr.UnRegisterEvent("TaskGuide_Go");
			App.game.guiMgr.UnRegisterEvent("TaskGuide_Guide");
			App.game.guiMgr.UnRegisterEvent("TaskGuide_Close");
			App.game.guiMgr.UnRegisterCloseEvent("TaskGuide");
		}
		
		public override void		Start()
		{
			base.Start();
			SetGuideState();
		}
		
		public override void		Update()
		{
			base.Update();
		}

		/// <summary>
		/// Hides the evt1 option when there are no branch quests, accepted or not. Start calls this
		/// once when the popup opens.
		/// </summary>
		public void SetGuideState()
		{
			
			if ((TaskMgr.Instance.GetAcceptBranchCount() == 0) && (TaskMgr.Instance.GetNoAcceptBranchCount() == 0))
			{
				TaskGuide.Instance.evt1.gameObject.SetActive(false);
			}

		}

		private void	TaskGuide_ClickBg(string msg)
		{
			UnRegister();
		}
		
		private void	TaskGuide_Guide(string msg)
		{
			// MainCityFuncFrame may not exist, so the guide request is skipped when its Instance
			// is null. The popup closes either way.
			if (MainCityFuncFrame.Instance != null)
				MainCityFuncFrame.Instance.NeedGuide();
			UnRegister();
		}
						
		private void	TaskGuide_Close(string msg)
		{
			UnRegister();
		}

		private void	TaskGuide_Go(string msg)
		{
			TaskTapFrame.Register();
			App.game.guiMgr.ShowFrame("WinTap", false);
			UnRegister();
		}
	}
	
}
