// Stand-in for the game server's rooms of the battle package (MsgTeam's rooms), for every activity that has them: each
// activity lists two rooms of the stand-in's other roles (FriendReplies'), Ayla's with places left and Bram's full
// (refused); the role creates a room or joins one, a friend it invites joins it at once, and each change pushes the room
// (the others ready). The master's start begins the room's activity, by its type. The events' trials (26 and 27): the
// room's map, a stage of s_pve_info (map type 10), is fought on BattleReplies as CounterpartReplies fights a stage, the
// room's other roles beside the role (they stand by; the role has two revives for diamonds); a won trial gives its
// settlement drop packet when the client asks for its reward, and uses one of the role's entries of the day (more are
// bought for diamonds).
// The role's ready, a kick and the master handed on change the room too; the world boss's rooms (21) and the team
// tower's (24) start their fights in WorldBossReplies and SamsaraReplies. In the city the rooms of the first trial stand
// as doors (pve's current rooms), each at its master's place, and their masters ask the role entering it for help.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class BattleRoomReplies
{
	const int EntriesADay = 3, EntryPrice = 20;

	public class Room
	{
		public gift.ActivityType type;
		public int map;
		public long id;
		public readonly List<battle.RoleInfo> roles = new List<battle.RoleInfo>();
	}

	// role id -> the room it is in; role id -> activity type -> its entries today; role id -> the trial it has won
	static readonly Dictionary<long, Room> rooms = new Dictionary<long, Room>();
	static readonly Dictionary<long, Dictionary<gift.ActivityType, int>> entries = new Dictionary<long, Dictionary<gift.ActivityType, int>>();
	static readonly Dictionary<long, int> won = new Dictionary<long, int>();
	static long lastId = 40000;

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleRoomList), List },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleCreateRoom), Create },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleJoinRoom), Join },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleExistRoom), Leave },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleBattleRoomStart), Start },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleBattleRoomPrepare), Prepare },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleKickRole), Kick },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleMoveRoomMaster), MoveMaster },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleFindBattleResource), Resource },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattlePveRequestReward), Reward },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveCurrentRoomList), Doors },
	};

	// Where the rooms' masters stand in the city, their doors there (hundredths, as the client reads positions).
	static readonly lib.Position[] doorsAt = { new lib.Position { x = -300, z = -300 }, new lib.Position { x = 300, z = -300 } };

	static Room RoomOf(Role role)
	{
		Room room;
		lock (rooms)
			return rooms.TryGetValue(role.Id, out room) ? room : null;
	}

	static Dictionary<gift.ActivityType, int> EntriesOf(Role role)
	{
		Dictionary<gift.ActivityType, int> own;
		lock (entries)
			if (!entries.TryGetValue(role.Id, out own))
				entries[role.Id] = own = new Dictionary<gift.ActivityType, int>();
		return own;
	}

	// The room's size: boss_room_size_<type> (s_config_info), as the client reads it.
	static int Size(gift.ActivityType type)
	{
		Dictionary<string, object> row = Tables.Rows("SELECT number FROM s_config_info WHERE name = @p", "boss_room_size_" + (int)type).FirstOrDefault();
		return row == null ? 4 : int.Parse((string)row["number"]);
	}

	public static battle.RoleInfo Member(FriendReplies.Other other, bool master)
	{
		return new battle.RoleInfo { role_id = other.id, nick_name = other.name, career = other.career, level = other.level, combat = other.combat, master = master, status = battle.PveMatchStatus.Preparing_at };
	}

	static battle.RoleInfo Member(Role role, bool master)
	{
		return new battle.RoleInfo { role_id = role.Id, nick_name = role.info.name, career = role.info.career, level = role.info.level, master = master };
	}

	// The others' rooms of an activity: Ayla's with places left, Bram's full.
	static List<Room> Listed(gift.ActivityType type, int map)
	{
		Room open = new Room { type = type, map = map, id = (int)type * 100 + 1 }, full = new Room { type = type, map = map, id = (int)type * 100 + 2 };
		open.roles.Add(Member(FriendReplies.Others[0], true));
		full.roles.AddRange(FriendReplies.Others.Skip(1).Take(Size(type)).Select((o, i) => Member(o, i == 0)));
		return new List<Room> { open, full };
	}

	static void List(GameSession session, byte[] body)
	{
		battle.RoomList request = SysUtil.DeserializeProtobuf<battle.RoomList>(body);
		battle.RoomListResponse reply = new battle.RoomListResponse();
		foreach (Room room in Listed(request.type, request.map_id))
			reply.rooms.Add(new battle.RoomListResponse.RoomInfo { room_id = room.id, player_num = room.roles.Count, master = room.roles[0] });
		session.Send(Packages.Battle, Messages.BattleRoomListResponse, reply);
	}

	// The first trial's stage: s_pve_info's first of map type 10.
	static int FirstTrialStage()
	{
		return Tables.Int(Tables.Rows("SELECT id FROM s_pve_info WHERE type = 10 ORDER BY id").First()["id"]);
	}

	// The rooms of the first trial as the city's doors.
	static void Doors(GameSession session, byte[] body)
	{
		int stage = FirstTrialStage();
		pve.CurrentRoomListResponse reply = new pve.CurrentRoomListResponse();
		List<Room> listed = Listed(gift.ActivityType.PveSingleCommon, stage);
		for (int i = 0; i < listed.Count; i++)
		{
			pve.CurrentRoomListResponse.Info door = new pve.CurrentRoomListResponse.Info { label = (int)listed[i].id, map_id = stage, position = doorsAt[i], rotation = new lib.Rotation(), type = (int)listed[i].type };
			door.roles.AddRange(listed[i].roles.Select(r => new pve.RoleInfo { role_id = r.role_id, nickname = r.nick_name, career = r.career, level = r.level, master = r.master }));
			reply.list.Add(door);
		}
		session.Send(Packages.Pve, Messages.PveCurrentRoomListResponse, reply);
	}

	// The masters of the first trial's rooms ask the role entering the city for help (the battle package's help push).
	public static void AskHelp(GameSession session)
	{
		int stage = FirstTrialStage();
		foreach (Room room in Listed(gift.ActivityType.PveSingleCommon, stage))
		{
			battle.RoleInfo master = room.roles[0];
			session.Send(Packages.Battle, Messages.BattleSendHelpResponse, new battle.SendHelpResponse { master_id = master.role_id, type = (int)room.type, room_id = room.id,
				master_name = master.nick_name, master_career = master.career, master_level = master.level, map_id = stage });
		}
	}

	// Whether a room the role was asked to help has a place left for it (InviteReplies' check of the open rooms).
	public static bool Open(battle.PveMatchRoomList.RoomData asked)
	{
		Room room = Listed((gift.ActivityType)asked.type, 0).FirstOrDefault(r => r.id == asked.room_id && r.roles[0].role_id == asked.role_id);
		return room != null && room.roles.Count < Size(room.type);
	}

	// The room as the client shows it, pushed after each change.
	static void SendRoom(GameSession session, Room room)
	{
		battle.BattleRoomReponse reply = new battle.BattleRoomReponse { room_id = room.id, type = (int)room.type, map_id = room.map };
		reply.roles.AddRange(room.roles);
		session.Send(Packages.Battle, Messages.BattleBattleRoomReponse, reply);
	}

	static void Create(GameSession session, byte[] body)
	{
		battle.CreateRoom request = SysUtil.DeserializeProtobuf<battle.CreateRoom>(body);
		Room room = new Room { type = request.type, map = request.map_id, id = System.Threading.Interlocked.Increment(ref lastId) };
		room.roles.Add(Member(session.role, true));
		lock (rooms)
			rooms[session.role.Id] = room;
		session.Send(Packages.Battle, Messages.BattleCreateRoomResponse, new battle.CreateRoomResponse());
		SendRoom(session, room);
	}

	static void Join(GameSession session, byte[] body)
	{
		battle.JoinRoom request = SysUtil.DeserializeProtobuf<battle.JoinRoom>(body);
		Room room = Listed(request.type, request.map_id).FirstOrDefault(r => r.id == request.room_id);
		if (room == null)
			session.Refuse(lib.LogicError.Battle_Activity_Room_Not_Found);
		else if (room.roles.Count >= Size(room.type))
			session.Refuse(lib.LogicError.Battle_Activity_Role_Is_Max);
		else
		{
			room.roles.Add(Member(session.role, false));
			lock (rooms)
				rooms[session.role.Id] = room;
			session.Send(Packages.Battle, Messages.BattleJoinRoomResponse, new battle.JoinRoomResponse());
			SendRoom(session, room);
		}
	}

	// The invited friend accepts at once (TeamReplies.Invite hands on the invitations of these rooms).
	public static void Invite(GameSession session, battle.InviteRole request)
	{
		Room room = RoomOf(session.role);
		FriendReplies.Other other = FriendReplies.Others.FirstOrDefault(o => o.id == request.role_id);
		if (room == null || other == null)
			session.Refuse(lib.LogicError.Battle_Activity_Not_In_Room);
		else if (room.roles.Count >= Size(room.type))
			session.Refuse(lib.LogicError.Battle_Activity_Role_Is_Max);
		else
		{
			session.Send(Packages.Battle, Messages.BattleInviteRoleResponse, new battle.InviteRoleResponse());
			if (room.roles.All(r => r.role_id != other.id))
				room.roles.Add(Member(other, false));
			SendRoom(session, room);
		}
	}

	static void Leave(GameSession session, byte[] body)
	{
		lock (rooms)
			rooms.Remove(session.role.Id);
		session.Send(Packages.Battle, Messages.BattleExistRoomResponse, new battle.ExistRoomResponse());
	}

	// The role is ready (the world boss room's), the room pushed again. The client reads no body (the game has no
	// BattleRoomPrepareResponse message, nor MoveRoomMasterResponse).
	static void Prepare(GameSession session, byte[] body)
	{
		Room room = RoomOf(session.role);
		if (room == null)
		{
			session.Refuse(lib.LogicError.Battle_Activity_Not_In_Room);
			return;
		}
		room.roles.First(r => r.role_id == session.role.Id).status = battle.PveMatchStatus.Preparing_at;
		session.Send(Packages.Battle, Messages.BattleBattleRoomPrepareResponse, new battle.JoinRoomResponse());
		SendRoom(session, room);
	}

	// The master sends a role out of its room.
	static void Kick(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<battle.KickRole>(body).role_id;
		Room room = RoomOf(session.role);
		if (room == null || room.roles.RemoveAll(r => r.role_id == id) == 0)
		{
			session.Refuse(lib.LogicError.Battle_Activity_Not_In_Room);
			return;
		}
		session.Send(Packages.Battle, Messages.BattleKickRoleResponse, new battle.KickRoleResponse { role_id = id });
		SendRoom(session, room);
	}

	// The master hands the room on to another of its roles.
	static void MoveMaster(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<battle.MoveRoomMaster>(body).target_id;
		Room room = RoomOf(session.role);
		if (room == null || room.roles.All(r => r.role_id != id))
		{
			session.Refuse(lib.LogicError.Battle_Activity_Not_In_Room);
			return;
		}
		foreach (battle.RoleInfo member in room.roles)
			member.master = member.role_id == id;
		session.Send(Packages.Battle, Messages.BattleMoveRoomMasterResponse, new battle.JoinRoomResponse());
		SendRoom(session, room);
	}

	// The entries of the activity left today.
	static void Resource(GameSession session, byte[] body)
	{
		gift.ActivityType type = SysUtil.DeserializeProtobuf<battle.FindBattleResource>(body).type;
		int used;
		EntriesOf(session.role).TryGetValue(type, out used);
		session.Send(Packages.Battle, Messages.BattleFindBattleResourceResponse, new battle.FindBattleResourceResponse { value = EntriesADay - used });
	}

	// An entry of a trial bought for diamonds (the trials' buy is the world boss's stamina buy, handed on by its type).
	public static void BuyEntry(GameSession session, gift.ActivityType type)
	{
		Dictionary<gift.ActivityType, int> own = EntriesOf(session.role);
		int used;
		own.TryGetValue(type, out used);
		if (!session.role.AddDiamonds(session, -EntryPrice))
		{
			session.Refuse(lib.LogicError.Battle_WorldBoss_Resource_Buy_Diamond_Not_Enough);
			return;
		}
		own[type] = used - 1;
		session.Send(Packages.Battle, Messages.BattleWorldBossResourceBuyResponse, new battle.WorldBossResourceBuyResponse { type = type, value = EntriesADay - own[type] });
	}

	// The master's start: the room's activity begins.
	static void Start(GameSession session, byte[] body)
	{
		Room room = RoomOf(session.role);
		if (room == null)
		{
			session.Refuse(lib.LogicError.Battle_Activity_Not_In_Room);
			return;
		}
		switch (room.type)
		{
			case gift.ActivityType.PveSingleCommon:
			case gift.ActivityType.PveSingleAdvance:
				Trial(session, room);
				break;
			case gift.ActivityType.WorldBoss:
				WorldBossReplies.TeamStart(session, room);
				break;
			case gift.ActivityType.SamsaraAdvance:
				SamsaraReplies.TeamStart(session, room);
				break;
			default:
				session.Refuse(lib.LogicError.Battle_Activity_Not_Open);
				break;
		}
	}

	// A room's other role, the i-th beside the role (its equipment the role's).
	public static raid.NewRoleInitialize.RoleInfo Beside(GameSession session, battle.RoleInfo member, int i, int z)
	{
		return new raid.NewRoleInitialize.RoleInfo
		{
			role_id = member.role_id, career = member.career, name = member.nick_name, level = member.level, group = BattleReplies.RoleGroup,
			hp = 1000, hp_max = 1000, mp = 200, mp_max = 200, position = new lib.Position { x = 200 * (i + 1), z = z }, rotation = new lib.Rotation(), equipment = session.role.info.equipment,
		};
	}

	// An event's trial: an entry of the day used, the map's stage fought with the room's other roles beside the role.
	static void Trial(GameSession session, Room room)
	{
		Dictionary<gift.ActivityType, int> own = EntriesOf(session.role);
		int used;
		own.TryGetValue(room.type, out used);
		if (used >= EntriesADay)
		{
			session.Refuse(lib.LogicError.Battle_Activity_Resource_Not_Enough);
			return;
		}
		own[room.type] = used + 1;
		lock (rooms)
			rooms.Remove(session.role.Id);
		// The client reads no body (the game has no BattleRoomStartResponse message).
		session.Send(Packages.Battle, Messages.BattleBattleRoomStartResponse, new battle.JoinRoomResponse());
		BattleReplies.Fight fight = CounterpartReplies.Stage(session, room.map);
		fight.over = (s, win) =>
		{
			lock (won)
				won[s.role.Id] = win ? room.map : 0;
			s.Send(Packages.Pve, Messages.PveFinishResponse, new pve.FinishResponse { win = win, map_type = 10, map_id = room.map });
		};
		Besides(fight, room.roles.Where(r => r.role_id != session.role.Id).ToList());
		session.Send(Packages.Battle, Messages.BattlePveMapEnterResponse, new battle.PveMapEnterResponse());
	}

	// A stage's fight with the other roles beside the role (they stand by; InviteReplies' rooms fight so too); the role
	// has two revives, for the 2 diamonds each that the revive screen names. Alone, the role fights the stage as is.
	public static void Besides(BattleReplies.Fight fight, List<battle.RoleInfo> others)
	{
		if (others.Count == 0)
			return;
		fight.revives = 2;
		fight.revivePrice = 2;
		foreach (battle.RoleInfo member in others)
			fight.Add(member.role_id, lib.Actor.Type.PLAYER, BattleReplies.RoleGroup, 1000, 0, 50);
		Action<GameSession> laid = fight.loaded;
		fight.loaded = s =>
		{
			laid(s);
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.AddRange(others.Select((member, i) => Beside(s, member, i, -200)));
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
		};
	}

	// A won trial's settlement drop packet, given once.
	static void Reward(GameSession session, byte[] body)
	{
		int map = SysUtil.DeserializeProtobuf<battle.PveRequestReward>(body).map_id, trial;
		lock (won)
		{
			won.TryGetValue(session.role.Id, out trial);
			won.Remove(session.role.Id);
		}
		battle.PveRequestRewardResponse reply = new battle.PveRequestRewardResponse { drop_times = 1 };
		if (trial == map && map != 0)
		{
			string packet = (string)Tables.Rows("SELECT settlement_droppacketid FROM s_pve_info WHERE id = @p", map).First()["settlement_droppacketid"];
			string drops = (string)Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = @p", int.Parse(packet)).First()["packet"];
			foreach (int[] drop in drops.Split(';').Select(entry => entry.Split(',').Select(int.Parse).ToArray()))
				reply.list.Add(new lib.Item { type = (lib.ItemType)drop[0], item_id = drop[1], num = drop[2] });
			CounterpartReplies.Give(session, int.Parse(packet));
		}
		session.Send(Packages.Battle, Messages.BattlePveRequestRewardResponse, reply);
	}
}
