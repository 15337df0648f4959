// Stand-in for the game server's account side beyond the login: the account's bind info and its bound password
// (whether one was set is kept per account), deleting a role (the role leaves the account's list), and the
// announcement package's answer (the same two announcements the web service gives).
using System;
using System.Collections.Generic;
using Seed;

static class AccountReplies
{
	static readonly HashSet<int> bound = new HashSet<int>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Account, Messages.AccountAccountBindInfo), BindInfo },
		{ SysUtil.MsgIdSplice(Packages.Account, Messages.AccountModifyBindPassword), ModifyBindPassword },
		{ SysUtil.MsgIdSplice(Packages.Role, Messages.RoleDelete), DeleteRole },
		{ SysUtil.MsgIdSplice(Packages.Announcement, Messages.AnnouncementGetAnnouncement), (s, b) => s.Send(Packages.Announcement, Messages.AnnouncementGetAnnouncementResponse, new announcement.GetAnnouncementResponse { content = AccountWeb.Announcements }) },
	};

	// modify: a password was bound before.
	static void BindInfo(GameSession session, byte[] body)
	{
		lock (bound)
		{
			session.Send(Packages.Account, Messages.AccountAccountBindInfoResponse, new account.AccountBindInfoResponse { timestamp = AccountWeb.MadeAt(session.accountId), modify = bound.Contains(session.accountId) });
		}
	}

	static void ModifyBindPassword(GameSession session, byte[] body)
	{
		lock (bound)
		{
			bound.Add(session.accountId);
		}
		session.Send(Packages.Account, Messages.AccountModifyBindPasswordResponse, new account.ModifyBindPasswordResponse());
	}

	static void DeleteRole(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<role.Delete>(body).role_id;
		lock (GameReplies.roles)
		{
			GameReplies.RolesOf(session).RemoveAll(r => r.Id == id);
		}
		session.Send(Packages.Role, Messages.RoleDeleteResponse, new role.DeleteResponse());
	}
}
