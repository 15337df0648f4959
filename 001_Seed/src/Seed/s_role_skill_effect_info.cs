/*
 * Maps rows of the s_role_skill_effect_info table to read-only s_role_skill_effect_info_data
 * records through one lazily created shared instance. Each static entry point first calls
 * getInstance, so the table name is set before the inherited s_static_info methods run. Those base
 * methods use gen_item to turn each reader row into a record, and the static wrappers narrow the
 * results back to that record type.
 */
namespace Seed
{
	internal class s_role_skill_effect_info : s_static_info
	{
		private static s_role_skill_effect_info mInstance = null;
		
		public s_role_skill_effect_info()
		{
		}
		
		/// <summary>
		/// Builds the shared instance on the first call and stores the table name on it; later
		/// calls return the same object, so the name is assigned once.
		/// </summary>
		public static s_role_skill_effect_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_role_skill_effect_info();
				mInstance.tableName = "s_role_skill_effect_info";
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
		
		public static s_role_skill_effect_info_data GetDataById(int id)
		{
			// The as cast returns null rather than throwing when the base lookup gives null or an
			// object of another type.
			return getInstance()._GetDataById(id) as s_role_skill_effect_info_data;
		}
		
		public static System.Collections.Generic.List<s_role_skill_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_role_skill_effect_info_data> rt = new System.Collections.Generic.List<s_role_skill_effect_info_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_role_skill_effect_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// Columns are found by name, so their order in the table does not matter, but each
			// name must exist; arguments bind by position, so two swapped int columns would
			// compile and silently mix values.
			return new s_role_skill_effect_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("type")),
				dataReader.GetInt32(dataReader.GetOrdinal("durationTime")),
				dataReader.GetInt32(dataReader.GetOrdinal("intervalTime")),
				dataReader.GetInt32(dataReader.GetOrdinal("properties")),
				dataReader.GetInt32(dataReader.GetOrdinal("propertiesValuePercent")),
				dataReader.GetInt32(dataReader.GetOrdinal("levelUp")),
				dataReader.GetFloat(dataReader.GetOrdinal("doDamageRatio")),
				dataReader.GetInt32(dataReader.GetOrdinal("effectId"))
			);
		}
		
		public class s_role_skill_effect_info_data : s_static_info_data
		{
			public readonly int type;
			public readonly int durationTime;
			public readonly int intervalTime;
			public readonly int properties;
			public readonly int propertiesValuePercent;
			public readonly int levelUp;
			/// <summary>
			/// The only column in this record read with GetFloat; the rest are 32-bit integers.
			/// </summary>
			public readonly float doDamageRatio;
			public readonly int effectId;
			public s_role_skill_effect_info_data(
				int id,
				int type,
				int durationTime,
				int intervalTime,
				int properties,
				int propertiesValuePercent,
				int levelUp,
				float doDamageRatio,
				int effectId
			)
			{
				this.id = id;
				this.type = type;
				this.durationTime = durationTime;
				this.intervalTime = intervalTime;
				this.properties = properties;
				this.propertiesValuePercent = propertiesValuePercent;
				this.levelUp = levelUp;
				this.doDamageRatio = doDamageRatio;
				this.effectId = effectId;
			}
		}
	}
}
