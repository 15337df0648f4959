using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace Seed
{
	class s_pet_passive_info : s_static_info
	{
		public class s_pet_passive_info_data : s_static_info_data
		{
			public readonly int skillID;
			/// <summary>
			/// skillname and skillDescribe are read as integers, while skillIcon is read as a
			/// string.
			/// </summary>
			public readonly int skillname;
			public readonly string skillIcon;
			public readonly int skillDescribe;
			/// <summary>
			/// propertiesId, properties and propertiesUpId keep the raw column text; this class
			/// does not parse them.
			/// </summary>
			public readonly string propertiesId;
			public readonly string properties;
			public readonly string propertiesUpId;
			public readonly int fighting;

			/// <summary>
			/// Parameters are filled by position, so their order must match the argument order in
			/// gen_item.
			/// </summary>
			public s_pet_passive_info_data(int id, int skillID, int skillname, string skillIcon, int skillDescribe, string propertiesId, string properties, string propertiesUpId, int fighting)
			{
				this.id = (int)id;
				this.skillID = (int)skillID;
				this.skillname = (int)skillname;
				this.skillIcon = (string)skillIcon;
				this.skillDescribe = (int)skillDescribe;
				this.propertiesId = (string)propertiesId;
				this.properties = (string)properties;
				this.propertiesUpId = (string)propertiesUpId;
				this.fighting = (int)fighting;
			}
		}
		
		static s_pet_passive_info mInstance = null;
		public static s_pet_passive_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_passive_info();
				mInstance.tableName = "s_pet_passive_info";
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
		
		public static s_pet_passive_info_data GetDataById(int id)
		{
			// Returns null when the base result is null or of another record type.
			return getInstance()._GetDataById(id) as s_pet_passive_info_data;
		}

		public static List<s_pet_passive_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_passive_info_data> list_ret = new List<s_pet_passive_info_data>();
			// The typed loop casts each element, so a foreign record type throws rather than being
			// skipped.
			foreach(s_pet_passive_info_data data in list)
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
			// Each column is located by name with GetOrdinal and read with the getter matching the
			// field's type.
			return new s_pet_passive_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("skillID")), dataReader.GetInt32(dataReader.GetOrdinal("skillname")), dataReader.GetString(dataReader.GetOrdinal("skillIcon")), dataReader.GetInt32(dataReader.GetOrdinal("skillDescribe")), dataReader.GetString(dataReader.GetOrdinal("propertiesId")), dataReader.GetString(dataReader.GetOrdinal("properties")), dataReader.GetString(dataReader.GetOrdinal("propertiesUpId")), dataReader.GetInt32(dataReader.GetOrdinal("fighting")));
		}
	}
}
