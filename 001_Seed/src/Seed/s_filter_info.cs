/*
 * Serves rows of the s_filter_info table, each an id with one string called filter. It uses one
 * shared instance that getInstance creates and names on first use, and all lookups are delegated
 * to the inherited base methods.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_filter_info : s_static_info
	{
		public s_filter_info()
		{
		}
		private static s_filter_info mInstance = null;
		
		static public s_filter_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_filter_info();
				mInstance.tableName = "s_filter_info";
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
		
		static public s_filter_info.s_filter_info_data GetDataById(int id)
		{
			// `as` returns null instead of throwing if the base result is missing or is of another
			// record type.
			return getInstance()._GetDataById(id) as s_filter_info.s_filter_info_data;
		}
		
		static public List<s_filter_info.s_filter_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_filter_info.s_filter_info_data> returnList = new List<s_filter_info.s_filter_info_data>();
			foreach (s_filter_info.s_filter_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// filter is read with GetString, so a NULL or non-text cell in that column makes the
			// row fail to load.
			return new s_filter_info.s_filter_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetString(dataReader.GetOrdinal("filter")));
		}
		
		public class s_filter_info_data: s_static_info_data
		{
			public readonly string filter;
			public s_filter_info_data(int id,string filter){
				this.id = id;
				this.filter = filter;
			}
		}
	}
}
