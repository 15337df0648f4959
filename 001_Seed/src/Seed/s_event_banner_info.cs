/*
 * Serves rows of the s_event_banner_info SQLite table as typed, read-only records through one
 * shared instance that is created on first use. Each static method gets that instance from
 * getInstance, which sets tableName before returning it, and then hands the call to the inherited
 * s_static_info methods. Those results are narrowed to s_event_banner_info_data. gen_item is the
 * only table-specific mapping: it turns one reader row into a record by looking up columns by
 * name.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_event_banner_info : s_static_info
	{
		public s_event_banner_info()
		{
		}
		/// <summary>
		/// Stays null until the first getInstance call, and every static method below reaches the
		/// instance only through that call.
		/// </summary>
		private static s_event_banner_info mInstance = null;
		
		static public s_event_banner_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_event_banner_info();
				// tableName is set right after construction, inside the same null check, so no
				// caller can get the instance before its table name is in place.
				mInstance.tableName = "s_event_banner_info";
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
		
		static public s_event_banner_info.s_event_banner_info_data GetDataById(int id)
		{
			// The `as` cast yields null instead of throwing when the base returns null or an
			// object that is not an s_event_banner_info_data.
			return getInstance()._GetDataById(id) as s_event_banner_info.s_event_banner_info_data;
		}
		
		static public List<s_event_banner_info.s_event_banner_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_event_banner_info.s_event_banner_info_data> returnList = new List<s_event_banner_info.s_event_banner_info_data>();
			foreach (s_event_banner_info.s_event_banner_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// Columns are found by name, so their order in the table does not matter, but the
			// constructor arguments are positional. icon_size and details are adjacent ints, so
			// swapping them would still compile and would file each value under the other field.
			return new s_event_banner_info.s_event_banner_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetString(dataReader.GetOrdinal("function")),dataReader.GetInt32(dataReader.GetOrdinal("name")),dataReader.GetString(dataReader.GetOrdinal("icon")),dataReader.GetInt32(dataReader.GetOrdinal("icon_size")),dataReader.GetInt32(dataReader.GetOrdinal("details")),dataReader.GetString(dataReader.GetOrdinal("open_day")),dataReader.GetInt32(dataReader.GetOrdinal("multiple")));
		}
		
		public class s_event_banner_info_data: s_static_info_data
		{
			public readonly string function;
			public readonly int name;
			public readonly string icon;
			public readonly int icon_size;
			public readonly int details;
			public readonly string open_day;
			public readonly int multiple;
			public s_event_banner_info_data(int id,string function,int name,string icon,int icon_size,int details,string open_day,int multiple){
				this.id = id;
				this.function = function;
				this.name = name;
				this.icon = icon;
				this.icon_size = icon_size;
				this.details = details;
				this.open_day = open_day;
				this.multiple = multiple;
			}
		}
	}
}
