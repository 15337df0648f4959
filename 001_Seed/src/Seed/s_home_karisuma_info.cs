/*
 * Loads the s_home_karisuma_info table into nested data objects, one per row. Each holds an id, a
 * step, several experience counts, a picture string, a number and an award string. Access is
 * through static wrappers that all resolve the same lazily created instance via getInstance and
 * pass their arguments unchanged to the inherited count, lookup, query and load methods. gen_item
 * supplies the per-row conversion from a SqliteDataReader.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// 家园光环强化表
    /// </summary>
    class s_home_karisuma_info : s_static_info
    {
        public s_home_karisuma_info() { }

		static s_home_karisuma_info mInstance = null;
		public static s_home_karisuma_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_home_karisuma_info();
                mInstance.tableName = "s_home_karisuma_info";
		    }
		    
		    return mInstance;
		}
		

		/// <summary>
		/// Immutable row: every field is readonly and assigned once in the constructor, with id
		/// stored in the inherited field.
		/// </summary>
		public class s_home_karisuma_info_data : s_static_info_data
		{
			public readonly int step;
			public readonly int exp;
			public readonly string picture;
			public readonly int number;
			public readonly int exp1;
			public readonly int exp2;
			public readonly int exp3;
			public readonly string award;

			public s_home_karisuma_info_data(
				int id,
				int step,
				int exp,
				string picture,
				int number,
				int exp1,
				int exp2,
				int exp3,
				string award
			)
			{
				this.id = id;
				this.step = step;
				this.exp = exp;
				this.picture = picture;
				this.number = number;
				this.exp1 = exp1;
				this.exp2 = exp2;
				this.exp3 = exp3;
				this.award = award;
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

        public static s_home_karisuma_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_home_karisuma_info_data;
        }

        public static List<s_home_karisuma_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_home_karisuma_info_data> new_list = new List<s_home_karisuma_info_data>();
            // The cast happens in the foreach itself, so each element must be a
            // s_home_karisuma_info_data or the loop throws InvalidCastException. An empty query
            // result yields an empty list.
            foreach (s_home_karisuma_info_data data in list)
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
            // Argument order matters where types repeat: exp, number, exp1, exp2 and exp3 are all
            // read with GetInt32, so swapping two of those lines still compiles but stores values
            // in the wrong fields.
            s_static_info_data data = new s_home_karisuma_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("step")), 
				dataReader.GetInt32(dataReader.GetOrdinal("exp")), 
				dataReader.GetString(dataReader.GetOrdinal("picture")), 
				dataReader.GetInt32(dataReader.GetOrdinal("number")), 
				dataReader.GetInt32(dataReader.GetOrdinal("exp1")), 
				dataReader.GetInt32(dataReader.GetOrdinal("exp2")), 
				dataReader.GetInt32(dataReader.GetOrdinal("exp3")), 
				dataReader.GetString(dataReader.GetOrdinal("award"))
			);
            return data;
        }
    }

}
