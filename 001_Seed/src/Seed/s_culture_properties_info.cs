/*
 * Gives static access to the s_culture_properties_info table through one instance created on first
 * use. getInstance sets the table name before any inherited underscore method is called. gen_item
 * reads each row into an s_culture_properties_info_data holding id, type, career and a properties
 * string. The typed wrappers cast the base results to that class.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_culture_properties_info : s_static_info
	{
		private static s_culture_properties_info mInstance = null;
		public static new s_culture_properties_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_culture_properties_info();
				mInstance.tableName = "s_culture_properties_info";
			}

			return mInstance;
		}
		public static new int GetDataCount()
		{
			return getInstance()._GetDataCount();		
		}

		public static new int GetDataCount(string[] col, string[] op, string[] value)
		{
			// The arguments pass through unchanged to the inherited counting method.
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_culture_properties_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_culture_properties_info_data;
		}

		public static List<s_culture_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_culture_properties_info_data> mDataList = new List<s_culture_properties_info_data>();
			// The typed loop variable casts each item, so a wrong type throws InvalidCastException
			// instead of being skipped.
			foreach (s_culture_properties_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_culture_properties_info_data : s_static_info_data
		{
			public readonly int type;
			public readonly int career;
			public readonly string properties;

			public s_culture_properties_info_data( int id , int type , int career , string properties )
			{
				this.id = id;
				this.type = type;
				this.career = career;
				this.properties = properties;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// type and career are both ints, so swapping their lines compiles but exchanges the
			// values. properties is kept as a raw string.
			return new s_culture_properties_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("type")),
				dataReader.GetInt32(dataReader.GetOrdinal("career")),
				dataReader.GetString(dataReader.GetOrdinal("properties")));
		}

	}
	
}
