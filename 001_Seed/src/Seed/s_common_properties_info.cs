/*
 * Serves rows of the s_common_properties_info table through a lazily created single instance. Each
 * static method calls getInstance, so the table name is set before the call is forwarded to an
 * inherited underscore method. gen_item turns each row into an s_common_properties_info_data
 * holding an id, a float factor and two int fields.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_common_properties_info : s_static_info
	{
		private static s_common_properties_info mInstance = null;
		public static new s_common_properties_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_common_properties_info();
				mInstance.tableName = "s_common_properties_info";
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

		public static s_common_properties_info_data GetDataById(int id)
		{
			// The as cast yields null for a null result or one of a different data type.
			return getInstance()._GetDataById(id) as s_common_properties_info_data;
		}

		public static List<s_common_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_common_properties_info_data> mDataList = new List<s_common_properties_info_data>();
			foreach (s_common_properties_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_common_properties_info_data : s_static_info_data
		{
			/// <summary>
			/// factor is the only float field and must be read with GetFloat, not GetInt32.
			/// </summary>
			public readonly float factor;
			public readonly int name;
			public readonly int illustration;

			public s_common_properties_info_data( int id , float factor , int name , int illustration )
			{
				this.id = id;
				this.factor = factor;
				this.name = name;
				this.illustration = illustration;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// Column names pick the values, but the argument order follows the constructor. name
			// and illustration are both ints, so swapping them would still compile.
			return new s_common_properties_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetFloat(dataReader.GetOrdinal("factor")),
				dataReader.GetInt32(dataReader.GetOrdinal("name")),
				dataReader.GetInt32(dataReader.GetOrdinal("illustration")));
		}

	}
	
}
