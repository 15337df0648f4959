/*
 * Maps the s_sign_info table to s_sign_info_data records of id, month, days, drops, name, vip,
 * showid and pet. getInstance builds one instance on the first call and names its table. Every
 * static method runs on that instance, passing work to the inherited s_static_info code, which
 * calls gen_item for each row.
 */
namespace Seed
{
	internal class s_sign_info : s_static_info
	{
		private static s_sign_info mInstance = null;
		
		public s_sign_info()
		{
		}
		
		public static s_sign_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_sign_info();
				mInstance.tableName = "s_sign_info";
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
		
		public static s_sign_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_sign_info_data;
		}
		
		/// <summary>
		/// Builds a fresh list on each call, so callers can change it without touching the base
		/// results; an empty base result gives an empty list.
		/// </summary>
		public static System.Collections.Generic.List<s_sign_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_sign_info_data> rt = new System.Collections.Generic.List<s_sign_info_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_sign_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// Integer and text columns alternate here: drops, name and showid are strings, while
			// month, days, vip and pet are integers. Each getter must match the stored type, and
			// each argument must match its constructor slot.
			return new s_sign_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("month")),
				dataReader.GetInt32(dataReader.GetOrdinal("days")),
				dataReader.GetString(dataReader.GetOrdinal("drops")),
				dataReader.GetString(dataReader.GetOrdinal("name")),
				dataReader.GetInt32(dataReader.GetOrdinal("vip")),
				dataReader.GetString(dataReader.GetOrdinal("showid")),
				dataReader.GetInt32(dataReader.GetOrdinal("pet"))
			);
		}
		
		public class s_sign_info_data : s_static_info_data
		{
			public readonly int month;
			public readonly int days;
			public readonly string drops;
			public readonly string name;
			public readonly int vip;
			public readonly string showid;
			public readonly int pet;
			public s_sign_info_data(
				int id,
				int month,
				int days,
				string drops,
				string name,
				int vip,
				string showid,
				int pet
			)
			{
				this.id = id;
				this.month = month;
				this.days = days;
				this.drops = drops;
				this.name = name;
				this.vip = vip;
				this.showid = showid;
				this.pet = pet;
			}
		}
	}
}
