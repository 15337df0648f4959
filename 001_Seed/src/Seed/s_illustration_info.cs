/*
 * Reads the s_illustration_info table into s_illustration_info_data objects with an int text, an
 * image string, an ogg string and an int time. getInstance creates the shared instance on first
 * call and sets its table name, and every static method then defers to the corresponding inherited
 * method. gen_item converts one SqliteDataReader row into a data object.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// 插画表
    /// </summary>
    class s_illustration_info : s_static_info
    {
        public s_illustration_info() { }

		/// <summary>
		/// Shared across all static calls and created by getInstance rather than by a static
		/// initializer, so nothing is built until a method is first used.
		/// </summary>
		static s_illustration_info mInstance = null;
		public static s_illustration_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_illustration_info();
                mInstance.tableName = "s_illustration_info";
		    }
		    
		    return mInstance;
		}
		

		public class s_illustration_info_data : s_static_info_data
		{
			public readonly int text;
			public readonly string image;
			public readonly string ogg;
			public readonly int time;

			public s_illustration_info_data(
				int id,
				int text,
				string image,
				string ogg,
				int time
			)
			{
				this.id = id;
				this.text = text;
				this.image = image;
				this.ogg = ogg;
				this.time = time;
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

        public static s_illustration_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_illustration_info_data;
        }

        public static List<s_illustration_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_illustration_info_data> new_list = new List<s_illustration_info_data>();
            // Each element is cast to s_illustration_info_data by the loop; an element of another
            // type throws InvalidCastException.
            foreach (s_illustration_info_data data in list)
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
            // text and time are both int and read with GetInt32, as image and ogg are both read
            // with GetString. Keep each read beside its constructor parameter, since a swap within
            // a type still compiles.
            s_static_info_data data = new s_illustration_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("text")), 
				dataReader.GetString(dataReader.GetOrdinal("image")), 
				dataReader.GetString(dataReader.GetOrdinal("ogg")), 
				dataReader.GetInt32(dataReader.GetOrdinal("time"))
			);
            return data;
        }
    }

}
