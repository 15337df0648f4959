/*
 * Typed front end for the two-value s_sociaty_juyitang_info table. One instance, created lazily
 * and tagged with the table name, backs every static call, and gen_item builds each
 * s_sociaty_juyitang_info_data from the reader.
 */
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_juyitang_info : s_static_info
	{
		public s_sociaty_juyitang_info()
		{
		}

		private static s_sociaty_juyitang_info mInstance = null;

		/// <summary>
		/// The first call creates and names the instance; later calls return that same object.
		/// </summary>
		public static s_sociaty_juyitang_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_juyitang_info();
				mInstance.tableName = "s_sociaty_juyitang_info";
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

		public static s_sociaty_juyitang_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sociaty_juyitang_info_data;
		}

		public static List<s_sociaty_juyitang_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			// Built fresh so the caller gets a list typed to this table's data class.
			List<s_sociaty_juyitang_info_data> rd = new List<s_sociaty_juyitang_info_data>();
			foreach(s_sociaty_juyitang_info_data data in ld)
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
		/// Row with readonly sociaty_level and upgrade_cost plus the inherited id.
		/// </summary>
		public class s_sociaty_juyitang_info_data : s_static_info_data
		{
			public readonly int sociaty_level;
			public readonly int upgrade_cost;

			public s_sociaty_juyitang_info_data(int id, int sociaty_level, int upgrade_cost)
			{
				this.id = id;
				this.sociaty_level = sociaty_level;
				this.upgrade_cost = upgrade_cost;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Three integer reads by column name; a column name missing from the result makes
			// GetOrdinal throw before the constructor runs.
			return new s_sociaty_juyitang_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("sociaty_level")), dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost")));
		}
	}
}
