/*
 * Lazily builds one accessor for the s_battle_activities_info table, mapping each row to eleven
 * readonly values: strings such as function, image, icon, guildIcon and ui, and ints such as name,
 * details, button, rewards and area. The static methods hand off to the base class, which calls
 * gen_item per row.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed;
namespace Seed {
internal class s_battle_activities_info : s_static_info {
	static s_battle_activities_info  mInstance = null;
	public s_battle_activities_info(){
	}
	/// <summary>
	/// Sets tableName on first use, so every base query reads this table.
	/// </summary>
	public static s_battle_activities_info getInstance(){
		if (mInstance == null) {
			mInstance = new s_battle_activities_info ();
			mInstance.tableName = "s_battle_activities_info";
		}
		return mInstance;
	}
	/// <summary>
	/// name, details, button and rewards are ints here, not text, so callers get numbers rather
	/// than display strings.
	/// </summary>
	public class s_battle_activities_info_data : s_static_info_data {
		public readonly string function;
		public readonly int name;
		public readonly string image;
		public readonly string icon;
		public readonly string guildIcon;
		public readonly int details;
		public readonly int button;
		public readonly int rewards;
		public readonly int area;
		public readonly string ui;
		/// <summary>
		/// The parameter order must match gen_item's argument order, because neighbouring strings
		/// or ints could be swapped without a compile error.
		/// </summary>
		public s_battle_activities_info_data(
			int id,
			string function,
			int name,
			string image,
			string icon,
			string guildIcon,
			int details,
			int button,
			int rewards,
			int area,
			string ui
		) {
			this.id = id;
			this.function = function;
			this.name = name;
			this.image = image;
			this.icon = icon;
			this.guildIcon = guildIcon;
			this.details = details;
			this.button = button;
			this.rewards = rewards;
			this.area = area;
			this.ui = ui;
		}
	}
	public static int GetDataCount() {
		return getInstance ()._GetDataCount ();
	}
	public static int GetDataCount(string[] col, string[] op, string[] value) {
		return getInstance ()._GetDataCount (col, op, value);
	}
	public static s_battle_activities_info_data GetDataById(int id) {
		// A null or mismatched base result becomes null.
		return getInstance ()._GetDataById (id) as s_battle_activities_info_data;
	}
	public static List<s_battle_activities_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
		List<s_static_info_data> tmp = getInstance ()._GetDataByQuery (col, op, value);
		List<s_battle_activities_info_data> retList = new List<s_battle_activities_info_data>();
		// Each element is cast to the derived type, and a mismatch throws.
		foreach (s_battle_activities_info_data data in tmp) {
			retList.Add (data);
		}
		return retList;
	}
	public static void LoadAllData() {
		getInstance ()._LoadAllData ();
	}
	/// <summary>
	/// Each column is located by name, so a renamed or dropped column throws at read time.
	/// </summary>
	public override s_static_info_data gen_item(SqliteDataReader dataReader) {
		return new s_battle_activities_info_data(
			dataReader.GetInt32(dataReader.GetOrdinal("id")),
			dataReader.GetString(dataReader.GetOrdinal("function")),
			dataReader.GetInt32(dataReader.GetOrdinal("name")),
			dataReader.GetString(dataReader.GetOrdinal("image")),
			dataReader.GetString(dataReader.GetOrdinal("icon")),
			dataReader.GetString(dataReader.GetOrdinal("guildIcon")),
			dataReader.GetInt32(dataReader.GetOrdinal("details")),
			dataReader.GetInt32(dataReader.GetOrdinal("button")),
			dataReader.GetInt32(dataReader.GetOrdinal("rewards")),
			dataReader.GetInt32(dataReader.GetOrdinal("area")),
			dataReader.GetString(dataReader.GetOrdinal("ui"))
		);
	}
}
}
