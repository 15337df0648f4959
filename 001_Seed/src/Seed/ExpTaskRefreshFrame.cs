using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Asks whether to refresh the experience tasks for diamonds. The task frame sets CostDiamond
	/// after it opens.
	/// </summary>
	class ExpTaskRefreshFrame : GUIFrame
	{
		public static ExpTaskRefreshFrame Instance = null;
		
		public int CostDiamond = 0;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<ExpTaskRefreshFrame>("ExpTaskRefresh");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ExpTaskRefresh", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ExpTaskRefresh_Cancel", ExpTaskRefresh_Cancel);
			App.game.guiMgr.RegisterEvent("ExpTaskRefresh_Confirm", ExpTaskRefresh_Confirm);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("ExpTaskRefresh_Cancel");
			App.game.guiMgr.UnRegisterEvent("ExpTaskRefresh_Confirm");
		}
		
		private void ExpTaskRefresh_Cancel(string msg)
		{
			App.game.guiMgr.CloseFrame("ExpTaskRefresh");
			UnRegister();
		}
		
		/// <summary>
		/// Without enough diamonds, recharge opens instead of the refresh.
		/// </summary>
		private void ExpTaskRefresh_Confirm(string msg)
		{
			App.game.guiMgr.CloseFrame("ExpTaskRefresh");
			UnRegister();
			if (CostDiamond > App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red)
			{
				RechargeTapFrame.Show();
				RechargeFrame.Register(false);
				RechargeFrame.Instance.open();
				return;
			}
			MsgTask.SendFreshTaskDaily(1);
			MsgTask.SendExpList();
		}
	}
}
