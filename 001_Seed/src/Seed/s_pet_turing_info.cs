using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace Seed
{
	class s_pet_turing_info : s_static_info
	{
		public class s_pet_turing_info_data : s_static_info_data
		{
			/// <summary>
			/// point, level, layer and name are read as integers; the remaining fields hold text.
			/// </summary>
			public readonly int point;
			public readonly int level;
			public readonly int layer;
			public readonly int name;
			public readonly string image;
			public readonly string position;
			/// <summary>
			/// position, properties_type, properties, itemtype, itemid and item_num1 keep the raw
			/// column text, and this class does not split or convert them.
			/// </summary>
			public readonly string properties_type;
			public readonly string properties;
			public readonly string itemtype;
			public readonly string itemid;
			public readonly string item_num1;

			/// <summary>
			/// Arguments are positional; the seven strings after name must follow gen_item's column
			/// order, as a swap would still compile.
			/// </summary>
			public s_pet_turing_info_data(int id, int point, int level, int layer, int name, string image, string position, string properties_type, string properties, string itemtype, string itemid, string item_num1)
			{
				this.id = (int)id;
				this.point = (int)point;
				this.level = (int)level;
				this.layer = (int)layer;
				this.name = (int)name;
				this.image = (string)image;
				this.position = (string)position;
				this.properties_type = (string)properties_type;
				this.properties = (string)properties;
				this.itemtype = (string)itemtype;
				this.itemid = (string)itemid;
				this.item_num1 = (string)item_num1;
			}
		}
		
		static s_pet_turing_info mInstance = null;
		public static s_pet_turing_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_turing_info();
				mInstance.tableName = "s_pet_turing_info";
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
		
		public static s_pet_turing_info_data GetDataById(int id)
		{
			// The as cast yields null when nothing is returned or the record is of another type.
			return getInstance()._GetDataById(id) as s_pet_turing_info_data;
		}

		public static List<s_pet_turing_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_turing_info_data> list_ret = new List<s_pet_turing_info_data>();
			// The typed foreach casts each element and throws InvalidCastException on a record of
			// another type.
			foreach(s_pet_turing_info_data data in list)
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
			// Columns are looked up by name with GetOrdinal, so every one of the twelve names must
			// exist in the table.
			return new s_pet_turing_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("point")), dataReader.GetInt32(dataReader.GetOrdinal("level")), dataReader.GetInt32(dataReader.GetOrdinal("layer")), dataReader.GetInt32(dataReader.GetOrdinal("name")), dataReader.GetString(dataReader.GetOrdinal("image")), dataReader.GetString(dataReader.GetOrdinal("position")), dataReader.GetString(dataReader.GetOrdinal("properties_type")), dataReader.GetString(dataReader.GetOrdinal("properties")), dataReader.GetString(dataReader.GetOrdinal("itemtype")), dataReader.GetString(dataReader.GetOrdinal("itemid")), dataReader.GetString(dataReader.GetOrdinal("item_num1")));
		}
	}
}
