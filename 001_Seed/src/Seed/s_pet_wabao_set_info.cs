using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
namespace Seed
{
	class s_pet_wabao_set_info : s_static_info
	{
		public class s_pet_wabao_set_info_data : s_static_info_data
		{
			public readonly int level;
			public readonly int vip;
			public readonly int buttonhint;
			public readonly int hithint;

			/// <summary>
			/// All parameters are ints matched by position, so their order must match gen_item or
			/// values land in the wrong fields.
			/// </summary>
			public s_pet_wabao_set_info_data(int id, int level, int vip, int buttonhint, int hithint)
			{
				this.id = (int)id;
				this.level = (int)level;
				this.vip = (int)vip;
				this.buttonhint = (int)buttonhint;
				this.hithint = (int)hithint;
			}
		}
		
		static s_pet_wabao_set_info mInstance = null;
		public static s_pet_wabao_set_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_wabao_set_info();
				mInstance.tableName = "s_pet_wabao_set_info";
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
		
		public static s_pet_wabao_set_info_data GetDataById(int id)
		{
			// Null is returned when the base gives null or a record of another type.
			return getInstance()._GetDataById(id) as s_pet_wabao_set_info_data;
		}

		public static List<s_pet_wabao_set_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_wabao_set_info_data> list_ret = new List<s_pet_wabao_set_info_data>();
			// Each element is cast to the record type; a different record type throws
			// InvalidCastException.
			foreach(s_pet_wabao_set_info_data data in list)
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
			// Each column is found by name and read with GetInt32.
			return new s_pet_wabao_set_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("level")), dataReader.GetInt32(dataReader.GetOrdinal("vip")), dataReader.GetInt32(dataReader.GetOrdinal("buttonhint")), dataReader.GetInt32(dataReader.GetOrdinal("hithint")));
		}
	}
}
