/*
 * Exposes the s_home_level_info table, whose rows carry an id, a level_up_exp amount and an
 * unlock_land value, through static methods on a lazily created shared instance. Each wrapper
 * forwards to the inherited method of the same name with a leading underscore. gen_item builds one
 * s_home_level_info_data from the current reader row.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// 家园等级表
    /// </summary>
    class s_home_level_info : s_static_info
    {
        public s_home_level_info() { }

		/// <summary>
		/// Null until the first getInstance call; after that the same object serves every static
		/// wrapper.
		/// </summary>
		static s_home_level_info mInstance = null;
		public static s_home_level_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_home_level_info();
                mInstance.tableName = "s_home_level_info";
		    }
		    
		    return mInstance;
		}
		

		public class s_home_level_info_data : s_static_info_data
		{
			public readonly int level_up_exp;
			public readonly int unlock_land;

			public s_home_level_info_data(
				int id,
				int level_up_exp,
				int unlock_land
			)
			{
				this.id = id;
				this.level_up_exp = level_up_exp;
				this.unlock_land = unlock_land;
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

        public static s_home_level_info_data GetDataById(int id)
        {
            // Returns null rather than throwing when the inherited lookup gives null or an object
            // that is not a s_home_level_info_data.
            return getInstance()._GetDataById(id) as s_home_level_info_data;
        }

        public static List<s_home_level_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_home_level_info_data> new_list = new List<s_home_level_info_data>();
            foreach (s_home_level_info_data data in list)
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
            // All three columns are read with GetInt32, so the compiler cannot catch level_up_exp
            // and unlock_land being swapped; keep the reads in constructor order.
            s_static_info_data data = new s_home_level_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("level_up_exp")), 
				dataReader.GetInt32(dataReader.GetOrdinal("unlock_land"))
			);
            return data;
        }
    }

}
