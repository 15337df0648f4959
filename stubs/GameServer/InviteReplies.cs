// Stand-in for the game server's dungeon invitations (pve's Invite messages, and the battle package's check of
// which rooms are still open, those whose masters asked for help too): a friend the role has just taken invites it to
// its team dungeon (pushed as InviteNotice); the rooms it was invited to stay open until it joins one, which puts it
// in the inviter's room. The role's own room, for a challenge stage (one above its level refused): a friend it invites
// joins at once, and the start fights the stage as the challenge room does, the friends beside the role.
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
	// role id -> its own room
	static readonly Dictionary<long, BattleRoomReplies.Room> rooms = new Dictionary<long, BattleRoomReplies.Room>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattlePveMatchRoomList), Check },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveInviteAccept), Accept },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveInviteCreate), Create },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveInviteFriend), InviteFriend },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveInviteStart), Start },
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

	static void Create(GameSession session, byte[] body)
	{
		int map = SysUtil.DeserializeProtobuf<pve.InviteCreate>(body).map_id;
		if (session.role.info.level < Tables.Int(Tables.Rows("SELECT requiredLevel FROM s_pve_info WHERE id = @p", map).First()["requiredLevel"]))
		{
			session.Refuse(lib.LogicError.Pve_InviteCreate_Level_Less_Than_Require);
			return;
		}
		lock (rooms)
			rooms[session.role.Id] = new BattleRoomReplies.Room { map = map };
		session.Send(Packages.Pve, Messages.PveInviteCreateResponse, new pve.InviteCreateResponse { map_id = map });
	}

	static void InviteFriend(GameSession session, byte[] body)
	{
		FriendReplies.Other friend = FriendReplies.Others.First(o => o.id == SysUtil.DeserializeProtobuf<pve.InviteFriend>(body).friend_id);
		lock (rooms)
			rooms[session.role.Id].roles.Add(BattleRoomReplies.Member(friend, false));
		session.Send(Packages.Pve, Messages.PveInviteFriendResponse, new pve.InviteFriendResponse());
		session.Send(Packages.Pve, Messages.PveInviteJoinNotice, new pve.InviteJoinNotice { user = new pve.InviteUser { role_id = friend.id, career = friend.career, level = friend.level, nickname = friend.name, combat = friend.combat } });
	}

	static void Start(GameSession session, byte[] body)
	{
		BattleRoomReplies.Room room;
		lock (rooms)
			room = rooms[session.role.Id];
		session.Send(Packages.Pve, Messages.PveInviteStartResponse, new pve.InviteStartResponse { map_id = room.map });
		BattleRoomReplies.Besides(CounterpartReplies.Stage(session, room.map), room.roles);
	}
}
