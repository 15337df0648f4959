/*
 * Holds single-player PVE progress grouped into chapters. Init builds one HeadMapInfo per chapter
 * config row, plus an index from each map id to its chapter that GetMapInfo uses.
 * CurrentSingleMapIsOpen and MaxSingleMapIndex decide from stars which chapters are unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;

namespace Seed {
	public class SinglePVEUserData{
		
		public class MapIndex
		{
			public int HeadMapId = 0;
			 public MapIndex(int _HeadMapId)
			{
				HeadMapId = _HeadMapId;
			}
			
		}
		
		public class MapInfo{
			public int mapId;
			public int stars;	
			public int playTimes;
			public int playTimesB;
			public int buyChallenge;
			public int challegeLevel;
			public Vector2 position = Vector2.zero;
			public bool star1;
			public bool star2;
			public bool star3;
		}
		
		public class HeadMapInfo
		{
			public Dictionary<int,MapInfo> ordinary_maplist = new Dictionary<int, MapInfo>();
			public int totoal_stars;
			public int drap_level;
			public int drap_max_level;
		}
		
		public Dictionary<int, HeadMapInfo>SingleMapInfo = new Dictionary<int, HeadMapInfo>();
		/// <summary>
		/// Reverse index from map id to chapter id, filled alongside SingleMapInfo.
		/// </summary>
		public Dictionary<int,MapIndex> Dec_Maplist = new Dictionary<int, MapIndex>();
		public int curMapId = -1;
		public int sweep_freetimes = 0;
		
		public void Init(){
			SingleMapInfo.Clear();
			Dec_Maplist.Clear();
			sweep_freetimes = 0;
			List<s_singlepve_info.s_singlepve_info_data>tp_List = s_singlepve_info.GetDataByQuery(new string[]{"id"},new string[]{">"},new string[]{"0"});
			for(int i = 0, count = tp_List.Count; i < count; i++)
			{
				HeadMapInfo _HeadMapInfo = new HeadMapInfo();
				if(!String.IsNullOrEmpty(tp_List[i].maps))
				{
					// maps lists ids separated by commas and maps_position lists matching "x,y"
					// pairs separated by semicolons, paired by position; for example maps
					// "101,102" with "10,20;30,40" puts map 101 at (10,20).
					string[] soap_cod = tp_List[i].maps.Split(',');
					string[]soap = tp_List[i].maps_position.Split(';');
					for (int j = 0 ,count2 = soap_cod.Length; j< count2; j++)
					{
						MapInfo _MapInfo = new MapInfo();
						int _mapId = int.Parse(soap_cod[j]);
						_MapInfo.mapId = _mapId;
						s_pve_info.s_pve_info_data _s_pve_info_data = s_pve_info.GetDataById(_mapId);
						_MapInfo.playTimesB = _s_pve_info_data.freeTimes;
						// Both counters start at the map's free play count from pve config.
						_MapInfo.playTimes = _MapInfo.playTimesB;
						string[] d_p = soap[j].Split(',');
						_MapInfo.position = new Vector2(int.Parse(d_p[0]),int.Parse(d_p[1]));
						_HeadMapInfo.ordinary_maplist.Add(_mapId,_MapInfo);
						// A map id listed in two chapters would make Add throw.
						Dec_Maplist.Add(_MapInfo.mapId,new MapIndex(tp_List[i].id));
					}	
				} 
				//解密开关状态
				if (tp_List[i].level1_stars == 0)
				{
          // The max level counts how many level star thresholds are set before the first zero, so
          // level1_stars 10 with level2_stars 0 gives 1.
          _HeadMapInfo.drap_max_level = 0;
				}else if(tp_List[i].level2_stars == 0){
          _HeadMapInfo.drap_max_level = 1;
				}
				else if(tp_List[i].level3_stars == 0){
          _HeadMapInfo.drap_max_level = 2;
				}else{
          _HeadMapInfo.drap_max_level = 3;
				}
				// 添加数据
				SingleMapInfo.Add(tp_List[i].id,_HeadMapInfo);
			}
			
		}
		
		/// <summary>
		/// Returns null for a map id not in the index.
		/// </summary>
		public MapInfo GetMapInfo(int mapId)
		{
			if (!Dec_Maplist.ContainsKey(mapId))
			{
				return null;
			}
			MapIndex tp = Dec_Maplist[mapId];
			return SingleMapInfo[tp.HeadMapId].ordinary_maplist[mapId];
		}
		
		public bool CurrentSingleMapIsOpen(int SingleMapId)
		{
			if(!SingleMapInfo.ContainsKey(SingleMapId))
			{
				return false;
			}
			// Chapter 1 is open whenever it exists, and any chapter with stars is open; otherwise
			// a chapter opens once the last map listed for the previous chapter has at least one
			// star.
			if(SingleMapId == 1 || SingleMapInfo[SingleMapId].totoal_stars > 0)
			{
				return true;
			}
			else if(SingleMapId > 1 && SingleMapInfo[SingleMapId].totoal_stars <= 0)
			{
				s_singlepve_info.s_singlepve_info_data tp_1 = s_singlepve_info.GetDataById(SingleMapId - 1);
				if(SingleMapInfo[SingleMapId-1].ordinary_maplist.Count > 0)
				{
					string[] tp_2 = tp_1.maps.Split(',');
					if(SingleMapInfo[SingleMapId-1].ordinary_maplist[int.Parse(tp_2[tp_2.Length-1])].stars > 0)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		public int MaxSingleMapIndex()
		{
			// Scans chapter ids from the config row count down to 1 and returns the highest open
			// one, or 1 if none is open.
			for(int i=s_singlepve_info.GetDataCount();i>0;i--)
			{
				if(CurrentSingleMapIsOpen(i))
				{
					return i;
				}
			}
			return 1;
		}
	}

	
}
