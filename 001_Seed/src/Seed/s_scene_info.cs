/*
 * Gives access to the s_scene_info table, whose rows become s_scene_info_data records made of an
 * id and one text value. Static methods reach a single lazily built instance, and its tableName
 * tells the inherited s_static_info code which table to read.
 */
namespace Seed
{
	internal class s_scene_info : s_static_info
	{
		private static s_scene_info mInstance = null;
		
		public s_scene_info()
		{
		}
		
		public static s_scene_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_scene_info();
				// Set on the shared instance right after it is built; the constructor in this
				// class sets no table name, so the name comes from this line.
				mInstance.tableName = "s_scene_info";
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
		
		public static s_scene_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_scene_info_data;
		}
		
		public static System.Collections.Generic.List<s_scene_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_scene_info_data> rt = new System.Collections.Generic.List<s_scene_info_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_scene_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// Reads the id as an integer and info as text, each looked up by column name.
			return new s_scene_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetString(dataReader.GetOrdinal("info"))
			);
		}
		
		public class s_scene_info_data : s_static_info_data
		{
			public readonly string info;
			public s_scene_info_data(
				int id,
				string info
			)
			{
				this.id = id;
				this.info = info;
			}
		}
	}
}
