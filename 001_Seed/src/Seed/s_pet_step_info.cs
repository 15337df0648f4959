using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
namespace Seed
{
	class s_pet_step_info : s_static_info
	{
		public class s_pet_step_info_data : s_static_info_data
		{
			public readonly int stepNum;
			public readonly int basicSuccessRate;
			public readonly int costItemId;
			public readonly int costItemNum;

			/// <summary>
			/// The five int parameters are matched by position only, so their order must mirror
			/// gen_item's arguments.
			/// </summary>
			public s_pet_step_info_data(int id, int stepNum, int basicSuccessRate, int costItemId, int costItemNum)
			{
				this.id = (int)id;
				this.stepNum = (int)stepNum;
				this.basicSuccessRate = (int)basicSuccessRate;
				this.costItemId = (int)costItemId;
				this.costItemNum = (int)costItemNum;
			}
		}
		
		static s_pet_step_info mInstance = null;
		public static s_pet_step_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_step_info();
				mInstance.tableName = "s_pet_step_info";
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
		
		public static s_pet_step_info_data GetDataById(int id)
		{
			// The as cast turns a missing or differently typed record into null.
			return getInstance()._GetDataById(id) as s_pet_step_info_data;
		}

		public static List<s_pet_step_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_step_info_data> list_ret = new List<s_pet_step_info_data>();
			// Each base element is cast to s_pet_step_info_data; a mismatch throws instead of
			// being skipped.
			foreach(s_pet_step_info_data data in list)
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
			// Each column is located by name and read with GetInt32.
			return new s_pet_step_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("stepNum")), dataReader.GetInt32(dataReader.GetOrdinal("basicSuccessRate")), dataReader.GetInt32(dataReader.GetOrdinal("costItemId")), dataReader.GetInt32(dataReader.GetOrdinal("costItemNum")));
		}
	}
}
