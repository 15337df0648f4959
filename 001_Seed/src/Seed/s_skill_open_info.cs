/*
 * Provides the s_skill_open_info table as s_skill_open_info_data records: career and type plus two
 * pairs of skill id and skill level, all integers. getInstance creates one shared instance on
 * first use and sets its table name. Each static method forwards through that instance to the
 * inherited s_static_info code, which uses gen_item for each row.
 */
namespace Seed
{
	internal class s_skill_open_info : s_static_info
	{
		private static s_skill_open_info mInstance = null;
		
		public s_skill_open_info()
		{
		}
		
		public static s_skill_open_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_skill_open_info();
				mInstance.tableName = "s_skill_open_info";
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
		
		public static s_skill_open_info_data GetDataById(int id)
		{
			// Returns null for a null or mistyped base result.
			return getInstance()._GetDataById(id) as s_skill_open_info_data;
		}
		
		public static System.Collections.Generic.List<s_skill_open_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_skill_open_info_data> rt = new System.Collections.Generic.List<s_skill_open_info_data>();
			foreach(s_static_info_data data in res)
			{
				// Throws InvalidCastException if the base query returns any item that is not this
				// record type.
				rt.Add((s_skill_open_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// All seven columns are integers read by name. Because skillId1, skillLevel1, skillId2
			// and skillLevel2 share one type, only their order here keeps each value in its own
			// field.
			return new s_skill_open_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("career")),
				dataReader.GetInt32(dataReader.GetOrdinal("type")),
				dataReader.GetInt32(dataReader.GetOrdinal("skillId1")),
				dataReader.GetInt32(dataReader.GetOrdinal("skillLevel1")),
				dataReader.GetInt32(dataReader.GetOrdinal("skillId2")),
				dataReader.GetInt32(dataReader.GetOrdinal("skillLevel2"))
			);
		}
		
		public class s_skill_open_info_data : s_static_info_data
		{
			public readonly int career;
			public readonly int type;
			public readonly int skillId1;
			public readonly int skillLevel1;
			public readonly int skillId2;
			public readonly int skillLevel2;
			public s_skill_open_info_data(
				int id,
				int career,
				int type,
				int skillId1,
				int skillLevel1,
				int skillId2,
				int skillLevel2
			)
			{
				this.id = id;
				this.career = career;
				this.type = type;
				this.skillId1 = skillId1;
				this.skillLevel1 = skillLevel1;
				this.skillId2 = skillId2;
				this.skillLevel2 = skillLevel2;
			}
		}
	}
}
