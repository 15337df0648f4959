/*
 * Maps the s_statistics_info table, which pairs an id with two text values, into
 * s_statistics_info_data records. One shared instance, made on first use, backs the static count,
 * lookup, query and load wrappers. gen_item builds the record from the reader's current row.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_statistics_info : s_static_info
	{
		public s_statistics_info()
		{
		}

		private static s_statistics_info mInstance = null;

		public static s_statistics_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_statistics_info();
				mInstance.tableName = "s_statistics_info";
			}
			return mInstance;
		}

		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}

		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// The filter arrays pass straight through; this class adds no checks of its own.
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_statistics_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_statistics_info_data;
		}

		public static List<s_statistics_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_statistics_info_data> rd = new List<s_statistics_info_data>();
			// Each element is cast while copying, and the order from the base is kept.
			foreach(s_statistics_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public class s_statistics_info_data : s_static_info_data
		{
			/// <summary>
			/// Both fields hold the column text exactly as it was read.
			/// </summary>
			public readonly string button_event;
			public readonly string button_message;

			public s_statistics_info_data(int id, string button_event, string button_message)
			{
				this.id = id;
				this.button_event = button_event;
				this.button_message = button_message;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// One integer and two GetString reads, located by column name.
			return new s_statistics_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetString(dataReader.GetOrdinal("button_event")), dataReader.GetString(dataReader.GetOrdinal("button_message")));
		}
	}
}
