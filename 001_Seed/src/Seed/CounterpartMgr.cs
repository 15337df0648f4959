/*
 * Keeps the client-side dungeon data in one lazily created singleton. Init reads the multi-player
 * chapters and the single-player chapters from the data tables once. Lookups and setters then find
 * chapters, stages and rooms by chapter ID or map ID, with 0 meaning the stored TitleID or MapID.
 * Room lists from the server are split into single and multi groups by checking each map against
 * the multi-player chapters. Drop IDs are turned into display data (icon, frame, rarity, count)
 * through the drop table and CommonTools.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
	public class CounterpartMgr
	{
		#region 静态变量
		public const int multiTitleCount = 10;			// 多人PVE章节数量
		public const int singleTitleCount = 15;			// 单人PVE章节数量

		public static int TeamID;
		public static int GuildID;
		#endregion
		
		#region 变量
		public int TitleID = 0;							// 章节ID(多人PVE章节ID)
		public int CustomID = 0;						// 关卡ID(多人PVE关卡ID)
		public int MapID = 0;							// 地图ID(多人PVE关卡ID对应的地图ID)
		public string localServerName;					// 服务器名
        /// <summary>
        /// Only stored here; none of the methods below read it.
        /// </summary>
        public long leaveID;							// 离开队伍的人ID
		
		public List<titleInfo> allTitles = new List<titleInfo>();				// 所有章节
		public List<roomInfo> allRooms = new List<roomInfo>();					// 所有房间
		public List<roomInfo> allMultiRooms = new List<roomInfo>();				// 所有多人副本房间
		public List<roomInfo> allSingleRooms = new List<roomInfo>();			// 所有单人副本房间
		public List<roomInfo> selectRooms = new List<roomInfo>();				// 选中的房间
		public List<roleInfo> roomRoles = new List<roleInfo>();					// 房间人物
		public List<roleInfo> friendRoles = new List<roleInfo>();				// 好友人物
		public List<roleInfo> arroundRoles = new List<roleInfo>();				// 周围人物
		public List<dropInfo> firstReward = new List<dropInfo>();				// 首次奖励
		public List<singleTitleInfo> singleTitles = new List<singleTitleInfo>();					// 所有固定PVE章节
		public List<singleCustomInfo> singleCustoms = new List<singleCustomInfo>();					// 所有固定PVE关卡

		public bool isFirstThrough;						// 是否是第一次通关
		/// <summary>
		/// Set by the first Init call, so later calls do not reload or duplicate the tables.
		/// </summary>
		private bool hasInit;							// 是否已经加载完毕
		#endregion
		
		#region 属性
		private static CounterpartMgr instance;
		/// <summary>
		/// Creates the manager on first access; every caller shares this one instance and its
		/// lists.
		/// </summary>
		public static CounterpartMgr Instance
		{
			get
			{
				if (instance == null)
					instance = new CounterpartMgr();
				
				return instance;
			}
		}
		public static int WorldID = 0;		// 求伙伴跨服WorldID
		#endregion
		
		/// <summary>
		/// Clears the chapter lists before loading. Because of the hasInit guard, this runs only on
		/// the first call.
		/// </summary>
		public void Init()
		{
			if (hasInit == true)
				return;
			
			hasInit = true;
			
			localServerName = PlayerPrefs.GetString("obsidian_server_name", null);
			
			allTitles.Clear();
			singleTitles.Clear();
			singleCustoms.Clear();
			
			// 加载多人PVE数据
			loadMultiPVEDataFromXls();
			// 加载单人PVE数据
			loadSinglePVEDataFromXls();
		}
		
		#region 加载数据
		// 加载多人PVE副本
		private void loadMultiPVEDataFromXls()
		{
			// Table IDs are read from 1 upward until the first missing row, so chapters must be
			// numbered without gaps. That keeps allTitles[n] as chapter n+1, which
			// setMapIDByCustomID relies on.
			for (int i=1; i<100; i++)
			{
				s_pve_duorenfuben_info.s_pve_duorenfuben_info_data data = s_pve_duorenfuben_info.GetDataById(i);
				if (data == null)
					return;
				
				// 章节信息
				string title1 = App.game.multiLangMgr.GetText(data.zhangjie_name1);
				string title2 = App.game.multiLangMgr.GetText(data.zhangjie_name2);
				int requireLvl = data.zhangjie_level;
				
				// 关卡信息
				string[] levels = data.zhangjie_fuben_id.Split(',');
				string[] icons = data.zhangjie_fuben_tu.Split(',');
				string[] names = data.zhangjie_fuben_name.Split(',');
				string[] descs = data.zhangjie_fuben_jianjie.Split(',');
				
				// 奖励(每个关卡一条,以;分隔,每条3个掉落ID以,分隔)
				string[] rewards = data.zhangjie_fuben_jiangli.Split(';');
				string[] titleRewards = data.zhangjie_jiangli.Split(',');
				string talks = data.zhangjie_fuben_duihua;
				
				// 章节首次奖励
				dropInfo reward0 = getDropInfo(int.Parse (titleRewards[0]));
				dropInfo reward1 = getDropInfo(int.Parse (titleRewards[1]));
				dropInfo reward2 = getDropInfo(int.Parse (titleRewards[2]));
				
				// 创建章节
				titleInfo title = new titleInfo(i, title1, title2, requireLvl);
				title.setRewardInfo(reward0.icon, reward0.name, reward0.num, reward0.chip, reward0.bg, reward0.rare, reward0.isEquip,
				                    reward1.icon, reward1.name, reward1.num, reward1.chip, reward1.bg, reward1.rare, reward1.isEquip,
				                    reward2.icon, reward2.name, reward2.num, reward2.chip, reward2.bg, reward2.rare, reward2.isEquip);
				// The stage count comes from the number of entries in the stage ID list.
				title.max = levels.Length;
				title.talks = talks;
				
				for (int j=0; j<levels.Length; j++)
				{
					int customID = int.Parse(levels[j]);
					string no = icons[j];
					string name = App.game.multiLangMgr.GetText(int.Parse(names[j]));
					string desc = App.game.multiLangMgr.GetText(int.Parse(descs[j]));
					
					string[] reward = rewards[j].Split(',');
					int item0 = int.Parse(reward[0]);
					int item1 = int.Parse(reward[1]);
					int item2 = int.Parse(reward[2]);

					dropInfo dic0 = getDropInfo(item0);
					dropInfo dic1 = getDropInfo(item1);
					dropInfo dic2 = getDropInfo(item2);

					customInfo custom = new customInfo(customID, no, name, desc, dic0.icon, dic0.num, dic0.chip, dic0.bg, dic0.rare, dic0.isEquip,
					                                   dic1.icon, dic1.num, dic1.chip, dic1.bg, dic1.rare, dic1.isEquip,
					                                   dic2.icon, dic2.num, dic2.chip, dic2.bg, dic2.rare, dic2.isEquip);

					title.customs.Add(custom);
				}
				allTitles.Add(title);
			}
		}
		// 加载单人PVE副本
		private void loadSinglePVEDataFromXls()
		{
			// Same contiguous-ID scan as the multi-player loader: stops at the first missing
			// chapter row.
			for (int i=1; i<100; i++)
			{
				s_singlepve_info.s_singlepve_info_data data = s_singlepve_info.GetDataById(i);
				if (data == null)
					return;
				
				string name = App.game.multiLangMgr.GetText(data.ChapterName);
				// Each entry is a map ID that is looked up in the stage table, giving one
				// singleCustomInfo per map.
				string[] maps = data.maps.Split(',');
				
				// 创建固定章节
				singleTitleInfo title = new singleTitleInfo(i, name);
				singleTitles.Add(title);
				
				// 创建固定关卡
				foreach (string mapID in maps)
				{
					int id = int.Parse(mapID);
					s_pve_info.s_pve_info_data info = s_pve_info.GetDataById(id);
					string icon = info.map_image;
					string mapName = App.game.multiLangMgr.GetText(info.mapName);
					int mapLevel = info.requiredLevel;
					
					string[] fdrops = info.settlement_droppacketid.Split(',');
					string[] drops = info.draw_droppacketid.Split(',');

					// The chapter ID i is stored on the stage so getSingleTitleInfoByMapID can
					// link it back to singleTitles.
					singleCustomInfo custom = new singleCustomInfo(i, id, icon, mapName, mapLevel);

					// Parsing stops at the first empty entry, so "7,8," yields 7 and 8, and "7,,8"
					// yields only 7.
					foreach (string fdrop in fdrops)
					{
						if (string.IsNullOrEmpty(fdrop) == true)
							break;
						custom.firstDrops.Add(int.Parse(fdrop));
					}
					foreach (string drop in drops)
					{
						if (string.IsNullOrEmpty(drop) == true)
							break;
						custom.drops.Add(int.Parse(drop));
					}
					
					singleCustoms.Add(custom);
				}
			}
		}
		#endregion

		// 修改关卡显示文字
		public void changeCustomState(int index, bool hasShow)
		{
			// Gives the chapter at index a flag and every other chapter the opposite flag. For
			// example, index 2 with true sets chapter 2 to true and all others to false.
			for (int i=0; i<allTitles.Count; i++)
			{
				if (i == index)
					allTitles[i].hasShow = hasShow;
				else
					allTitles[i].hasShow = !hasShow;
			}
		}

		// 在周围列表里找到这个人,并删除
		public void arroundPlayerLeave(long roleID)
		{
			// 找到他
			int index = -1;
			for (int i=0; i<arroundRoles.Count; i++)
			{
				if (arroundRoles[i].roleID == roleID)
				{
					index = i;
					break;
				}
			}
			// 找到他并移除
			if (index >= 0)
				arroundRoles.RemoveAt(index);
		}

		// 设置地图ID
		public void setMapID(int mapID)
		{
			MapID = mapID;
			// In multi-player mode, also moves TitleID to the chapter containing this map; in
			// single mode TitleID is left as it was.
			if (!MsgCounterpart.isSingle)
				TitleID = getTitleInfoByMapID(mapID).titleID;
		}
		// 根据关卡序号设置地图ID
		public void setMapIDByCustomID(int index)
		{
			// Indexes allTitles by TitleID - 1 because chapters are loaded in order from ID 1.
			// TitleID must be at least 1 and index must be a valid stage position.
			MapID = allTitles[TitleID - 1].customs[index].mapID;
		}

		// 根据章节ID获取章节
		public titleInfo getTitleInfoById(int id = 0)
		{
			if (id == 0)
				id = TitleID;

			for (int i=0; i<allTitles.Count; i++)
			{
				if (allTitles[i].titleID == id)
					return allTitles[i];
			}

			return null;
		}
		// 设置章节
		public void setTitleInfoById(int id, titleInfo info)
		{
			for (int i=0; i<allTitles.Count; i++)
			{
				if (allTitles[i].titleID == id)
				{
					allTitles[i] = info;
					return;
				}
			}
		}
		// 根据地图ID获取章节
		public titleInfo getTitleInfoByMapID(int mapID = 0)
		{
			if (mapID == 0)
				mapID = MapID;

			for (int i=0; i<allTitles.Count; i++)
			{
				foreach (customInfo info in allTitles[i].customs)
				{
					if (info.mapID == mapID)
						return allTitles[i];
				}
			}
			
			return null;
		}
		// 根据地图ID获取副本
		public customInfo getCustomInfoByMapID(int mapID = 0)
		{
			if (mapID == 0)
				mapID = MapID;

			for (int i=0; i<allTitles.Count; i++)
			{
				foreach (customInfo info in allTitles[i].customs)
				{
					if (info.mapID == mapID)
						return info;
				}
			}
			
			return null;
		}
		// 根据地图ID设置关卡
		public void setCustomInfoByMapID(int mapID, customInfo info)
		{
			for (int i=0; i<allTitles.Count; i++)
			{
				// Here j holds the stage count and k walks the stages; only the first stage with
				// this map is replaced.
				for (int j=allTitles[i].customs.Count, k=0; k<j; k++)
				{
					if (allTitles[i].customs[k].mapID == mapID)
					{
						allTitles[i].customs[k] = info;
						return;
					}
				}
			}
		}

		// 根据地图ID获取固定章节
		public singleTitleInfo getSingleTitleInfoByMapID(int mapID = 0)
		{
			if (mapID == 0)
				mapID = MapID;

			foreach (singleCustomInfo custom in singleCustoms)
			{
				if (custom.mapID == mapID)
				{
					foreach (singleTitleInfo title in singleTitles)
					{
						if (title.id == custom.titleID)
							return title;
					}
				}
			}
			
			return null;
		}
		// 根据地图ID获取固定关卡
		public singleCustomInfo getSingleCustomInfoByMapID(int mapID = 0)
		{
			if (mapID == 0)
				mapID = MapID;
			
			foreach (singleCustomInfo custom in singleCustoms)
			{
				if (custom.mapID == mapID)
				{
					return custom;
				}
			}
			
			return null;
		}
		// 根据地图ID设置关卡几星通过
		public void setSingleCustomStarsByMapID(int mapID, int stars)
		{
			// No break here, so every stage with this map ID gets the star count.
			for (int i=0; i<singleCustoms.Count; i++)
			{
				if (singleCustoms[i].mapID == mapID)
				{
					singleCustoms[i].stars = stars;
				}
			}
		}

		// 根据掉落得到道具信息
		public dropInfo getDropInfo(int dropID)
		{
			s_drop_packet_info.s_drop_packet_info_data data = s_drop_packet_info.GetDataById(dropID);

			string[] tmp = null;

			if (!string.IsNullOrEmpty(data.packet))
				tmp = data.packet.Split(',');
			else
			{
				switch(App.game.localUserData.Career)
				{
				case 1:
					tmp = data.hzdropout.Split(',');
					break;
				case 2:
					tmp = data.hldropout.Split(',');
					break;
				case 3:
					tmp = data.tzdropout.Split(',');
					break;
				case 4:
					tmp = data.kndropout.Split(',');
					break;
				}
			}

			int itemType = int.Parse(tmp[0]);
			int itemID = int.Parse(tmp[1]);
			int count = int.Parse(tmp[2]);

			// 图片
			string bg = CommonTools.GetPackageResName(itemType, itemID);
			string icon = CommonTools.GetPackageResIconName(itemType, itemID);
			bool isChip = false;
			
			// 装备背景框
			string bg_bg = CommonTools.GetPackageQualityBg(itemID, itemType);

			// 稀有度
			string rare = CommonTools.GetPackageRareBg(itemID, itemType);

			bool isEquip = CommonTools.GetDropItemIsEquip(itemType, itemID);
			
			// Only item type 5 goes through the item-table check in getChip; other types keep
			// isChip false.
			if (itemType == 5)
			{
				isChip = getChip(itemID);
			}
			
			dropInfo info = new dropInfo(icon, bg, count, isChip, bg_bg, rare, isEquip, 0, 0);
			return info;
		}
		// 是否是宝石
		private bool getChip(int itemID)
		{
			// Reads the item's bigtype; values 3 and 16 count as true.
			int type = s_item_info.GetDataById(itemID).bigtype;
			if (type == 3 || type == 16)
			{
				return true;
			}
			return false;
		}
		
		#region 多人副本
		// 添加房间
		public void addRoomInfo(roomInfo info)
		{
			allRooms.Add(info);

			if (isTargetMapIsSingle(info.mapID) == true)
				allSingleRooms.Add(info);
			else
				allMultiRooms.Add(info);
		}
		// 清除房间
		public void clearRoomInfo()
		{
			allRooms.Clear();
			allSingleRooms.Clear();
			allMultiRooms.Clear();
		}
		// 选中房间(等待)
		public void selectRoom(int mapID)
		{
			if (isTargetMapIsSingle(mapID) == true)
				selectSingleRoom(mapID);
			else
				selectMultiRoom(mapID);
		}
		// 选中房间(单人)
		public void selectSingleRoom(int mapID)
		{
			// A mapID of 0 or less leaves selectRooms empty, which clears the selection.
			selectRooms.Clear();

			if (mapID > 0)
			{
				foreach (roomInfo info in allSingleRooms)
				{
					if (info.mapID == mapID)
						selectRooms.Add(info);
				}
			}
		}
		// 选中房间(多人)
		public void selectMultiRoom(int mapID)
		{
			selectRooms.Clear();
			
			if (mapID > 0)
			{
				// Filters allRooms, the combined list, rather than allMultiRooms.
				foreach (roomInfo info in allRooms)
				{
					if (info.mapID == mapID)
						selectRooms.Add(info);
				}
			}
		}
		// 房间是否包含某人
		public bool ifRoomContainTargetRole(long roleID)
		{
			foreach (roleInfo info in roomRoles)
			{
				if (info.roleID == roleID)
					return true;
			}
			
			return false;
		}
		// 获取副本序号
		public string getMultiTitleNo(int id)
		{
			// IDs 0 to 10 map to text IDs 166000 plus id; any other id returns null.
			string no = null;
			
			switch (id)
			{
			case 0:
				no = App.game.multiLangMgr.GetText(166000);
				break;
			case 1:
				no = App.game.multiLangMgr.GetText(166001);
				break;
			case 2:
				no = App.game.multiLangMgr.GetText(166002);
				break;
			case 3:
				no = App.game.multiLangMgr.GetText(166003);
				break;
			case 4:
				no = App.game.multiLangMgr.GetText(166004);
				break;
			case 5:
				no = App.game.multiLangMgr.GetText(166005);
				break;
			case 6:
				no = App.game.multiLangMgr.GetText(166006);
				break;
			case 7:
				no = App.game.multiLangMgr.GetText(166007);
				break;
			case 8:
				no = App.game.multiLangMgr.GetText(166008);
				break;
			case 9:
				no = App.game.multiLangMgr.GetText(166009);
				break;
			case 10:
				no = App.game.multiLangMgr.GetText(166010);
				break;
			}
			
			return no;
		}
		// 获取主机玩家ID
		public long getRoomMasterID()
		{
			foreach (roleInfo info in roomRoles)
			{
				if (info.master == true)
					return info.roleID;
			}
			
			// Returns 0 when no role in the room is flagged as master.
			return 0;
		}
		// 选中角色是否是主机玩家
		public bool isTargetRoleMaster(long roleID)
		{
			foreach (roleInfo info in roomRoles)
			{
				if (info.roleID == roleID)
					return info.master;
			}
			
			// A role that is not in the room counts as not master.
			return false;
		}
		#endregion
		
		#region 求伙伴
		// 获取掉落物品信息
		public dropInfo getItemInfo(int type, int itemID, int count)
		{
			// 图片
			string bg = CommonTools.GetPackageResName(type, itemID);
			string icon = CommonTools.GetPackageResIconName(type, itemID);
			bool chip = getChip(itemID);
			string bg_bg = CommonTools.GetPackageQualityBg(itemID, 5);
			string rare = CommonTools.GetPackageRareBg(itemID, 5);
			
			dropInfo info = new dropInfo(icon, bg, count, chip, bg_bg, rare, false, 0, 0);
			return info;
		}
		// 设置首次掉落信息
		public void setFirstRewardInfo()
		{
			// 弹出领奖框
			CounterpartRewardFrame.Register();
            App.game.guiMgr.ShowFrame("CounterpartReward", false);
			CounterpartRewardFrame.Instance.addReward(firstReward[0].icon, firstReward[0].num.ToString(), firstReward[0].name, firstReward[0].chip, firstReward[0].bg, firstReward[0].rare, firstReward[0].isEquip,
			                                          firstReward[1].icon, firstReward[1].num.ToString(), firstReward[1].name, firstReward[1].chip, firstReward[1].bg, firstReward[1].rare, firstReward[1].isEquip,
			                                          firstReward[2].icon, firstReward[2].num.ToString(), firstReward[2].name, firstReward[2].chip, firstReward[2].bg, firstReward[2].rare, firstReward[2].isEquip);
			CounterpartRewardFrame.Instance.showRewardEffect(true);
		}

		// 目标地图是否只是单人关卡
		public bool isTargetMapIsSingle(int mapID)
		{
			foreach (titleInfo title in allTitles)
			{
				foreach (customInfo custom in title.customs)
				{
					if (custom.mapID == mapID)
						return false;
				}
			}
			
			return true;
		}
		#endregion
		
	}
}
