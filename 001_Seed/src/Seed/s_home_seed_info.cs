/*
 * Turns rows of the s_home_seed_info table into s_home_seed_info_data objects. Each holds three
 * state strings, home and land level requirements, grow and harvest times and a harvest_item_id
 * string. The static methods reach a single lazily built instance through getInstance, which names
 * the table once. They delegate counting, lookup by id, filtered queries and bulk loading to the
 * inherited underscore methods, and gen_item maps one reader row to a data object.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// 家园种子配置表
    /// </summary>
    class s_home_seed_info : s_static_info
    {
        public s_home_seed_info() { }

		static s_home_seed_info mInstance = null;
		public static s_home_seed_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_home_seed_info();
                mInstance.tableName = "s_home_seed_info";
		    }
		    
		    return mInstance;
		}
		

		/// <summary>
		/// Field types mirror the reader calls in gen_item: harvest_item_id is a string, not an
		/// int, so it is read with GetString.
		/// </summary>
		public class s_home_seed_info_data : s_static_info_data
		{
			public readonly string state1;
			public readonly int need_home_level;
			public readonly int need_land_level;
			public readonly int grow_time;
			public readonly string state2;
			public readonly int harvest_time;
			public readonly string state3;
			public readonly string harvest_item_id;

			public s_home_seed_info_data(
				int id,
				string state1,
				int need_home_level,
				int need_land_level,
				int grow_time,
				string state2,
				int harvest_time,
				string state3,
				string harvest_item_id
			)
			{
				this.id = id;
				this.state1 = state1;
				this.need_home_level = need_home_level;
				this.need_land_level = need_land_level;
				this.grow_time = grow_time;
				this.state2 = state2;
				this.harvest_time = harvest_time;
				this.state3 = state3;
				this.harvest_item_id = harvest_item_id;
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

        public static s_home_seed_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_home_seed_info_data;
        }

        public static List<s_home_seed_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            // col, op and value are passed through unchanged; this method only narrows the element
            // type of the returned list.
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_home_seed_info_data> new_list = new List<s_home_seed_info_data>();
            foreach (s_home_seed_info_data data in list)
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
            // Strings and ints alternate here, so moving a string read into an int slot fails to
            // compile. need_home_level, need_land_level and grow_time, however, are three adjacent
            // GetInt32 reads whose order only the constructor signature fixes.
            s_static_info_data data = new s_home_seed_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetString(dataReader.GetOrdinal("state1")), 
				dataReader.GetInt32(dataReader.GetOrdinal("need_home_level")), 
				dataReader.GetInt32(dataReader.GetOrdinal("need_land_level")), 
				dataReader.GetInt32(dataReader.GetOrdinal("grow_time")), 
				dataReader.GetString(dataReader.GetOrdinal("state2")), 
				dataReader.GetInt32(dataReader.GetOrdinal("harvest_time")), 
				dataReader.GetString(dataReader.GetOrdinal("state3")), 
				dataReader.GetString(dataReader.GetOrdinal("harvest_item_id"))
			);
            return data;
        }
    }

}
