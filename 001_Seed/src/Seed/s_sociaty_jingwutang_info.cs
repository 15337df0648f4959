/*
 * Reads the s_sociaty_jingwutang_info table into typed records through a shared instance that is
 * created the first time any static method needs it. gen_item maps one row to an
 * s_sociaty_jingwutang_info_data, keeping openskill_max and skillopen as raw strings and the
 * remaining columns as integers. GetDataById and GetDataByQuery then cast the base's generic
 * results back to that type.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_jingwutang_info : s_static_info
	{
		public s_sociaty_jingwutang_info()
		{
		}

		private static s_sociaty_jingwutang_info mInstance = null;

		public static s_sociaty_jingwutang_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_jingwutang_info();
				mInstance.tableName = "s_sociaty_jingwutang_info";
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

		public static s_sociaty_jingwutang_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sociaty_jingwutang_info_data;
		}

		/// <summary>
		/// Returns a fresh list in the base's order; a null list from the base would make the
		/// foreach below throw NullReferenceException.
		/// </summary>
		public static List<s_sociaty_jingwutang_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_jingwutang_info_data> rd = new List<s_sociaty_jingwutang_info_data>();
			foreach(s_sociaty_jingwutang_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public class s_sociaty_jingwutang_info_data : s_static_info_data
		{
			/// <summary>
			/// Kept as the text stored in the table; nothing in this class splits or parses it.
			/// </summary>
			public readonly string openskill_max;
			public readonly int skillmax;
			public readonly int upgrade_cost;
			public readonly int limit_level;
			public readonly int maintain_cost;
			public readonly string skillopen;

			public s_sociaty_jingwutang_info_data(int id, string openskill_max, int skillmax, int upgrade_cost, int limit_level, int maintain_cost, string skillopen)
			{
				this.id = id;
				this.openskill_max = openskill_max;
				this.skillmax = skillmax;
				this.upgrade_cost = upgrade_cost;
				this.limit_level = limit_level;
				this.maintain_cost = maintain_cost;
				this.skillopen = skillopen;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Seven columns are read by name, and the two strings sit at the second and seventh
			// constructor positions, so any reordering of the parameters must be mirrored here.
			return new s_sociaty_jingwutang_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetString(dataReader.GetOrdinal("openskill_max")), dataReader.GetInt32(dataReader.GetOrdinal("skillmax")), dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost")), dataReader.GetInt32(dataReader.GetOrdinal("limit_level")), dataReader.GetInt32(dataReader.GetOrdinal("maintain_cost")), dataReader.GetString(dataReader.GetOrdinal("skillopen")));
		}
	}
}
