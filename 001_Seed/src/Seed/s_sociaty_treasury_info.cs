/*
 * Typed access layer for the s_sociaty_treasury_info table. Every static call goes through one
 * instance, created lazily with its table name set. gen_item converts each reader row into an
 * s_sociaty_treasury_info_data whose four fields after id are integers.
 */
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_treasury_info : s_static_info
	{
		public s_sociaty_treasury_info()
		{
		}

		private static s_sociaty_treasury_info mInstance = null;

		public static s_sociaty_treasury_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_treasury_info();
				// Set before the first return, so the instance handed out by getInstance already
				// carries the table name; an instance made with the public constructor would not
				// have it.
				mInstance.tableName = "s_sociaty_treasury_info";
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

		public static s_sociaty_treasury_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sociaty_treasury_info_data;
		}

		public static List<s_sociaty_treasury_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			// Narrows the base's generic list; an element of another type would throw
			// InvalidCastException in the loop below.
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_treasury_info_data> rd = new List<s_sociaty_treasury_info_data>();
			foreach(s_sociaty_treasury_info_data data in ld)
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
		/// Record whose money_max, upgrade_cost, limit_level and maintain_cost are readonly and set
		/// once by the constructor.
		/// </summary>
		public class s_sociaty_treasury_info_data : s_static_info_data
		{
			public readonly int money_max;
			public readonly int upgrade_cost;
			public readonly int limit_level;
			public readonly int maintain_cost;

			public s_sociaty_treasury_info_data(int id, int money_max, int upgrade_cost, int limit_level, int maintain_cost)
			{
				this.id = id;
				this.money_max = money_max;
				this.upgrade_cost = upgrade_cost;
				this.limit_level = limit_level;
				this.maintain_cost = maintain_cost;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Five integer reads by column name, in constructor order.
			return new s_sociaty_treasury_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("money_max")), dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost")), dataReader.GetInt32(dataReader.GetOrdinal("limit_level")), dataReader.GetInt32(dataReader.GetOrdinal("maintain_cost")));
		}
	}
}
