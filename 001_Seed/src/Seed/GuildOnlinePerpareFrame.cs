using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Score board of the guild battle: own rank, kills and score, both teams' scores and the time
	/// left, which the frame counts down.
	/// </summary>
	class GuildOnlinePerpareFrame : GUIFrame
	{
		public static GuildOnlinePerpareFrame Instance = null;
		
		// Seconds left in the battle.
		public float Countdown = 0;
		
		private int killed = 0;
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("GuildOnlinePerpare_Leave", GuildOnlinePerpare_Leave);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("GuildOnlinePerpare_Leave");
		}
		
		public override void Update()
		{
			base.Update();
			if (Countdown > 0)
			{
				Countdown -= Time.deltaTime;
				GuildOnlinePerpare.Instance.Label_Time.text = CommonTools.FormatTime((int)Countdown);
			}
		}
		
		private void GuildOnlinePerpare_Leave(string msg)
		{
			MsgGuildBattle.SendBattleLeave();
		}
		
		public void SyncScore(int score)
		{
			GuildOnlinePerpare.Instance.Label_MyScore.text = score.ToString();
		}
		
		public void SyncKill(int kill)
		{
			killed = kill;
			GuildOnlinePerpare.Instance.Label_MyKill.text = kill.ToString();
		}
		
		/// <summary>
		/// Counts kills locally until the next sync.
		/// </summary>
		public void AddKill(int kill)
		{
			SyncKill(killed + kill);
		}
		
		public void BattleSync(guild.BattleSync pb)
		{
			GuildOnlinePerpare.Instance.Label_TeamScore.text = pb.self_score.ToString();
			GuildOnlinePerpare.Instance.Label_RivalScore.text = pb.emery_score.ToString();
			GuildOnlinePerpare.Instance.Label_MyRank.text = pb.ranking.ToString();
			SyncKill(pb.killed);
			SyncScore(pb.score);
		}
	}
}
