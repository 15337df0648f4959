/*
 * Provides static, typed reads of the s_compound_info table through a single instance created on
 * first use. getInstance sets the table name once, and every other static method goes through it
 * before calling an inherited underscore method. gen_item maps each SQLite row onto an
 * s_compound_info_data with readonly fields. GetDataByQuery narrows the base list to that type.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_compound_info : s_static_info
	{
		private static s_compound_info mInstance = null;
		public static new s_compound_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_compound_info();
				mInstance.tableName = "s_compound_info";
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

		public static s_compound_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_compound_info_data;
		}

		public static List<s_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_compound_info_data> mDataList = new List<s_compound_info_data>();
			// Each base item is cast as the loop runs. An item of a non-matching type throws, and
			// an empty base list gives an empty new list.
			foreach (s_compound_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_compound_info_data : s_static_info_data
		{
			public readonly int type;
			public readonly int typetext;
			public readonly string icon;
			public readonly int listtext;
			/// <summary>
			/// frontid and quantity are kept as raw strings; any splitting or number parsing is
			/// left to callers.
			/// </summary>
			public readonly string frontid;
			public readonly string quantity;
			public readonly int queenid;

			public s_compound_info_data( int id , int type , int typetext , string icon , int listtext , string frontid , string quantity , int queenid )
			{
				this.id = id;
				this.type = type;
				this.typetext = typetext;
				this.icon = icon;
				this.listtext = listtext;
				this.frontid = frontid;
				this.quantity = quantity;
				this.queenid = queenid;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// The column types alternate, so each getter must match its position. icon is the
			// fourth argument, read with GetString, and listtext is the fifth, read with GetInt32.
			return new s_compound_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("type")),
				dataReader.GetInt32(dataReader.GetOrdinal("typetext")),
				dataReader.GetString(dataReader.GetOrdinal("icon")),
				dataReader.GetInt32(dataReader.GetOrdinal("listtext")),
				dataReader.GetString(dataReader.GetOrdinal("frontid")),
				dataReader.GetString(dataReader.GetOrdinal("quantity")),
				dataReader.GetInt32(dataReader.GetOrdinal("queenid")));
		}

	}
	
}
