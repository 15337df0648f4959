// Stand-in for the game server's rooms of the counterpart dungeons (the pve package's match rooms, with the battle
// package's invitation that the room's invite screen sends): each stage of s_pve_duorenfuben_info has two rooms of
// the stand-in's other roles (FriendReplies'), one with places left and one full (refused); the role creates a room
// or joins one, and a friend it invites joins it at once. The start begins the stage as CounterpartReplies does,
// with the room's other roles beside the role (they stand by); its accounts list them, and the room ends there.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class TeamReplies
{
	const int Size = 4;

	class Room
	{
		public int label, map;
		public readonly List<pve.RoleInfo> roles = new List<pve.RoleInfo>();
	}

	// role id -> the room it is in
	static readonly Dictionary<long, Room> rooms = new Dictionary<long, Room>();
	static int lastLabel = 30000;

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveMatchRoomList), List },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveCreateRoom), Create },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveJoinMatchRoom), Join },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleInviteRole), Invite },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveLeaveMatchRoom), Leave },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveStartTeamMatch), Start },
	};

	static Room RoomOf(Role role)
	{
		Room room;
		lock (rooms)
			return rooms.TryGetValue(role.Id, out room) ? room : null;
	}

	static pve.RoleInfo Member(FriendReplies.Other other, bool master)
	{
		return new pve.RoleInfo { role_id = other.id, nickname = other.name, career = other.career, level = other.level, combat_power = other.combat, master = master };
	}

	static pve.RoleInfo Member(Role role, bool master)
	{
		return new pve.RoleInfo { role_id = role.Id, nickname = role.info.name, career = role.info.career, level = role.info.level, master = master };
	}

	static IEnumerable<int> Stages()
	{
		return Tables.Rows("SELECT zhangjie_fuben_id FROM s_pve_duorenfuben_info ORDER BY id").SelectMany(row => ((string)row["zhangjie_fuben_id"]).Split(',').Select(int.Parse));
	}

	// The others' rooms of a stage: Ayla's with places left, Bram's full.
	static List<Room> Listed(int map)
	{
		Room open = new Room { label = map * 10 + 1, map = map }, full = new Room { label = map * 10 + 2, map = map };
		open.roles.Add(Member(FriendReplies.Others[0], true));
		full.roles.AddRange(FriendReplies.Others.Skip(1).Take(Size).Select((o, i) => Member(o, i == 0)));
		return new List<Room> { open, full };
	}

	static void List(GameSession session, byte[] body)
	{
		pve.MatchRoomListResponse reply = new pve.MatchRoomListResponse();
		foreach (Room room in Stages().SelectMany(Listed))
		{
			pve.MatchRoomListResponse.Info info = new pve.MatchRoomListResponse.Info { label = room.label, map_id = room.map };
			info.roles.AddRange(room.roles);
			reply.list.Add(info);
		}
		session.Send(Packages.Pve, Messages.PveMatchRoomListResponse, reply);
	}

	static void Create(GameSession session, byte[] body)
	{
		pve.CreateRoom request = SysUtil.DeserializeProtobuf<pve.CreateRoom>(body);
		Room room = new Room { label = System.Threading.Interlocked.Increment(ref lastLabel), map = request.map_id };
		room.roles.Add(Member(session.role, true));
		lock (rooms)
			rooms[session.role.Id] = room;
		session.Send(Packages.Pve, Messages.PveCreateRoomResponse, new pve.CreateRoomResponse { room_id = room.label, label = room.label, map_id = room.map, role_info = room.roles[0] });
	}

	static void SendRoom(GameSession session, Room room)
	{
		pve.JoinMatchRoomResponse reply = new pve.JoinMatchRoomResponse { room_id = room.label, label = room.label, map_id = room.map };
		reply.list.AddRange(room.roles);
		session.Send(Packages.Pve, Messages.PveJoinMatchRoomResponse, reply);
	}

	static void Join(GameSession session, byte[] body)
	{
		int label = SysUtil.DeserializeProtobuf<pve.JoinMatchRoom>(body).label;
		Room room = Stages().SelectMany(Listed).FirstOrDefault(r => r.label == label);
		if (room == null)
			session.Refuse(lib.LogicError.Pve_JoinRoom_Room_Not_Exists);
		else if (room.roles.Count >= Size)
			session.Refuse(lib.LogicError.Pve_JoinRoom_Room_Is_Full);
		else
		{
			room.roles.Add(Member(session.role, false));
			lock (rooms)
				rooms[session.role.Id] = room;
			SendRoom(session, room);
		}
	}

	// The invited friend accepts at once: it joins the role's room, which is sent again (the battle package's rooms: BattleRoomReplies).
	static void Invite(GameSession session, byte[] body)
	{
		battle.InviteRole request = SysUtil.DeserializeProtobuf<battle.InviteRole>(body);
		if (request.type != gift.ActivityType.Default)
		{
			BattleRoomReplies.Invite(session, request);
			return;
		}
		Room room = RoomOf(session.role);
		FriendReplies.Other other = FriendReplies.Others.FirstOrDefault(o => o.id == request.role_id);
		if (room == null || other == null)
		{
			session.Refuse(lib.LogicError.Pve_Not_In_Room);
			return;
		}
		if (room.roles.Count >= Size)
		{
			session.Refuse(lib.LogicError.Pve_JoinRoom_Room_Is_Full);
			return;
		}
		session.Send(Packages.Battle, Messages.BattleInviteRoleResponse, new battle.InviteRoleResponse());
		if (room.roles.All(r => r.role_id != other.id))
			room.roles.Add(Member(other, false));
		SendRoom(session, room);
	}

	static void Leave(GameSession session, byte[] body)
	{
		lock (rooms)
			rooms.Remove(session.role.Id);
		session.Send(Packages.Pve, Messages.PveLeaveMatchRoomResponse, new pve.LeaveMatchRoomResponse());
	}

	// The master's start: the stage as CounterpartReplies begins it, with the room's other roles beside the role.
	static void Start(GameSession session, byte[] body)
	{
		Room room = RoomOf(session.role);
		if (room == null)
		{
			session.Refuse(lib.LogicError.Pve_Not_In_Room);
			return;
		}
		session.Send(Packages.Pve, Messages.PveStartTeamMatchResponse, new pve.StartTeamMatchResponse());
		BattleReplies.Fight fight = CounterpartReplies.Enter(session, room.map);
		List<pve.RoleInfo> others = room.roles.Where(r => r.role_id != session.role.Id).ToList();
		foreach (pve.RoleInfo member in others)
			fight.Add(member.role_id, lib.Actor.Type.PLAYER, BattleReplies.RoleGroup, 1000, 0, 50);
		Action<GameSession> laid = fight.loaded;
		fight.loaded = s =>
		{
			laid(s);
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.AddRange(others.Select((member, i) => new raid.NewRoleInitialize.RoleInfo
			{
				role_id = member.role_id, career = member.career, name = member.nickname, level = member.level, group = BattleReplies.RoleGroup,
				hp = 1000, hp_max = 1000, mp = 200, mp_max = 200, position = new lib.Position { x = 200 * (i + 1), z = -200 }, rotation = new lib.Rotation(), equipment = s.role.info.equipment,
			}));
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
		};
	}

	// The room's other roles for the stage's accounts; the room ends with them.
	public static IEnumerable<pve.MatchRequestRewardResponse.RoleDetail> Finished(Role role)
	{
		Room room = RoomOf(role);
		lock (rooms)
			rooms.Remove(role.Id);
		return room == null ? Enumerable.Empty<pve.MatchRequestRewardResponse.RoleDetail>() : room.roles.Where(r => r.role_id != role.Id)
			.Select(r => new pve.MatchRequestRewardResponse.RoleDetail { role_id = r.role_id, nickname = r.nickname, career = r.career, friend = true }).ToList();
	}
}
