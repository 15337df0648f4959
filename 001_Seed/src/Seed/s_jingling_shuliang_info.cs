/*
 * Provides the s_jingling_shuliang_info table, whose rows hold an id and seven int columns: type,
 * number, describe and skill1 through skill4. Static wrappers share a single instance created on
 * first use by getInstance, which also sets the table name, and delegate to inherited methods.
 * gen_item converts one reader row into a s_jingling_shuliang_info_data.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// Carries no per-row state; row values are held in the nested data objects produced by
    /// gen_item.
    /// </summary>
    class s_jingling_shuliang_info : s_static_info
    {
        public s_jingling_shuliang_info() { }

		static s_jingling_shuliang_info mInstance = null;
		public static s_jingling_shuliang_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_jingling_shuliang_info();
                mInstance.tableName = "s_jingling_shuliang_info";
		    }
		    
		    return mInstance;
		}
		

		/// <summary>
		/// All seven fields besides id are readonly ints, set once in the constructor.
		/// </summary>
		public class s_jingling_shuliang_info_data : s_static_info_data
		{
			public readonly int type;
			public readonly int number;
			public readonly int describe;
			public readonly int skill1;
			public readonly int skill2;
			public readonly int skill3;
			public readonly int skill4;

			public s_jingling_shuliang_info_data(
				int id,
				int type,
				int number,
				int describe,
				int skill1,
				int skill2,
				int skill3,
				int skill4
			)
			{
				this.id = id;
				this.type = type;
				this.number = number;
				this.describe = describe;
				this.skill1 = skill1;
				this.skill2 = skill2;
				this.skill3 = skill3;
				this.skill4 = skill4;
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

        public static s_jingling_shuliang_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_jingling_shuliang_info_data;
        }

        public static List<s_jingling_shuliang_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            // The base returns a list of the base type, and the loop below copies it into a new
            // typed list, casting each element. Adding to or removing from the returned list
            // therefore leaves the base list untouched.
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_jingling_shuliang_info_data> new_list = new List<s_jingling_shuliang_info_data>();
            foreach (s_jingling_shuliang_info_data data in list)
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
            // Every read is GetInt32, so reordering any of the eight lines still compiles; skill1
            // to skill4 in particular must stay in that order to match the constructor.
            s_static_info_data data = new s_jingling_shuliang_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("type")), 
				dataReader.GetInt32(dataReader.GetOrdinal("number")), 
				dataReader.GetInt32(dataReader.GetOrdinal("describe")), 
				dataReader.GetInt32(dataReader.GetOrdinal("skill1")), 
				dataReader.GetInt32(dataReader.GetOrdinal("skill2")), 
				dataReader.GetInt32(dataReader.GetOrdinal("skill3")), 
				dataReader.GetInt32(dataReader.GetOrdinal("skill4"))
			);
            return data;
        }
    }

}
