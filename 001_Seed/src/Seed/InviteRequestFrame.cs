/*
 * Shows the invitations the player has received and lets them pick one to accept, or refuse all of
 * them. AddRequest builds each row's lower label from the activity type and remembers a row passed
 * as selected. Selecting a row changes `select_role`, which Accept uses; Refuse clears the
 * selection and every request.
 */
using System;
using UnityEngine;

namespace Seed
{
	class InviteRequestFrame : GUIFrame
	{
		public static InviteRequestFrame Instance = null;

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("InviteRequest_Close",InviteRequest_Close);
			App.game.guiMgr.RegisterEvent("InviteRequest_Accept",InviteRequest_Accept);
			App.game.guiMgr.RegisterEvent("InviteRequest_Refuse",InviteRequest_Refuse);
			App.game.guiMgr.RegisterEvent("InviteRequest_Select",InviteRequest_Select);
			App.game.guiMgr.RegisterCloseEvent("InviteRequest",InviteRequest_Close);
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("InviteRequest_Close");
			App.game.guiMgr.UnRegisterEvent("InviteRequest_Accept");
			App.game.guiMgr.UnRegisterEvent("InviteRequest_Refuse");
			App.game.guiMgr.UnRegisterEvent("InviteRequest_Select");
			App.game.guiMgr.UnRegisterCloseEvent("InviteRequest");
		}

		/// <summary>
		/// 0 means nothing is selected; Accept relies on this.
		/// </summary>
		private long select_role = 0;
		private int Type = 0;

		public override void Start()
		{
			base.Start();
		}
		public override void Update()
		{
			base.Update();
		}

		public void AddRequest(
			long role_id
			,int  role_level
			,int  role_vip
			,int  role_career
			,string role_name
			,int  role_battle
			,int  role_map
			,int  type
			,bool role_select = false
			)
		{
			string label_up = string.Empty;
			string label_down = string.Empty;
			// `label_up` is never set, so the row's upper text is always empty. The lower text is
			// the map name for PvE, or a fixed activity name; the expedition label adds the raw
			// `role_map` value after it.
			switch ((gift.ActivityType)type)
			{
			case gift.ActivityType.Default:
				// pve
				customInfo customTmp = CounterpartMgr.Instance.getCustomInfoByMapID(role_map);
				titleInfo titleTmp = CounterpartMgr.Instance.getTitleInfoByMapID(role_map);
				if (customTmp != null && titleTmp != null)
				{
					label_down = customTmp.customName + "   " + titleTmp.titleLevel.ToString();
				}

	            s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(role_map);
	            label_down = App.game.multiLangMgr.GetText(data.mapName);
				break;
				
			case gift.ActivityType.WorldBoss:
				//竞技场
				label_down = App.game.multiLangMgr.GetText(21000180);
				break;
			case gift.ActivityType.PveSingleCommon:
				//Piracy
				label_down = App.game.multiLangMgr.GetText(21000246);
				break;
			case gift.ActivityType.PveSingleAdvance:
				// Plunder
				label_down = App.game.multiLangMgr.GetText(21000247);
				break;
			case gift.ActivityType.SamsaraAdvance:
				//Expedition
				label_down = App.game.multiLangMgr.GetText(21000332) + "  " + role_map;
				break;
				
			default:
				break;
			}
			InviteRequest.Instance.AddRequest(
				role_id
				,"lv." + role_level.ToString()
				,label_up
				,CommonTools.GetHeadIcon(role_career)
				,role_name
				,role_battle.ToString()
				,label_down
				,role_select
				);
			// A row added as selected becomes the current selection, replacing any earlier one.
			if(role_select)
			{
				select_role = role_id;
				Type = type;
			}
		}

		private void InviteRequest_Close(string msg)
		{
            App.game.guiMgr.UnRegisterFrame("InviteRequest");
		}
		/// <summary>
		/// With no selection, shows a tip and closes the frame instead of accepting.
		/// </summary>
		private void InviteRequest_Accept(string msg)
		{
			if(select_role > 0)
			{
				InviteFriendLogic.Instance.AcceptInvitation(select_role);
			}
			else
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000135));
				InviteRequest_Close(string.Empty);
			}
		}
		private void InviteRequest_Refuse(string msg)
		{
			select_role = 0;
			InviteRequest.Instance.ClearRequests();
			InviteFriendLogic.Instance.RemoveAllInvitation();
		}
		private void InviteRequest_Select(string msg)
		{
			select_role = long.Parse(msg);
			InviteRequest.Instance.SelectRequest(select_role);
		}
	}
}
