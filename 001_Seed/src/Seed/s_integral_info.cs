/*
 * Gives typed access to the s_integral_info table, where each row has an id and five int columns:
 * type, level_min, level_max, award and number. All static methods resolve the one shared instance
 * through getInstance and delegate to the inherited count, lookup, query and load methods.
 * gen_item converts a reader row into an s_integral_info_data.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// 挖矿积分表
    /// </summary>
    class s_integral_info : s_static_info
    {
        public s_integral_info() { }

		static s_integral_info mInstance = null;
		public static s_integral_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_integral_info();
                mInstance.tableName = "s_integral_info";
		    }
		    
		    return mInstance;
		}
		

		/// <summary>
		/// level_min and level_max are stored exactly as read; this class does not compare them.
		/// </summary>
		public class s_integral_info_data : s_static_info_data
		{
			public readonly int type;
			public readonly int level_min;
			public readonly int level_max;
			public readonly int award;
			public readonly int number;

			public s_integral_info_data(
				int id,
				int type,
				int level_min,
				int level_max,
				int award,
				int number
			)
			{
				this.id = id;
				this.type = type;
				this.level_min = level_min;
				this.level_max = level_max;
				this.award = award;
				this.number = number;
			}
		}

        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        /// <summary>
        /// Count of rows matching col, op and value, computed entirely by the inherited
        /// _GetDataCount.
        /// </summary>
        public static int GetDataCount(string[] col,string[] op,string[] value)
        {
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_integral_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_integral_info_data;
        }

        public static List<s_integral_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_integral_info_data> new_list = new List<s_integral_info_data>();
            foreach (s_integral_info_data data in list)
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
            // All six reads use GetInt32, so the compiler accepts any reordering; only the order
            // id, type, level_min, level_max, award, number puts each value in its field.
            s_static_info_data data = new s_integral_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("type")), 
				dataReader.GetInt32(dataReader.GetOrdinal("level_min")), 
				dataReader.GetInt32(dataReader.GetOrdinal("level_max")), 
				dataReader.GetInt32(dataReader.GetOrdinal("award")), 
				dataReader.GetInt32(dataReader.GetOrdinal("number"))
			);
            return data;
        }
    }

}
