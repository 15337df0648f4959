/*
 * Serves rows of the s_gift_info table as read-only records through one shared instance that
 * getInstance creates on first use and names. The static methods forward to the inherited base
 * methods, and GetDataById and GetDataByQuery narrow the results to s_gift_info_data. gen_item
 * maps eleven columns per row: five ints, id included, and six strings.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_gift_info : s_static_info
	{
		public s_gift_info()
		{
		}
		private static s_gift_info mInstance = null;
		
		static public s_gift_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_gift_info();
				mInstance.tableName = "s_gift_info";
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
		
		static public s_gift_info.s_gift_info_data GetDataById(int id)
		{
			// The `as` cast gives null rather than an exception for a null or differently typed
			// base result.
			return getInstance()._GetDataById(id) as s_gift_info.s_gift_info_data;
		}
		
		static public List<s_gift_info.s_gift_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_gift_info.s_gift_info_data> returnList = new List<s_gift_info.s_gift_info_data>();
			foreach (s_gift_info.s_gift_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// type, level and condition are three adjacent ints, so reordering them would compile
			// and would misfile their values. quality is read with GetString, so its column must
			// hold text or NULL-free strings for the row to load. dropPacket and dropPacket_vip
			// are separate string columns that are easy to mix up when arguments are reordered.
			return new s_gift_info.s_gift_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("type")),dataReader.GetInt32(dataReader.GetOrdinal("level")),dataReader.GetInt32(dataReader.GetOrdinal("condition")),dataReader.GetString(dataReader.GetOrdinal("tagIcon")),dataReader.GetInt32(dataReader.GetOrdinal("txt")),dataReader.GetString(dataReader.GetOrdinal("showSpriteIcon")),dataReader.GetString(dataReader.GetOrdinal("dropPacket")),dataReader.GetInt32(dataReader.GetOrdinal("vip_level")),dataReader.GetString(dataReader.GetOrdinal("dropPacket_vip")),dataReader.GetString(dataReader.GetOrdinal("quality")));
		}
		
		public class s_gift_info_data: s_static_info_data
		{
			public readonly int	type;
			public readonly int	level;
			public readonly int	condition;
			public readonly string	tagIcon;
			public readonly int	txt;
			public readonly string	showSpriteIcon;
			public readonly string	dropPacket;
			public readonly int	vip_level;
			public readonly string	dropPacket_vip;
			public readonly string	quality;
			/// <summary>
			/// The parameter order defines how gen_item's positional arguments map to fields.
			/// Change both together.
			/// </summary>
			public s_gift_info_data(int id,int	type,
				int	level,
				int	condition,
				string	tagIcon,
				int	txt,
				string	showSpriteIcon,
				string	dropPacket,
				int	vip_level,
				string	dropPacket_vip,
				string	quality){
				this.id = id;
				this.type = type;
				this.level = level;
				this.condition = condition;
				this.tagIcon = tagIcon;
				this.txt = txt;
				this.showSpriteIcon = showSpriteIcon;
				this.dropPacket = dropPacket;
				this.vip_level = vip_level;
				this.dropPacket_vip = dropPacket_vip;
				this.quality = quality;
			}
		}
	}
}
