/*
 * Reads the s_talk_legend_info table, whose rows carry only an id and a multi_language integer,
 * into s_talk_legend_info_data objects. Static methods reach one shared instance through
 * getInstance and delegate to the inherited query methods. gen_item supplies the per-row
 * conversion.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_talk_legend_info : Seed.s_static_info {

		public s_talk_legend_info(): base() {}
		private static s_talk_legend_info mInstance = null;
		public static s_talk_legend_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_talk_legend_info();
				mInstance.tableName = "s_talk_legend_info";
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
		public static s_talk_legend_info_data GetDataById (int id)
		{
			return getInstance()._GetDataById(id) as s_talk_legend_info_data;
			
		}
		public static List<s_talk_legend_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			// The inherited query returns base-typed records, and they are copied into a new list
			// of the derived type. The caller therefore gets a separate list object.
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			List<s_talk_legend_info_data> item = new List<s_talk_legend_info_data>();
			foreach(s_talk_legend_info_data v in tmp) {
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
			return new s_talk_legend_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("multi_language"))
			);
		}
		
		public class s_talk_legend_info_data : s_static_info_data {
			public readonly int multi_language;

			public s_talk_legend_info_data (
				int id, 
				int multi_language
			) {
				// id is declared on the base data type and assigned here; multi_language is the
				// only field this type adds.
				this.id = id;
				this.multi_language = multi_language;				
			}
		}
	}
}
