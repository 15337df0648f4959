/*
 * Connects the world boss team room view (TeamMultiRoom) with the team messages. Button events
 * become MsgTeam requests that use the activity type and room id held by TeamMgr, and the public
 * methods let the code that handles the replies fill the member list, the chat and the buttons.
 * Chat text comes from the on-screen keyboard opened by the chat event and is sent from Update
 * once the keyboard reports done. The role tips remember the clicked member's slot in tipsIndex,
 * so checkRoleTips can close them after the member list changes.
 */
using UnityEngine;
using gift;

namespace Seed
{
	/// <summary>
	/// The team room of the world boss: like TeamRoomFrame, the members, the room chat and the
	/// master's start, which waits until every other member is ready (memberAllReady).
	/// </summary>
	class TeamMultiRoomFrame : GUIFrame
	{
		public static TeamMultiRoomFrame Instance = null;
		/// <summary>
		/// Non-null only between opening the keyboard and sending its text; Update polls it every
		/// frame.
		/// </summary>
		public TouchScreenKeyboard touchKeyBoard;
		/// <summary>
		/// Read when the master presses start but never set in this frame; it starts as true, so
		/// start is not blocked before anything sets it.
		/// </summary>
		public bool memberAllReady = true;
		
		/// <summary>
		/// Slot of the member whose tips were last opened, as returned by getRoleIndexById, which
		/// gives -1 for an id that is not in the room.
		/// </summary>
		private int tipsIndex;
		/// <summary>
		/// Counts every message added since the frame was created and is only ever increased.
		/// </summary>
		private int messageCount;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<TeamMultiRoomFrame>("TeamMultiRoom");
			App.game.guiMgr.ShowFrame("TeamMultiRoom", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("TeamMultiRoom", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_openInvite", TeamMultiRoom_openInvite);
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_ready", TeamMultiRoom_ready);
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_start", TeamMultiRoom_start);
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_chat", TeamMultiRoom_chat);
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_roleTips", TeamMultiRoom_roleTips);
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_closeRoleTips", TeamMultiRoom_closeRoleTips);
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_kickRole", TeamMultiRoom_kickRole);
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_moveMaster", TeamMultiRoom_moveMaster);
			App.game.guiMgr.RegisterEvent("TeamMultiRoom_close", TeamMultiRoom_close);
		}
		
		public override void UnRegisteEvents()
		{
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_openInvite");
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_ready");
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_start");
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_chat");
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_roleTips");
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_closeRoleTips");
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_kickRole");
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_moveMaster");
			App.game.guiMgr.UnRegisterEvent("TeamMultiRoom_close");
			Instance = null;
		}
		
		/// <summary>
		/// Sends the room chat once the keyboard is done, filtered and stripped of colour.
		/// </summary>
		public override void Update()
		{
			base.Update();
			// When the keyboard is done with empty text it is kept, and the check repeats every
			// frame.
			if (touchKeyBoard != null && touchKeyBoard.done && !string.IsNullOrEmpty(touchKeyBoard.text))
			{
				// The text is filtered first, and colour markup is removed from the filtered
				// result.
				string chatText = CommonTools.RemoveStringColor(CommonTools.TextFilter(touchKeyBoard.text));
				MsgChat.SendMessage(chat.MessageType.PVEMATCH, chatText, 0);
				// Dropping the reference makes each finished input get sent only once.
				touchKeyBoard = null;
			}
		}
		
		private void TeamMultiRoom_openInvite(string msg)
		{
			TeamMemberInviteFrame.Register();
		}
		
		private void TeamMultiRoom_ready(string msg)
		{
			// The activity type kept in TeamMgr as a number is cast back to ActivityType for every
			// request.
			MsgTeam.BattleRoomPrepare((ActivityType)TeamMgr.Instance.Type, TeamMgr.Instance.RoomID);
		}
		
		private void TeamMultiRoom_start(string msg)
		{
			// The start request is sent only while memberAllReady is true; otherwise a tip text is
			// shown and nothing is sent.
			if (!memberAllReady)
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000350));
				return;
			}
			MsgTeam.BattleRoomStart((ActivityType)TeamMgr.Instance.Type, TeamMgr.Instance.RoomID);
		}
		
		private void TeamMultiRoom_chat(string msg)
		{
			touchKeyBoard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default);
		}
		
		/// <summary>
		/// msg is the role id; the player's own entry opens no tips.
		/// </summary>
		private void TeamMultiRoom_roleTips(string msg)
		{
			// msg is the member's role id from the slot's tag; long.Parse throws on a tag that is
			// not a number.
			long roleId = long.Parse(msg);
			if (roleId != App.game.localUserData.UserID)
			{
				tipsIndex = TeamMultiRoom.Instance.getRoleIndexById(roleId);
				TeamMultiRoom.Instance.clickRole(tipsIndex);
			}
		}
		
		private void TeamMultiRoom_closeRoleTips(string msg)
		{
			closeTips();
		}
		
		private void TeamMultiRoom_kickRole(string msg)
		{
			// msg is the role id of the member to kick, taken from the tips button's tag.
			MsgTeam.KickRole(long.Parse(msg), (ActivityType)TeamMgr.Instance.Type);
		}
		
		private void TeamMultiRoom_moveMaster(string msg)
		{
			MsgTeam.MoveRoomMaster((ActivityType)TeamMgr.Instance.Type, long.Parse(msg));
		}
		
		private void TeamMultiRoom_close(string msg)
		{
			// Only sends the leave request; the frame is closed by close(), not here.
			MsgTeam.ExistRoom((ActivityType)TeamMgr.Instance.Type);
		}
		
		public void close()
		{
			App.game.guiMgr.CloseFrame("TeamMultiRoom");
			UnRegister();
		}
		
		public void closeTips()
		{
			TeamMultiRoom.Instance.closeToleTips();
		}
		
		public void checkRoleTips()
		{
			// Call after the member list is rebuilt, so the tips close if the saved slot is now
			// past the member count.
			TeamMultiRoom.Instance.checkRoleTips(tipsIndex);
		}
		
		public void addRole(long roleId, string icon, string name, string level, bool master, bool ready)
		{
			TeamMultiRoom.Instance.addRole(roleId, icon, name, level, master, ready);
		}
		
		public void clearRoles()
		{
			TeamMultiRoom.Instance.clearRole();
		}
		
		/// <summary>
		/// The chat keeps the newest 39 lines, as in TeamRoomFrame.
		/// </summary>
		public void addMessage(string name, string message)
		{
			// The 40th message removes the oldest of the 39 before it is added, and every later
			// message does the same, because messageCount keeps growing.
			messageCount++;
			if (messageCount >= 40)
			{
				TeamMultiRoom.Instance.removeMessage(0);
			}
			TeamMultiRoom.Instance.createMessage(name, message);
		}
		
		public void setRoomID(long roomId)
		{
			// TeamMgr keeps the room id as an int, so the long is narrowed there, while the label
			// shows the full long value.
			TeamMgr.Instance.RoomID = (int)roomId;
			TeamMultiRoom.Instance.setRoomNo(roomId.ToString());
		}
		
		public void setSelfMaster(bool master)
		{
			TeamMultiRoom.Instance.setSelfMaster(master);
		}
		
		public void setButtonStartActive(bool active)
		{
			TeamMultiRoom.Instance.setButtonStartActive(active);
		}
		
		public void setButtonReadyActive(bool active)
		{
			TeamMultiRoom.Instance.setButtonReadyActive(active);
		}
	}
}
