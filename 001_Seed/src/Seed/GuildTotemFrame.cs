using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The totem's battle report of either side; each side is fetched once, when its tab is first
	/// opened.
	/// </summary>
	class GuildTotemFrame : GUIFrame
	{
		public static GuildTotemFrame Instance = null;
		
		public bool HasFetchedTeamInfo = false;
		public bool HasFetchedRivalInfo = false;
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("GuildTotem_Team", GuildTotem_Team);
			App.game.guiMgr.RegisterEvent("GuildTotem_Rival", GuildTotem_Rival);
			App.game.guiMgr.RegisterEvent("GuildTotem_Close", GuildTotem_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("GuildTotem_Team");
			App.game.guiMgr.UnRegisterEvent("GuildTotem_Rival");
			App.game.guiMgr.UnRegisterEvent("GuildTotem_Close");
		}
		
		public override void Start()
		{
			base.Start();
			GuildTotem_Team(string.Empty);
		}
		
		private void GuildTotem_Team(string msg)
		{
			if (!HasFetchedTeamInfo)
			{
				MsgGuildBattle.SendBattleReport(true);
			}
		}
		
		private void GuildTotem_Rival(string msg)
		{
			if (!HasFetchedRivalInfo)
			{
				MsgGuildBattle.SendBattleReport(false);
			}
		}
		
		private void GuildTotem_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("GuildTotem");
			App.game.guiMgr.UnRegisterFrame("GuildTotem", false);
		}
	}
}
