/*
 * Provides typed access to the s_task_dialogue_info table, with each row becoming an
 * s_task_dialogue_info_data. The static methods fetch the single shared instance and forward to
 * inherited methods. The instance gets its table name when getInstance first builds it, and
 * gen_item maps each reader row to a record.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_task_dialogue_info : Seed.s_static_info {

		/// <summary>
		/// The public constructor leaves tableName unset; only the object returned by getInstance
		/// has it assigned.
		/// </summary>
		public s_task_dialogue_info(): base() {}
		private static s_task_dialogue_info mInstance = null;
		public static s_task_dialogue_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_task_dialogue_info();
				mInstance.tableName = "s_task_dialogue_info";
			}
			return mInstance;
		}
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount() ;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}
		public static s_task_dialogue_info_data GetDataById (int id)
		{
			return getInstance()._GetDataById(id) as s_task_dialogue_info_data;
			
		}
		public static List<s_task_dialogue_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			List<s_task_dialogue_info_data> item = new List<s_task_dialogue_info_data>();
			foreach(s_task_dialogue_info_data v in tmp) {
				item.Add(v);
			}
			return item;
			
		}
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// The two string columns sit on either side of the integer dialogueId, and arguments
			// bind by position. Swapping npcIcon and sound, in either the reader calls or the
			// constructor, would mix them up without any compile error.
			return new s_task_dialogue_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetString(dataReader.GetOrdinal("npcIcon")), 
				dataReader.GetInt32(dataReader.GetOrdinal("dialogueId")), 
				dataReader.GetString(dataReader.GetOrdinal("sound"))
			);
		}
		
		public class s_task_dialogue_info_data : s_static_info_data {
			public readonly string npcIcon;
			public readonly int dialogueId;
			public readonly string sound;

			public s_task_dialogue_info_data (
				int id, 
				string npcIcon, 
				int dialogueId, 
				string sound
			) {
				this.id = id;
				this.npcIcon = npcIcon;				
				this.dialogueId = dialogueId;				
				this.sound = sound;				
			}
		}
	}
}
