/*
 * Loads the s_task_info table, the widest table here with 32 columns, into read-only
 * s_task_info_data records. Static methods go through a single instance that getInstance creates
 * on first use and tags with the table name, then delegate to inherited underscore methods.
 * gen_item reads every column of the current row by name and passes the values by position into
 * the record constructor. The list lookup narrows base-typed records to this type.
 */
using System.Collections.Generic;

using Mono.Data.Sqlite;

namespace Seed
{
	class s_task_info : Seed.s_static_info {

		public s_task_info(): base() {}
		/// <summary>
		/// Null until the first getInstance call; afterwards it holds the only instance these
		/// static methods use.
		/// </summary>
		private static s_task_info mInstance = null;
		public static s_task_info getInstance() {
			if (mInstance == null) {
				mInstance = new s_task_info();
				mInstance.tableName = "s_task_info";
			}
			return mInstance;
		}
		public static int GetDataCount()
		{
			// Takes no filter, unlike the overload below; what it counts is decided by the
			// inherited _GetDataCount.
			return getInstance()._GetDataCount() ;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}
		public static s_task_info_data GetDataById (int id)
		{
			// Returns null when the inherited lookup gives null or a record that is not an
			// s_task_info_data.
			return getInstance()._GetDataById(id) as s_task_info_data;
			
		}
		public static List<s_task_info_data> GetDataByQuery (string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> tmp = getInstance()._GetDataByQuery(col, op, value);
			List<s_task_info_data> item = new List<s_task_info_data>();
			// Each element is cast to s_task_info_data as it is read. An element of another type
			// throws InvalidCastException and stops the copy.
			foreach(s_task_info_data v in tmp) {
				item.Add(v);
			}
			return item;
			
		}
		public static void LoadAllData()
		{
			// Only forwards to the inherited loader. Because getInstance runs first, tableName is
			// set before loading begins.
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Of the 32 columns, 14 are read with GetInt32 and 18 with GetString. The dialogue
			// ids, nextTaskId and droppacketid are kept as raw strings, and nothing here parses
			// them. startNpcId and endNpcId, by contrast, arrive as integers.
			return new s_task_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("name")), 
				dataReader.GetInt32(dataReader.GetOrdinal("type")), 
				dataReader.GetString(dataReader.GetOrdinal("icon")), 
				dataReader.GetInt32(dataReader.GetOrdinal("difficulty")), 
				dataReader.GetInt32(dataReader.GetOrdinal("describe1")), 
				dataReader.GetInt32(dataReader.GetOrdinal("describe2")), 
				dataReader.GetInt32(dataReader.GetOrdinal("atuoAccept")), 
				dataReader.GetString(dataReader.GetOrdinal("openCondition")), 
				dataReader.GetInt32(dataReader.GetOrdinal("startNpcId")), 
				dataReader.GetString(dataReader.GetOrdinal("startDialogueId")), 
				dataReader.GetString(dataReader.GetOrdinal("pendingDialogueId")), 
				dataReader.GetString(dataReader.GetOrdinal("pendingDialogueConditions1")), 
				dataReader.GetString(dataReader.GetOrdinal("pendingDialogueId1")), 
				dataReader.GetString(dataReader.GetOrdinal("pendingDialogueConditions2")), 
				dataReader.GetString(dataReader.GetOrdinal("pendingDialogueId2")), 
				dataReader.GetString(dataReader.GetOrdinal("pendingDialogueConditions3")), 
				dataReader.GetString(dataReader.GetOrdinal("pendingDialogueId3")), 
				dataReader.GetString(dataReader.GetOrdinal("pveend_talk")), 
				dataReader.GetInt32(dataReader.GetOrdinal("endNpcId")), 
				dataReader.GetString(dataReader.GetOrdinal("endDialogueId")), 
				dataReader.GetString(dataReader.GetOrdinal("nextTaskId")), 
				dataReader.GetString(dataReader.GetOrdinal("completeConditions")), 
				dataReader.GetString(dataReader.GetOrdinal("acceptReward")), 
				dataReader.GetString(dataReader.GetOrdinal("droppacketid")), 
				dataReader.GetInt32(dataReader.GetOrdinal("rewardExp")), 
				dataReader.GetInt32(dataReader.GetOrdinal("rewardGold")), 
				dataReader.GetInt32(dataReader.GetOrdinal("rewardEssence")), 
				dataReader.GetInt32(dataReader.GetOrdinal("rewardBuleDiamond")), 
				dataReader.GetString(dataReader.GetOrdinal("rewardItem")), 
				dataReader.GetString(dataReader.GetOrdinal("illustration")), 
				dataReader.GetInt32(dataReader.GetOrdinal("targetMap"))
			);
		}
		
		/// <summary>
		/// Immutable once built: every field it declares is readonly and set only in the
		/// constructor.
		/// </summary>
		public class s_task_info_data : s_static_info_data {
			public readonly int name;
			public readonly int type;
			public readonly string icon;
			public readonly int difficulty;
			public readonly int describe1;
			public readonly int describe2;
			public readonly int atuoAccept;
			public readonly string openCondition;
			public readonly int startNpcId;
			public readonly string startDialogueId;
			/// <summary>
			/// pendingDialogueId stands alone and is followed by three numbered pairs. Each pair
			/// puts a condition string beside a dialogue id string, and gen_item fills them in the
			/// same pair order.
			/// </summary>
			public readonly string pendingDialogueId;
			public readonly string pendingDialogueConditions1;
			public readonly string pendingDialogueId1;
			public readonly string pendingDialogueConditions2;
			public readonly string pendingDialogueId2;
			public readonly string pendingDialogueConditions3;
			public readonly string pendingDialogueId3;
			public readonly string pveend_talk;
			public readonly int endNpcId;
			public readonly string endDialogueId;
			public readonly string nextTaskId;
			public readonly string completeConditions;
			public readonly string acceptReward;
			public readonly string droppacketid;
			/// <summary>
			/// The four reward amounts from rewardExp to rewardBuleDiamond are integers, while
			/// rewardItem, acceptReward and droppacketid stay strings.
			/// </summary>
			public readonly int rewardExp;
			public readonly int rewardGold;
			public readonly int rewardEssence;
			public readonly int rewardBuleDiamond;
			public readonly string rewardItem;
			public readonly string illustration;
			public readonly int targetMap;

			/// <summary>
			/// With 32 parameters and many neighbouring strings of the same type, a shifted
			/// argument in gen_item still compiles and silently lands in the wrong field. For
			/// example, swapping pendingDialogueConditions1 and pendingDialogueId1 there would
			/// store each value in the other.
			/// </summary>
			public s_task_info_data (
				int id, 
				int name, 
				int type, 
				string icon, 
				int difficulty, 
				int describe1, 
				int describe2, 
				int atuoAccept, 
				string openCondition, 
				int startNpcId, 
				string startDialogueId, 
				string pendingDialogueId, 
				string pendingDialogueConditions1, 
				string pendingDialogueId1, 
				string pendingDialogueConditions2, 
				string pendingDialogueId2, 
				string pendingDialogueConditions3, 
				string pendingDialogueId3, 
				string pveend_talk, 
				int endNpcId, 
				string endDialogueId, 
				string nextTaskId, 
				string completeConditions, 
				string acceptReward, 
				string droppacketid, 
				int rewardExp, 
				int rewardGold, 
				int rewardEssence, 
				int rewardBuleDiamond, 
				string rewardItem, 
				string illustration, 
				int targetMap
			) {
				// id comes from the base data type; all other assignments target fields declared
				// above.
				this.id = id;
				this.name = name;				
				this.type = type;				
				this.icon = icon;				
				this.difficulty = difficulty;				
				this.describe1 = describe1;				
				this.describe2 = describe2;				
				this.atuoAccept = atuoAccept;				
				this.openCondition = openCondition;				
				this.startNpcId = startNpcId;				
				this.startDialogueId = startDialogueId;				
				this.pendingDialogueId = pendingDialogueId;				
				this.pendingDialogueConditions1 = pendingDialogueConditions1;				
				this.pendingDialogueId1 = pendingDialogueId1;				
				this.pendingDialogueConditions2 = pendingDialogueConditions2;				
				this.pendingDialogueId2 = pendingDialogueId2;				
				this.pendingDialogueConditions3 = pendingDialogueConditions3;				
				this.pendingDialogueId3 = pendingDialogueId3;				
				this.pveend_talk = pveend_talk;				
				this.endNpcId = endNpcId;				
				this.endDialogueId = endDialogueId;				
				this.nextTaskId = nextTaskId;				
				this.completeConditions = completeConditions;				
				this.acceptReward = acceptReward;				
				this.droppacketid = droppacketid;				
				this.rewardExp = rewardExp;				
				this.rewardGold = rewardGold;				
				this.rewardEssence = rewardEssence;				
				this.rewardBuleDiamond = rewardBuleDiamond;				
				this.rewardItem = rewardItem;				
				this.illustration = illustration;				
				this.targetMap = targetMap;				
			}
		}
	}
}
