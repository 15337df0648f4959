/*
 * Keeps help requests from other players in a singleton dictionary keyed by master ID, and shows
 * them in whichever UI frames currently exist. addHelpInfo trims the dictionary, replaces any
 * earlier entry from the same master, and pushes the new entry to those frames. checkHelpList sets
 * check and sends the stored entries as room data through MsgTeam.CheckRoomList. showCheckHelp
 * later takes a room list, clears check, and lists every stored entry, marked by whether its
 * master appears in that list. It then empties the dictionary.
 */
using System.Collections.Generic;

namespace Seed
{
		public class helpInfo
		{
				public long masterID;
				public int type;
				public long roomID;
				public string masterName;
				public int masterCareer;
				public int masterLevel;
				public int mapID;
		}

		public class HelpMgr
		{
				private static HelpMgr instance = null;
				/// <summary>
				/// Defaults to 30. The first Instance access replaces it with the number from the
				/// max_help_num config row, if that row exists.
				/// </summary>
				private static int maxHlepNum = 30;

				public Dictionary<long, helpInfo> helpDic = new Dictionary<long, helpInfo>();
				public bool check = false;	// 检查组队大厅。

				public static HelpMgr Instance {
						get {
								if (instance == null) {
										// int.Parse throws if the row's number is not numeric, and
										// instance then stays null.
										List<s_config_info.s_config_info_data> maxHelpNum = s_config_info.GetDataByQuery (new string[]{ "name" }, new string[]{ "==" }, new string[]{ "max_help_num" });
										if (maxHelpNum.Count > 0)
												maxHlepNum = int.Parse (maxHelpNum [0].number);
										instance = new HelpMgr ();
								}
								return instance;
						}
				}

				public void clearDictionary ()
				{
						helpDic.Clear ();
				}

				/// <summary>
				/// Runs before the new entry is added and removes at most one key, only when the
				/// count exceeds the cap. With a cap of 30 the dictionary can therefore hold 31
				/// entries.
				/// </summary>
				public void checkDictionaryCount ()
				{
						List<long> keys = new List<long> ();
						keys.AddRange (helpDic.Keys);
						if (keys.Count > maxHlepNum) {
								helpDic.Remove (keys [0]);
						}
				}

				public void addHelpInfo (long masterID, int type, long roomID, string name, int career, int level, int mapid = 0)
				{
						// The local user's own requests are never stored.
						if (App.game.localUserData.IsLocalUser (masterID)) {
								return;
						}
						bool hasTargetHelp = false;
						checkDictionaryCount ();
						helpInfo info = new helpInfo ();
						info.masterID = masterID;
						info.type = type;
						info.roomID = roomID;
						info.masterName = name;
						info.masterCareer = career;
						info.masterLevel = level;
						info.mapID = mapid;
						// A repeat request from the same master replaces the earlier entry, and
						// hasTargetHelp records that it was a repeat.
						if (helpDic.ContainsKey (info.masterID)) {
								hasTargetHelp = true;
								helpDic.Remove (info.masterID);
						}
						helpDic.Add (info.masterID, info);
						updateHelpShow (info, hasTargetHelp);
				}

				public void updateHelpShow (helpInfo info, bool hasTargetHelp)
				{
						if (MainCityFuncFrame.Instance != null) {
								// The help count is bumped for a new master, or for a repeat while
								// the help button is not shown.
								if (!MainCityFunc.Instance.buttonHelpShow || !hasTargetHelp)
										MainCityFunc.Instance.setHelpCount (1, false);
						}

						if (HelpListFrame.Instance != null)
								HelpListFrame.Instance.addHelp (info.masterCareer, info.masterName, info.masterLevel, info.type, info.roomID, info.mapID, true);
						if (TeamRoomListFrame.Instance != null)
								TeamRoomListFrame.Instance.addHelp (info.masterName, info.type, (int)info.roomID, info.mapID, false, 0);
				}

				public void showDicHelp ()
				{
						if (TeamRoomListFrame.Instance != null) {
								List<long> keys = new List<long> ();
								keys.AddRange (helpDic.Keys);
								// Shows at most three entries, walking the keys from last to
								// first. With five keys, keys[4], keys[3] and keys[2] go out as
								// slots 1, 2 and 3.
								for (int count = keys.Count, i = 0; count > 0 && (i < 3 && i < count); i++) {
										helpInfo info = helpDic [keys [count - i - 1]];
										TeamRoomListFrame.Instance.addHelp (info.masterName, info.type, (int)info.roomID, info.mapID, true, i + 1);
								}
						}
				}

				public void showCheckHelp (List<battle.PveMatchRoomList.RoomData> list)
				{
						check = false;
						// An empty list only shows a tip and keeps the stored entries.
						if (list.Count <= 0) {
								ObtainTipsFrame.AddStringTip (App.game.multiLangMgr.GetText (21000331, null));
								return;
						}

						if (HelpListFrame.Instance == null)
								HelpListFrame.Register ();
						Dictionary<long, int> data = new Dictionary<long, int> ();
						foreach (battle.PveMatchRoomList.RoomData one in list) {
								// Add throws if two rooms share a role_id.
								data.Add (one.role_id, 0);
						}
						foreach (KeyValuePair<long, helpInfo> info in helpDic) {
								bool hasTargetUID = data.ContainsKey (info.Value.masterID);
								HelpListFrame.Instance.addHelp (info.Value.masterCareer, info.Value.masterName, info.Value.masterLevel, info.Value.type, info.Value.roomID, info.Value.mapID, hasTargetUID);
						}
						// Entries are dropped once shown, so a later check starts empty.
						clearDictionary ();
				}

				public void checkHelpList ()
				{
						// Set before sending; showCheckHelp resets it.
						check = true;
						MsgTeam.CheckRoomList (getHelpList ());
				}

				private List<battle.PveMatchRoomList.RoomData> getHelpList ()
				{
						List<battle.PveMatchRoomList.RoomData> list = new List<battle.PveMatchRoomList.RoomData> ();
						foreach (KeyValuePair<long, helpInfo> info in helpDic) {
								battle.PveMatchRoomList.RoomData one = new battle.PveMatchRoomList.RoomData ();
								one.room_id = info.Value.roomID;
								one.type = info.Value.type;
								one.role_id = info.Value.masterID;
								list.Add (one);
						}
						return list;
				}
		}
}
