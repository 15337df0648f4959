/*
 * Provides typed access to the s_sociaty_position_info table. A single instance, built and given
 * its table name on first request, carries every static call to the inherited base methods.
 * gen_item converts reader rows into s_sociaty_position_info_data objects with five integer
 * fields.
 */
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_position_info : s_static_info
	{
		public s_sociaty_position_info()
		{
		}

		private static s_sociaty_position_info mInstance = null;

		public static s_sociaty_position_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_position_info();
				mInstance.tableName = "s_sociaty_position_info";
			}
			return mInstance;
		}

		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}

		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_sociaty_position_info_data GetDataById(int id)
		{
			// Returns null when the base gives null or an object that is not an
			// s_sociaty_position_info_data.
			return getInstance()._GetDataById(id) as s_sociaty_position_info_data;
		}

		public static List<s_sociaty_position_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_position_info_data> rd = new List<s_sociaty_position_info_data>();
			// The explicit loop type is a cast, so one foreign element throws InvalidCastException
			// and no list is returned.
			foreach(s_sociaty_position_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public class s_sociaty_position_info_data : s_static_info_data
		{
			/// <summary>
			/// higher_position and lower_position are plain integers; this class does not resolve
			/// them to other rows.
			/// </summary>
			public readonly int league_level;
			public readonly int position_ID;
			public readonly int num_max;
			public readonly int higher_position;
			public readonly int lower_position;

			public s_sociaty_position_info_data(int id, int league_level, int position_ID, int num_max, int higher_position, int lower_position)
			{
				this.id = id;
				this.league_level = league_level;
				this.position_ID = position_ID;
				this.num_max = num_max;
				this.higher_position = higher_position;
				this.lower_position = lower_position;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Six integer columns located by name, so the column order in the table can change
			// without touching this line.
			return new s_sociaty_position_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("league_level")), dataReader.GetInt32(dataReader.GetOrdinal("position_ID")), dataReader.GetInt32(dataReader.GetOrdinal("num_max")), dataReader.GetInt32(dataReader.GetOrdinal("higher_position")), dataReader.GetInt32(dataReader.GetOrdinal("lower_position")));
		}
	}
}
