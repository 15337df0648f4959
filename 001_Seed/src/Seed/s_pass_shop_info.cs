/*
 * Gives static access to the s_pass_shop_info table through one lazily created instance, and
 * forwards each call to the inherited s_static_info methods. gen_item reads one row into an
 * s_pass_shop_info_data whose five fields are all integers, and the typed lookups narrow the base
 * results to that class.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_pass_shop_info : s_static_info
	{
		static s_pass_shop_info mInstance = null;
		/// <summary>
		/// Builds the shared instance and sets tableName only once, on the first call.
		/// </summary>
		public static s_pass_shop_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_pass_shop_info();
				mInstance.tableName = "s_pass_shop_info";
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

		public static s_pass_shop_info_data GetDataById(int id)
		{
			// Yields null for a missing base result or one of another type, so callers must check
			// for null.
			return getInstance()._GetDataById(id) as s_pass_shop_info_data;
		}

		public static System.Collections.Generic.List<s_pass_shop_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_pass_shop_info_data> ret = new System.Collections.Generic.List<s_pass_shop_info_data>();
			// Each element is cast explicitly; a mismatched type throws instead of being skipped.
			foreach (s_pass_shop_info_data s in list) {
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
			// All five columns are read with GetInt32. Because every argument is an int, any
			// reordering compiles silently, so the order must be checked against the constructor
			// by hand.
			return new s_pass_shop_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("shoptype")), dataReader.GetInt32(dataReader.GetOrdinal("itemid")), dataReader.GetInt32(dataReader.GetOrdinal("itemnumbermin")), dataReader.GetInt32(dataReader.GetOrdinal("itemmoney")));
		}
		//Data entry class
		public class s_pass_shop_info_data : s_static_info_data
		{
			public readonly int shoptype;
			public readonly int itemid;
			public readonly int itemnumbermin;
			public readonly int itemmoney;
			/// <summary>
			/// id is inherited from s_static_info_data; the four shop fields are readonly once this
			/// constructor has run.
			/// </summary>
			public s_pass_shop_info_data(int id, int shoptype, int itemid, int itemnumbermin, int itemmoney){
				this.id=id;
				this.shoptype=shoptype;
				this.itemid=itemid;
				this.itemnumbermin=itemnumbermin;
				this.itemmoney=itemmoney;
			}
		}
	}
}
