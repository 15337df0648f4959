/*
 * Serves the s_drop_packet_info table through a lazily created single instance. Its static methods
 * call getInstance to set the table name before forwarding to the inherited underscore methods.
 * gen_item turns each row into an s_drop_packet_info_data holding an id and five string columns,
 * which are left unparsed.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_drop_packet_info : s_static_info
	{
		private static s_drop_packet_info mInstance = null;
		public static new s_drop_packet_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_drop_packet_info();
				mInstance.tableName = "s_drop_packet_info";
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

		public static s_drop_packet_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_drop_packet_info_data;
		}

		public static List<s_drop_packet_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_drop_packet_info_data> mDataList = new List<s_drop_packet_info_data>();
			// The typed loop variable casts each base item, so items of another data type throw
			// here.
			foreach (s_drop_packet_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_drop_packet_info_data : s_static_info_data
		{
			/// <summary>
			/// All five payload fields are raw strings; splitting or parsing them is up to callers.
			/// </summary>
			public readonly string packet;
			public readonly string hzdropout;
			public readonly string hldropout;
			public readonly string tzdropout;
			public readonly string kndropout;

			public s_drop_packet_info_data( int id , string packet , string hzdropout , string hldropout , string tzdropout , string kndropout )
			{
				this.id = id;
				this.packet = packet;
				this.hzdropout = hzdropout;
				this.hldropout = hldropout;
				this.tzdropout = tzdropout;
				this.kndropout = kndropout;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// After id, every read is GetString, so the compiler cannot catch two swapped lines.
			// The order must follow the constructor: packet, hzdropout, hldropout, tzdropout,
			// kndropout.
			return new s_drop_packet_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetString(dataReader.GetOrdinal("packet")),
				dataReader.GetString(dataReader.GetOrdinal("hzdropout")),
				dataReader.GetString(dataReader.GetOrdinal("hldropout")),
				dataReader.GetString(dataReader.GetOrdinal("tzdropout")),
				dataReader.GetString(dataReader.GetOrdinal("kndropout")));
		}

	}
	
}
