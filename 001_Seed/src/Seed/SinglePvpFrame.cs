/*
 * Drives the single-player PVP league panel: the player's league and the next one, the daily
 * reward state, the match button, and a ranking list paged between leagues with two arrows. Init
 * takes the server's league value and ranking list, fills the view on SinglePvp.Instance and
 * caches that league's rows in leagueRankInfoD keyed by league id. The arrow handlers show a
 * neighbouring cached league, or request it with MsgPVP.SendSwitchLeagueRanking when missing;
 * ResponseSwitchLeagueRanking stores the reply and redraws. ShowRank reads only the cache entry
 * for curleagueLID, so that entry must exist before it runs.
 */
using UnityEngine;
using System.Collections.Generic;
using lib;

namespace Seed
{
	internal class SinglePvpFrame : GUIFrame
	{

		public static SinglePvpFrame Instance = null;
		
		/// <summary>
		/// With the default isopen of false the frame is registered but not shown.
		/// </summary>
		public static void Register(bool isopen = false) { 
			App.game.guiMgr.RegisterFrame<SinglePvpFrame>("SinglePvp"); 
			if (isopen)
				App.game.guiMgr.ShowFrame("SinglePvp", false); 
		}
		public static void UnRegister() { App.game.guiMgr.UnRegisterFrame("SinglePvp", false); }
		
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("SinglePvp_Close", SinglePvp_Close);
			App.game.guiMgr.RegisterEvent("SinglePvp_Match", SinglePvp_Match);
			App.game.guiMgr.RegisterEvent("SinglePvp_Reward", SinglePvp_Reward);
			App.game.guiMgr.RegisterEvent("SinglePvp_Get_Award", SinglePvp_Get_Award);
			App.game.guiMgr.RegisterEvent("SinglePvp_LArrow", SinglePvp_LArrow);
			App.game.guiMgr.RegisterEvent("SinglePvp_RArrow", SinglePvp_RArrow);
			// The manager's generic close reuses SinglePvp_Close, so it also unregisters the
			// frame.
			App.game.guiMgr.RegisterCloseEvent("SinglePvp", SinglePvp_Close);
		}

		public override void UnRegisteEvents()
		{
			// The cache must be emptied here. Otherwise a reopened frame would show stale
			// rankings.
			foreach(List<LeagueRankInfoC> l in leagueRankInfoD.Values)
			{
				l.Clear();
			}
			leagueRankInfoD.Clear();
			
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("SinglePvp_Close");
			App.game.guiMgr.UnRegisterEvent("SinglePvp_Match");
			App.game.guiMgr.UnRegisterEvent("SinglePvp_Reward");
			App.game.guiMgr.UnRegisterEvent("SinglePvp_Get_Award");
			App.game.guiMgr.UnRegisterEvent("SinglePvp_LArrow");
			App.game.guiMgr.UnRegisterEvent("SinglePvp_RArrow");
			App.game.guiMgr.UnRegisterCloseEvent("SinglePvp");
		}

		/// <summary>
		/// One cached ranking row, copied field by field from a pvp.LeagueRanking.
		/// </summary>
		public class LeagueRankInfoC
		{
			public int ranking;			//名次
			public long role_id;		//玩家id
			public string nickname = string.Empty;	//玩家昵称
			public int level;
		}

		/// <summary>
		/// The league value passed to Init; it is shown as the current score and handed on to
		/// SinglePvpRewardFrame.Init for its range check.
		/// </summary>
		public int mLeague;
		
		/// <summary>
		/// Id of the league whose ranking is on screen; Init sets it to the player's league and the
		/// arrows move it.
		/// </summary>
		private int curleagueLID;
		
		/// <summary>
		/// Ranking rows per league id, filled by Init and ResponseSwitchLeagueRanking and emptied
		/// in UnRegisteEvents.
		/// </summary>
		private Dictionary<int, List<LeagueRankInfoC>> leagueRankInfoD = new Dictionary<int, List<LeagueRankInfoC>>();
		
		public override void Start()
		{
			base.Start();
		}
	
		public override void Update()
		{
			base.Update();
		}
		
		private void SinglePvp_Close(string msg)
		{
			UnRegister();
		}
		private void SinglePvp_Match(string msg)
		{	
			
			// While pvpJoin is false, a tip naming pvpOpenTime is shown and no match request is
			// sent.
			if(!BattleActivityLogic.Instance.pvpJoin)
			{
				string str = App.game.multiLangMgr.GetText("hint_siglepvp_opentime",BattleActivityLogic.Instance.pvpOpenTime);
				ObtainTipsFrame.AddStringTip(str);
				return;
			}
			// true starts matching; SinglePvpMatchFrame sends false to cancel.
			MsgPVP.SendSingleStartMatch(true);
		}
		private void SinglePvp_Reward(string msg)
		{
			SinglePvpRewardFrame.Register(true);
			// mLeague lets the reward list mark the league whose score range holds the player's
			// value.
			SinglePvpRewardFrame.Instance.Init(mLeague);
		}
		private void SinglePvp_Get_Award(string msg)
		{
			if(!BattleActivityLogic.Instance.siglePvpCanGetReward)
			{
				string str = App.game.multiLangMgr.GetText("hint_siglepvp_getaward");
				ObtainTipsFrame.AddStringTip(str);
				return;
			}
			// In this class the can-get flag is cleared only in ResponseGetReward, after the
			// server answers.
			MsgWeapon.ReceiveDailyReward(1);
		}
		
		private void SinglePvp_LArrow(string msg)
		{
			// Example: viewing league 3, a cached league 2 is shown at once; otherwise league 2 is
			// requested and the view stays until the reply.
			int iniD = curleagueLID - 1;
			if(leagueRankInfoD.ContainsKey(iniD))
			{
				curleagueLID = iniD;
				if(curleagueLID == 1)
				{
					SinglePvp.Instance.LArrow.localScale = Vector3.zero;
				}
				// After moving left a higher league always exists, so the right arrow is shown
				// again.
				SinglePvp.Instance.RArrow.localScale = Vector3.one;
				ShowRank();
				
			}
			else
			{
				// curleagueLID is left unchanged; ResponseSwitchLeagueRanking sets it only if the
				// reply has rows.
				MsgPVP.SendSwitchLeagueRanking(iniD);
			}
		}
		
		private void SinglePvp_RArrow(string msg)
		{
			int iniD = curleagueLID + 1;
			if(leagueRankInfoD.ContainsKey(iniD))
			{
				curleagueLID = iniD;
				// League ids run from 1 to GetDataCount, so reaching the count means no higher
				// league and the right arrow hides.
				if(s_league_info.GetDataCount() == curleagueLID )
				{
					SinglePvp.Instance.RArrow.localScale = Vector3.zero;
				}
				SinglePvp.Instance.LArrow.localScale = Vector3.one;
				
				ShowRank();
			}
			else
			{
				MsgPVP.SendSwitchLeagueRanking(iniD);
			}
		}
		
		
		
		/// <summary>
		/// 接收服务器的单人竞技信息
		/// </summary>
		public	void	Init(int league, List<pvp.LeagueRanking> rankingList)
		{
			mLeague = league;
			// If no league data is found, all league display is skipped, but the award widgets and
			// match button below are still updated.
			s_league_info.s_league_info_data data=CommonTools.GetLeagueInfo(league);
				
			if (data != null)
			{	
				curleagueLID = data.id;
				
				string name = App.game.multiLangMgr.GetText(data.name);
				
				SinglePvp.Instance.curName.text = name;
				SinglePvp.Instance.topTitle.text = name;
				
				string icon_name = data.icon;
				
				string score = league.ToString();
				
				// Slot 0 shows the current league with the raw league value as score; slot 1 shows
				// the next league with its integralMin.
				SinglePvp.Instance.SetRankInfo(0, name, icon_name, score);
				
				if(data.id < s_league_info.GetDataCount())
				{
					SinglePvp.Instance.HasNextRank(true);
					// 存在下个等级
					
					s_league_info.s_league_info_data nextdata= s_league_info.GetDataById(data.id + 1);
					
					
					if(nextdata != null)
					{
						name = App.game.multiLangMgr.GetText( nextdata.name);
				
						icon_name = nextdata.icon;
				
						score = nextdata.integralMin.ToString();
						
						SinglePvp.Instance.SetRankInfo(1, name, icon_name, score);
						
					}
					
					SinglePvp.Instance.RArrow.localScale = Vector3.one;
					
				}
				else
				{
					SinglePvp.Instance.HasNextRank(false);
					
					SinglePvp.Instance.RArrow.localScale = Vector3.zero;
				}
				if(data.id == 1)
				{
					SinglePvp.Instance.LArrow.localScale = Vector3.zero;
				}
				
				// rank stays 0 when the league was already cached or the local user is absent from
				// the list, and 0 selects the out-of-rank text.
				int rank = 0;
				
				// An existing entry is kept, so a repeated Init for the same league ignores the
				// new rankingList until UnRegisteEvents clears the cache.
				if(!leagueRankInfoD.ContainsKey(data.id))
				{
					List<LeagueRankInfoC> list = new List<LeagueRankInfoC>();
					leagueRankInfoD.Add(data.id, list);
					
					LeagueRankInfoC info;
					
					for(int j = 0; j < rankingList.Count; j++)
					{
						info = new LeagueRankInfoC();
						info.ranking = rankingList[j].ranking;
						info.role_id = rankingList[j].role_id;
						info.nickname = rankingList[j].nickname;
						info.level = rankingList[j].level;
						
						list.Add(info);
						
						if(info.role_id == App.game.localUserData.UserID)
						{
							rank = info.ranking;
						}
					}
					
				}
				
				if(rank>0)
				{
					SinglePvp.Instance.curRank.text = App.game.multiLangMgr.GetText(700442,rank.ToString());
				}
				else
				{
					SinglePvp.Instance.curRank.text = App.game.multiLangMgr.GetText("singlepvp_out_rank");
				}
			
				ShowRank();
					
				// dropPacket1 is a comma-separated list of drop packet ids; for example 11,12
				// fills reward slots 0 and 1, each packet giving fields 0 and 1 to ItemTypeIcon
				// and field 3 as the shown text.
				string[] packets=data.dropPacket1.Split(',');
				s_drop_packet_info.s_drop_packet_info_data dropPacket=null;
				int dropid=0;
				for(int i=0;i<packets.Length;i++)
				{
					dropid=int.Parse(packets[i]);
					dropPacket=s_drop_packet_info.GetDataById(dropid);
					
					string[] items=dropPacket.packet.Split(',');
					
					icon_name=CommonTools.ItemTypeIcon((ItemType)(int.Parse(items[0])),int.Parse(items[1]));
					SinglePvp.Instance.SetRewardInfo(i,icon_name,items[3]);
					
				}
			}
			
			// The two award widgets are toggled by scale: one at Vector3.one is visible, the other
			// at Vector3.zero hidden.
			if(BattleActivityLogic.Instance.siglePvpCanGetReward)
			{
				SinglePvp.Instance.CanAward.localScale = Vector3.one;
				SinglePvp.Instance.NoCanAward.localScale = Vector3.zero;
			}
			else
			{
				SinglePvp.Instance.CanAward.localScale = Vector3.zero;
				SinglePvp.Instance.NoCanAward.localScale = Vector3.one;
			}
			
			//更新button名称
			SinglePvp.Instance.SetMatch(BattleActivityLogic.Instance.pvpJoin);
		
		}
		
		private void ShowRank()
		{
			// The row list is rebuilt when its size differs from the cached list or when it is
			// empty; equal non-zero counts reuse the existing rows.
			int itemCount = SinglePvp.Instance.singlePvpRankItems.GetItemCount();
			if(itemCount != leagueRankInfoD[curleagueLID].Count)
			{
				itemCount = leagueRankInfoD[curleagueLID].Count;
				SinglePvp.Instance.singlePvpRankItems.CreateItems(itemCount);
			}
			else if(itemCount == 0)
			{
				SinglePvp.Instance.singlePvpRankItems.CreateItems(itemCount);
			}
			
			SinglePvpRankItem item = null;
			for(int i = 0; i < itemCount; i++)
			{
				item = SinglePvp.Instance.singlePvpRankItems.GetSinglePvpRankItem(i);
				item.SetRank(leagueRankInfoD[curleagueLID][i].ranking);
				item.Name = leagueRankInfoD[curleagueLID][i].nickname;
				item.Level = leagueRankInfoD[curleagueLID][i].level.ToString();
			}
			
			// The title follows curleagueLID, so paging retitles the panel while curName keeps the
			// player's own league.
			s_league_info.s_league_info_data data = s_league_info.GetDataById(curleagueLID);
				
			string rankName = App.game.multiLangMgr.GetText(data.name);
			
			SinglePvp.Instance.topTitle.text = rankName;
		}
		
		/// <summary>
		/// Runs after the daily reward is granted: clears the flag, swaps the award widgets and
		/// refreshes the tip on the first battle activity whose function column is pvp.
		/// </summary>
		public void ResponseGetReward()
		{
			BattleActivityLogic.Instance.siglePvpCanGetReward = false;
			
			SinglePvp.Instance.CanAward.localScale = Vector3.zero;
			SinglePvp.Instance.NoCanAward.localScale = Vector3.one;
			
			//刷新红点
			List<s_battle_activities_info.s_battle_activities_info_data> list = s_battle_activities_info.GetDataByQuery(new string[]{"function"},new string[]{"=="},new string[]{"pvp"});
			
			BattleActivity.Instance.SetTip(list[0].id.ToString(),BattleActivityLogic.Instance.siglePvpCanGetReward);
			BattleActivityLogic.Instance.CountTip();
		}

	
		public void ResponseSwitchLeagueRanking(int leagueRank,List<pvp.LeagueRanking> rankingList)
		{
			// An empty reply leaves the view as it is and hides the arrow pointing toward the
			// requested league; for example, viewing 3 and asking for 4 with no rows hides the
			// right arrow.
			if(rankingList.Count == 0)
			{
				if(leagueRank < curleagueLID)
				{
					SinglePvp.Instance.LArrow.localScale = Vector3.zero;
				}
				else if(leagueRank > curleagueLID)
				{
					SinglePvp.Instance.RArrow.localScale = Vector3.zero;
				}
				return;
			}
			
			curleagueLID = leagueRank;
			
			List<LeagueRankInfoC> list = new List<LeagueRankInfoC>();
			// The list replaces any one already cached for this id, since two arrow misses may
			// both be answered for the same league.
			leagueRankInfoD[curleagueLID] = list;
			
			LeagueRankInfoC info;
			
			for(int j = 0; j < rankingList.Count; j++)
			{
				info = new LeagueRankInfoC();
				info.ranking = rankingList[j].ranking;
				info.role_id = rankingList[j].role_id;
				info.nickname = rankingList[j].nickname;
				info.level = rankingList[j].level;
				
				list.Add(info);
			}
			
			// Both arrows are reset from the new id: with 5 leagues, id 5 hides the right one and
			// id 1 hides the left one.
			if(curleagueLID < s_league_info.GetDataCount())
			{
				SinglePvp.Instance.RArrow.localScale = Vector3.one;
			}
			else
			{
				SinglePvp.Instance.RArrow.localScale = Vector3.zero;
			}
			
			if(curleagueLID > 1)
			{
				SinglePvp.Instance.LArrow.localScale = Vector3.one;
			}
			else
			{
				SinglePvp.Instance.LArrow.localScale = Vector3.zero;
			}
			
			ShowRank();
		}
	
	
	
	}
	
}
