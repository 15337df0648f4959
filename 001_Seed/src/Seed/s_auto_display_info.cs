/*
 * Lazily builds one accessor for the s_auto_display_info table, whose rows hold an id and a frame
 * string. Static methods go through the base class, which calls gen_item to build each
 * s_auto_display_info_data.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed;
namespace Seed {
internal class s_auto_display_info : s_static_info {
	static s_auto_display_info  mInstance = null;
	public s_auto_display_info(){
	}
	/// <summary>
	/// Sets tableName on first creation so the base queries target this table.
	/// </summary>
	public static s_auto_display_info getInstance(){
		if (mInstance == null) {
			mInstance = new s_auto_display_info ();
			mInstance.tableName = "s_auto_display_info";
		}
		return mInstance;
	}
	public class s_auto_display_info_data : s_static_info_data {
		public readonly string frame;
		public s_auto_display_info_data(
			int id,
			string frame
		) {
			this.id = id;
			this.frame = frame;
		}
	}
	public static int GetDataCount() {
		return getInstance ()._GetDataCount ();
	}
	public static int GetDataCount(string[] col, string[] op, string[] value) {
		return getInstance ()._GetDataCount (col, op, value);
	}
	public static s_auto_display_info_data GetDataById(int id) {
		// Returns null when no matching row comes back or its type differs.
		return getInstance ()._GetDataById (id) as s_auto_display_info_data;
	}
	public static List<s_auto_display_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
		List<s_static_info_data> tmp = getInstance ()._GetDataByQuery (col, op, value);
		List<s_auto_display_info_data> retList = new List<s_auto_display_info_data>();
		// Each element is cast to the derived type and copied into a new list.
		foreach (s_auto_display_info_data data in tmp) {
			retList.Add (data);
		}
		return retList;
	}
	public static void LoadAllData() {
		getInstance ()._LoadAllData ();
	}
	/// <summary>
	/// Reads both columns by name, so adding columns to the table does not shift them.
	/// </summary>
	public override s_static_info_data gen_item(SqliteDataReader dataReader) {
		return new s_auto_display_info_data(
			dataReader.GetInt32(dataReader.GetOrdinal("id")),
			dataReader.GetString(dataReader.GetOrdinal("frame"))
		);
	}
}
}
