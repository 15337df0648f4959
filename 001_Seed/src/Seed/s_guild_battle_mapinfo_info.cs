/*
 * Reads rows of the s_guild_battle_mapinfo_info table as typed objects holding an id and two
 * coordinate strings. Every static method first calls getInstance, which lazily builds one shared
 * instance and gives it its table name. It then forwards to the matching inherited method:
 * _GetDataCount, _GetDataById, _GetDataByQuery or _LoadAllData. gen_item is the override that
 * turns one SqliteDataReader row into a data object, and the static wrappers cast the inherited
 * results back to that nested type.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// 工会战地图资源表
    /// </summary>
    class s_guild_battle_mapinfo_info : s_static_info
    {
        public s_guild_battle_mapinfo_info() { }

		static s_guild_battle_mapinfo_info mInstance = null;
		public static s_guild_battle_mapinfo_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_guild_battle_mapinfo_info();
                // The table name is assigned before the first return, so every caller of
                // getInstance receives an instance that already carries it.
                mInstance.tableName = "s_guild_battle_mapinfo_info";
		    }
		    
		    return mInstance;
		}
		

		public class s_guild_battle_mapinfo_info_data : s_static_info_data
		{
			public readonly string rival_coordinate;
			public readonly string team_coordinate;

			public s_guild_battle_mapinfo_info_data(
				int id,
				string rival_coordinate,
				string team_coordinate
			)
			{
				this.id = id;
				this.rival_coordinate = rival_coordinate;
				this.team_coordinate = team_coordinate;
			}
		}

        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col,string[] op,string[] value)
        {
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_guild_battle_mapinfo_info_data GetDataById(int id)
        {
            // With `as`, a null result or an object of another type comes back as null instead of
            // throwing.
            return getInstance()._GetDataById(id) as s_guild_battle_mapinfo_info_data;
        }

        public static List<s_guild_battle_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_guild_battle_mapinfo_info_data> new_list = new List<s_guild_battle_mapinfo_info_data>();
            foreach (s_guild_battle_mapinfo_info_data data in list)
            {
                new_list.Add(data);
            }
            return new_list;
        }

        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }

        public override s_static_info_data gen_item(SqliteDataReader dataReader)
        {
            // Columns are looked up by name, so their order in the SELECT does not matter. The
            // reads must still stay in constructor order: id, rival_coordinate, team_coordinate.
            s_static_info_data data = new s_guild_battle_mapinfo_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetString(dataReader.GetOrdinal("rival_coordinate")), 
				dataReader.GetString(dataReader.GetOrdinal("team_coordinate"))
			);
            return data;
        }
    }

}
