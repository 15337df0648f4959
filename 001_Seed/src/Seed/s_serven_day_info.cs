/*
 * Loads the s_serven_day_info table as s_serven_day_info_data records, each holding an id, four
 * integers and three strings. getInstance creates and names one shared instance on first use. Each
 * static method hands its work to the inherited s_static_info routines through that instance, and
 * gen_item converts every reader row.
 */
namespace Seed
{
	internal class s_serven_day_info : s_static_info
	{
		private static s_serven_day_info mInstance = null;
		
		public s_serven_day_info()
		{
		}
		
		public static s_serven_day_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_serven_day_info();
				mInstance.tableName = "s_serven_day_info";
			}
			return mInstance;
		}
		
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		public static int GetDataCount(string[] col,string[] op,string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}
		
		public static s_serven_day_info_data GetDataById(int id)
		{
			// Null comes back whenever the base lookup gives null or an object of another type;
			// the as cast does not tell these cases apart.
			return getInstance()._GetDataById(id) as s_serven_day_info_data;
		}
		
		public static System.Collections.Generic.List<s_serven_day_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_serven_day_info_data> rt = new System.Collections.Generic.List<s_serven_day_info_data>();
			foreach(s_static_info_data data in res)
			{
				// Because this is an explicit cast, a foreign item makes the whole query throw
				// rather than being dropped.
				rt.Add((s_serven_day_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// targetX is read with GetInt32 while targetY is read with GetString, so the two
			// columns must keep those storage types; txt is also read as an integer.
			return new s_serven_day_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("day")),
				dataReader.GetInt32(dataReader.GetOrdinal("type")),
				dataReader.GetInt32(dataReader.GetOrdinal("txt")),
				dataReader.GetInt32(dataReader.GetOrdinal("targetX")),
				dataReader.GetString(dataReader.GetOrdinal("targetY")),
				dataReader.GetString(dataReader.GetOrdinal("drop_packet")),
				dataReader.GetString(dataReader.GetOrdinal("show"))
			);
		}
		
		public class s_serven_day_info_data : s_static_info_data
		{
			public readonly int day;
			public readonly int type;
			public readonly int txt;
			public readonly int targetX;
			public readonly string targetY;
			public readonly string drop_packet;
			public readonly string show;
			public s_serven_day_info_data(
				int id,
				int day,
				int type,
				int txt,
				int targetX,
				string targetY,
				string drop_packet,
				string show
			)
			{
				this.id = id;
				this.day = day;
				this.type = type;
				this.txt = txt;
				this.targetX = targetX;
				this.targetY = targetY;
				this.drop_packet = drop_packet;
				this.show = show;
			}
		}
	}
}
