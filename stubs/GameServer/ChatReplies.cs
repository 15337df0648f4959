// Stand-in for the game server's chat (package chat) and the profiles of the other roles (profile.FindProfileReport),
// which are the few the stand-in holds (FriendReplies.Others). A line sent to a public channel comes back to its
// sender; in the world channel the first two of those roles (a new role's friends) greet the sender, and the sender's
// first world line is announced as a system notice. A private line to one of them is answered by that role; to any
// other, the target is not online. An emote sent in a multiplayer PvE fight comes back as the sender's.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class ChatReplies
{
	static readonly HashSet<long> heardInWorld = new HashSet<long>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Chat, Messages.ChatSendMessage), SendMessage },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileFindProfileReport), FindProfileReport },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PvePveMatchSendEmotion), (s, b) => s.Send(Packages.Pve, Messages.PvePveMatchSendEmotionResponse, new pve.PveMatchSendEmotionResponse { role_id = s.role.Id, emotion_id = SysUtil.DeserializeProtobuf<pve.PveMatchSendEmotion>(b).emotion_id }) },
	};

	static chat.SendMessageResponse Line(FriendReplies.Other from, chat.MessageType type, string text)
	{
		return new chat.SendMessageResponse { send_id = from.id, send_name = from.name, career = from.career, send_level = from.level, type = type, message_detail = text };
	}

	static void SendMessage(GameSession session, byte[] body)
	{
		chat.SendMessage request = SysUtil.DeserializeProtobuf<chat.SendMessage>(body);
		if (request.type == chat.MessageType.PRIVATE)
		{
			FriendReplies.Other target = FriendReplies.Others.FirstOrDefault(o => o.id == request.target_id);
			if (target == null)
				session.Refuse(lib.LogicError.Chat_SendPrivateMessage_Target_Role_Not_Online);
			else
				session.Send(Packages.Chat, Messages.ChatSendMessageResponse, Line(target, chat.MessageType.PRIVATE, "Got it, " + session.role.info.name + ": " + request.detail));
			return;
		}
		role.RoleListResponse.RoleInfo self = session.role.info;
		session.Send(Packages.Chat, Messages.ChatSendMessageResponse, new chat.SendMessageResponse { send_id = self.role_id, send_name = self.name, career = self.career, send_level = self.level, type = request.type, message_detail = request.detail });
		if (request.type != chat.MessageType.WORLD)
			return;
		foreach (FriendReplies.Other other in FriendReplies.Others.Take(2))
			session.Send(Packages.Chat, Messages.ChatSendMessageResponse, Line(other, chat.MessageType.WORLD, "Hello, " + session.role.info.name + "!"));
		if (heardInWorld.Add(session.role.Id))
			session.Send(Packages.Chat, Messages.ChatSystemNoticeResponse, new chat.SystemNoticeResponse { info = session.role.info.name + " speaks in the world channel for the first time." });
	}

	static void FindProfileReport(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<profile.FindProfileReport>(body).target_id;
		FriendReplies.Other found = FriendReplies.Others.FirstOrDefault(o => o.id == id);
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
