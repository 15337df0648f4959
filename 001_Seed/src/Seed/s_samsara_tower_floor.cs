/*
 * Serves rows of the s_samsara_tower_floor table as read-only s_samsara_tower_floor_data records.
 * getInstance creates one shared instance on first use and names its table. The static count,
 * lookup, query and load methods all go through that instance to the inherited s_static_info code,
 * which builds records with gen_item.
 */
namespace Seed
{
	internal class s_samsara_tower_floor : s_static_info
	{
		private static s_samsara_tower_floor mInstance = null;
		
		public s_samsara_tower_floor()
		{
		}
		
		public static s_samsara_tower_floor getInstance()
		{
			if(mInstance == null){
				mInstance = new s_samsara_tower_floor();
				mInstance.tableName = "s_samsara_tower_floor";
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
		
		public static s_samsara_tower_floor_data GetDataById(int id)
		{
			// Yields null whenever the base lookup gives null or another record type, so the
			// result needs a null check before its fields are read.
			return getInstance()._GetDataById(id) as s_samsara_tower_floor_data;
		}
		
		public static System.Collections.Generic.List<s_samsara_tower_floor_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_samsara_tower_floor_data> rt = new System.Collections.Generic.List<s_samsara_tower_floor_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_samsara_tower_floor_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// Three integer columns are followed by two text columns, each matched by name; reward
			// and bossIcon come in as strings exactly as stored, with no parsing here.
			return new s_samsara_tower_floor_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("requiredLevel")),
				dataReader.GetInt32(dataReader.GetOrdinal("refreshDelay")),
				dataReader.GetInt32(dataReader.GetOrdinal("timeLimit")),
				dataReader.GetString(dataReader.GetOrdinal("reward")),
				dataReader.GetString(dataReader.GetOrdinal("bossIcon"))
			);
		}
		
		public class s_samsara_tower_floor_data : s_static_info_data
		{
			public readonly int requiredLevel;
			public readonly int refreshDelay;
			public readonly int timeLimit;
			public readonly string reward;
			public readonly string bossIcon;
			/// <summary>
			/// Every field is readonly and set only in this constructor, so a record never changes
			/// after gen_item builds it.
			/// </summary>
			public s_samsara_tower_floor_data(
				int id,
				int requiredLevel,
				int refreshDelay,
				int timeLimit,
				string reward,
				string bossIcon
			)
			{
				this.id = id;
				this.requiredLevel = requiredLevel;
				this.refreshDelay = refreshDelay;
				this.timeLimit = timeLimit;
				this.reward = reward;
				this.bossIcon = bossIcon;
			}
		}
	}
}
