/*
 * Wraps the s_config_info table in a lazily created single instance. Its static methods set the
 * table name through getInstance and then forward to inherited underscore methods. gen_item reads
 * each row into an s_config_info_data made of an int id and three strings.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_config_info : s_static_info
	{
		private static s_config_info mInstance = null;
		public static new s_config_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_config_info();
				mInstance.tableName = "s_config_info";
			}

			return mInstance;
		}
		public static new int GetDataCount()
		{
			return getInstance()._GetDataCount();		
		}

		public static new int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_config_info_data GetDataById(int id)
		{
			// Yields null if the base result is null or not of this type.
			return getInstance()._GetDataById(id) as s_config_info_data;
		}

		public static List<s_config_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_config_info_data> mDataList = new List<s_config_info_data>();
			foreach (s_config_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_config_info_data : s_static_info_data
		{
			public readonly string name;
			public readonly string type;
			/// <summary>
			/// number is stored as a string, so callers must parse it before using it as a number.
			/// </summary>
			public readonly string number;

			public s_config_info_data( int id , string name , string type , string number )
			{
				this.id = id;
				this.name = name;
				this.type = type;
				this.number = number;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// The three string reads share a type, so their order must follow the constructor:
			// name, type, number.
			return new s_config_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetString(dataReader.GetOrdinal("name")),
				dataReader.GetString(dataReader.GetOrdinal("type")),
				dataReader.GetString(dataReader.GetOrdinal("number")));
		}

	}
	
}
