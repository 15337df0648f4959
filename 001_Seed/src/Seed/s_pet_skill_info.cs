using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
namespace Seed
{
	class s_pet_skill_info : s_static_info
	{
		public class s_pet_skill_info_data : s_static_info_data
		{
			public readonly int openSkillId;
			public readonly int needStepNum;
			public readonly int costItemId;
			public readonly int costItemNum;
			public readonly int costTypeId;

			/// <summary>
			/// All six arguments are ints, so swapping two here or in gen_item compiles and
			/// silently fills the wrong fields.
			/// </summary>
			public s_pet_skill_info_data(int id, int openSkillId, int needStepNum, int costItemId, int costItemNum, int costTypeId)
			{
				this.id = (int)id;
				this.openSkillId = (int)openSkillId;
				this.needStepNum = (int)needStepNum;
				this.costItemId = (int)costItemId;
				this.costItemNum = (int)costItemNum;
				this.costTypeId = (int)costTypeId;
			}
		}
		
		static s_pet_skill_info mInstance = null;
		public static s_pet_skill_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_skill_info();
				mInstance.tableName = "s_pet_skill_info";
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
		
		public static s_pet_skill_info_data GetDataById(int id)
		{
			// Gives null when the base returns null or a record of another type.
			return getInstance()._GetDataById(id) as s_pet_skill_info_data;
		}

		public static List<s_pet_skill_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_skill_info_data> list_ret = new List<s_pet_skill_info_data>();
			// A record of another type in the base list makes the typed foreach throw
			// InvalidCastException.
			foreach(s_pet_skill_info_data data in list)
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
			// Every column is read with GetInt32 after a lookup by name.
			return new s_pet_skill_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("openSkillId")), dataReader.GetInt32(dataReader.GetOrdinal("needStepNum")), dataReader.GetInt32(dataReader.GetOrdinal("costItemId")), dataReader.GetInt32(dataReader.GetOrdinal("costItemNum")), dataReader.GetInt32(dataReader.GetOrdinal("costTypeId")));
		}
	}
}
