/*
 * Gives static access to the s_npc_ui_model_info table through one lazily created instance whose
 * calls forward to the inherited s_static_info methods. gen_item builds an
 * s_npc_ui_model_info_data from three columns, and the typed lookups cast base results to that
 * class.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_npc_ui_model_info : s_static_info
	{
		static s_npc_ui_model_info mInstance = null;
		/// <summary>
		/// Creates the shared instance and sets tableName only on the first call; later calls
		/// return the same object.
		/// </summary>
		public static s_npc_ui_model_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_npc_ui_model_info();
				mInstance.tableName = "s_npc_ui_model_info";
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

		public static s_npc_ui_model_info_data GetDataById(int id)
		{
			// The as cast returns null for a null base result or one of another type.
			return getInstance()._GetDataById(id) as s_npc_ui_model_info_data;
		}

		public static System.Collections.Generic.List<s_npc_ui_model_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_npc_ui_model_info_data> ret = new System.Collections.Generic.List<s_npc_ui_model_info_data>();
			// Each element is cast explicitly, so an element of another data type throws instead
			// of being skipped.
			foreach (s_npc_ui_model_info_data s in list) {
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
			// Columns are matched by name; the three values are passed in constructor order, with
			// id as an integer, model_name as a string and xianxue_UI as a float.
			return new s_npc_ui_model_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetString(dataReader.GetOrdinal("model_name")), dataReader.GetFloat(dataReader.GetOrdinal("xianxue_UI")));
		}
		//Data entry class
		public class s_npc_ui_model_info_data : s_static_info_data
		{
			public readonly string model_name;
			public readonly float xianxue_UI;
			/// <summary>
			/// id is inherited from s_static_info_data; the other two fields are readonly and are
			/// fixed once this constructor returns.
			/// </summary>
			public s_npc_ui_model_info_data(int id, string model_name, float xianxue_UI){
				this.id=id;
				this.model_name=model_name;
				this.xianxue_UI=xianxue_UI;
			}
		}
	}
}
