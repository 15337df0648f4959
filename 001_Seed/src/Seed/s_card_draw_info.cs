/*
 * Wraps the s_card_draw_info table in a lazily created single instance. Its static methods each
 * call getInstance first, so the table name is set before any inherited underscore method runs.
 * gen_item turns each row from a SQLite reader into an s_card_draw_info_data. The by-id and query
 * methods cast the inherited results down to that type.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_card_draw_info : s_static_info
	{
		private static s_card_draw_info mInstance = null;
		public static new s_card_draw_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_card_draw_info();
				mInstance.tableName = "s_card_draw_info";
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

		/// <summary>
		/// The as cast yields null when the base returns null or an item that is not an
		/// s_card_draw_info_data.
		/// </summary>
		public static s_card_draw_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_card_draw_info_data;
		}

		public static List<s_card_draw_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_card_draw_info_data> mDataList = new List<s_card_draw_info_data>();
			foreach (s_card_draw_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_card_draw_info_data : s_static_info_data
		{
			public readonly int txt;
			public readonly int costGold;
			public readonly int addRate;
			public readonly int dropPacket;

			public s_card_draw_info_data( int id , int txt , int costGold , int addRate , int dropPacket )
			{
				this.id = id;
				this.txt = txt;
				this.costGold = costGold;
				this.addRate = addRate;
				this.dropPacket = dropPacket;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// Columns are found by name, but the arguments are positional. The five int reads must
			// follow the constructor's order, because swapping two of them still compiles.
			return new s_card_draw_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("txt")),
				dataReader.GetInt32(dataReader.GetOrdinal("costGold")),
				dataReader.GetInt32(dataReader.GetOrdinal("addRate")),
				dataReader.GetInt32(dataReader.GetOrdinal("dropPacket")));
		}

	}
	
}
