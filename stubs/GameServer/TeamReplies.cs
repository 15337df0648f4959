// Stand-in for the game server's team dungeons (the pve package's match rooms, with the battle package's invitation
// that the room's invite screen sends): the chapters of s_pve_duorenfuben_info and their stages; each stage has two
// rooms of the stand-in's other roles (FriendReplies'), one with places left and one full (refused); the role
// creates a room or joins one, and a friend it invites joins it. The start enters the stage's map, where the
// stand-in lays out the room's roles and the first wave of the stage's scene (s_scene_info), fought on
// BattleReplies; the last monster's death wins it, and the accounts give the drop the role picks of the stage's three.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Seed;

static class TeamReplies
{
	const int Size = 4, FirstMonster = 9501;

	class Room
	{
		public int label, map;
		public readonly List<pve.RoleInfo> roles = new List<pve.RoleInfo>();
		public readonly Dictionary<long, long> damage = new Dictionary<long, long>();
	}

	// role id -> the room it is in
	static readonly Dictionary<long, Room> rooms = new Dictionary<long, Room>();
	static int lastLabel = 30000;

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PvePveMatchPage), Page },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveMatchRoomList), List },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveCreateRoom), Create },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveJoinMatchRoom), Join },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleInviteRole), Invite },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveLeaveMatchRoom), Leave },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveStartTeamMatch), Start },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveMatchRequestReward), Accounts },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveGetMatchMapReward), TakeReward },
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

	static void Page(GameSession session, byte[] body)
	{
		pve.PveMatchPageResponse reply = new pve.PveMatchPageResponse { number = 5 };
		foreach (Dictionary<string, object> row in Tables.Rows("SELECT id, zhangjie_fuben_id FROM s_pve_duorenfuben_info ORDER BY id"))
		{
			pve.PveMatchPageResponse.ChapterInfo chapter = new pve.PveMatchPageResponse.ChapterInfo { chapter_id = Tables.Int(row["id"]) };
			chapter.maps.AddRange(((string)row["zhangjie_fuben_id"]).Split(',').Select(map => new pve.PveMatchPageResponse.MapInfo { map_id = int.Parse(map) }));
			reply.chapters.Add(chapter);
		}
		session.Send(Packages.Pve, Messages.PvePveMatchPageResponse, reply);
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

	// The invited friend accepts at once: it joins the role's room, which is sent again.
	static void Invite(GameSession session, byte[] body)
	{
		battle.InviteRole request = SysUtil.DeserializeProtobuf<battle.InviteRole>(body);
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

	// The map: the room's roles side by side, then the first wave of the stage's first scene.
	static void Start(GameSession session, byte[] body)
	{
		Room room = RoomOf(session.role);
		if (room == null)
		{
			session.Refuse(lib.LogicError.Pve_Not_In_Room);
			return;
		}
		int scene = int.Parse(((string)Tables.Rows("SELECT scene FROM s_pve_info WHERE id = @p", room.map).First()["scene"]).Split(',')[0]);
		JsonElement wave = JsonDocument.Parse((string)Tables.Rows("SELECT info FROM s_scene_info WHERE id = @p", scene).First()["info"]).RootElement.GetProperty(scene.ToString()).GetProperty("wave")[0];
		BattleReplies.Fight fight = BattleReplies.Begin(session);
		room.damage.Clear();
		raid.RefreshActorGroup monsters = new raid.RefreshActorGroup { group_id = wave.GetProperty("id").GetInt32() };
		foreach (JsonElement npc in wave.GetProperty("npcs").EnumerateArray())
		{
			BattleReplies.Fighter monster = fight.AddMonster(FirstMonster + monsters.list.Count, int.Parse(npc.GetProperty("npcId").GetString().Split(',')[0]));
			monsters.list.Add(new raid.RefreshActorGroup.Info { id = monster.actor.id, npc_id = int.Parse(npc.GetProperty("npcId").GetString().Split(',')[0]), position_id = npc.GetProperty("id").GetInt32(), group = BattleReplies.EnemyGroup, hp = monster.hp });
		}
		foreach (pve.RoleInfo member in room.roles.Where(r => r.role_id != session.role.Id))
			fight.Add(member.role_id, lib.Actor.Type.PLAYER, BattleReplies.RoleGroup, 1000, 0, 50);
		fight.hit = (s, attacker, defender, damage) =>
		{
			long sum;
			room.damage.TryGetValue(attacker.actor.id, out sum);
			room.damage[attacker.actor.id] = sum + damage;
		};
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(BattleReplies.RoleInMap(s.role, 0, -200));
			foreach (pve.RoleInfo member in room.roles.Where(r => r.role_id != s.role.Id))
				roles.list.Add(new raid.NewRoleInitialize.RoleInfo
				{
					role_id = member.role_id, career = member.career, name = member.nickname, level = member.level, group = BattleReplies.RoleGroup,
					hp = 1000, hp_max = 1000, mp = 200, mp_max = 200, position = new lib.Position { x = 200 * roles.list.Count, z = -200 }, rotation = new lib.Rotation(), equipment = s.role.info.equipment,
				});
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart { escape_time = 300 });
			s.Send(Packages.Raid, Messages.RaidRefreshActorGroup, monsters);
		};
		fight.over = (s, won) => s.Send(Packages.Pve, Messages.PveFinishResponse, new pve.FinishResponse { win = won, map_id = room.map, map_type = 3 });
		session.Send(Packages.Pve, Messages.PveStartTeamMatchResponse, new pve.StartTeamMatchResponse());
		session.Send(Packages.Pve, Messages.PveStartResponse, new pve.StartResponse { map_id = room.map });
	}

	// The stage's three drops (s_pve_duorenfuben_info's per stage), to pick one of, and each member's damage.
	static List<int> Drops(int map)
	{
		foreach (Dictionary<string, object> row in Tables.Rows("SELECT zhangjie_fuben_id, zhangjie_fuben_jiangli FROM s_pve_duorenfuben_info"))
		{
			int index = Array.IndexOf(((string)row["zhangjie_fuben_id"]).Split(','), map.ToString());
			if (index >= 0)
				return ((string)row["zhangjie_fuben_jiangli"]).Split(';')[index].Split(',').Select(int.Parse).ToList();
		}
		return new List<int>();
	}

	static void Accounts(GameSession session, byte[] body)
	{
		Room room = RoomOf(session.role);
		pve.MatchRequestRewardResponse reply = new pve.MatchRequestRewardResponse();
		reply.current.AddRange(Drops(room.map));
		foreach (pve.RoleInfo member in room.roles)
		{
			long damage;
			room.damage.TryGetValue(member.role_id, out damage);
			reply.roles.Add(new pve.MatchRequestRewardResponse.RoleDetail { role_id = member.role_id, nickname = member.nickname, career = member.career, damage = damage, friend = member.role_id != session.role.Id });
		}
		session.Send(Packages.Pve, Messages.PveMatchRequestRewardResponse, reply);
	}

	// The drop picked (the first when none is), given once; the room is left.
	static void TakeReward(GameSession session, byte[] body)
	{
		Room room = RoomOf(session.role);
		int dropId = SysUtil.DeserializeProtobuf<pve.GetMatchMapReward>(body).drop_id;
		if (room != null)
		{
			int[] drop = ((string)Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = @p", Drops(room.map).Contains(dropId) ? dropId : Drops(room.map)[0]).First()["packet"]).Split(',').Select(int.Parse).ToArray();
			if (drop[0] == (int)lib.ItemType.Gold)
				session.role.AddCoin(session, drop[2]);
			else
				session.role.AddItem(session, drop[1], drop[2]);
			lock (rooms)
				rooms.Remove(session.role.Id);
		}
		session.Send(Packages.Pve, Messages.PveGetMatchMapRewardResponse, new pve.GetMatchMapRewardResponse());
	}
}
