/*
 * Gives static access to the s_pet_active_info table through one lazily created instance whose
 * calls forward to the inherited s_static_info methods. gen_item reads four integer columns into
 * an s_pet_active_info_data, and the typed lookups cast base results to that class.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_pet_active_info : s_static_info
	{
		static s_pet_active_info mInstance = null;
		/// <summary>
		/// Sets tableName when it creates the instance on the first call; later calls return the
		/// same object.
		/// </summary>
		public static s_pet_active_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_pet_active_info();
				mInstance.tableName = "s_pet_active_info";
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

		public static s_pet_active_info_data GetDataById(int id)
		{
			// Returns null if the base result is null or is not an s_pet_active_info_data.
			return getInstance()._GetDataById(id) as s_pet_active_info_data;
		}

		public static System.Collections.Generic.List<s_pet_active_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_pet_active_info_data> ret = new System.Collections.Generic.List<s_pet_active_info_data>();
			// The explicit cast in the loop throws for any non-null element of another type.
			foreach (s_pet_active_info_data s in list) {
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
			// All four values are integers read by column name. Since they share one type,
			// reordering these arguments compiles without error but swaps fields.
			return new s_pet_active_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("type")), dataReader.GetInt32(dataReader.GetOrdinal("skillid")), dataReader.GetInt32(dataReader.GetOrdinal("stepNum")));
		}
		//Data entry class
		public class s_pet_active_info_data : s_static_info_data
		{
			public readonly int type;
			public readonly int skillid;
			public readonly int stepNum;
			/// <summary>
			/// Parameter order must match gen_item; id goes into the inherited field.
			/// </summary>
			public s_pet_active_info_data(int id, int type, int skillid, int stepNum){
				this.id=id;
				this.type=type;
				this.skillid=skillid;
				this.stepNum=stepNum;
			}
		}
	}
}
