/*
 * Maps the s_treasure_huodong_info table into s_treasure_huodong_info_data records, reached
 * through static methods on one lazily created instance. getInstance builds that instance and
 * names its table on the first call, and every other static method forwards to an inherited
 * method. gen_item turns the reader's current row into a record, taking six integer columns and
 * then nine string columns.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_treasure_huodong_info : Seed.s_static_info {

		public s_treasure_huodong_info(): base() {}
		/// <summary>
		/// Shared instance; stays null until getInstance first runs.
		/// </summary>
		private static s_treasure_huodong_info mInstance = null;
		public static s_treasure_huodong_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_treasure_huodong_info();
				mInstance.tableName = "s_treasure_huodong_info";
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
		public static s_treasure_huodong_info_data GetDataById (int id)
		{
			// The as cast gives null for a missing record or one of another type, so the caller
			// must check before reading fields.
			return getInstance()._GetDataById(id) as s_treasure_huodong_info_data;
			
		}
		public static List<s_treasure_huodong_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			// A new list is built on each call, so changes the caller makes to it do not affect
			// the list the inherited query returned.
			List<s_treasure_huodong_info_data> item = new List<s_treasure_huodong_info_data>();
			foreach(s_treasure_huodong_info_data v in tmp) {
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
			// GetOrdinal finds each column by name. A NULL cell, or a column of another storage
			// type, makes GetInt32 or GetString throw.
			return new s_treasure_huodong_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("type")), 
				dataReader.GetInt32(dataReader.GetOrdinal("itemid")), 
				dataReader.GetInt32(dataReader.GetOrdinal("item_number")), 
				dataReader.GetInt32(dataReader.GetOrdinal("level_min")), 
				dataReader.GetInt32(dataReader.GetOrdinal("level_max")), 
				dataReader.GetString(dataReader.GetOrdinal("one_drop_packet")), 
				dataReader.GetString(dataReader.GetOrdinal("ten_drop_packet")), 
				dataReader.GetString(dataReader.GetOrdinal("resources_info")), 
				dataReader.GetString(dataReader.GetOrdinal("one_bluediamond")), 
				dataReader.GetString(dataReader.GetOrdinal("ten_bluediamond")), 
				dataReader.GetString(dataReader.GetOrdinal("ui_text01")), 
				dataReader.GetString(dataReader.GetOrdinal("ui_text02")), 
				dataReader.GetString(dataReader.GetOrdinal("ui_image")), 
				dataReader.GetString(dataReader.GetOrdinal("ui_zhanshi"))
			);
		}
		
		public class s_treasure_huodong_info_data : s_static_info_data {
			public readonly int type;
			public readonly int itemid;
			public readonly int item_number;
			/// <summary>
			/// level_min and level_max are stored as read; nothing in this type checks that the
			/// minimum does not exceed the maximum.
			/// </summary>
			public readonly int level_min;
			public readonly int level_max;
			public readonly string one_drop_packet;
			public readonly string ten_drop_packet;
			public readonly string resources_info;
			/// <summary>
			/// Unlike the s_treasure_info table, where the same-named columns are integers, the
			/// drop packet and bluediamond values here are strings.
			/// </summary>
			public readonly string one_bluediamond;
			public readonly string ten_bluediamond;
			public readonly string ui_text01;
			public readonly string ui_text02;
			public readonly string ui_image;
			public readonly string ui_zhanshi;

			public s_treasure_huodong_info_data (
				int id, 
				int type, 
				int itemid, 
				int item_number, 
				int level_min, 
				int level_max, 
				string one_drop_packet, 
				string ten_drop_packet, 
				string resources_info, 
				string one_bluediamond, 
				string ten_bluediamond, 
				string ui_text01, 
				string ui_text02, 
				string ui_image, 
				string ui_zhanshi
			) {
				this.id = id;
				this.type = type;				
				this.itemid = itemid;				
				this.item_number = item_number;				
				this.level_min = level_min;				
				this.level_max = level_max;				
				this.one_drop_packet = one_drop_packet;				
				this.ten_drop_packet = ten_drop_packet;				
				this.resources_info = resources_info;				
				this.one_bluediamond = one_bluediamond;				
				this.ten_bluediamond = ten_bluediamond;				
				this.ui_text01 = ui_text01;				
				this.ui_text02 = ui_text02;				
				this.ui_image = ui_image;				
				this.ui_zhanshi = ui_zhanshi;				
			}
		}
	}
}
