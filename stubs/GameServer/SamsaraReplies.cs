// Stand-in for the game server's samsara tower (its pve messages): the tower is open, each role climbs its floors
// (s_samsara_tower_floor) with its tower stamina (one a climb); a floor is a fight on BattleReplies with the floor's
// monsters, sent after the floor's refreshDelay; clearing it gives the floor's reward ("type,id,number") and the next
// floor can follow in the same map; the role's death ends the climb. The ranking holds two other roles and the role
// by its highest floor. Stamina is bought for diamonds. The team mode (type 24) has its own stamina; a team room's
// start (BattleRoomReplies) climbs its floor with the room's other roles beside the role.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class SamsaraReplies
{
	// The stamina a role has at first; its most and its price in diamonds (the events list's entry tells the client).
	const int Stamina = 1, StaminaMax = 3, StaminaPrice = 20, FirstMonsterId = 9301;
	static readonly int[] monsters = { 2101, 2102 };

	class Climb
	{
		public int stamina = Stamina, teamStamina = Stamina, floor, best;
	}

	static readonly Dictionary<long, Climb> climbs = new Dictionary<long, Climb>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveGetSamsara), Tower },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveSamsaraFight), Fight },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveSamsaraNextWave), NextWave },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveSamsaraLeaveRoom), (s, b) => s.Send(Packages.Pve, Messages.PveSamsaraLeaveRoomResponse, new pve.SamsaraLeaveRoom()) },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveGetSamsaraRank), Rank },
	};

	static Climb ClimbOf(Role role)
	{
		Climb climb;
		lock (climbs)
			if (!climbs.TryGetValue(role.Id, out climb))
				climbs[role.Id] = climb = new Climb();
		return climb;
	}

	// The highest floor the role has cleared (the profile's battle scores).
	public static int BestOf(Role role)
	{
		return ClimbOf(role).best;
	}

	// A point of tower stamina bought for diamonds (the tower's buy is the world boss's stamina buy, handed on by its type),
	// pushed as the tower's resource (24 alone, 25 the team mode's); none past StaminaMax.
	public static void BuyStamina(GameSession session, gift.ActivityType type)
	{
		Climb climb = ClimbOf(session.role);
		bool team = type == gift.ActivityType.SamsaraAdvance;
		if ((team ? climb.teamStamina : climb.stamina) >= StaminaMax)
		{
			session.Refuse(lib.LogicError.Battle_WorldBoss_Resource_Buy_Max);
			return;
		}
		if (!session.role.AddDiamonds(session, -StaminaPrice))
		{
			session.Refuse(lib.LogicError.Battle_WorldBoss_Resource_Buy_Diamond_Not_Enough);
			return;
		}
		int stamina = team ? ++climb.teamStamina : ++climb.stamina;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Resource, resource_id = team ? 25 : 24, value = stamina, change = 1 });
		session.Send(Packages.Battle, Messages.BattleWorldBossResourceBuyResponse, new battle.WorldBossResourceBuyResponse { type = type, value = stamina });
	}

	static Dictionary<string, object> Floor(int floor)
	{
		return Tables.Rows("SELECT * FROM s_samsara_tower_floor WHERE id = @p", floor).First();
	}

	// Open for the next hour (a time below -1 is the seconds left, negated).
	static void Tower(GameSession session, byte[] body)
	{
		Climb climb = ClimbOf(session.role);
		int stamina = SysUtil.DeserializeProtobuf<pve.GetSamsara>(body).type == gift.ActivityType.SamsaraAdvance ? climb.teamStamina : climb.stamina;
		session.Send(Packages.Pve, Messages.PveGetSamsaraResponse, new pve.GetSamsaraResponse { stamina = stamina, now_floor = climb.floor, max_floor = climb.best, time = -3600, interval_time = 3600 });
	}

	static void Fight(GameSession session, byte[] body)
	{
		ClimbOf(session.role).stamina--;
		Begin(session, SysUtil.DeserializeProtobuf<pve.SamsaraFight>(body).floor, new List<battle.RoleInfo>());
	}

	// A team tower room's start (BattleRoomReplies): its floor as Fight begins it, for the team's stamina, with the
	// room's other roles beside the role (they stand by).
	public static void TeamStart(GameSession session, BattleRoomReplies.Room room)
	{
		session.Send(Packages.Battle, Messages.BattleBattleRoomStartResponse, new battle.JoinRoomResponse());
		ClimbOf(session.role).teamStamina--;
		Begin(session, room.map, room.roles.Where(r => r.role_id != session.role.Id).ToList());
	}

	static void Begin(GameSession session, int floor, List<battle.RoleInfo> others)
	{
		Climb climb = ClimbOf(session.role);
		climb.floor = floor;
		BattleReplies.Fight fight = FloorFight(climb.floor, session);
		foreach (battle.RoleInfo member in others)
			fight.Add(member.role_id, lib.Actor.Type.PLAYER, BattleReplies.RoleGroup, 1000, 0, 50);
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(BattleReplies.RoleInMap(s.role, 0, -200));
			roles.list.AddRange(others.Select((member, i) => BattleRoomReplies.Beside(s, member, i, -200)));
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart());
			SendMonsters(s, climb.floor);
		};
		session.Send(Packages.Pve, Messages.PveSamsaraFightResponse, new pve.SamsaraFightResponse { now_floor = climb.floor, reward_floor = climb.best });
	}

	static void NextWave(GameSession session, byte[] body)
	{
		Climb climb = ClimbOf(session.role);
		climb.floor++;
		FloorFight(climb.floor, session);
		session.Send(Packages.Pve, Messages.PveSamsaraNextWaveResponse, new pve.SamsaraNextWaveResponse { now_floor = climb.floor, escape_time = Tables.Int(Floor(climb.floor)["timeLimit"]) });
		SendMonsters(session, climb.floor);
	}

	// The floor's fight: its monsters, its reward when they are down, the end of the climb when the role is.
	static BattleReplies.Fight FloorFight(int floor, GameSession session)
	{
		Climb climb = ClimbOf(session.role);
		BattleReplies.Fight fight = BattleReplies.Begin(session);
		for (int i = 0; i < monsters.Length; i++)
			fight.AddMonster(FirstMonsterId + i, monsters[i]);
		fight.over = (s, won) =>
		{
			if (!won)
			{
				s.Send(Packages.Pve, Messages.PveSamsaraFinish, new pve.SamsaraFinish());
				return;
			}
			climb.best = Math.Max(climb.best, floor);
			pve.SamsaraClearReward reward = new pve.SamsaraClearReward();
			int[] drop = ((string)Floor(floor)["reward"]).Split(',').Select(int.Parse).ToArray();
			if (drop[0] == (int)lib.ItemType.Gold)
				s.role.AddCoin(s, drop[2]);
			else
				s.role.AddItem(s, drop[1], drop[2]);
			reward.item_list.Add(new lib.Item { type = (lib.ItemType)drop[0], item_id = drop[1], num = drop[2] });
			s.Send(Packages.Pve, Messages.PveSamsaraClearReward, reward);
		};
		return fight;
	}

	// After the floor's refreshDelay, its monsters in front of the role.
	static void SendMonsters(GameSession session, int floor)
	{
		pve.SamsaraMonsterRefresh refresh = new pve.SamsaraMonsterRefresh { now_floor = floor };
		for (int i = 0; i < monsters.Length; i++)
			refresh.list.Add(new pve.SamsaraMonsterRefresh.MonsterInfo { id = FirstMonsterId + i, monster_id = monsters[i], position = new lib.Position { x = i * 300 - 150, z = 100 }, group = BattleReplies.EnemyGroup,
				hp_max = Tables.Int(Tables.Rows("SELECT hp FROM s_npc_info WHERE id = @p", monsters[i]).First()["hp"]) });
		System.Threading.Tasks.Task.Delay(Tables.Int(Floor(floor)["refreshDelay"]) * 1000).ContinueWith(t => session.Send(Packages.Pve, Messages.PveSamsaraMonsterRefresh, refresh));
	}

	static void Rank(GameSession session, byte[] body)
	{
		Climb climb = ClimbOf(session.role);
		List<pve.GetSamsaraRankResponse.SamsaraRanking> ranks = new List<pve.GetSamsaraRankResponse.SamsaraRanking>
		{
			new pve.GetSamsaraRankResponse.SamsaraRanking { role_id = 9001, nick_name = "Rowan", floor = 3, use_time = 95 },
			new pve.GetSamsaraRankResponse.SamsaraRanking { role_id = 9002, nick_name = "Iris", floor = 1, use_time = 40 },
			new pve.GetSamsaraRankResponse.SamsaraRanking { role_id = session.role.Id, nick_name = session.role.info.name, floor = climb.best, use_time = 60 },
		};
		ranks = ranks.OrderByDescending(r => r.floor).ToList();
		for (int i = 0; i < ranks.Count; i++)
			ranks[i].rank = i + 1;
		pve.GetSamsaraRankResponse reply = new pve.GetSamsaraRankResponse { total_self = ranks.First(r => r.role_id == session.role.Id) };
		reply.total_ranks.AddRange(ranks);
		session.Send(Packages.Pve, Messages.PveGetSamsaraRankResponse, reply);
	}
}
