/*
 * Lazily builds one accessor for the s_ai_info table and answers static count, by-id, query and
 * load calls through the base class methods. The base class calls gen_item to turn each
 * SqliteDataReader row into an immutable s_ai_info_data.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed;
namespace Seed {
internal class s_ai_info : s_static_info {
	/// <summary>
	/// Created on the first getInstance call and reused from then on.
	/// </summary>
	static s_ai_info  mInstance = null;
	public s_ai_info(){
	}
	/// <summary>
	/// tableName is set right after construction, before any base method runs, so every static call
	/// queries this table.
	/// </summary>
	public static s_ai_info getInstance(){
		if (mInstance == null) {
			mInstance = new s_ai_info ();
			mInstance.tableName = "s_ai_info";
		}
		return mInstance;
	}
	/// <summary>
	/// Every field is readonly and set once in the constructor. id is an inherited field.
	/// </summary>
	public class s_ai_info_data : s_static_info_data {
		public readonly int notTurnAround;
		public readonly string normalSkillid;
		public readonly float normalRange;
		public readonly int normalType;
		public readonly string timeSkillid;
		public readonly string timeCondition;
		public readonly string timeShout;
		public readonly string shoutText;
		public readonly string distanceSkillid;
		public readonly string distanceCondition;
		public readonly string patrol_spots;
		public readonly float patrol_stay_time;
		public readonly float escape_condition;
		public readonly int escape_distance;
		public readonly string bloodSkillid;
		public readonly string bloodCondition;
		public readonly string auto_dead;
		public readonly int special;
		/// <summary>
		/// The parameter order here must match the argument order in gen_item, because several
		/// neighbouring parameters share a type and a swap would still compile.
		/// </summary>
		public s_ai_info_data(
			int id,
			int notTurnAround,
			string normalSkillid,
			float normalRange,
			int normalType,
			string timeSkillid,
			string timeCondition,
			string timeShout,
			string shoutText,
			string distanceSkillid,
			string distanceCondition,
			string patrol_spots,
			float patrol_stay_time,
			float escape_condition,
			int escape_distance,
			string bloodSkillid,
			string bloodCondition,
			string auto_dead,
			int special
		) {
			this.id = id;
			this.notTurnAround = notTurnAround;
			this.normalSkillid = normalSkillid;
			this.normalRange = normalRange;
			this.normalType = normalType;
			this.timeSkillid = timeSkillid;
			this.timeCondition = timeCondition;
			this.timeShout = timeShout;
			this.shoutText = shoutText;
			this.distanceSkillid = distanceSkillid;
			this.distanceCondition = distanceCondition;
			this.patrol_spots = patrol_spots;
			this.patrol_stay_time = patrol_stay_time;
			this.escape_condition = escape_condition;
			this.escape_distance = escape_distance;
			this.bloodSkillid = bloodSkillid;
			this.bloodCondition = bloodCondition;
			this.auto_dead = auto_dead;
			this.special = special;
		}
	}
	public static int GetDataCount() {
		return getInstance ()._GetDataCount ();
	}
	public static int GetDataCount(string[] col, string[] op, string[] value) {
		return getInstance ()._GetDataCount (col, op, value);
	}
	public static s_ai_info_data GetDataById(int id) {
		// Uses as, so a null result or a row of another type yields null instead of throwing.
		return getInstance ()._GetDataById (id) as s_ai_info_data;
	}
	/// <summary>
	/// The foreach variable's type casts each base element, so an element of another type throws
	/// InvalidCastException. The caller receives a new list.
	/// </summary>
	public static List<s_ai_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
		List<s_static_info_data> tmp = getInstance ()._GetDataByQuery (col, op, value);
		List<s_ai_info_data> retList = new List<s_ai_info_data>();
		foreach (s_ai_info_data data in tmp) {
			retList.Add (data);
		}
		return retList;
	}
	public static void LoadAllData() {
		getInstance ()._LoadAllData ();
	}
	/// <summary>
	/// Columns are found by name with GetOrdinal, so the table's column order does not matter, but
	/// a missing column throws. normalRange, patrol_stay_time and escape_condition are read with
	/// GetFloat; escape_distance is read with GetInt32.
	/// </summary>
	public override s_static_info_data gen_item(SqliteDataReader dataReader) {
		return new s_ai_info_data(
			dataReader.GetInt32(dataReader.GetOrdinal("id")),
			dataReader.GetInt32(dataReader.GetOrdinal("notTurnAround")),
			dataReader.GetString(dataReader.GetOrdinal("normalSkillid")),
			dataReader.GetFloat(dataReader.GetOrdinal("normalRange")),
			dataReader.GetInt32(dataReader.GetOrdinal("normalType")),
			dataReader.GetString(dataReader.GetOrdinal("timeSkillid")),
			dataReader.GetString(dataReader.GetOrdinal("timeCondition")),
			dataReader.GetString(dataReader.GetOrdinal("timeShout")),
			dataReader.GetString(dataReader.GetOrdinal("shoutText")),
			dataReader.GetString(dataReader.GetOrdinal("distanceSkillid")),
			dataReader.GetString(dataReader.GetOrdinal("distanceCondition")),
			dataReader.GetString(dataReader.GetOrdinal("patrol_spots")),
			dataReader.GetFloat(dataReader.GetOrdinal("patrol_stay_time")),
			dataReader.GetFloat(dataReader.GetOrdinal("escape_condition")),
			dataReader.GetInt32(dataReader.GetOrdinal("escape_distance")),
			dataReader.GetString(dataReader.GetOrdinal("bloodSkillid")),
			dataReader.GetString(dataReader.GetOrdinal("bloodCondition")),
			dataReader.GetString(dataReader.GetOrdinal("auto_dead")),
			dataReader.GetInt32(dataReader.GetOrdinal("special"))
		);
	}
}
}
