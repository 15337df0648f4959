/*
 * Serves the s_skill_rune_info table as s_skill_rune_info_data records of skillId, runeId,
 * costItemId, costNum and odds. One shared instance, made and named by getInstance on first use,
 * carries every static call to the inherited s_static_info code. That code builds a record for
 * each row with gen_item.
 */
namespace Seed
{
	internal class s_skill_rune_info : s_static_info
	{
		private static s_skill_rune_info mInstance = null;
		
		public s_skill_rune_info()
		{
		}
		
		public static s_skill_rune_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_skill_rune_info();
				mInstance.tableName = "s_skill_rune_info";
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
		
		public static s_skill_rune_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_skill_rune_info_data;
		}
		
		public static System.Collections.Generic.List<s_skill_rune_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			// The base returns generic records; the loop below lists them again under this table's
			// type, with one explicit cast per item.
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_skill_rune_info_data> rt = new System.Collections.Generic.List<s_skill_rune_info_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_skill_rune_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// Six integer columns are read by name with GetInt32; odds is taken as a plain int
			// with no scaling here.
			return new s_skill_rune_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("skillId")),
				dataReader.GetInt32(dataReader.GetOrdinal("runeId")),
				dataReader.GetInt32(dataReader.GetOrdinal("costItemId")),
				dataReader.GetInt32(dataReader.GetOrdinal("costNum")),
				dataReader.GetInt32(dataReader.GetOrdinal("odds"))
			);
		}
		
		public class s_skill_rune_info_data : s_static_info_data
		{
			public readonly int skillId;
			public readonly int runeId;
			public readonly int costItemId;
			public readonly int costNum;
			public readonly int odds;
			/// <summary>
			/// The fields are readonly and set once here, so records can be shared between callers
			/// without being altered.
			/// </summary>
			public s_skill_rune_info_data(
				int id,
				int skillId,
				int runeId,
				int costItemId,
				int costNum,
				int odds
			)
			{
				this.id = id;
				this.skillId = skillId;
				this.runeId = runeId;
				this.costItemId = costItemId;
				this.costNum = costNum;
				this.odds = odds;
			}
		}
	}
}
