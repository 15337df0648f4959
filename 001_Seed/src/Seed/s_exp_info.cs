/*
 * Serves rows of the s_exp_info table, each an id with one int exp value, through one shared
 * instance. getInstance creates the instance on first use and names its table, and every static
 * method delegates to the inherited base methods.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_exp_info : s_static_info
	{
		public s_exp_info()
		{
		}
		private static s_exp_info mInstance = null;
		
		static public s_exp_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_exp_info();
				mInstance.tableName = "s_exp_info";
			}
			return mInstance;
		}
		
		static public int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		static public int GetDataCount(string[] col,string[] op,string[] value)
		{
			return getInstance()._GetDataCount(col,op,value);
		}
		
		static public s_exp_info.s_exp_info_data GetDataById(int id)
		{
			// Returns null, not an exception, when the base result is null or is not an
			// s_exp_info_data.
			return getInstance()._GetDataById(id) as s_exp_info.s_exp_info_data;
		}
		
		static public List<s_exp_info.s_exp_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_exp_info.s_exp_info_data> returnList = new List<s_exp_info.s_exp_info_data>();
			foreach (s_exp_info.s_exp_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// id and exp are both ints read by column name. Swapping the two arguments would
			// compile and would store each value in the other field.
			return new s_exp_info.s_exp_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("exp")));
		}
		
		public class s_exp_info_data: s_static_info_data
		{
			public readonly int exp;
			public s_exp_info_data(int id,int exp){
				this.id = id;
				this.exp = exp;
			}
		}
	}
}
