/*
 * Runs the room for a multiplayer map invite. It keeps the member slots, the room master and the
 * list of friends who can be invited. The host code sets IsMaster, MapID and MasterName, then adds
 * members. As the master, the player fetches online friends page by page from the server and can
 * invite them. Leaving, closing, or losing the master all send a leave request and return the
 * player to the village.
 */
using System;

using UnityEngine;
using contact;

namespace Seed
{
	class InviteFriendFrame : GUIFrame
	{
		public static InviteFriendFrame Instance = null;

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("InviteFriend_Close",InviteFriend_Close);
			App.game.guiMgr.RegisterEvent("InviteFriend_Refresh",InviteFriend_Refresh);
			App.game.guiMgr.RegisterEvent("InviteFriend_Start",InviteFriend_Start);
			App.game.guiMgr.RegisterEvent("InviteFriend_Leave",InviteFriend_Leave);
			App.game.guiMgr.RegisterEvent("InviteFriend_Member",InviteFriend_Member);
			App.game.guiMgr.RegisterEvent("InviteFriend_Invite",InviteFriend_Invite);
			App.game.guiMgr.RegisterEvent("InviteFriend_Border",InviteFriend_Border);
			App.game.guiMgr.RegisterCloseEvent("InviteFriend",InviteFriend_Close);
			App.game.guiMgr.RegisterCloseEvent("InviteFriend",InviteFriend_Leave);
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("InviteFriend_Close");
			App.game.guiMgr.UnRegisterEvent("InviteFriend_Refresh");
			App.game.guiMgr.UnRegisterEvent("InviteFriend_Start");
			App.game.guiMgr.UnRegisterEvent("InviteFriend_Leave");
			App.game.guiMgr.UnRegisterEvent("InviteFriend_Member");
			App.game.guiMgr.UnRegisterEvent("InviteFriend_Invite");
			App.game.guiMgr.UnRegisterEvent("InviteFriend_Border");
			App.game.guiMgr.UnRegisterCloseEvent("InviteFriend");
		}

		/// <summary>
		/// Server page size; a reply shorter than this means there are no more pages.
		/// </summary>
		public const int Friend_PageSize = 20;
		private bool isMaster = false;
		private int requiredLevel = 0;
		private int Friend_Page = 0;
		private bool Friend_OutOfCount = false;
		private long friend_request_id;

		/// <summary>
		/// The setter changes the view before it stores the new value. The master refreshes the
		/// friend list and hides the leave button; other players lose the start and refresh
		/// buttons.
		/// </summary>
		public bool IsMaster
		{
			get
			{
				return isMaster;
			}
			set
			{
				InviteFriend.Instance.IsMaster = value;
				InviteFriend.Instance.AddMemberPosition(4);
				if(value)
				{
					InviteFriend_Refresh(string.Empty);
					InviteFriend.Instance.Trans_Leave.localScale = Vector3.zero;
				}
				else
				{
					InviteFriend.Instance.Trans_Start.localScale = Vector3.zero;
					InviteFriend.Instance.Trans_Refresh.localScale = Vector3.zero;
				}
				isMaster = value;
			}
		}

		/// <summary>
		/// Reads IsMaster, so IsMaster must be set first. Otherwise a master keeps a requiredLevel
		/// of 0, and ExcuteFriendData then lets friends of every level through.
		/// </summary>
		public int MapID
		{
			set
			{
				s_pve_info.s_pve_info_data map_data = s_pve_info.GetDataById(value);
				InviteFriend.Instance.Label_Title.text = App.game.multiLangMgr.GetText(map_data.mapName);
				if(IsMaster)
				{
					requiredLevel = map_data.requiredLevel;
				}
				else
				{
					InviteFriend.Instance.Texture_Map.SetTexture(map_data.mapIcon + "_large");
					InviteFriend.Instance.Label_MapLevel.text = map_data.requiredLevel.ToString();
					InviteFriend.Instance.Label_MapStamina.text = map_data.costStamina.ToString() + "/" + App.game.localUserData.Stamina.ToString();
				}
			}
		}

		public string MasterName
		{
			set
			{
				InviteFriend.Instance.Label_MasterName.text = App.game.multiLangMgr.GetText("7400353",value.ToString());
			}
		}


		public override void Start()
		{
			base.Start();
		}
		public override void Update()
		{
			base.Update();
		}

		/// <summary>
		/// Applies to the last friend invited, because only one request id is tracked.
		/// </summary>
		public void ExcuteRequestSuccess()
		{
			ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400354));
			InviteFriend.Instance.GetFriendItem(friend_request_id).InviteButton.ButtonEnable = false;
		}
		/// <summary>
		/// Keeps only friends who are online, have a PASS relation, and meet the map level. A full
		/// page that still leaves fewer than 6 friends shown fetches the next page. For example, 20
		/// results with 4 qualifying friends trigger the next request, and this can repeat until a
		/// short page arrives.
		/// </summary>
		public void ExcuteFriendData(FindRoleFriendsByLevelResponse dataMsg)
		{
			for(int i = 0, iMax = dataMsg.list.Count; i < iMax; ++i)
			{
				FriendsInfo friend = dataMsg.list[i];
				if(friend.off_line_time > 0) continue;
				if(friend.relation_level != RelationLevel.PASS) continue;
                if (friend.level >= requiredLevel)
				{
					AddFriend(friend.friend_id,
					          friend.vip,
					          friend.career,
					          friend.friend_nick_name,
					          friend.level,
					          friend.combat
					          );
				}
			}
			if(dataMsg.list.Count < Friend_PageSize)
			{
				Friend_OutOfCount = true;
			}
			else if(InviteFriend.Instance.FriendCount() < 6)
			{
				InviteFriend_Border(string.Empty);
			}
		}

		public void AddMember(long role_id
		                      ,int  role_vip
		                      ,int  role_carrer
		                      ,int  role_level
		                      ,bool role_master)
		{
			// A nonzero VIP level becomes "vip0" plus the number, so 3 gives "vip03"; zero gives
			// an empty string.
			InviteFriend.Instance.SetMember(role_id,role_vip == 0 ? string.Empty : "vip0" + role_vip.ToString(),CommonTools.GetHeadIcon(role_carrer),"lv." + role_level.ToString(),role_master);
			if(role_master)
			{
				masterId = role_id;
			}
		}
		/// <summary>
		/// Losing the master ends the room: the dialog's callback leaves it.
		/// </summary>
		public void RemoveMember(long role_id)
		{
			InviteFriend.Instance.RemoveMember(role_id);
			if(role_id == masterId)
			{
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(7400355), string.Empty, RoomCancel);
			}
		}

		private long masterId = 0;
		public void AddFriend(long role_id
		                      ,int  role_vip
		                      ,int  role_carrer
		                      ,string role_name
		                      ,int  role_level
		                      ,int  role_battle
		                      )
		{
			InviteFriend.Instance.AddFriend(role_id,role_vip == 0 ? string.Empty : "vip0" + role_vip.ToString(),CommonTools.GetHeadIcon(role_carrer),role_name,role_battle.ToString(),"lv." + role_level.ToString());
		}


		private void InviteFriend_Close(string msg)
		{
			InviteFriend_Leave(msg);
		}
		/// <summary>
		/// Starts again from page 0 and clears the end-of-list flag, so paging can continue.
		/// </summary>
		private void InviteFriend_Refresh(string msg)
		{
			Friend_Page = 0;
			Friend_OutOfCount = false;
			InviteFriend.Instance.ClearFriends();
			MsgFriends.SendFriendsList(1,Friend_Page,Friend_PageSize);
		}
		private void InviteFriend_Start(string msg)
		{
			MsgInviteFriend.SendInviteStart();
		}
		/// <summary>
		/// Records the current NPC map before returning to the village, so the last map is known
		/// later.
		/// </summary>
		private void InviteFriend_Leave(string msg)
		{
			MsgInviteFriend.SendInviteLeave();

			if(App.game.sceneMgr.State is NpcSceneState)
			{
				NpcSceneState state = App.game.sceneMgr.State as NpcSceneState;
				App.game.sceneMgr.SceneLastNpcMapId = state.MapId;
			}

			CommonTools.ReturnToVillage(0);
		}
		private void InviteFriend_Member(string msg)
		{
			if(string.IsNullOrEmpty(msg)) return;
			long role_id = long.Parse(msg);
			// Clicking your own slot opens no profile.
			if(  role_id != App.game.localUserData.UserID)
			{
				MsgProfile.SendProfileInfo(role_id);
			}
		}
		private void InviteFriend_Invite(string msg)
		{
			long role_id = long.Parse(msg);
			friend_request_id = role_id;
			MsgInviteFriend.SendInviteFriend(role_id);
		}
		/// <summary>
		/// Called when the friend list scrolls to its border, and by ExcuteFriendData; it does
		/// nothing once a short page has been seen.
		/// </summary>
		private void InviteFriend_Border(string msg)
		{
			if(!Friend_OutOfCount)
			{
				Friend_Page++;
				MsgFriends.SendFriendsList(1,Friend_Page,Friend_PageSize);
			}
		}

		private void RoomCancel()
		{
			InviteFriend_Leave(string.Empty);
		}
	}
}
