/*
 * Turns rows of the s_talk_show_info table into s_talk_show_info_data objects holding an id plus
 * image and color strings. All static entry points share one instance created on the first
 * getInstance call and pass their arguments unchanged to inherited methods. gen_item is the only
 * per-table conversion.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_talk_show_info : Seed.s_static_info {

		public s_talk_show_info(): base() {}
		private static s_talk_show_info mInstance = null;
		public static s_talk_show_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_talk_show_info();
				mInstance.tableName = "s_talk_show_info";
			}
			return mInstance;
		}
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount() ;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// col, op and value are passed through untouched, so any rule on their lengths or
			// contents is applied by the inherited _GetDataCount, not here.
			return getInstance()._GetDataCount(col, op, value);
		}
		public static s_talk_show_info_data GetDataById (int id)
		{
			return getInstance()._GetDataById(id) as s_talk_show_info_data;
			
		}
		public static List<s_talk_show_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			List<s_talk_show_info_data> item = new List<s_talk_show_info_data>();
			foreach(s_talk_show_info_data v in tmp) {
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
			// image and color are both read with GetString, so each must be non-NULL text in the
			// row.
			return new s_talk_show_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetString(dataReader.GetOrdinal("image")), 
				dataReader.GetString(dataReader.GetOrdinal("color"))
			);
		}
		
		public class s_talk_show_info_data : s_static_info_data {
			public readonly string image;
			public readonly string color;

			public s_talk_show_info_data (
				int id, 
				string image, 
				string color
			) {
				this.id = id;
				this.image = image;				
				this.color = color;				
			}
		}
	}
}
