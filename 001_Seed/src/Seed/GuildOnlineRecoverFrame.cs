using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Shown when the player dies in the guild battle with no revive left: the only way on is to
	/// leave the battlefield.
	/// </summary>
	class GuildOnlineRecoverFrame : GUIFrame
	{
		public static GuildOnlineRecoverFrame Instance = null;
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("GuildOnlineRecover_Leave", GuildOnlineRecover_Leave);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("GuildOnlineRecover_Leave");
		}
		
		private void GuildOnlineRecover_Leave(string msg)
		{
			App.game.guiMgr.CloseFrame("GuildOnlineRecover");
			App.game.guiMgr.UnRegisterFrame("GuildOnlineRecover", false);
			MsgGuildBattle.SendBattleLeave();
		}
	}
}
