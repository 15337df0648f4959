/*
 * Reads the s_jingling_info table into s_jingling_info_data objects with name, type, value and
 * text as ints and model, icon and effect1 as strings. The static methods obtain one shared,
 * lazily created instance through getInstance and forward to the inherited count, lookup, query
 * and load methods. gen_item builds a data object from the current SqliteDataReader row.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// Static table accessor with no state of its own beyond the shared instance and the tableName
    /// it receives in getInstance.
    /// </summary>
    class s_jingling_info : s_static_info
    {
        public s_jingling_info() { }

		static s_jingling_info mInstance = null;
		public static s_jingling_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_jingling_info();
                mInstance.tableName = "s_jingling_info";
		    }
		    
		    return mInstance;
		}
		

		public class s_jingling_info_data : s_static_info_data
		{
			public readonly int name;
			public readonly string model;
			public readonly string icon;
			public readonly int type;
			public readonly int value;
			public readonly int text;
			public readonly string effect1;

			public s_jingling_info_data(
				int id,
				int name,
				string model,
				string icon,
				int type,
				int value,
				int text,
				string effect1
			)
			{
				this.id = id;
				this.name = name;
				this.model = model;
				this.icon = icon;
				this.type = type;
				// The parameter named value hides the field of the same name, so `this.` is what
				// makes this line store into the field.
				this.value = value;
				this.text = text;
				this.effect1 = effect1;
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

        public static s_jingling_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_jingling_info_data;
        }

        public static List<s_jingling_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_jingling_info_data> new_list = new List<s_jingling_info_data>();
            foreach (s_jingling_info_data data in list)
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
            // type, value and text are three adjacent GetInt32 reads, so a swap among them
            // compiles but misplaces values. Reads go by column name, so SELECT order is
            // irrelevant.
            s_static_info_data data = new s_jingling_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("name")), 
				dataReader.GetString(dataReader.GetOrdinal("model")), 
				dataReader.GetString(dataReader.GetOrdinal("icon")), 
				dataReader.GetInt32(dataReader.GetOrdinal("type")), 
				dataReader.GetInt32(dataReader.GetOrdinal("value")), 
				dataReader.GetInt32(dataReader.GetOrdinal("text")), 
				dataReader.GetString(dataReader.GetOrdinal("effect1"))
			);
            return data;
        }
    }

}
