/*
 * Turns rows of the SQLite table s_pet_evolution_info into read-only s_pet_evolution_info_data
 * records and serves them through static methods. Each static method first calls getInstance,
 * which creates the one shared instance and sets its tableName, then hands the work to an
 * inherited s_static_info method. gen_item builds one record from the reader's current row, and
 * the wrappers cast the base-typed results back to the record type.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace Seed
{
	class s_pet_evolution_info : s_static_info
	{
		/// <summary>
		/// One table row; every field is readonly and set once in the constructor, and id is the
		/// field inherited from s_static_info_data.
		/// </summary>
		public class s_pet_evolution_info_data : s_static_info_data
		{
			public readonly int pet_id;
			public readonly int quality;
			public readonly int name;
			public readonly int jia_number;
			public readonly string image;
			public readonly string image_kuang;
			public readonly string pet_quality_feet_effect;
			/// <summary>
			/// costType, propertiesId and properties keep the raw column text; nothing in this
			/// class splits or parses them.
			/// </summary>
			public readonly string costType;
			public readonly string propertiesId;
			public readonly string properties;
			public readonly int fightingup;

			/// <summary>
			/// Arguments are positional and must arrive in the order gen_item passes the columns;
			/// the casts to each parameter's own type change nothing.
			/// </summary>
			public s_pet_evolution_info_data(int id, int pet_id, int quality, int name, int jia_number, string image, string image_kuang, string pet_quality_feet_effect, string costType, string propertiesId, string properties, int fightingup)
			{
				this.id = (int)id;
				this.pet_id = (int)pet_id;
				this.quality = (int)quality;
				this.name = (int)name;
				this.jia_number = (int)jia_number;
				this.image = (string)image;
				this.image_kuang = (string)image_kuang;
				this.pet_quality_feet_effect = (string)pet_quality_feet_effect;
				this.costType = (string)costType;
				this.propertiesId = (string)propertiesId;
				this.properties = (string)properties;
				this.fightingup = (int)fightingup;
			}
		}
		
		static s_pet_evolution_info mInstance = null;
		/// <summary>
		/// The first call creates the instance and assigns tableName; every later call returns that
		/// same object.
		/// </summary>
		public static s_pet_evolution_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_evolution_info();
				mInstance.tableName = "s_pet_evolution_info";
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
		
		public static s_pet_evolution_info_data GetDataById(int id)
		{
			// The as cast gives null when the base lookup returns null or a record of another
			// type.
			return getInstance()._GetDataById(id) as s_pet_evolution_info_data;
		}

		public static List<s_pet_evolution_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_evolution_info_data> list_ret = new List<s_pet_evolution_info_data>();
			// The typed foreach casts each element and throws InvalidCastException on a record of
			// another type; an empty base list yields an empty new list.
			foreach(s_pet_evolution_info_data data in list)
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
			// Each column is found by name through GetOrdinal, so column order in the table does
			// not matter, but every named column must exist.
			return new s_pet_evolution_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("pet_id")), dataReader.GetInt32(dataReader.GetOrdinal("quality")), dataReader.GetInt32(dataReader.GetOrdinal("name")), dataReader.GetInt32(dataReader.GetOrdinal("jia_number")), dataReader.GetString(dataReader.GetOrdinal("image")), dataReader.GetString(dataReader.GetOrdinal("image_kuang")), dataReader.GetString(dataReader.GetOrdinal("pet_quality_feet_effect")), dataReader.GetString(dataReader.GetOrdinal("costType")), dataReader.GetString(dataReader.GetOrdinal("propertiesId")), dataReader.GetString(dataReader.GetOrdinal("properties")), dataReader.GetInt32(dataReader.GetOrdinal("fightingup")));
		}
	}
}
