/*
 * Exposes the skill upgrade table through static methods that forward to one lazily created
 * instance of this class. gen_item reads seven integer columns by name into an
 * s_skill_upgrade_info_data with readonly fields. The lookup methods take the base's generic
 * results and hand them back typed as that nested class.
 */
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_skill_upgrade_info : s_static_info
	{
		public s_skill_upgrade_info()
		{
		}

		private static s_skill_upgrade_info mInstance = null;

		/// <summary>
		/// The table name is assigned right after construction, before the first return, so every
		/// caller of getInstance receives an instance that already carries it.
		/// </summary>
		public static s_skill_upgrade_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_skill_upgrade_info();
				mInstance.tableName = "s_skill_upgrade_info";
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

		public static s_skill_upgrade_info_data GetDataById(int id)
		{
			// The as cast yields null both when the base returns null and when it returns an
			// object of another data type.
			return getInstance()._GetDataById(id) as s_skill_upgrade_info_data;
		}

		public static List<s_skill_upgrade_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_skill_upgrade_info_data> rd = new List<s_skill_upgrade_info_data>();
			// The typed loop variable casts each element, so one element of another type throws
			// InvalidCastException; the order of the base's list is kept.
			foreach(s_skill_upgrade_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public class s_skill_upgrade_info_data : s_static_info_data
		{
			public readonly int type;
			public readonly int level;
			public readonly int requiredLevel;
			public readonly int costGold;
			public readonly int costEssence;
			public readonly int combatEffectiveness;

			public s_skill_upgrade_info_data(int id, int type, int level, int requiredLevel, int costGold, int costEssence, int combatEffectiveness)
			{
				this.id = id;
				this.type = type;
				this.level = level;
				this.requiredLevel = requiredLevel;
				this.costGold = costGold;
				this.costEssence = costEssence;
				this.combatEffectiveness = combatEffectiveness;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Columns are found by name, so their order in the table does not matter, but the
			// argument order must match the constructor's parameters.
			return new s_skill_upgrade_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("type")), dataReader.GetInt32(dataReader.GetOrdinal("level")), dataReader.GetInt32(dataReader.GetOrdinal("requiredLevel")), dataReader.GetInt32(dataReader.GetOrdinal("costGold")), dataReader.GetInt32(dataReader.GetOrdinal("costEssence")), dataReader.GetInt32(dataReader.GetOrdinal("combatEffectiveness")));
		}
	}
}
