/*
 * Lazily builds one accessor for the s_bag_table_info table and maps each row to an id, an int
 * text and a string levemin. All static calls go through the single instance and the base class
 * queries.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed;
namespace Seed {
internal class s_bag_table_info : s_static_info {
	static s_bag_table_info  mInstance = null;
	public s_bag_table_info(){
	}
	/// <summary>
	/// The first call creates the instance and fixes its tableName, and later calls return it.
	/// </summary>
	public static s_bag_table_info getInstance(){
		if (mInstance == null) {
			mInstance = new s_bag_table_info ();
			mInstance.tableName = "s_bag_table_info";
		}
		return mInstance;
	}
	public class s_bag_table_info_data : s_static_info_data {
		public readonly int text;
		public readonly string levemin;
		public s_bag_table_info_data(
			int id,
			int text,
			string levemin
		) {
			this.id = id;
			this.text = text;
			this.levemin = levemin;
		}
	}
	public static int GetDataCount() {
		return getInstance ()._GetDataCount ();
	}
	public static int GetDataCount(string[] col, string[] op, string[] value) {
		return getInstance ()._GetDataCount (col, op, value);
	}
	public static s_bag_table_info_data GetDataById(int id) {
		// The as cast turns a missing or mismatched row into null.
		return getInstance ()._GetDataById (id) as s_bag_table_info_data;
	}
	public static List<s_bag_table_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
		List<s_static_info_data> tmp = getInstance ()._GetDataByQuery (col, op, value);
		List<s_bag_table_info_data> retList = new List<s_bag_table_info_data>();
		// An element that is not s_bag_table_info_data throws InvalidCastException.
		foreach (s_bag_table_info_data data in tmp) {
			retList.Add (data);
		}
		return retList;
	}
	public static void LoadAllData() {
		getInstance ()._LoadAllData ();
	}
	/// <summary>
	/// levemin is read with GetString and text with GetInt32, so the stored column types must
	/// match.
	/// </summary>
	public override s_static_info_data gen_item(SqliteDataReader dataReader) {
		return new s_bag_table_info_data(
			dataReader.GetInt32(dataReader.GetOrdinal("id")),
			dataReader.GetInt32(dataReader.GetOrdinal("text")),
			dataReader.GetString(dataReader.GetOrdinal("levemin"))
		);
	}
}
}
