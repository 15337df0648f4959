/*
 * Lazily builds one accessor for the s_boss_one_info table, mapping each row to level_min,
 * level_max and a package string. Static calls go through the base class, which builds each row
 * with gen_item.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed;
namespace Seed {
internal class s_boss_one_info : s_static_info {
	static s_boss_one_info  mInstance = null;
	public s_boss_one_info(){
	}
	/// <summary>
	/// The first call creates the instance and sets tableName, and later calls reuse it.
	/// </summary>
	public static s_boss_one_info getInstance(){
		if (mInstance == null) {
			mInstance = new s_boss_one_info ();
			mInstance.tableName = "s_boss_one_info";
		}
		return mInstance;
	}
	/// <summary>
	/// level_min and level_max are stored exactly as read, and nothing here checks that the minimum
	/// is not above the maximum.
	/// </summary>
	public class s_boss_one_info_data : s_static_info_data {
		public readonly int level_min;
		public readonly int level_max;
		public readonly string package;
		public s_boss_one_info_data(
			int id,
			int level_min,
			int level_max,
			string package
		) {
			this.id = id;
			this.level_min = level_min;
			this.level_max = level_max;
			this.package = package;
		}
	}
	public static int GetDataCount() {
		return getInstance ()._GetDataCount ();
	}
	public static int GetDataCount(string[] col, string[] op, string[] value) {
		return getInstance ()._GetDataCount (col, op, value);
	}
	public static s_boss_one_info_data GetDataById(int id) {
		// Returns null when the base lookup finds nothing or the type differs.
		return getInstance ()._GetDataById (id) as s_boss_one_info_data;
	}
	public static List<s_boss_one_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
		List<s_static_info_data> tmp = getInstance ()._GetDataByQuery (col, op, value);
		List<s_boss_one_info_data> retList = new List<s_boss_one_info_data>();
		// Elements are cast one by one into a new typed list.
		foreach (s_boss_one_info_data data in tmp) {
			retList.Add (data);
		}
		return retList;
	}
	public static void LoadAllData() {
		getInstance ()._LoadAllData ();
	}
	/// <summary>
	/// Both level columns are read with GetInt32, so they must hold integer values.
	/// </summary>
	public override s_static_info_data gen_item(SqliteDataReader dataReader) {
		return new s_boss_one_info_data(
			dataReader.GetInt32(dataReader.GetOrdinal("id")),
			dataReader.GetInt32(dataReader.GetOrdinal("level_min")),
			dataReader.GetInt32(dataReader.GetOrdinal("level_max")),
			dataReader.GetString(dataReader.GetOrdinal("package"))
		);
	}
}
}
