/*
 * Reads and writes the s_log table through App.game.dataBaseMgr.dynamicDBA and caches rows in a
 * static dataMap keyed by id. Reads fill the cache either lazily, through GetDataById and the
 * query overloads, or in bulk, through LoadAllData. InsertData, DeleteData, SaveData and ClearData
 * change the database and the cache together. Most operations call dynamicDBA.Close after their
 * reader or command.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed;
namespace Seed {
internal class s_log {
	private const string tableName = "s_log";
	public class s_log_data {
		public int id;
		public string output;
		public string stack;
		public s_log_data(
			int id,
			string output,
			string stack
		) {
			this.id = id;
			this.output = output;
			this.stack = stack;
		}
	}
	/// <summary>
	/// Once an id is cached, lookups and queries return that same object, so edits to its fields
	/// reach the table on the next SaveData.
	/// </summary>
	public static Dictionary<int, s_log_data>  dataMap = new Dictionary<int, s_log_data>();
	/// <summary>
	/// Counts rows in the database, not in the cache.
	/// </summary>
	public static int GetDataCount() {
		int count = App.game.dataBaseMgr.dynamicDBA.GetRowCount (tableName);
		return count;
	}
	public static int GetDataCount(string[] col, string[] op, string[] value) {
		int count = App.game.dataBaseMgr.dynamicDBA.GetRowCount(tableName, col, op, value);
		return count;
	}
	/// <summary>
	/// Converts the id to a string for the where clause and returns false when no row matches.
	/// dataMap.Add throws on an id already present, so callers check ContainsKey first.
	/// </summary>
	static bool AddData(int idParm) {
		string id = System.Convert.ToString (idParm);
		SqliteDataReader dataReader = App.game.dataBaseMgr.dynamicDBA.SelectWhere (tableName, new string[]{ "*" }, new string[]{ "id" }, new string[]{ "=" }, new string[]{ id });
		if (dataReader.Read () == false) {
			return false;
		}
		int tmpId = dataReader.GetInt32 (dataReader.GetOrdinal ("id"));
		string output = dataReader.GetString (dataReader.GetOrdinal ("output"));
		string stack = dataReader.GetString (dataReader.GetOrdinal ("stack"));
		s_log_data data = new s_log_data( tmpId, output, stack );
		dataMap.Add(tmpId, data);
		App.game.dataBaseMgr.dynamicDBA.Close ();
		return true;
	}
	/// <summary>
	/// A cache hit needs no database access. A miss queries the table once and returns null if
	/// there is no row.
	/// </summary>
	public static s_log_data GetDataById(int id) {
		if (dataMap.ContainsKey (id) == false) {
			bool res = AddData (id);
			if (res == false) {
				return null;
			}
		}
		return dataMap [id];
	}
	static List<s_log_data> readData(SqliteDataReader reader) {
		List<s_log_data> list = new List<s_log_data> ();
		while (reader.Read()) {
			int id = reader.GetInt32(reader.GetOrdinal("id"));
			string output = reader.GetString(reader.GetOrdinal("output"));
			string stack = reader.GetString(reader.GetOrdinal("stack"));
			s_log_data data = new s_log_data(id, output, stack);
			// Rows already cached keep their cached object. The returned list holds that same
			// cached object.
			if (dataMap.ContainsKey(id) == false) {
				dataMap.Add(id, data);
			} else {
				data = dataMap[id];
			}
			list.Add(data);
		}
		// The reader is consumed fully before Close is called.
		App.game.dataBaseMgr.dynamicDBA.Close();
		return list;
	}
	public static List<s_log_data> GetDataByQuery(string[] col, string[] op, string[] value) {
		SqliteDataReader reader = App.game.dataBaseMgr.dynamicDBA.SelectWhere(tableName, new string[]{ "*" }, col, op, value);
		return readData(reader);
	}
	public static List<s_log_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
		SqliteDataReader reader = App.game.dataBaseMgr.dynamicDBA.SelectWhere(tableName, new string[]{ "*" }, col, op, value, orderItem, orderOp);
		return readData (reader);
	}
	public static List<s_log_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
		SqliteDataReader reader = App.game.dataBaseMgr.dynamicDBA.SelectWhere(tableName, new string[]{ "*" }, col, op, value, start, count);
		return readData(reader);
	}
	public static List<s_log_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
		SqliteDataReader reader = App.game.dataBaseMgr.dynamicDBA.SelectWhere(tableName, new string[]{ "*" }, col, op, value, orderItem, orderOp, start, count);
		return readData(reader);
	}
	/// <summary>
	/// Clearing first prevents dataMap.Add from throwing on ids left over from earlier loads.
	/// </summary>
	public static void LoadAllData() {
		UnLoadAllData();
		SqliteDataReader dataReader = App.game.dataBaseMgr.dynamicDBA.ReadFullTable (tableName);
		while(dataReader.Read()) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			string output = dataReader.GetString(dataReader.GetOrdinal("output"));
			string stack = dataReader.GetString(dataReader.GetOrdinal("stack"));
			s_log_data data = new s_log_data(id, output, stack);
			dataMap.Add(id, data);
		}
		App.game.dataBaseMgr.dynamicDBA.Close ();
	}
	public static void UnLoadAllData() {
		dataMap.Clear ();
	}
	/// <summary>
	/// Only the id column is inserted, and AddData then reads the row back so the cached object
	/// holds whatever the database stored for output and stack. An id that is already cached causes
	/// no write.
	/// </summary>
	public static s_log_data InsertData(int idParm) {
		if (dataMap.ContainsKey (idParm) == false) {
			string id = System.Convert.ToString (idParm);
			App.game.dataBaseMgr.dynamicDBA.InsertIntoSpecific (tableName, new string[]{ "id" }, new string[]{ id });
			AddData (idParm);
		}
		App.game.dataBaseMgr.dynamicDBA.Close ();
		return dataMap[idParm];
	}
	/// <summary>
	/// The database row is deleted only when the id is cached, so an id never loaded leaves the
	/// table unchanged.
	/// </summary>
	public static void DeleteData(int idParm) {
		if (dataMap.ContainsKey (idParm) == true) {
			string id = System.Convert.ToString (idParm);
			App.game.dataBaseMgr.dynamicDBA.Delete (tableName, new string[]{"id"}, new string[]{ id });
			dataMap.Remove (idParm);
		}
		App.game.dataBaseMgr.dynamicDBA.Close ();
	}
	/// <summary>
	/// Loads the row into the cache if needed, then writes all three columns from the cached object
	/// back to the row with the matching id.
	/// </summary>
	public static void SaveData(int id) {
		s_log_data data = GetDataById (id);
		string whereId = System.Convert.ToString (id);
		string replyId = System.Convert.ToString (data.id);
		string replyOutput = System.Convert.ToString (data.output);
		string replyStack = System.Convert.ToString (data.stack);
		App.game.dataBaseMgr.dynamicDBA.UpdateInto (tableName, new string[]{ "id", "output", "stack" }, new string[]{ replyId, replyOutput, replyStack}, "id", whereId);
		App.game.dataBaseMgr.dynamicDBA.Close ();
	}
	/// <summary>
	/// Empties both the table and the cache.
	/// </summary>
	public static void ClearData() {
		App.game.dataBaseMgr.dynamicDBA.DeleteContents (tableName);
		dataMap.Clear ();
		App.game.dataBaseMgr.dynamicDBA.Close ();
	}
	/// <summary>
	/// Issues one update per cached entry. Rows that were never loaded are not written. Every key
	/// is already cached, so GetDataById adds nothing during the loop and the enumeration stays
	/// valid.
	/// </summary>
	public static void SaveAllData() {
		foreach (KeyValuePair<int,s_log_data> pair in dataMap) {
			SaveData (pair.Key);
		}
	}
}
}
