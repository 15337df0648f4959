/*
 * Maps the s_talk_info table to s_talk_info_data records and exposes static lookups that all go
 * through one lazily created instance. The inherited methods do the querying. This class supplies
 * the table name when the instance is first created, plus a gen_item override that builds a record
 * from the current reader row.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_talk_info : Seed.s_static_info {

		public s_talk_info(): base() {}
		private static s_talk_info mInstance = null;
		public static s_talk_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_talk_info();
				mInstance.tableName = "s_talk_info";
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
		public static s_talk_info_data GetDataById (int id)
		{
			// The as cast yields null instead of throwing when the inherited lookup returns null
			// or a record of another type, so callers must check the result.
			return getInstance()._GetDataById(id) as s_talk_info_data;
			
		}
		public static List<s_talk_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			List<s_talk_info_data> item = new List<s_talk_info_data>();
			foreach(s_talk_info_data v in tmp) {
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
			// text, talk_id and level are read with GetInt32 and talk_id_show with GetString. A
			// column stored as another type, or holding NULL, makes the typed getter throw.
			return new s_talk_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("text")), 
				dataReader.GetString(dataReader.GetOrdinal("talk_id_show")), 
				dataReader.GetInt32(dataReader.GetOrdinal("talk_id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("level"))
			);
		}
		
		public class s_talk_info_data : s_static_info_data {
			public readonly int text;
			public readonly string talk_id_show;
			public readonly int talk_id;
			public readonly int level;

			public s_talk_info_data (
				int id, 
				int text, 
				string talk_id_show, 
				int talk_id, 
				int level
			) {
				this.id = id;
				this.text = text;				
				this.talk_id_show = talk_id_show;				
				this.talk_id = talk_id;				
				this.level = level;				
			}
		}
	}
}
