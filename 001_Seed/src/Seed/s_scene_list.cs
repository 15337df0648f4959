/*
 * Reads the s_scene_list table into s_scene_list_data records holding an id and the scene and
 * sound strings. All static calls go through the one instance that getInstance creates on first
 * use. That instance forwards counting, lookup, querying and loading to the inherited
 * s_static_info code.
 */
namespace Seed
{
	internal class s_scene_list : s_static_info
	{
		private static s_scene_list mInstance = null;
		
		public s_scene_list()
		{
		}
		
		public static s_scene_list getInstance()
		{
			if(mInstance == null){
				mInstance = new s_scene_list();
				mInstance.tableName = "s_scene_list";
			}
			return mInstance;
		}
		
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		public static int GetDataCount(string[] col,string[] op,string[] value)
		{
			// Counts only matching rows; col, op and value are passed unchanged to the base
			// method, which decides how they combine.
			return getInstance()._GetDataCount(col, op, value);
		}
		
		public static s_scene_list_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_scene_list_data;
		}
		
		public static System.Collections.Generic.List<s_scene_list_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_scene_list_data> rt = new System.Collections.Generic.List<s_scene_list_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_scene_list_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// Both text columns are read by name with GetString, in the order the constructor
			// expects: scene first, then sound.
			return new s_scene_list_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetString(dataReader.GetOrdinal("scene")),
				dataReader.GetString(dataReader.GetOrdinal("sound"))
			);
		}
		
		public class s_scene_list_data : s_static_info_data
		{
			public readonly string scene;
			public readonly string sound;
			public s_scene_list_data(
				int id,
				string scene,
				string sound
			)
			{
				this.id = id;
				this.scene = scene;
				this.sound = sound;
			}
		}
	}
}
