/*
 * Gives static access to the s_pass_mapinfo_info table through one lazily created instance whose
 * calls forward to the inherited s_static_info methods. gen_item reads one row into an
 * s_pass_mapinfo_info_data, and the typed lookups cast base results to that class.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_pass_mapinfo_info : s_static_info
	{
		static s_pass_mapinfo_info mInstance = null;
		/// <summary>
		/// The first call creates the instance and gives it its table name; later calls return the
		/// same object.
		/// </summary>
		public static s_pass_mapinfo_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_pass_mapinfo_info();
				mInstance.tableName = "s_pass_mapinfo_info";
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

		public static s_pass_mapinfo_info_data GetDataById(int id)
		{
			// A null or differently typed base result becomes null here instead of an exception.
			return getInstance()._GetDataById(id) as s_pass_mapinfo_info_data;
		}

		public static System.Collections.Generic.List<s_pass_mapinfo_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_pass_mapinfo_info_data> ret = new System.Collections.Generic.List<s_pass_mapinfo_info_data>();
			// A non-null element of another type makes this explicit cast throw
			// InvalidCastException.
			foreach (s_pass_mapinfo_info_data s in list) {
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
			// box is read with GetInt32. coordinate and icon are read with GetString and kept as
			// raw strings; nothing here parses coordinate.
			return new s_pass_mapinfo_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("box")), dataReader.GetString(dataReader.GetOrdinal("coordinate")), dataReader.GetString(dataReader.GetOrdinal("icon")));
		}
		//Data entry class
		public class s_pass_mapinfo_info_data : s_static_info_data
		{
			public readonly int box;
			public readonly string coordinate;
			public readonly string icon;
			/// <summary>
			/// The parameter order must match the argument order in gen_item; id is set on the
			/// inherited field.
			/// </summary>
			public s_pass_mapinfo_info_data(int id, int box, string coordinate, string icon){
				this.id=id;
				this.box=box;
				this.coordinate=coordinate;
				this.icon=icon;
			}
		}
	}
}
