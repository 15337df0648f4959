/*
 * Exposes the s_jingling_shuxing_info table, each row an id with two strings, propertiesId and
 * properties_num, through static methods. getInstance builds the one shared instance on first call
 * and names its table. The wrappers forward to the inherited underscore methods and cast results
 * to s_jingling_shuxing_info_data, while gen_item is the row-to-object conversion.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_jingling_shuxing_info : s_static_info
    {
        public s_jingling_shuxing_info() { }

		static s_jingling_shuxing_info mInstance = null;
		public static s_jingling_shuxing_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_jingling_shuxing_info();
                mInstance.tableName = "s_jingling_shuxing_info";
		    }
		    
		    return mInstance;
		}
		

		public class s_jingling_shuxing_info_data : s_static_info_data
		{
			/// <summary>
			/// Both values are kept as the raw strings read from the table; nothing in this class
			/// parses them.
			/// </summary>
			public readonly string propertiesId;
			public readonly string properties_num;

			public s_jingling_shuxing_info_data(
				int id,
				string propertiesId,
				string properties_num
			)
			{
				this.id = id;
				this.propertiesId = propertiesId;
				this.properties_num = properties_num;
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

        public static s_jingling_shuxing_info_data GetDataById(int id)
        {
            // `as` turns a null or wrongly typed lookup result into null rather than an exception.
            return getInstance()._GetDataById(id) as s_jingling_shuxing_info_data;
        }

        public static List<s_jingling_shuxing_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_jingling_shuxing_info_data> new_list = new List<s_jingling_shuxing_info_data>();
            foreach (s_jingling_shuxing_info_data data in list)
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
            // Both columns are strings read with GetString, so swapping the two reads compiles but
            // exchanges propertiesId and properties_num.
            s_static_info_data data = new s_jingling_shuxing_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetString(dataReader.GetOrdinal("propertiesId")), 
				dataReader.GetString(dataReader.GetOrdinal("properties_num"))
			);
            return data;
        }
    }

}
