/*
 * Reads the s_singlepve_info table into s_singlepve_info_data records carrying twelve values
 * besides the id. A single instance, created and named on first use by getInstance, links the
 * static helpers to the inherited s_static_info code. That code reads rows and calls gen_item on
 * each, and the static helpers cast the results back to this record type.
 */
namespace Seed
{
	internal class s_singlepve_info : s_static_info
	{
		private static s_singlepve_info mInstance = null;
		
		public s_singlepve_info()
		{
		}
		
		public static s_singlepve_info getInstance()
		{
			if(mInstance == null){
				mInstance = new s_singlepve_info();
				// This is the only place the table name is assigned; it happens once, before the
				// instance is returned for the first time.
				mInstance.tableName = "s_singlepve_info";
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
		
		public static s_singlepve_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_singlepve_info_data;
		}
		
		public static System.Collections.Generic.List<s_singlepve_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{ 
			System.Collections.Generic.List<s_static_info_data> res = getInstance()._GetDataByQuery(col, op, value);
			System.Collections.Generic.List<s_singlepve_info_data> rt = new System.Collections.Generic.List<s_singlepve_info_data>();
			foreach(s_static_info_data data in res)
			{
				rt.Add((s_singlepve_info_data)data);
			}
			return rt;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
		{
			// ChapterName and mapName are read with GetInt32, and mapIcon and maps with GetString.
			// The level1 to level3 stars columns are integers and the matching drops columns are
			// strings. With thirteen positional arguments and several of one type in a row, a
			// reorder here or in the constructor would compile and silently shift values between
			// fields.
			return new s_singlepve_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("ChapterName")),
				dataReader.GetInt32(dataReader.GetOrdinal("mapName")),
				dataReader.GetString(dataReader.GetOrdinal("mapIcon")),
				dataReader.GetString(dataReader.GetOrdinal("maps")),
				dataReader.GetInt32(dataReader.GetOrdinal("elite_maps")),
				dataReader.GetInt32(dataReader.GetOrdinal("level1_stars")),
				dataReader.GetInt32(dataReader.GetOrdinal("level2_stars")),
				dataReader.GetInt32(dataReader.GetOrdinal("level3_stars")),
				dataReader.GetString(dataReader.GetOrdinal("level1_drops")),
				dataReader.GetString(dataReader.GetOrdinal("level2_drops")),
				dataReader.GetString(dataReader.GetOrdinal("level3_drops")),
				dataReader.GetString(dataReader.GetOrdinal("maps_position"))
			);
		}
		
		public class s_singlepve_info_data : s_static_info_data
		{
			public readonly int ChapterName;
			public readonly int mapName;
			public readonly string mapIcon;
			public readonly string maps;
			public readonly int elite_maps;
			public readonly int level1_stars;
			public readonly int level2_stars;
			public readonly int level3_stars;
			public readonly string level1_drops;
			public readonly string level2_drops;
			public readonly string level3_drops;
			public readonly string maps_position;
			/// <summary>
			/// Field names match column names one to one, which keeps the gen_item lookups and this
			/// parameter list easy to check against each other.
			/// </summary>
			public s_singlepve_info_data(
				int id,
				int ChapterName,
				int mapName,
				string mapIcon,
				string maps,
				int elite_maps,
				int level1_stars,
				int level2_stars,
				int level3_stars,
				string level1_drops,
				string level2_drops,
				string level3_drops,
				string maps_position
			)
			{
				this.id = id;
				this.ChapterName = ChapterName;
				this.mapName = mapName;
				this.mapIcon = mapIcon;
				this.maps = maps;
				this.elite_maps = elite_maps;
				this.level1_stars = level1_stars;
				this.level2_stars = level2_stars;
				this.level3_stars = level3_stars;
				this.level1_drops = level1_drops;
				this.level2_drops = level2_drops;
				this.level3_drops = level3_drops;
				this.maps_position = maps_position;
			}
		}
	}
}
