/*
 * Reads the s_title_info table into s_title_info_data records, each with an id and twelve further
 * columns. A shared instance, built lazily by getInstance (which also sets its table name), serves
 * every static method. Those methods forward to inherited underscore methods, and gen_item maps
 * each reader row by column name to the constructor.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_title_info : Seed.s_static_info {

		public s_title_info(): base() {}
		private static s_title_info mInstance = null;
		public static s_title_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_title_info();
				mInstance.tableName = "s_title_info";
			}
			return mInstance;
		}
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount() ;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// The three arrays are handed to the inherited method as they are; this wrapper adds
			// no check of its own.
			return getInstance()._GetDataCount(col, op, value);
		}
		public static s_title_info_data GetDataById (int id)
		{
			return getInstance()._GetDataById(id) as s_title_info_data;
			
		}
		public static List<s_title_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			List<s_title_info_data> item = new List<s_title_info_data>();
			// Narrows each base record to s_title_info_data. A null list from the inherited call
			// would make this loop throw NullReferenceException.
			foreach(s_title_info_data v in tmp) {
				item.Add(v);
			}
			return item;
			
		}
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// The reader reads describe3 and titile_type before describe2, which matches the
			// constructor's parameter order exactly. That order is all that counts, because the
			// arguments bind by position, not by name.
			return new s_title_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("table_type")), 
				dataReader.GetInt32(dataReader.GetOrdinal("describe1")), 
				dataReader.GetInt32(dataReader.GetOrdinal("requireCareer")), 
				dataReader.GetInt32(dataReader.GetOrdinal("type")), 
				dataReader.GetString(dataReader.GetOrdinal("condition")), 
				dataReader.GetInt32(dataReader.GetOrdinal("describe3")), 
				dataReader.GetInt32(dataReader.GetOrdinal("titile_type")), 
				dataReader.GetString(dataReader.GetOrdinal("describe2")), 
				dataReader.GetInt32(dataReader.GetOrdinal("time")), 
				dataReader.GetString(dataReader.GetOrdinal("properties")), 
				dataReader.GetString(dataReader.GetOrdinal("propertiesValue")), 
				dataReader.GetInt32(dataReader.GetOrdinal("fighting"))
			);
		}
		
		public class s_title_info_data : s_static_info_data {
			public readonly int table_type;
			public readonly int describe1;
			public readonly int requireCareer;
			public readonly int type;
			public readonly string condition;
			public readonly int describe3;
			public readonly int titile_type;
			/// <summary>
			/// describe2 is a string while describe1 and describe3 are integers, so the three
			/// cannot be swapped for one another.
			/// </summary>
			public readonly string describe2;
			public readonly int time;
			public readonly string properties;
			/// <summary>
			/// properties and propertiesValue are both kept as raw strings; nothing here splits or
			/// pairs their contents.
			/// </summary>
			public readonly string propertiesValue;
			public readonly int fighting;

			public s_title_info_data (
				int id, 
				int table_type, 
				int describe1, 
				int requireCareer, 
				int type, 
				string condition, 
				int describe3, 
				int titile_type, 
				string describe2, 
				int time, 
				string properties, 
				string propertiesValue, 
				int fighting
			) {
				this.id = id;
				this.table_type = table_type;				
				this.describe1 = describe1;				
				this.requireCareer = requireCareer;				
				this.type = type;				
				this.condition = condition;				
				this.describe3 = describe3;				
				this.titile_type = titile_type;				
				this.describe2 = describe2;				
				this.time = time;				
				this.properties = properties;				
				this.propertiesValue = propertiesValue;				
				this.fighting = fighting;				
			}
		}
	}
}
