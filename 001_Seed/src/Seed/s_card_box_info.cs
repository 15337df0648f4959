/*
 * Lazily builds one accessor for the s_card_box_info table, mapping each row to an int rarity and
 * four strings: Card_box, Card_box_s, Card_box_c and card_effect. Static calls go through the base
 * class, which builds each row with gen_item.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed;
namespace Seed {
internal class s_card_box_info : s_static_info {
	static s_card_box_info  mInstance = null;
	public s_card_box_info(){
	}
	/// <summary>
	/// The first call creates the instance and sets tableName, and later calls return it.
	/// </summary>
	public static s_card_box_info getInstance(){
		if (mInstance == null) {
			mInstance = new s_card_box_info ();
			mInstance.tableName = "s_card_box_info";
		}
		return mInstance;
	}
	/// <summary>
	/// The three Card_box strings differ only by suffix, so keep their constructor and gen_item
	/// order aligned.
	/// </summary>
	public class s_card_box_info_data : s_static_info_data {
		public readonly int rarity;
		public readonly string Card_box;
		public readonly string Card_box_s;
		public readonly string Card_box_c;
		public readonly string card_effect;
		public s_card_box_info_data(
			int id,
			int rarity,
			string Card_box,
			string Card_box_s,
			string Card_box_c,
			string card_effect
		) {
			this.id = id;
			this.rarity = rarity;
			this.Card_box = Card_box;
			this.Card_box_s = Card_box_s;
			this.Card_box_c = Card_box_c;
			this.card_effect = card_effect;
		}
	}
	public static int GetDataCount() {
		return getInstance ()._GetDataCount ();
	}
	public static int GetDataCount(string[] col, string[] op, string[] value) {
		return getInstance ()._GetDataCount (col, op, value);
	}
	public static s_card_box_info_data GetDataById(int id) {
		// The as cast yields null for a missing or mismatched row.
		return getInstance ()._GetDataById (id) as s_card_box_info_data;
	}
	/// <summary>
	/// For example, col {"rarity"}, op {"="}, value {"5"} returns every row with that rarity as a
	/// new typed list.
	/// </summary>
	public static List<s_card_box_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
		List<s_static_info_data> tmp = getInstance ()._GetDataByQuery (col, op, value);
		List<s_card_box_info_data> retList = new List<s_card_box_info_data>();
		foreach (s_card_box_info_data data in tmp) {
			retList.Add (data);
		}
		return retList;
	}
	public static void LoadAllData() {
		getInstance ()._LoadAllData ();
	}
	/// <summary>
	/// Columns are matched by name, including the case differences between Card_box and
	/// card_effect.
	/// </summary>
	public override s_static_info_data gen_item(SqliteDataReader dataReader) {
		return new s_card_box_info_data(
			dataReader.GetInt32(dataReader.GetOrdinal("id")),
			dataReader.GetInt32(dataReader.GetOrdinal("rarity")),
			dataReader.GetString(dataReader.GetOrdinal("Card_box")),
			dataReader.GetString(dataReader.GetOrdinal("Card_box_s")),
			dataReader.GetString(dataReader.GetOrdinal("Card_box_c")),
			dataReader.GetString(dataReader.GetOrdinal("card_effect"))
		);
	}
}
}
