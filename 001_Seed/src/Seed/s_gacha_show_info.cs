/*
 * Serves rows of the s_gacha_show_info table as typed records through one shared instance.
 * getInstance creates the instance on first use and sets its tableName. The static methods
 * delegate to the inherited base methods and narrow their results to s_gacha_show_info_data.
 * gen_item reads seven columns per row, two of them strings.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_gacha_show_info : s_static_info
	{
		public s_gacha_show_info()
		{
		}
		private static s_gacha_show_info mInstance = null;
		
		static public s_gacha_show_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_gacha_show_info();
				mInstance.tableName = "s_gacha_show_info";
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
		
		static public s_gacha_show_info.s_gacha_show_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_gacha_show_info.s_gacha_show_info_data;
		}
		
		static public List<s_gacha_show_info.s_gacha_show_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_gacha_show_info.s_gacha_show_info_data> returnList = new List<s_gacha_show_info.s_gacha_show_info_data>();
			// Each element is cast to s_gacha_show_info_data. An element of another type throws,
			// and an empty base list gives an empty returnList.
			foreach (s_gacha_show_info.s_gacha_show_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// type and item_id are adjacent ints, and so are quality and requireCareer, so a swap
			// within either pair would compile and misplace the values. item_icon and icon_type
			// are the only columns read with GetString.
			return new s_gacha_show_info.s_gacha_show_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("type")),dataReader.GetInt32(dataReader.GetOrdinal("item_id")),dataReader.GetString(dataReader.GetOrdinal("item_icon")),dataReader.GetInt32(dataReader.GetOrdinal("quality")),dataReader.GetInt32(dataReader.GetOrdinal("requireCareer")),dataReader.GetString(dataReader.GetOrdinal("icon_type")));
		}
		
		public class s_gacha_show_info_data: s_static_info_data
		{
			public readonly int	type;
			public readonly int	item_id;
			public readonly string	item_icon;
			public readonly int	quality;
			public readonly int	requireCareer;
			public readonly string	icon_type;
			/// <summary>
			/// The parameter order must stay in step with the argument order in gen_item.
			/// </summary>
			public s_gacha_show_info_data(int id,int	type,
				int	item_id,
				string	item_icon,
				int	quality,
				int	requireCareer,
				string	icon_type){
				this.id = id;
				this.type = type;
				this.item_id = item_id;
				this.item_icon = item_icon;
				this.quality = quality;
				this.requireCareer = requireCareer;
				this.icon_type = icon_type;
			}
		}
	}
}
