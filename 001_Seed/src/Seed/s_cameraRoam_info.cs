/*
 * Lazily builds one accessor for the s_cameraRoam_info table, mapping each row to integer
 * position, rotation, target and timing values along with a groupId and begin and end markers.
 * Static calls go through the base class, which builds each row with gen_item.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed;
namespace Seed {
internal class s_cameraRoam_info : s_static_info {
	static s_cameraRoam_info  mInstance = null;
	public s_cameraRoam_info(){
	}
	/// <summary>
	/// The first call creates the instance and sets tableName so base queries target this table.
	/// </summary>
	public static s_cameraRoam_info getInstance(){
		if (mInstance == null) {
			mInstance = new s_cameraRoam_info ();
			mInstance.tableName = "s_cameraRoam_info";
		}
		return mInstance;
	}
	/// <summary>
	/// Every field is an int, so positions, angles and times hold whole numbers only.
	/// </summary>
	public class s_cameraRoam_info_data : s_static_info_data {
		public readonly int x;
		public readonly int y;
		public readonly int z;
		public readonly int eulerX;
		public readonly int eulerY;
		public readonly int eulerZ;
		public readonly int time;
		public readonly int groupId;
		public readonly int targetX;
		public readonly int targetY;
		public readonly int targetZ;
		public readonly int isBeginCameraPos;
		public readonly int beginCameraTime;
		public readonly int isEndCameraPos;
		public readonly int endCameraTime;
		/// <summary>
		/// The constructor takes sixteen int parameters, so an order mismatch with gen_item
		/// compiles silently. The positional order here is the only link between the two.
		/// </summary>
		public s_cameraRoam_info_data(
			int id,
			int x,
			int y,
			int z,
			int eulerX,
			int eulerY,
			int eulerZ,
			int time,
			int groupId,
			int targetX,
			int targetY,
			int targetZ,
			int isBeginCameraPos,
			int beginCameraTime,
			int isEndCameraPos,
			int endCameraTime
		) {
			this.id = id;
			this.x = x;
			this.y = y;
			this.z = z;
			this.eulerX = eulerX;
			this.eulerY = eulerY;
			this.eulerZ = eulerZ;
			this.time = time;
			this.groupId = groupId;
			this.targetX = targetX;
			this.targetY = targetY;
			this.targetZ = targetZ;
			this.isBeginCameraPos = isBeginCameraPos;
			this.beginCameraTime = beginCameraTime;
			this.isEndCameraPos = isEndCameraPos;
			this.endCameraTime = endCameraTime;
		}
	}
	public static int GetDataCount() {
		return getInstance ()._GetDataCount ();
	}
	public static int GetDataCount(string[] col, string[] op, string[] value) {
		return getInstance ()._GetDataCount (col, op, value);
	}
	/// <summary>
	/// Returns null for a missing row or a result of another type.
	/// </summary>
	public static s_cameraRoam_info_data GetDataById(int id) {
		return getInstance ()._GetDataById (id) as s_cameraRoam_info_data;
	}
	/// <summary>
	/// Filtering by groupId, for example col {"groupId"}, op {"="}, value {"3"}, returns the rows
	/// of one group. Their order is whatever the base query returns.
	/// </summary>
	public static List<s_cameraRoam_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
		List<s_static_info_data> tmp = getInstance ()._GetDataByQuery (col, op, value);
		List<s_cameraRoam_info_data> retList = new List<s_cameraRoam_info_data>();
		// Each element is cast to the derived type, and a mismatch throws.
		foreach (s_cameraRoam_info_data data in tmp) {
			retList.Add (data);
		}
		return retList;
	}
	public static void LoadAllData() {
		getInstance ()._LoadAllData ();
	}
	/// <summary>
	/// All sixteen columns are read with GetInt32 by name, so a missing column throws.
	/// </summary>
	public override s_static_info_data gen_item(SqliteDataReader dataReader) {
		return new s_cameraRoam_info_data(
			dataReader.GetInt32(dataReader.GetOrdinal("id")),
			dataReader.GetInt32(dataReader.GetOrdinal("x")),
			dataReader.GetInt32(dataReader.GetOrdinal("y")),
			dataReader.GetInt32(dataReader.GetOrdinal("z")),
			dataReader.GetInt32(dataReader.GetOrdinal("eulerX")),
			dataReader.GetInt32(dataReader.GetOrdinal("eulerY")),
			dataReader.GetInt32(dataReader.GetOrdinal("eulerZ")),
			dataReader.GetInt32(dataReader.GetOrdinal("time")),
			dataReader.GetInt32(dataReader.GetOrdinal("groupId")),
			dataReader.GetInt32(dataReader.GetOrdinal("targetX")),
			dataReader.GetInt32(dataReader.GetOrdinal("targetY")),
			dataReader.GetInt32(dataReader.GetOrdinal("targetZ")),
			dataReader.GetInt32(dataReader.GetOrdinal("isBeginCameraPos")),
			dataReader.GetInt32(dataReader.GetOrdinal("beginCameraTime")),
			dataReader.GetInt32(dataReader.GetOrdinal("isEndCameraPos")),
			dataReader.GetInt32(dataReader.GetOrdinal("endCameraTime"))
		);
	}
}
}
