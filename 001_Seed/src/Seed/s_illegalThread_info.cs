/*
 * Provides the s_illegalThread_info table, one keyword string per id, through static methods that
 * share a single lazily created instance. Each method calls getInstance, which sets tableName on
 * first use, and hands its arguments to the inherited method of the same name. Results come back
 * as base objects and are cast to s_illegalThread_info_data here.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// 聊天屏蔽敏感词表
    /// </summary>
    class s_illegalThread_info : s_static_info
    {
        public s_illegalThread_info() { }

		static s_illegalThread_info mInstance = null;
		public static s_illegalThread_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_illegalThread_info();
                mInstance.tableName = "s_illegalThread_info";
		    }
		    
		    return mInstance;
		}
		

		public class s_illegalThread_info_data : s_static_info_data
		{
			public readonly string keyword;

			public s_illegalThread_info_data(
				int id,
				string keyword
			)
			{
				this.id = id;
				this.keyword = keyword;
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

        public static s_illegalThread_info_data GetDataById(int id)
        {
            // A missing id or a row of another type gives null through `as`, so callers must check
            // before reading keyword.
            return getInstance()._GetDataById(id) as s_illegalThread_info_data;
        }

        public static List<s_illegalThread_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_illegalThread_info_data> new_list = new List<s_illegalThread_info_data>();
            foreach (s_illegalThread_info_data data in list)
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
            // Only id and keyword are read; any other column in the result is ignored because
            // lookups go by name through GetOrdinal.
            s_static_info_data data = new s_illegalThread_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetString(dataReader.GetOrdinal("keyword"))
			);
            return data;
        }
    }

}
