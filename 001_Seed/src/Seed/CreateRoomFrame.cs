/*
 * Drives the room-creation window for multiplayer PvE. On Start it fills the CreateRoom view with
 * every type-3 map row, colors each requirement against the local player's level, stamina and
 * remaining challenges, and preselects a map the player can enter. Button events from the GUI
 * manager start or cancel matchmaking, send a friend invite or show an item tooltip, each using
 * the map at the view's current mapIndex. While the public matching flag is set (nothing in this
 * class sets it), Update adds the elapsed seconds to matchtime and writes a formatted clock to the
 * view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;

namespace Seed
{
	class CreateRoomFrame : GUIFrame
	{
		/// <summary>
		/// Static handle to the live frame, assigned in RegisterEvents and cleared only by
		/// UnRegister.
		/// </summary>
		public static CreateRoomFrame Instance = null;
		public bool matching = false;
		/// <summary>
		/// Seconds spent matching; Update advances it only while matching is true, and nothing in
		/// this class resets it.
		/// </summary>
		public float matchtime = 0f;


		#region 初始化设置
		//virtual 虚函数
		//abstract 纯虚函数
		//override 重写方法
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<CreateRoomFrame>("CreateRoom");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("CreateRoom");
			Instance = null;
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("CreateRoom_Match", this.CreateRoom_Match);
			App.game.guiMgr.RegisterEvent("CreateRoom_Close", this.CreateRoom_Close);
			App.game.guiMgr.RegisterEvent("CreateRoom_Tooltips", this.CreateRoom_Tooltips);
			App.game.guiMgr.RegisterEvent("CreateRoom_Invite", this.CreateRoom_Invite);
			// The manager's close hook runs the same handler as the close button, so a running
			// match is cancelled either way.
			App.game.guiMgr.RegisterCloseEvent("CreateRoom", this.CreateRoom_Close);
		}
		
		public override void UnRegisteEvents()
		{
			App.game.guiMgr.UnRegisterEvent("CreateRoom_Match");
			App.game.guiMgr.UnRegisterEvent("CreateRoom_Close");
			App.game.guiMgr.UnRegisterEvent("CreateRoom_Tooltips");
			App.game.guiMgr.UnRegisterEvent("CreateRoom_Invite");
			App.game.guiMgr.UnRegisterCloseEvent("CreateRoom");
		}

		#endregion

		#region unity3d loop funcs
		public override void Start()
		{
			base.Start();
			CreateRoom.Instance.MatchButton.transform.FindChild("Title").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText(700478);
			// Only map rows whose type column equals 3 are returned; their order sets both the row
			// order in the view and the default selection.
			List<s_pve_info.s_pve_info_data> list = s_pve_info.GetDataByQuery(new string[]{"type"}, new string[]{"=="}, new string[]{"3"});
			// i ends as the index of the last map in list order whose required level the player
			// meets, or 0 when none qualify; e.g. required levels 5, 10, 20 with player level 12
			// give i = 1.
			int i = 0;
			for(int j = 0, len = list.Count; j < len; j++)
			{
				if(list[j].requiredLevel <= App.game.localUserData.Level)
				{
					i = j;
				}
				bool b = false;
				string s1 = "[00ffff]";
				if(list[j].requiredLevel > App.game.localUserData.Level)
				{
					s1 = "[ff0000]";
					// b marks the map as locked by level and is passed to AddMap as its flag.
					b = true;
				}
				string s2 = "[ffffff]";
				if(list[j].costStamina > App.game.localUserData.Stamina)
				{
					s2 = "[ff0000]";
				}
				string s3 = "[ffffff]";
				// mapList is indexed by map id, so every listed map needs an entry in the player's
				// multi-PvE data.
				if(App.game.localUserData.MultiPveData.mapList[list[j].id].challenge == 0)
				{
					s3 = "[ff0000]";
				}
				string itemInfo = string.Empty;
				if(!string.IsNullOrEmpty(list[j].display_drop_itemId))
				{
					// display_drop_itemId holds comma-separated item ids; each id found appends
					// id, quality background and icon, and groups are joined by commas, giving a
					// flat list like 'id1,bg1,icon1,id2,bg2,icon2'; unknown ids are skipped.
					string[] infos = list[j].display_drop_itemId.Split(',');
					for(int k = 0, len1 = infos.Length; k < len1; k++)
					{
						s_item_info.s_item_info_data data = s_item_info.GetDataById(int.Parse(infos[k]));
						if(data != null)
						{
							if(!string.IsNullOrEmpty(itemInfo))
							{
								itemInfo += ",";
							}
							itemInfo += data.id.ToString()+",";
							itemInfo += CommonTools.GetItemQualityBg(data.quality)+",";
							itemInfo += data.icon;
						}
					}
				}
				// Level text uses s1, stamina is shown as cost/current with s2, challenges use s3;
				// the [ff0000] tag is chosen whenever the level, stamina or challenge count falls
				// short, and [-] closes an NGUI color tag.
				CreateRoom.Instance.AddMap(list[j].id, App.game.multiLangMgr.GetText(list[j].mapName), list[j].mapIcon+"_large", s1+list[j].requiredLevel.ToString()+"[-]", s2+list[j].costStamina.ToString()+"[-]/"+App.game.localUserData.Stamina.ToString(), s3+App.game.localUserData.MultiPveData.mapList[list[j].id].challenge.ToString(), b, itemInfo);
			}
			CreateRoom.Instance.SetMap(i);
		}
		
		public override void Update()
		{
			base.Update();
			if(matching)
			{
				// The cast to int truncates, so the clock changes once per whole second.
				matchtime += Time.deltaTime;
				string time = CommonTools.FormatTime((int)matchtime);
				CreateRoom.Instance.MatchTime.text = time;
			}
		}
		#endregion
		
		#region 业务逻辑
		private void CreateRoom_Match(string msg)
		{
			int id = CreateRoom.Instance.mapList[CreateRoom.Instance.mapIndex].mapId;
			// true asks to start matchmaking for the selected map; CreateRoom_Close sends the same
			// message with false to cancel.
			MsgPVE.SendStartMatch(id, true);
		}
		
		private void CreateRoom_Invite(string msg)
		{
			int id = CreateRoom.Instance.mapList[CreateRoom.Instance.mapIndex].mapId;
			MsgInviteFriend.SendInviteCreate(id);
		}
		
		private void CreateRoom_Close(string msg)
		{
			if(matching)
			{
				int id = CreateRoom.Instance.mapList[CreateRoom.Instance.mapIndex].mapId;
				MsgPVE.SendStartMatch(id, false);
			}
			App.game.guiMgr.CloseFrame("CreateRoom");
			// UnRegister also sets the static Instance to null.
			UnRegister();
		}
		
		private void CreateRoom_Tooltips(string msg)
		{
			// Tooltips are ignored while matching; msg is the item id, and ids of 0 or below show
			// nothing.
			if(!matching)
			{
				int id = int.Parse(msg);
				if(id > 0)
				{
					ToolTipsMgr.Instance.CreateItemTips(id, (int)ItemBagType.TEAMBAG);
				}
			}
		}
		#endregion
	}
}
