/*
 * Reads the s_sha1_info table, where each row is an id and a sha1 text value, into
 * s_sha1_info_data records. One shared instance, created and given its table name by getInstance,
 * is the path from the static methods to the inherited s_static_info code.
 */
namespace Seed
{
	internal class s_sha1_info : s_static_info
	{
		private static s_sha1_info mInstance = null;
		
		public s_sha1_info()
		{
		}
		
		public static s_sha1_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_sha1_info();
				mInstance.tableName = "s_sha1_info";
			}
			return mInstance;
		}
		
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		public static int GetDataCount(string[] col,string[] op,string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}
		
		public static s_sha1_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sha1_info_data;
		}
		
		public static System.Collections.Generic.List<s_sha1_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_sha1_info_data> rt = new System.Collections.Generic.List<s_sha1_info_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_sha1_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			// Forwards to the base loader on the shared instance; this class holds no record
			// storage of its own beyond what s_static_info keeps.
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// The sha1 value is taken as the stored string, with no conversion or checking here.
			return new s_sha1_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetString(dataReader.GetOrdinal("sha1"))
			);
		}
		
		public class s_sha1_info_data : s_static_info_data
		{
			public readonly string sha1;
			public s_sha1_info_data(
				int id,
				string sha1
			)
			{
				this.id = id;
				this.sha1 = sha1;
			}
		}
	}
}
