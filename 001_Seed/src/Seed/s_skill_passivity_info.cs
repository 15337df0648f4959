/*
 * Reads the s_skill_passivity_info table into s_skill_passivity_info_data records of eleven values
 * plus the id. The static helpers all start from getInstance, which creates one instance on first
 * use and gives it the table name, then forward to the inherited s_static_info methods. Those
 * methods read rows through gen_item, and the helpers narrow the results to this record type.
 */
namespace Seed
{
	internal class s_skill_passivity_info : s_static_info
	{
		private static s_skill_passivity_info mInstance = null;
		
		public s_skill_passivity_info()
		{
		}
		
		public static s_skill_passivity_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_skill_passivity_info();
				mInstance.tableName = "s_skill_passivity_info";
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
		
		public static s_skill_passivity_info_data GetDataById(int id)
		{
			// Gives null rather than an exception if the base lookup returns null or another
			// record type.
			return getInstance()._GetDataById(id) as s_skill_passivity_info_data;
		}
		
		public static System.Collections.Generic.List<s_skill_passivity_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_skill_passivity_info_data> rt = new System.Collections.Generic.List<s_skill_passivity_info_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_skill_passivity_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// skillname and skillDescribe are read with GetInt32, while skillIcon, propertiesId
			// and propertiesUpId are read with GetString; each getter must match how the column is
			// stored. The three cost columns are adjacent integers, so only argument order keeps
			// them apart.
			return new s_skill_passivity_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("skilltype")),
				dataReader.GetInt32(dataReader.GetOrdinal("skillID")),
				dataReader.GetInt32(dataReader.GetOrdinal("skillname")),
				dataReader.GetInt32(dataReader.GetOrdinal("skilllevel")),
				dataReader.GetString(dataReader.GetOrdinal("skillIcon")),
				dataReader.GetInt32(dataReader.GetOrdinal("skillDescribe")),
				dataReader.GetString(dataReader.GetOrdinal("propertiesId")),
				dataReader.GetString(dataReader.GetOrdinal("propertiesUpId")),
				dataReader.GetInt32(dataReader.GetOrdinal("costType")),
				dataReader.GetInt32(dataReader.GetOrdinal("costId")),
				dataReader.GetInt32(dataReader.GetOrdinal("costNum"))
			);
		}
		
		public class s_skill_passivity_info_data : s_static_info_data
		{
			public readonly int skilltype;
			public readonly int skillID;
			public readonly int skillname;
			public readonly int skilllevel;
			public readonly string skillIcon;
			public readonly int skillDescribe;
			public readonly string propertiesId;
			public readonly string propertiesUpId;
			public readonly int costType;
			public readonly int costId;
			public readonly int costNum;
			/// <summary>
			/// Twelve positional parameters; keep them in the same order as the arguments in
			/// gen_item, since neighbours of the same type can be swapped without a compile error.
			/// </summary>
			public s_skill_passivity_info_data(
				int id,
				int skilltype,
				int skillID,
				int skillname,
				int skilllevel,
				string skillIcon,
				int skillDescribe,
				string propertiesId,
				string propertiesUpId,
				int costType,
				int costId,
				int costNum
			)
			{
				this.id = id;
				this.skilltype = skilltype;
				this.skillID = skillID;
				this.skillname = skillname;
				this.skilllevel = skilllevel;
				this.skillIcon = skillIcon;
				this.skillDescribe = skillDescribe;
				this.propertiesId = propertiesId;
				this.propertiesUpId = propertiesUpId;
				this.costType = costType;
				this.costId = costId;
				this.costNum = costNum;
			}
		}
	}
}
