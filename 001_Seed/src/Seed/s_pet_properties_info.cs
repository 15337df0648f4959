using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace Seed
{
	class s_pet_properties_info : s_static_info
	{
		public class s_pet_properties_info_data : s_static_info_data
		{
			public readonly int petid;
			public readonly string propertiesId;
			public readonly string properties;
			/// <summary>
			/// propertiesId, properties and growup are stored as the column's raw text, with no
			/// parsing here.
			/// </summary>
			public readonly string growup;
			/// <summary>
			/// coefficient is the only float field and is read with GetFloat; basisfighting and
			/// fightingup are integers.
			/// </summary>
			public readonly float coefficient;
			public readonly int basisfighting;
			public readonly int fightingup;

			/// <summary>
			/// Values are matched by position, so this order must stay in step with gen_item.
			/// </summary>
			public s_pet_properties_info_data(int id, int petid, string propertiesId, string properties, string growup, float coefficient, int basisfighting, int fightingup)
			{
				this.id = (int)id;
				this.petid = (int)petid;
				this.propertiesId = (string)propertiesId;
				this.properties = (string)properties;
				this.growup = (string)growup;
				this.coefficient = (float)coefficient;
				this.basisfighting = (int)basisfighting;
				this.fightingup = (int)fightingup;
			}
		}
		
		static s_pet_properties_info mInstance = null;
		public static s_pet_properties_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_properties_info();
				mInstance.tableName = "s_pet_properties_info";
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
		
		public static s_pet_properties_info_data GetDataById(int id)
		{
			// The as cast yields null for a missing record or one of another type.
			return getInstance()._GetDataById(id) as s_pet_properties_info_data;
		}

		public static List<s_pet_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_properties_info_data> list_ret = new List<s_pet_properties_info_data>();
			// Each element is cast to the record type; one of another type throws
			// InvalidCastException.
			foreach(s_pet_properties_info_data data in list)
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
			// Columns are found by name, so their order in the table does not matter but each name
			// must exist.
			return new s_pet_properties_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("petid")), dataReader.GetString(dataReader.GetOrdinal("propertiesId")), dataReader.GetString(dataReader.GetOrdinal("properties")), dataReader.GetString(dataReader.GetOrdinal("growup")), dataReader.GetFloat(dataReader.GetOrdinal("coefficient")), dataReader.GetInt32(dataReader.GetOrdinal("basisfighting")), dataReader.GetInt32(dataReader.GetOrdinal("fightingup")));
		}
	}
}
