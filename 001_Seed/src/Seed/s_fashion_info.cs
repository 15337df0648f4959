/*
 * Serves rows of the s_fashion_info table as records holding four ints besides id. It goes through
 * one shared instance that getInstance creates on first use and gives its table name. The static
 * methods pass their calls to the inherited s_static_info methods.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_fashion_info : s_static_info
	{
		public s_fashion_info()
		{
		}
		private static s_fashion_info mInstance = null;
		
		static public s_fashion_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_fashion_info();
				mInstance.tableName = "s_fashion_info";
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
		
		static public s_fashion_info.s_fashion_info_data GetDataById(int id)
		{
			// Yields null, not an exception, when the base returns null or a record that is not an
			// s_fashion_info_data.
			return getInstance()._GetDataById(id) as s_fashion_info.s_fashion_info_data;
		}
		
		static public List<s_fashion_info.s_fashion_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_fashion_info.s_fashion_info_data> returnList = new List<s_fashion_info.s_fashion_info_data>();
			// The loop casts each element. A record of another type throws InvalidCastException,
			// and an empty result produces an empty list.
			foreach (s_fashion_info.s_fashion_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// All five values, id included, are read with GetInt32. Every parameter is an int, so
			// a misordered argument would compile and would quietly put one column's value into
			// another field.
			return new s_fashion_info.s_fashion_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("requireCareer")),dataReader.GetInt32(dataReader.GetOrdinal("text")),dataReader.GetInt32(dataReader.GetOrdinal("menu_ui")),dataReader.GetInt32(dataReader.GetOrdinal("sell_status")));
		}
		
		public class s_fashion_info_data: s_static_info_data
		{
			public readonly int requireCareer;
			public readonly int text;
			public readonly int menu_ui;
			public readonly int sell_status;
			public s_fashion_info_data(int id,int requireCareer,int text,int menu_ui,int sell_status){
				this.id = id;
				this.requireCareer = requireCareer;
				this.text = text;
				this.menu_ui = menu_ui;
				this.sell_status = sell_status;
			}
		}
	}
}
