/*
 * Wraps the s_sociaty_building_info table. One shared instance, created on demand, carries the
 * table name, and static wrappers forward counts, id lookups, queries and the bulk load to the
 * inherited underscore methods. gen_item turns one reader row into an s_sociaty_building_info_data
 * that holds image as text and its other three values as integers.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_sociaty_building_info : s_static_info
	{
		public s_sociaty_building_info()
		{
		}

		/// <summary>
		/// Shared instance behind every static wrapper; it stays null until getInstance first runs.
		/// </summary>
		private static s_sociaty_building_info mInstance = null;

		public static s_sociaty_building_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_sociaty_building_info();
				mInstance.tableName = "s_sociaty_building_info";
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

		public static s_sociaty_building_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sociaty_building_info_data;
		}

		public static List<s_sociaty_building_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> ld = getInstance()._GetDataByQuery(col, op, value);
			List<s_sociaty_building_info_data> rd = new List<s_sociaty_building_info_data>();
			// Re-types the base's list one element at a time into a new list, so adding to the
			// returned list leaves the base's list as it was.
			foreach(s_sociaty_building_info_data data in ld)
			{
				rd.Add(data);
			}
			return rd;
		}

		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public class s_sociaty_building_info_data : s_static_info_data
		{
			public readonly int name;
			public readonly string image;
			public readonly int details;
			public readonly int buttom;

			public s_sociaty_building_info_data(int id, int name, string image, int details, int buttom)
			{
				this.id = id;
				this.name = name;
				this.image = image;
				this.details = details;
				this.buttom = buttom;
			}
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// image is read with GetString and the rest with GetInt32; a column stored as another
			// type is left to the reader's conversion rules.
			return new s_sociaty_building_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("name")), dataReader.GetString(dataReader.GetOrdinal("image")), dataReader.GetInt32(dataReader.GetOrdinal("details")), dataReader.GetInt32(dataReader.GetOrdinal("buttom")));
		}
	}
}
