/*
 * Serves rows of the s_gift_target_reward_info table as typed records through one shared instance
 * that getInstance creates on first use and gives its table name. The static methods pass through
 * to the inherited s_static_info methods. gen_item maps eight columns per row: six ints, id
 * included, and two strings.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_gift_target_reward_info : s_static_info
	{
		public s_gift_target_reward_info()
		{
		}
		private static s_gift_target_reward_info mInstance = null;
		
		static public s_gift_target_reward_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_gift_target_reward_info();
				mInstance.tableName = "s_gift_target_reward_info";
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
		
		static public s_gift_target_reward_info.s_gift_target_reward_info_data GetDataById(int id)
		{
			// Returns null, not an exception, when the base result is null or not an
			// s_gift_target_reward_info_data.
			return getInstance()._GetDataById(id) as s_gift_target_reward_info.s_gift_target_reward_info_data;
		}
		
		static public List<s_gift_target_reward_info.s_gift_target_reward_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_gift_target_reward_info.s_gift_target_reward_info_data> returnList = new List<s_gift_target_reward_info.s_gift_target_reward_info_data>();
			// Every element is cast as it is enumerated. A record of another type throws
			// InvalidCastException, and an empty result yields an empty list.
			foreach (s_gift_target_reward_info.s_gift_target_reward_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// Column names are passed exactly as written, including the capitalised DropPacket,
			// which differs from the dropPacket spelling used in s_gift_info. type through txt2
			// are five consecutive ints, so a swap among them would compile silently.
			return new s_gift_target_reward_info.s_gift_target_reward_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("type")),dataReader.GetInt32(dataReader.GetOrdinal("level")),dataReader.GetInt32(dataReader.GetOrdinal("condition")),dataReader.GetInt32(dataReader.GetOrdinal("txt1")),dataReader.GetInt32(dataReader.GetOrdinal("txt2")),dataReader.GetString(dataReader.GetOrdinal("DropPacket")),dataReader.GetString(dataReader.GetOrdinal("quality")));
		}
		
		public class s_gift_target_reward_info_data: s_static_info_data
		{
			public readonly int	type;
			public readonly int	level;
			public readonly int	condition;
			public readonly int	txt1;
			public readonly int	txt2;
			public readonly string	DropPacket;
			public readonly string	quality;
			/// <summary>
			/// The parameter order must match the argument order in gen_item.
			/// </summary>
			public s_gift_target_reward_info_data(int id,int	type,
				int	level,
				int	condition,
				int	txt1,
				int	txt2,
				string	DropPacket,
				string	quality){
				this.id = id;
				this.type = type;
				this.level = level;
				this.condition = condition;
				this.txt1 = txt1;
				this.txt2 = txt2;
				this.DropPacket = DropPacket;
				this.quality = quality;
			}
		}
	}
}
