/*
 * Loads and looks up s_sociaty_market_info rows, each with five text columns and three integer
 * ones after id. The static wrappers pass through a lazily made instance whose table name is set
 * when it is created. The gen_item override converts a reader row into an
 * s_sociaty_market_info_data. Results from the base arrive as the shared base data type and are
 * narrowed here: by as for single lookups and by a casting loop for query results.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_market_info : s_static_info
	{
		public s_sociaty_market_info()
		{
		}

		private static s_sociaty_market_info mInstance = null;

		public static s_sociaty_market_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_market_info();
				mInstance.tableName = "s_sociaty_market_info";
			}
			return mInstance;
		}

		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}

		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// Counting takes the same three filter arrays as GetDataByQuery and forwards them
			// unchanged.
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_sociaty_market_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sociaty_market_info_data;
		}

		public static List<s_sociaty_market_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_market_info_data> rd = new List<s_sociaty_market_info_data>();
			foreach(s_sociaty_market_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public class s_sociaty_market_info_data : s_static_info_data
		{
			/// <summary>
			/// goods_max, costType, costId, costNum and opengoods stay as stored text; no splitting
			/// or number conversion happens in this class.
			/// </summary>
			public readonly string goods_max;
			public readonly string costType;
			public readonly string costId;
			public readonly string costNum;
			public readonly int upgrade_cost;
			public readonly int limit_level;
			public readonly int maintain_cost;
			public readonly string opengoods;

			public s_sociaty_market_info_data(int id, string goods_max, string costType, string costId, string costNum, int upgrade_cost, int limit_level, int maintain_cost, string opengoods)
			{
				this.id = id;
				this.goods_max = goods_max;
				this.costType = costType;
				this.costId = costId;
				this.costNum = costNum;
				this.upgrade_cost = upgrade_cost;
				this.limit_level = limit_level;
				this.maintain_cost = maintain_cost;
				this.opengoods = opengoods;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Nine reads in constructor order: id, four strings, three integers, then opengoods as
			// a string.
			return new s_sociaty_market_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetString(dataReader.GetOrdinal("goods_max")), dataReader.GetString(dataReader.GetOrdinal("costType")), dataReader.GetString(dataReader.GetOrdinal("costId")), dataReader.GetString(dataReader.GetOrdinal("costNum")), dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost")), dataReader.GetInt32(dataReader.GetOrdinal("limit_level")), dataReader.GetInt32(dataReader.GetOrdinal("maintain_cost")), dataReader.GetString(dataReader.GetOrdinal("opengoods")));
		}
	}
}
