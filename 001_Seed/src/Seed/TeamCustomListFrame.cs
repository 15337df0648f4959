using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Entry to the team activities 26 (single) and 27 (multi, resType): the challenges left
	/// today, buying more, and the room list of the activity's map (mapIDs, set by the activity
	/// list).
	/// </summary>
	class TeamCustomListFrame : GUIFrame
	{
		public static TeamCustomListFrame Instance = null;
		public static resourceTaskType resType = resourceTaskType.singleActivity;
		public static string mapIDs = string.Empty;
		
		// Challenges left today.
		public int remain_time = 0;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<TeamCustomListFrame>("TeamCustomList");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("TeamCustomList", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("TeamCustomList_Close", TeamCustomList_Close);
			App.game.guiMgr.RegisterEvent("TeamCustomList_Enter", TeamCustomList_Enter);
			App.game.guiMgr.RegisterEvent("TeamCustomList_Buy", TeamCustomList_Buy);
			App.game.guiMgr.RegisterCloseEvent("TeamCustomList", TeamCustomList_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("TeamCustomList_Close");
			App.game.guiMgr.UnRegisterEvent("TeamCustomList_Enter");
			App.game.guiMgr.UnRegisterEvent("TeamCustomList_Buy");
			App.game.guiMgr.UnRegisterCloseEvent("TeamCustomList");
		}
		
		private int ActivityType
		{
			get { return resType == resourceTaskType.multiActivity ? 27 : 26; }
		}
		
		public void Init(int remain)
		{
			remain_time = remain;
			TeamCustomList.Instance.SetRemainTimes(remain);
		}
		
		private void TeamCustomList_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("TeamCustomList");
			UnRegister();
		}
		
		/// <summary>
		/// Opens the room list of the activity's first map.
		/// </summary>
		public void TeamCustomList_Enter(string msg)
		{
			TeamRoomListFrame.Register();
			TeamRoomListFrame.Instance.Init(ActivityType, int.Parse(mapIDs.Split(',')[0]));
		}
		
		private void TeamCustomList_Buy(string msg)
		{
			MsgTeam.BuyStrength((gift.ActivityType)ActivityType);
		}
	}
}
