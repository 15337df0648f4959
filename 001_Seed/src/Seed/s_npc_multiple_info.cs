/*
 * Gives static access to the s_npc_multiple_info table through one lazily created instance, and
 * forwards each call to the inherited s_static_info methods. gen_item turns one reader row into an
 * s_npc_multiple_info_data with readonly fields, and the typed lookups narrow the base results to
 * that class.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_npc_multiple_info : s_static_info
	{
		static s_npc_multiple_info mInstance = null;
		/// <summary>
		/// On first use, creates the shared instance and sets tableName before any caller sees it;
		/// every later call returns the same object.
		/// </summary>
		public static s_npc_multiple_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_npc_multiple_info();
				mInstance.tableName = "s_npc_multiple_info";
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

		public static s_npc_multiple_info_data GetDataById(int id)
		{
			// The result is null when the base returns null or returns something other than an
			// s_npc_multiple_info_data.
			return getInstance()._GetDataById(id) as s_npc_multiple_info_data;
		}

		public static System.Collections.Generic.List<s_npc_multiple_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_npc_multiple_info_data> ret = new System.Collections.Generic.List<s_npc_multiple_info_data>();
			// The explicit per-element cast throws InvalidCastException if the base list holds a
			// non-null element of another type.
			foreach (s_npc_multiple_info_data s in list) {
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
			// Of the twelve columns, id, level and star are read with GetInt32 and the other nine
			// with GetFloat. Here hp, damage, armor and the other stats are floats, while the
			// columns with the same names in s_npc_info are integers, so their getters are not
			// interchangeable. The nine float arguments sit side by side, and swapping any two of
			// them compiles without error.
			return new s_npc_multiple_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("level")), dataReader.GetInt32(dataReader.GetOrdinal("star")), dataReader.GetFloat(dataReader.GetOrdinal("hp")), dataReader.GetFloat(dataReader.GetOrdinal("damage")), dataReader.GetFloat(dataReader.GetOrdinal("armor")), dataReader.GetFloat(dataReader.GetOrdinal("hit")), dataReader.GetFloat(dataReader.GetOrdinal("dodge")), dataReader.GetFloat(dataReader.GetOrdinal("criticalStrike")), dataReader.GetFloat(dataReader.GetOrdinal("resilience")), dataReader.GetFloat(dataReader.GetOrdinal("mp")), dataReader.GetFloat(dataReader.GetOrdinal("criticalStrikeHurt")));
		}
		//Data entry class
		public class s_npc_multiple_info_data : s_static_info_data
		{
			public readonly int level;
			public readonly int star;
			public readonly float hp;
			public readonly float damage;
			public readonly float armor;
			public readonly float hit;
			public readonly float dodge;
			public readonly float criticalStrike;
			public readonly float resilience;
			public readonly float mp;
			public readonly float criticalStrikeHurt;
			/// <summary>
			/// The parameter order must match the argument order in gen_item exactly; id is
			/// inherited from s_static_info_data.
			/// </summary>
			public s_npc_multiple_info_data(int id, int level, int star, float hp, float damage, float armor, float hit, float dodge, float criticalStrike, float resilience, float mp, float criticalStrikeHurt){
				this.id=id;
				this.level=level;
				this.star=star;
				this.hp=hp;
				this.damage=damage;
				this.armor=armor;
				this.hit=hit;
				this.dodge=dodge;
				this.criticalStrike=criticalStrike;
				this.resilience=resilience;
				this.mp=mp;
				this.criticalStrikeHurt=criticalStrikeHurt;
			}
		}
	}
}
