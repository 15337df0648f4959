/*
 * Reads the s_treasure_info table into s_treasure_info_data records through a single shared
 * instance that getInstance creates on first use and tags with the table name. Static methods
 * forward to the inherited underscore methods. gen_item reads eleven integer columns and two
 * strings from the current row and passes them by position to the record constructor.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_treasure_info : Seed.s_static_info {

		public s_treasure_info(): base() {}
		private static s_treasure_info mInstance = null;
		public static s_treasure_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_treasure_info();
				mInstance.tableName = "s_treasure_info";
			}
			return mInstance;
		}
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount() ;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// Filtered count. The arrays pass straight through, so their meaning and any length
			// rule belong to the inherited _GetDataCount.
			return getInstance()._GetDataCount(col, op, value);
		}
		public static s_treasure_info_data GetDataById (int id)
		{
			return getInstance()._GetDataById(id) as s_treasure_info_data;
			
		}
		public static List<s_treasure_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			List<s_treasure_info_data> item = new List<s_treasure_info_data>();
			// Each element must be an s_treasure_info_data, or the implicit cast in this foreach
			// throws.
			foreach(s_treasure_info_data v in tmp) {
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
			// The drop packet and bluediamond columns are read with GetInt32 here, so in this
			// table they must hold integers, even though same-named columns elsewhere are strings.
			return new s_treasure_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("type")), 
				dataReader.GetInt32(dataReader.GetOrdinal("level_min")), 
				dataReader.GetInt32(dataReader.GetOrdinal("level_max")), 
				dataReader.GetInt32(dataReader.GetOrdinal("one_drop_packet")), 
				dataReader.GetInt32(dataReader.GetOrdinal("ten_drop_packet")), 
				dataReader.GetInt32(dataReader.GetOrdinal("one_bluediamond")), 
				dataReader.GetInt32(dataReader.GetOrdinal("dazhe_one")), 
				dataReader.GetInt32(dataReader.GetOrdinal("ten_bluediamond")), 
				dataReader.GetInt32(dataReader.GetOrdinal("dazhe_ten")), 
				dataReader.GetInt32(dataReader.GetOrdinal("dropId")), 
				dataReader.GetString(dataReader.GetOrdinal("huodong_time")), 
				dataReader.GetString(dataReader.GetOrdinal("huodong_text"))
			);
		}
		
		public class s_treasure_info_data : s_static_info_data {
			public readonly int type;
			public readonly int level_min;
			public readonly int level_max;
			public readonly int one_drop_packet;
			public readonly int ten_drop_packet;
			public readonly int one_bluediamond;
			/// <summary>
			/// dazhe_one follows one_bluediamond and dazhe_ten follows ten_bluediamond in both the
			/// reader calls and the constructor, so the pairs line up by position. Swapping any two
			/// of these int arguments would still compile.
			/// </summary>
			public readonly int dazhe_one;
			public readonly int ten_bluediamond;
			public readonly int dazhe_ten;
			public readonly int dropId;
			public readonly string huodong_time;
			public readonly string huodong_text;

			public s_treasure_info_data (
				int id, 
				int type, 
				int level_min, 
				int level_max, 
				int one_drop_packet, 
				int ten_drop_packet, 
				int one_bluediamond, 
				int dazhe_one, 
				int ten_bluediamond, 
				int dazhe_ten, 
				int dropId, 
				string huodong_time, 
				string huodong_text
			) {
				this.id = id;
				this.type = type;				
				this.level_min = level_min;				
				this.level_max = level_max;				
				this.one_drop_packet = one_drop_packet;				
				this.ten_drop_packet = ten_drop_packet;				
				this.one_bluediamond = one_bluediamond;				
				this.dazhe_one = dazhe_one;				
				this.ten_bluediamond = ten_bluediamond;				
				this.dazhe_ten = dazhe_ten;				
				this.dropId = dropId;				
				this.huodong_time = huodong_time;				
				this.huodong_text = huodong_text;				
			}
		}
	}
}
