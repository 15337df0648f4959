/*
 * Serves rows of the s_exchange_activities_info table as typed records through one shared
 * instance. getInstance creates that instance on first use and sets its tableName, and each static
 * method forwards to the inherited base method on it. gen_item builds one
 * s_exchange_activities_info_data from the current reader row. Every field except id is kept as a
 * string.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_exchange_activities_info : s_static_info
	{
		public s_exchange_activities_info()
		{
		}
		private static s_exchange_activities_info mInstance = null;
		
		static public s_exchange_activities_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_exchange_activities_info();
				// The table name is fixed here once. Later getInstance calls return the same
				// object without touching tableName again.
				mInstance.tableName = "s_exchange_activities_info";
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
		
		static public s_exchange_activities_info.s_exchange_activities_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_exchange_activities_info.s_exchange_activities_info_data;
		}
		
		static public List<s_exchange_activities_info.s_exchange_activities_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_exchange_activities_info.s_exchange_activities_info_data> returnList = new List<s_exchange_activities_info.s_exchange_activities_info_data>();
			// foreach casts each element to s_exchange_activities_info_data, so an element of any
			// other record type throws InvalidCastException. An empty base result gives an empty
			// list.
			foreach (s_exchange_activities_info.s_exchange_activities_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// All five non-id columns are read with GetString, so a NULL or non-text cell fails
			// while the row is being built. Because those five parameters are all strings,
			// reordering the arguments would compile without any warning.
			return new s_exchange_activities_info.s_exchange_activities_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetString(dataReader.GetOrdinal("itemid")),dataReader.GetString(dataReader.GetOrdinal("number")),dataReader.GetString(dataReader.GetOrdinal("dropid")),dataReader.GetString(dataReader.GetOrdinal("showitem")),dataReader.GetString(dataReader.GetOrdinal("shownumber")));
		}
		
		public class s_exchange_activities_info_data: s_static_info_data
		{
			public readonly string itemid;
			public readonly string number;
			public readonly string dropid;
			public readonly string showitem;
			public readonly string shownumber;
			public s_exchange_activities_info_data(int id,string itemid,string number,string dropid,string showitem,string shownumber){
				this.id = id;
				this.itemid = itemid;
				this.number = number;
				this.dropid = dropid;
				this.showitem = showitem;
				this.shownumber = shownumber;
			}
		}
	}
}
