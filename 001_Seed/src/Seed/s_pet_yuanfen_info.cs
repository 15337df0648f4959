using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace Seed
{
	class s_pet_yuanfen_info : s_static_info
	{
		public class s_pet_yuanfen_info_data : s_static_info_data
		{
			public readonly int yuanfen_id;
			public readonly int pet_evolution;
			public readonly int multi_language;
			/// <summary>
			/// propertyid and property are kept as the raw column text; nothing here parses them.
			/// </summary>
			public readonly string propertyid;
			public readonly string property;

			/// <summary>
			/// Arguments are positional, so this order must match the one gen_item uses.
			/// </summary>
			public s_pet_yuanfen_info_data(int id, int yuanfen_id, int pet_evolution, int multi_language, string propertyid, string property)
			{
				this.id = (int)id;
				this.yuanfen_id = (int)yuanfen_id;
				this.pet_evolution = (int)pet_evolution;
				this.multi_language = (int)multi_language;
				this.propertyid = (string)propertyid;
				this.property = (string)property;
			}
		}
		
		static s_pet_yuanfen_info mInstance = null;
		public static s_pet_yuanfen_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_yuanfen_info();
				mInstance.tableName = "s_pet_yuanfen_info";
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
		
		public static s_pet_yuanfen_info_data GetDataById(int id)
		{
			// The as cast gives null for a missing record or one of another type.
			return getInstance()._GetDataById(id) as s_pet_yuanfen_info_data;
		}

		public static List<s_pet_yuanfen_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_yuanfen_info_data> list_ret = new List<s_pet_yuanfen_info_data>();
			// A base element of another record type makes this cast throw InvalidCastException.
			foreach(s_pet_yuanfen_info_data data in list)
			{
				list_ret.Add(data);
			}
			return list_ret;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Columns are located by name, so all six named columns must exist in the table.
			return new s_pet_yuanfen_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("yuanfen_id")), dataReader.GetInt32(dataReader.GetOrdinal("pet_evolution")), dataReader.GetInt32(dataReader.GetOrdinal("multi_language")), dataReader.GetString(dataReader.GetOrdinal("propertyid")), dataReader.GetString(dataReader.GetOrdinal("property")));
		}
	}
}
