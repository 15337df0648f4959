/*
 * Loads s_role_skill_up_info rows as s_role_skill_up_info_data records, each holding an id plus
 * four integers. A single shared instance, created on first use by getInstance, carries the table
 * name. The static methods forward to the inherited s_static_info routines, which call gen_item
 * for each row.
 */
namespace Seed
{
	internal class s_role_skill_up_info : s_static_info
	{
		private static s_role_skill_up_info mInstance = null;
		
		public s_role_skill_up_info()
		{
		}
		
		public static s_role_skill_up_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_role_skill_up_info();
				mInstance.tableName = "s_role_skill_up_info";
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
		
		public static s_role_skill_up_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_role_skill_up_info_data;
		}
		
		public static System.Collections.Generic.List<s_role_skill_up_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			// The base query returns the generic record type; the loop below copies each item into
			// a new list of this table's type.
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_role_skill_up_info_data> rt = new System.Collections.Generic.List<s_role_skill_up_info_data>();
			foreach(s_static_info_data data in res)
			{
				// This is an explicit cast, so an item of any other type throws
				// InvalidCastException instead of being skipped or stored as null.
				rt.Add((s_role_skill_up_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// All five values are read with GetInt32 by column name; keep the argument order
			// matching the constructor's parameter order.
			return new s_role_skill_up_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("indexId")),
				dataReader.GetInt32(dataReader.GetOrdinal("level")),
				dataReader.GetInt32(dataReader.GetOrdinal("num")),
				dataReader.GetInt32(dataReader.GetOrdinal("fighting"))
			);
		}
		
		public class s_role_skill_up_info_data : s_static_info_data
		{
			public readonly int indexId;
			public readonly int level;
			public readonly int num;
			public readonly int fighting;
			public s_role_skill_up_info_data(
				int id,
				int indexId,
				int level,
				int num,
				int fighting
			)
			{
				this.id = id;
				this.indexId = indexId;
				this.level = level;
				this.num = num;
				this.fighting = fighting;
			}
		}
	}
}
