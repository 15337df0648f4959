/*
 * Gives static access to the s_onlineaward_info table through one lazily created instance, and
 * forwards each call to the inherited s_static_info methods. gen_item reads one reader row into an
 * s_onlineaward_info_data, and the typed lookups narrow the base results to that class. Three of
 * the six fields are kept as raw strings.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_onlineaward_info : s_static_info
	{
		static s_onlineaward_info mInstance = null;
		/// <summary>
		/// Sets tableName on the new instance before the first return, so the base methods always
		/// run with it set.
		/// </summary>
		public static s_onlineaward_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_onlineaward_info();
				mInstance.tableName = "s_onlineaward_info";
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

		public static s_onlineaward_info_data GetDataById(int id)
		{
			// Callers get null when the base result is missing or has another type.
			return getInstance()._GetDataById(id) as s_onlineaward_info_data;
		}

		public static System.Collections.Generic.List<s_onlineaward_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_onlineaward_info_data> ret = new System.Collections.Generic.List<s_onlineaward_info_data>();
			// The cast on each element throws for a non-null entry of the wrong type; null entries
			// pass through.
			foreach (s_onlineaward_info_data s in list) {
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
			// time, text and drop_packet are read with GetString and stored exactly as read;
			// nothing in this class parses or splits them. The level bounds are read with
			// GetInt32.
			return new s_onlineaward_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("level_min")), dataReader.GetInt32(dataReader.GetOrdinal("level_max")), dataReader.GetString(dataReader.GetOrdinal("time")), dataReader.GetString(dataReader.GetOrdinal("text")), dataReader.GetString(dataReader.GetOrdinal("drop_packet")));
		}
		//Data entry class
		public class s_onlineaward_info_data : s_static_info_data
		{
			/// <summary>
			/// level_min and level_max are stored as read, and no ordering between them is enforced
			/// here.
			/// </summary>
			public readonly int level_min;
			public readonly int level_max;
			public readonly string time;
			public readonly string text;
			public readonly string drop_packet;
			/// <summary>
			/// The parameter order must match the argument order in gen_item; id is inherited from
			/// the base data class.
			/// </summary>
			public s_onlineaward_info_data(int id, int level_min, int level_max, string time, string text, string drop_packet){
				this.id=id;
				this.level_min=level_min;
				this.level_max=level_max;
				this.time=time;
				this.text=text;
				this.drop_packet=drop_packet;
			}
		}
	}
}
