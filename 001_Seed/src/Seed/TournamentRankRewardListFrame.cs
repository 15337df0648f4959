/*
 * Builds the tournament rank-reward rows for one group from activity JSON of type 22 and the title
 * table, and hands them to TournamentRankRewardList.Instance.SetInfo. TournamentFrame calls
 * Register(true) before Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Boomlagoon.JSON;


namespace Seed
{
	class TournamentRankRewardListFrame:GUIFrame
	{
		public static TournamentRankRewardListFrame Instance = null;
		
		public static void Register(bool isShow)
		{
			App.game.guiMgr.RegisterFrame <TournamentRankRewardListFrame>("TournamentRankRewardList");
			if(isShow)
				App.game.guiMgr.ShowFrame("TournamentRankRewardList");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("TournamentRankRewardList");
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("TournamentRankRewardList_Close", TournamentRankRewardList_Close);
			App.game.guiMgr.RegisterCloseEvent("TournamentRankRewardList", TournamentRankRewardList_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("TournamentRankRewardList_Close");
			App.game.guiMgr.UnRegisterCloseEvent("TournamentRankRewardList");
		}
		
		public void CloseDialog()
		{
			App.game.guiMgr.CloseFrame("TournamentRankRewardList");
			UnRegister();
		}
		
		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		void TournamentRankRewardList_Close(string msg)
		{
			CloseDialog();
		}
		
		public void Init(int groupId)
		{
			List<TournamentUIInfo.RewardRankItem> rewardRankList = new List<TournamentUIInfo.RewardRankItem>();
			// The JSON path is packages, then the group id as a string, then rank_map. Each
			// rank_map entry holds a rank pair and a package list, and every number in them is
			// stored as a string and read with int.Parse.
			JSONObject obj = JSONObject.Parse(MsgActivities.getJasonAryByType(22, 0));
			JSONObject packages = obj.GetObject("packages");
			JSONObject group = packages.GetObject(groupId.ToString());
			JSONArray RankList = group.GetArray("rank_map");
			for(int i = 0; i < RankList.Length; i++)
			{
				JSONArray rank = RankList[i].Obj.GetArray("rank");
				JSONArray package = RankList[i].Obj.GetArray("package");
				TournamentUIInfo.RewardRankItem info = new TournamentUIInfo.RewardRankItem();
				info.tIndex = int.Parse(rank[0].Str);
				info.bIndex = int.Parse(rank[1].Str);
				info.titleName = "";
				
				#region 称号解析
				// The group's title field is a comma-separated list of title ids matched to rank
				// entries by position. Entries beyond its length, or whose id has no s_title_info
				// row, keep an empty titleName. For example, title "101,102" with three entries
				// leaves the third untitled.
				if(i < s_pvp_biwu_info.GetDataById(groupId).title.Split(',').Length)
				{
					int titleNumb = int.Parse(s_pvp_biwu_info.GetDataById(groupId).title.Split(',')[i]);
					if(s_title_info.GetDataById(titleNumb) != null)
						info.titleName = s_title_info.GetDataById(titleNumb).describe2;
				}
				#endregion
				
				#region 图标及数量解析
				for(int j = 0; j < package.Length; j++)
				{
					// Each package element is an array of two values for the icon lookup followed
					// by a count. Only the first two packages are read, because the loop breaks
					// after the second.
					if(j == 0)
					{
						info.reward.r1Icon = CommonTools.GetPackageResIconName(int.Parse(package[j].Array[0].Str),int.Parse(package[j].Array[1].Str));
						info.reward.r1Numb = int.Parse(package[j].Array[2].Str);
					}
					else if(j == 1)
					{
						info.reward.r2Icon = CommonTools.GetPackageResIconName(int.Parse(package[j].Array[0].Str),int.Parse(package[j].Array[1].Str));
						info.reward.r2Numb = int.Parse(package[j].Array[2].Str);
						break;
					}
				}
				#endregion
				rewardRankList.Add(info);
			}
			TournamentRankRewardList.Instance.SetInfo(rewardRankList);
		}
	}
}
