/*
 * Serves rows of the s_fund_info table as records of two ints and one string besides id. It goes
 * through one shared instance that getInstance creates on first use and names. Every static method
 * forwards to the inherited s_static_info methods.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_fund_info : s_static_info
	{
		public s_fund_info()
		{
		}
		private static s_fund_info mInstance = null;
		
		static public s_fund_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_fund_info();
				mInstance.tableName = "s_fund_info";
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
		
		static public s_fund_info.s_fund_info_data GetDataById(int id)
		{
			// Returns null, not an exception, when the base result is null or not an
			// s_fund_info_data.
			return getInstance()._GetDataById(id) as s_fund_info.s_fund_info_data;
		}
		
		static public List<s_fund_info.s_fund_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_fund_info.s_fund_info_data> returnList = new List<s_fund_info.s_fund_info_data>();
			foreach (s_fund_info.s_fund_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// level and text are adjacent int columns, so swapping their arguments would compile
			// and would mix the two fields. drop_packet is read as a string.
			return new s_fund_info.s_fund_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("level")),dataReader.GetInt32(dataReader.GetOrdinal("text")),dataReader.GetString(dataReader.GetOrdinal("drop_packet")));
		}
		
		public class s_fund_info_data: s_static_info_data
		{
			public readonly int	level;
			public readonly int	text;
			public readonly string	drop_packet;
			/// <summary>
			/// The parameter order here must match the argument order in gen_item.
			/// </summary>
			public s_fund_info_data(int id,int	level,
				int	text,
				string	drop_packet){
				this.id = id;
				this.level = level;
				this.text = text;
				this.drop_packet = drop_packet;
			}
		}
	}
}
