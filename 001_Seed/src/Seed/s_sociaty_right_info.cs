/*
 * Wraps the s_sociaty_right_info table, whose rows hold title1_id, four right values and describe,
 * all as integers. Static entry points forward to the base through one lazily created instance
 * that carries the table name. gen_item maps rows, and the typed getters narrow the base's results
 * back to s_sociaty_right_info_data.
 */
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_right_info : s_static_info
	{
		public s_sociaty_right_info()
		{
		}

		/// <summary>
		/// Holds the one instance that the static members of this class go through.
		/// </summary>
		private static s_sociaty_right_info mInstance = null;

		public static s_sociaty_right_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_right_info();
				mInstance.tableName = "s_sociaty_right_info";
			}
			return mInstance;
		}

		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}

		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// Forwards the filter arrays as given; how they combine is decided by the base.
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_sociaty_right_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sociaty_right_info_data;
		}

		public static List<s_sociaty_right_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_right_info_data> rd = new List<s_sociaty_right_info_data>();
			// Copying into a new typed list keeps the order the base returned.
			foreach(s_sociaty_right_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public class s_sociaty_right_info_data : s_static_info_data
		{
			public readonly int title1_id;
			public readonly int right1;
			public readonly int right2;
			public readonly int right3;
			public readonly int right4;
			public readonly int describe;

			public s_sociaty_right_info_data(int id, int title1_id, int right1, int right2, int right3, int right4, int describe)
			{
				this.id = id;
				this.title1_id = title1_id;
				this.right1 = right1;
				this.right2 = right2;
				this.right3 = right3;
				this.right4 = right4;
				this.describe = describe;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Seven GetInt32 reads; right1 to right4 must stay in this order to land in the
			// matching fields.
			return new s_sociaty_right_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("title1_id")), dataReader.GetInt32(dataReader.GetOrdinal("right1")), dataReader.GetInt32(dataReader.GetOrdinal("right2")), dataReader.GetInt32(dataReader.GetOrdinal("right3")), dataReader.GetInt32(dataReader.GetOrdinal("right4")), dataReader.GetInt32(dataReader.GetOrdinal("describe")));
		}
	}
}
