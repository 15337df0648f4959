/*
 * Keeps multiplayer PVE challenge counts per map. Init rebuilds mapList from every pve config row
 * whose type is 3, one entry per row with challenge 0; a repeated map id would make Dictionary.Add
 * throw.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

namespace Seed
{
    public class MultiPVEUserData
    {
        public class MapInfo
        {
            public int mapId;
            public int challenge;
			public int buyChallenge;
        }
		
        public Dictionary<int, MapInfo> mapList = new Dictionary<int, MapInfo>();

		public void Init()
		{
			mapList.Clear();
			MapInfo tp = null;
			List<s_pve_info.s_pve_info_data> _MapConfig_s_map_info_data = s_pve_info.GetDataByQuery(new string[]{"type"},new string[]{"=="},new string[]{"3"});
			for (int i = 0, count = _MapConfig_s_map_info_data.Count; i < count; i++){
                tp = new MapInfo();
                tp.mapId = _MapConfig_s_map_info_data[i].id;
                tp.challenge = 0;
                mapList.Add(tp.mapId, tp);
			}
		}
    }
}
