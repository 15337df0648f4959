/*
 * Reads the s_sociaty_skill_info table into typed records. The class keeps one instance, created
 * and named on first use, behind static wrappers that call the inherited methods. gen_item
 * produces an s_sociaty_skill_info_data with three integers and two strings per row.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_skill_info : s_static_info
	{
		public s_sociaty_skill_info()
		{
		}

		private static s_sociaty_skill_info mInstance = null;

		public static s_sociaty_skill_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_skill_info();
				mInstance.tableName = "s_sociaty_skill_info";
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

		public static s_sociaty_skill_info_data GetDataById(int id)
		{
			// Null-check the result, because the as cast turns both a null from the base and a
			// mismatched type into null.
			return getInstance()._GetDataById(id) as s_sociaty_skill_info_data;
		}

		public static List<s_sociaty_skill_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_skill_info_data> rd = new List<s_sociaty_skill_info_data>();
			foreach(s_sociaty_skill_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			// Forwards to the inherited _LoadAllData on the shared instance; what loading does is
			// decided in the base.
			getInstance()._LoadAllData();
		}

		public class s_sociaty_skill_info_data : s_static_info_data
		{
			public readonly int skill;
			public readonly int sociatylevel;
			public readonly int skilllevel;
			/// <summary>
			/// consumetype and consumet are held as raw text from the table; no parsing is done
			/// here.
			/// </summary>
			public readonly string consumetype;
			public readonly string consumet;

			public s_sociaty_skill_info_data(int id, int skill, int sociatylevel, int skilllevel, string consumetype, string consumet)
			{
				this.id = id;
				this.skill = skill;
				this.sociatylevel = sociatylevel;
				this.skilllevel = skilllevel;
				this.consumetype = consumetype;
				this.consumet = consumet;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// The integers come first, then the two string columns, matching the constructor's
			// parameter order.
			return new s_sociaty_skill_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("skill")), dataReader.GetInt32(dataReader.GetOrdinal("sociatylevel")), dataReader.GetInt32(dataReader.GetOrdinal("skilllevel")), dataReader.GetString(dataReader.GetOrdinal("consumetype")), dataReader.GetString(dataReader.GetOrdinal("consumet")));
		}
	}
}
