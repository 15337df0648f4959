// Stand-in for the game server's dungeon invitations (pve's Invite messages, and the battle package's check of
// which rooms are still open, those whose masters asked for help too): a friend the role has just taken invites it to
// its team dungeon (pushed as InviteNotice); the rooms it was invited to stay open until it joins one, which puts it
// in the inviter's room.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class InviteReplies
{
	// s_pve_info's row of the dungeon friends invite to.
	const int Dungeon = 1801;

	// role id -> the roles whose rooms it is invited to
	static readonly Dictionary<long, HashSet<long>> invitations = new Dictionary<long, HashSet<long>>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattlePveMatchRoomList), Check },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveInviteAccept), Accept },
	};

	static HashSet<long> Of(Role role)
	{
		lock (invitations)
		{
			HashSet<long> of;
			if (!invitations.TryGetValue(role.Id, out of))
				invitations[role.Id] = of = new HashSet<long>();
			return of;
		}
	}

	public static void Invite(GameSession session, FriendReplies.Other from)
	{
		Of(session.role).Add(from.id);
		session.Send(Packages.Pve, Messages.PveInviteNotice, new pve.InviteNotice { role_id = from.id, career = from.career, level = from.level, nickname = from.name, map_id = Dungeon, combat = from.combat });
	}

	// The asked rooms that are still open to the role (a room's id is its inviter's; the rooms whose masters asked for
	// help: BattleRoomReplies').
	static void Check(GameSession session, byte[] body)
	{
		battle.PveMatchRoomList reply = new battle.PveMatchRoomList();
		reply.list.AddRange(SysUtil.DeserializeProtobuf<battle.PveMatchRoomList>(body).list.Where(room => Of(session.role).Contains(room.role_id) || BattleRoomReplies.Open(room)));
		session.Send(Packages.Battle, Messages.BattlePveMatchRoomList, reply);
	}

	static void Accept(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<pve.InviteAccept>(body).role_id;
		if (!Of(session.role).Remove(id))
		{
			session.Refuse(lib.LogicError.Pve_InviteAccept_Invalid_Room);
			return;
		}
		FriendReplies.Other master = FriendReplies.Others.First(o => o.id == id);
		pve.InviteAcceptResponse reply = new pve.InviteAcceptResponse { map_id = Dungeon, master_id = id };
		reply.list.Add(new pve.InviteUser { role_id = id, career = master.career, level = master.level, nickname = master.name, combat = master.combat });
		reply.list.Add(new pve.InviteUser { role_id = session.role.Id, career = session.role.info.career, level = session.role.info.level, nickname = session.role.info.name });
		session.Send(Packages.Pve, Messages.PveInviteAcceptResponse, reply);
	}
}
