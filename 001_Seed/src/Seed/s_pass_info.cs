/*
 * Gives static access to the s_pass_info table through one lazily created instance, and forwards
 * each call to the inherited s_static_info methods. gen_item builds an s_pass_info_data from five
 * named columns, and the typed lookups narrow the base results to that class.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_pass_info : s_static_info
	{
		static s_pass_info mInstance = null;
		/// <summary>
		/// Only the first call constructs the instance and assigns tableName; every later call
		/// returns that same object.
		/// </summary>
		public static s_pass_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_pass_info();
				mInstance.tableName = "s_pass_info";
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

		public static s_pass_info_data GetDataById(int id)
		{
			// Returns null when the base result is null or is not an s_pass_info_data.
			return getInstance()._GetDataById(id) as s_pass_info_data;
		}

		public static System.Collections.Generic.List<s_pass_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_pass_info_data> ret = new System.Collections.Generic.List<s_pass_info_data>();
			// The typed loop casts each element and throws if any non-null element has another
			// type.
			foreach (s_pass_info_data s in list) {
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
			// resName, appear and disappear are strings and pieces is an integer. appear and
			// disappear are adjacent string arguments, so swapping them compiles but stores each
			// value in the other's field.
			return new s_pass_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetString(dataReader.GetOrdinal("resName")), dataReader.GetInt32(dataReader.GetOrdinal("pieces")), dataReader.GetString(dataReader.GetOrdinal("appear")), dataReader.GetString(dataReader.GetOrdinal("disappear")));
		}
		//Data entry class
		public class s_pass_info_data : s_static_info_data
		{
			public readonly string resName;
			public readonly int pieces;
			public readonly string appear;
			public readonly string disappear;
			/// <summary>
			/// Parameters follow gen_item's argument order; id is inherited from
			/// s_static_info_data.
			/// </summary>
			public s_pass_info_data(int id, string resName, int pieces, string appear, string disappear){
				this.id=id;
				this.resName=resName;
				this.pieces=pieces;
				this.appear=appear;
				this.disappear=disappear;
			}
		}
	}
}
