/*
 * Loads rows of the s_stronger_info table into read-only s_stronger_info_data records through one
 * shared instance that is created lazily. Each static method fetches that instance and forwards to
 * an inherited underscore method. The only table-specific parts are the table name and gen_item,
 * which turns the reader's current row into a record.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_stronger_info : Seed.s_static_info {

		public s_stronger_info(): base() {}
		private static s_stronger_info mInstance = null;
		/// <summary>
		/// Creates the instance and sets its inherited tableName only on the first call. Every
		/// later call returns that same object, so the name is assigned once.
		/// </summary>
		public static s_stronger_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_stronger_info();
				mInstance.tableName = "s_stronger_info";
			}
			return mInstance;
		}
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount() ;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}
		public static s_stronger_info_data GetDataById (int id)
		{
			return getInstance()._GetDataById(id) as s_stronger_info_data;
			
		}
		public static List<s_stronger_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			List<s_stronger_info_data> item = new List<s_stronger_info_data>();
			// The typed loop variable casts each base record. A record of any other type throws
			// InvalidCastException here, while null entries pass through.
			foreach(s_stronger_info_data v in tmp) {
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
			// GetOrdinal finds each column by name, so column order in the result set is free. The
			// arguments, however, must follow the constructor's parameter order.
			return new s_stronger_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("tab")), 
				dataReader.GetInt32(dataReader.GetOrdinal("tabName")), 
				dataReader.GetString(dataReader.GetOrdinal("function")), 
				dataReader.GetInt32(dataReader.GetOrdinal("title")), 
				dataReader.GetInt32(dataReader.GetOrdinal("description")), 
				dataReader.GetString(dataReader.GetOrdinal("icon")), 
				dataReader.GetInt32(dataReader.GetOrdinal("requireLevel"))
			);
		}
		
		public class s_stronger_info_data : s_static_info_data {
			public readonly int tab;
			public readonly int tabName;
			public readonly string function;
			public readonly int title;
			public readonly int description;
			public readonly string icon;
			public readonly int requireLevel;

			public s_stronger_info_data (
				int id, 
				int tab, 
				int tabName, 
				string function, 
				int title, 
				int description, 
				string icon, 
				int requireLevel
			) {
				this.id = id;
				this.tab = tab;
				this.tabName = tabName;				
				this.function = function;				
				this.title = title;				
				this.description = description;				
				this.icon = icon;				
				this.requireLevel = requireLevel;				
			}
		}
	}
}
