using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Invites players into the team room: three tabs list friends, guild members and players
	/// around; each row's invite button carries the role id. The rows live in the TeamMemberInvite
	/// view.
	/// </summary>
	class TeamMemberInviteFrame : GUIFrame
	{
		public static TeamMemberInviteFrame Instance = null;
		
		// Friend list request type of this screen (0 and 1 belong to the friend screens).
		private const int friendRequestType = 2;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<TeamMemberInviteFrame>("TeamMemberInvite");
			App.game.guiMgr.ShowFrame("TeamMemberInvite", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("TeamMemberInvite", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("TeamMemberInvite_Close", TeamMemberInvite_Close);
			App.game.guiMgr.RegisterEvent("TeamMemberInvite_Friend", TeamMemberInvite_Friend);
			App.game.guiMgr.RegisterEvent("TeamMemberInvite_Guild", TeamMemberInvite_Guild);
			App.game.guiMgr.RegisterEvent("TeamMemberInvite_Arround", TeamMemberInvite_Arround);
			App.game.guiMgr.RegisterEvent("TeamMemberInvite_Invite", TeamMemberInvite_Invite);
			App.game.guiMgr.RegisterCloseEvent("TeamMemberInvite", TeamMemberInvite_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("TeamMemberInvite_Close");
			App.game.guiMgr.UnRegisterEvent("TeamMemberInvite_Friend");
			App.game.guiMgr.UnRegisterEvent("TeamMemberInvite_Guild");
			App.game.guiMgr.UnRegisterEvent("TeamMemberInvite_Arround");
			App.game.guiMgr.UnRegisterEvent("TeamMemberInvite_Invite");
			App.game.guiMgr.UnRegisterCloseEvent("TeamMemberInvite");
		}
		
		/// <summary>
		/// Opens on the friends tab.
		/// </summary>
		public override void Start()
		{
			base.Start();
			TeamMemberInvite_Friend(string.Empty);
		}
		
		private void TeamMemberInvite_Close(string msg)
		{
			close();
		}
		
		private void TeamMemberInvite_Friend(string msg)
		{
			MsgFriends.SendFriendsList(friendRequestType);
		}
		
		private void TeamMemberInvite_Guild(string msg)
		{
			MsgMyGuild.SendFindMember(true);
		}
		
		private void TeamMemberInvite_Arround(string msg)
		{
			MsgCounterpart.RequestArround();
		}
		
		/// <summary>
		/// msg is the role id.
		/// </summary>
		private void TeamMemberInvite_Invite(string msg)
		{
			MsgTeam.InviteRole(long.Parse(msg), (gift.ActivityType)TeamMgr.Instance.Type);
		}
		
		public void close()
		{
			App.game.guiMgr.CloseFrame("TeamMemberInvite");
			UnRegister();
		}
		
		public void clearRoles(TeamMemberInvite.roleType type)
		{
			TeamMemberInvite.Instance.clearRoles(type);
		}
		
		/// <summary>
		/// isBack gives the row the alternate background.
		/// </summary>
		public void addRoleItem(int index, long roleId, string icon, string name, string level, string combat, bool canInvite, bool isOnline, bool isBack, TeamMemberInvite.roleType type)
		{
			TeamMemberInvite.Instance.addRoleItem(index, roleId, icon, name, level, combat, canInvite, isOnline, isBack, type);
		}
		
		public void sortRoles()
		{
			TeamMemberInvite.Instance.sortRoles();
		}
		
		/// <summary>
		/// The player was invited: the row's invite button is turned off.
		/// </summary>
		public void hasInviteFriend(long roleId)
		{
			TeamMemberInvite.Instance.hasInviteFriend(roleId);
		}
	}
}
