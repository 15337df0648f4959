/*
 * Serves the s_sociaty_homebuilding_info table as typed records. A lazily built singleton holds
 * the table name, and each public static method forwards through it to the inherited base methods.
 * gen_item is the hook that turns a row into an s_sociaty_homebuilding_info_data with four integer
 * fields after id.
 */
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_homebuilding_info : s_static_info
	{
		public s_sociaty_homebuilding_info()
		{
		}

		/// <summary>
		/// Null until the first getInstance call; replacing it would point every static wrapper at
		/// a different object.
		/// </summary>
		private static s_sociaty_homebuilding_info mInstance = null;

		public static s_sociaty_homebuilding_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_homebuilding_info();
				mInstance.tableName = "s_sociaty_homebuilding_info";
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

		public static s_sociaty_homebuilding_info_data GetDataById(int id)
		{
			// Callers must null-check the result, because the as cast gives null both for a null
			// from the base and for a non-matching type.
			return getInstance()._GetDataById(id) as s_sociaty_homebuilding_info_data;
		}

		public static List<s_sociaty_homebuilding_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_homebuilding_info_data> rd = new List<s_sociaty_homebuilding_info_data>();
			foreach(s_sociaty_homebuilding_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		/// <summary>
		/// The four fields are readonly and set once in the constructor; id is inherited from the
		/// base data class.
		/// </summary>
		public class s_sociaty_homebuilding_info_data : s_static_info_data
		{
			public readonly int number_max;
			public readonly int upgrade_cost;
			public readonly int limit_level;
			public readonly int maintain_cost;

			public s_sociaty_homebuilding_info_data(int id, int number_max, int upgrade_cost, int limit_level, int maintain_cost)
			{
				this.id = id;
				this.number_max = number_max;
				this.upgrade_cost = upgrade_cost;
				this.limit_level = limit_level;
				this.maintain_cost = maintain_cost;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Five GetInt32 reads by column name, passed in the constructor's parameter order.
			return new s_sociaty_homebuilding_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("number_max")), dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost")), dataReader.GetInt32(dataReader.GetOrdinal("limit_level")), dataReader.GetInt32(dataReader.GetOrdinal("maintain_cost")));
		}
	}
}
