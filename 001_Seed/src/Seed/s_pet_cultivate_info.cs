/*
 * Gives static access to the s_pet_cultivate_info table through one lazily created instance whose
 * calls forward to the inherited s_static_info methods. gen_item reads three integer and three
 * string columns into an s_pet_cultivate_info_data, and the typed lookups cast base results to
 * that class. The string fields are kept as raw text.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_pet_cultivate_info : s_static_info
	{
		static s_pet_cultivate_info mInstance = null;
		/// <summary>
		/// Sets tableName on the instance it creates at the first call, and returns that same
		/// instance afterwards.
		/// </summary>
		public static s_pet_cultivate_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_pet_cultivate_info();
				mInstance.tableName = "s_pet_cultivate_info";
			}
			return mInstance;
		}
		
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		public static int GetDataCount(string[] col,string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col,op,value);
		}

		public static s_pet_cultivate_info_data GetDataById(int id)
		{
			// Callers receive null for a missing base result or one of another type.
			return getInstance()._GetDataById(id) as s_pet_cultivate_info_data;
		}

		public static System.Collections.Generic.List<s_pet_cultivate_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_pet_cultivate_info_data> ret = new System.Collections.Generic.List<s_pet_cultivate_info_data>();
			// A non-null element of any other type makes this loop's explicit cast throw.
			foreach (s_pet_cultivate_info_data s in list) {
				ret.Add(s);
			}
			return ret;
		}
		
		public static void LoadAllData()
		{
			 getInstance()._LoadAllData();
		}
		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// needStepNum, costGold and costRedDiamond are read with GetInt32. cultivateUpLimit,
			// interregional and randinterval are read with GetString and are not parsed here. The
			// three strings are adjacent arguments, so swapping any two compiles but stores the
			// wrong text in each field.
			return new s_pet_cultivate_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("needStepNum")), dataReader.GetInt32(dataReader.GetOrdinal("costGold")), dataReader.GetInt32(dataReader.GetOrdinal("costRedDiamond")), dataReader.GetString(dataReader.GetOrdinal("cultivateUpLimit")), dataReader.GetString(dataReader.GetOrdinal("interregional")), dataReader.GetString(dataReader.GetOrdinal("randinterval")));
		}
		//Data entry class
		public class s_pet_cultivate_info_data : s_static_info_data
		{
			public readonly int needStepNum;
			public readonly int costGold;
			public readonly int costRedDiamond;
			public readonly string cultivateUpLimit;
			public readonly string interregional;
			public readonly string randinterval;
			/// <summary>
			/// Parameter order must match gen_item's argument order; id is inherited from
			/// s_static_info_data, and all six other fields are readonly once this constructor
			/// returns.
			/// </summary>
			public s_pet_cultivate_info_data(int id, int needStepNum, int costGold, int costRedDiamond, string cultivateUpLimit, string interregional, string randinterval){
				this.id=id;
				this.needStepNum=needStepNum;
				this.costGold=costGold;
				this.costRedDiamond=costRedDiamond;
				this.cultivateUpLimit=cultivateUpLimit;
				this.interregional=interregional;
				this.randinterval=randinterval;
			}
		}
	}
}
