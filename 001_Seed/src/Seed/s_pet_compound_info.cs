/*
 * Gives static access to the s_pet_compound_info table through one lazily created instance, and
 * forwards each call to the inherited s_static_info methods. gen_item reads eight integer columns
 * into an s_pet_compound_info_data, and the typed lookups narrow the base results to that class.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_pet_compound_info : s_static_info
	{
		static s_pet_compound_info mInstance = null;
		/// <summary>
		/// Only the first call constructs the instance and sets tableName; every later call returns
		/// the same object.
		/// </summary>
		public static s_pet_compound_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_pet_compound_info();
				mInstance.tableName = "s_pet_compound_info";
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

		public static s_pet_compound_info_data GetDataById(int id)
		{
			// The as cast gives null when the base returns null or returns a different data type.
			return getInstance()._GetDataById(id) as s_pet_compound_info_data;
		}

		public static System.Collections.Generic.List<s_pet_compound_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_pet_compound_info_data> ret = new System.Collections.Generic.List<s_pet_compound_info_data>();
			// Each element is cast to s_pet_compound_info_data, and a non-null mismatch throws
			// InvalidCastException.
			foreach (s_pet_compound_info_data s in list) {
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
			// All eight columns are read with GetInt32, so the compiler cannot catch a misordered
			// argument. quantity1 and quantity2 are separated by type and quality, so the order of
			// those four arguments must match the constructor exactly.
			return new s_pet_compound_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("frontid")), dataReader.GetInt32(dataReader.GetOrdinal("queenid")), dataReader.GetInt32(dataReader.GetOrdinal("quantity1")), dataReader.GetInt32(dataReader.GetOrdinal("type")), dataReader.GetInt32(dataReader.GetOrdinal("quality")), dataReader.GetInt32(dataReader.GetOrdinal("quantity2")), dataReader.GetInt32(dataReader.GetOrdinal("compoundmoney")));
		}
		//Data entry class
		public class s_pet_compound_info_data : s_static_info_data
		{
			public readonly int frontid;
			public readonly int queenid;
			public readonly int quantity1;
			public readonly int type;
			public readonly int quality;
			public readonly int quantity2;
			public readonly int compoundmoney;
			/// <summary>
			/// The parameter sequence is frontid, queenid, quantity1, type, quality, quantity2,
			/// compoundmoney after id, and gen_item must pass its values in that order. id is
			/// inherited.
			/// </summary>
			public s_pet_compound_info_data(int id, int frontid, int queenid, int quantity1, int type, int quality, int quantity2, int compoundmoney){
				this.id=id;
				this.frontid=frontid;
				this.queenid=queenid;
				this.quantity1=quantity1;
				this.type=type;
				this.quality=quality;
				this.quantity2=quantity2;
				this.compoundmoney=compoundmoney;
			}
		}
	}
}
