using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace Seed
{
	class s_pet_levelexp_info : s_static_info
	{
		public class s_pet_levelexp_info_data : s_static_info_data
		{
			public readonly int pet_id;
			public readonly int quality;
			/// <summary>
			/// exp is read with GetString and stored as text, while gold is read with GetInt32;
			/// costType, costId and costNum are also kept as unparsed text.
			/// </summary>
			public readonly string exp;
			public readonly int gold;
			public readonly string costType;
			public readonly string costId;
			public readonly string costNum;

			/// <summary>
			/// Arguments are positional and must follow the column order used in gen_item.
			/// </summary>
			public s_pet_levelexp_info_data(int id, int pet_id, int quality, string exp, int gold, string costType, string costId, string costNum)
			{
				this.id = (int)id;
				this.pet_id = (int)pet_id;
				this.quality = (int)quality;
				this.exp = (string)exp;
				this.gold = (int)gold;
				this.costType = (string)costType;
				this.costId = (string)costId;
				this.costNum = (string)costNum;
			}
		}
		
		static s_pet_levelexp_info mInstance = null;
		public static s_pet_levelexp_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_levelexp_info();
				mInstance.tableName = "s_pet_levelexp_info";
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
		
		public static s_pet_levelexp_info_data GetDataById(int id)
		{
			// The as cast turns a missing record or a record of another type into null.
			return getInstance()._GetDataById(id) as s_pet_levelexp_info_data;
		}

		public static List<s_pet_levelexp_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_levelexp_info_data> list_ret = new List<s_pet_levelexp_info_data>();
			// Each element is cast to s_pet_levelexp_info_data; a record of another type throws
			// InvalidCastException.
			foreach(s_pet_levelexp_info_data data in list)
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
			// Columns are looked up by name, so each of the eight named columns must exist in the
			// table.
			return new s_pet_levelexp_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("pet_id")), dataReader.GetInt32(dataReader.GetOrdinal("quality")), dataReader.GetString(dataReader.GetOrdinal("exp")), dataReader.GetInt32(dataReader.GetOrdinal("gold")), dataReader.GetString(dataReader.GetOrdinal("costType")), dataReader.GetString(dataReader.GetOrdinal("costId")), dataReader.GetString(dataReader.GetOrdinal("costNum")));
		}
	}
}
