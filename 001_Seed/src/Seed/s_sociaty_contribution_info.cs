/*
 * Gives typed access to the s_sociaty_contribution_info rows, whose three values besides id are
 * fractional numbers. Static members reach the inherited query logic through one instance made on
 * first use. gen_item builds each row object, and the typed wrappers cast results back to
 * s_sociaty_contribution_info_data.
 */
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_contribution_info : s_static_info
	{
		public s_sociaty_contribution_info()
		{
		}

		private static s_sociaty_contribution_info mInstance = null;

		public static s_sociaty_contribution_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_contribution_info();
				mInstance.tableName = "s_sociaty_contribution_info";
			}
			return mInstance;
		}

		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}

		/// <summary>
		/// The three arrays go to the base unchanged; this layer neither checks their lengths nor
		/// pairs them up.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_sociaty_contribution_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sociaty_contribution_info_data;
		}

		public static List<s_sociaty_contribution_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_contribution_info_data> rd = new List<s_sociaty_contribution_info_data>();
			foreach(s_sociaty_contribution_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public class s_sociaty_contribution_info_data : s_static_info_data
		{
			/// <summary>
			/// Held as float, so table values are kept only at float precision.
			/// </summary>
			public readonly float gold;
			public readonly float money;
			public readonly float token;

			public s_sociaty_contribution_info_data(int id, float gold, float money, float token)
			{
				this.id = id;
				this.gold = gold;
				this.money = money;
				this.token = token;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// id is the only integer column here; gold, money and token are read through GetFloat.
			return new s_sociaty_contribution_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetFloat(dataReader.GetOrdinal("gold")), dataReader.GetFloat(dataReader.GetOrdinal("money")), dataReader.GetFloat(dataReader.GetOrdinal("token")));
		}
	}
}
