using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Result of the guild battle with its rewards; closing it leaves the battlefield.
	/// </summary>
	class GuildOnlineRewardFrame : GUIFrame
	{
		public static GuildOnlineRewardFrame Instance = null;
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("GuildOnlineReward_Close", GuildOnlineReward_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("GuildOnlineReward_Close");
		}
		
		private void GuildOnlineReward_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("GuildOnlineReward");
			App.game.guiMgr.UnRegisterFrame("GuildOnlineReward", false);
			MsgGuildBattle.SendBattleLeave();
		}
	}
}
