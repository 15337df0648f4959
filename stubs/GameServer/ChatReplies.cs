// Stand-in for the game server's chat (package chat) and for the other players it would relay: two roles it knows,
// Mira and Toto, whose profiles it gives (profile.FindProfileReport). A line sent to a public channel comes back to
// its sender; in the world channel both known roles greet the sender there, and the sender's first world line is
// announced as a system notice. A private line to a known role is answered by that role; to any other, the target
// is not online.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class ChatReplies
{
	static readonly role.RoleListResponse.RoleInfo[] known =
	{
		new role.RoleListResponse.RoleInfo { role_id = 90001, name = "Mira", career = 2, level = 12 },
		new role.RoleListResponse.RoleInfo { role_id = 90002, name = "Toto", career = 3, level = 15 },
	};

	static readonly HashSet<long> heardInWorld = new HashSet<long>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Chat, Messages.ChatSendMessage), SendMessage },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileFindProfileReport), FindProfileReport },
	};

	static chat.SendMessageResponse Line(role.RoleListResponse.RoleInfo from, chat.MessageType type, string text)
	{
		return new chat.SendMessageResponse { send_id = from.role_id, send_name = from.name, career = from.career, send_level = from.level, type = type, message_detail = text };
	}

	static void SendMessage(GameSession session, byte[] body)
	{
		chat.SendMessage request = SysUtil.DeserializeProtobuf<chat.SendMessage>(body);
		if (request.type == chat.MessageType.PRIVATE)
		{
			role.RoleListResponse.RoleInfo target = known.FirstOrDefault(r => r.role_id == request.target_id);
			if (target == null)
				session.Refuse(lib.LogicError.Chat_SendPrivateMessage_Target_Role_Not_Online);
			else
				session.Send(Packages.Chat, Messages.ChatSendMessageResponse, Line(target, chat.MessageType.PRIVATE, "Got it, " + session.role.info.name + ": " + request.detail));
			return;
		}
		session.Send(Packages.Chat, Messages.ChatSendMessageResponse, Line(session.role.info, request.type, request.detail));
		if (request.type != chat.MessageType.WORLD)
			return;
		foreach (role.RoleListResponse.RoleInfo other in known)
			session.Send(Packages.Chat, Messages.ChatSendMessageResponse, Line(other, chat.MessageType.WORLD, "Hello, " + session.role.info.name + "!"));
		if (heardInWorld.Add(session.role.Id))
			session.Send(Packages.Chat, Messages.ChatSystemNoticeResponse, new chat.SystemNoticeResponse { info = session.role.info.name + " speaks in the world channel for the first time." });
	}

	static void FindProfileReport(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<profile.FindProfileReport>(body).target_id;
		role.RoleListResponse.RoleInfo found = known.Concat(new role.RoleListResponse.RoleInfo[] { session.role.info }).FirstOrDefault(r => r.role_id == id);
		profile.FindProfileReportResponse reply = new profile.FindProfileReportResponse();
		if (found != null)
		{
			reply.nick_name = found.name;
			reply.career = found.career;
			reply.level = found.level;
		}
		session.Send(Packages.Profile, Messages.ProfileFindProfileReportResponse, reply);
	}
}
