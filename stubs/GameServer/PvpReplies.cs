// Stand-in for the game server's single PVP league (the pvp package): each role's league score (s_league_info's
// rows: 1000 to start, Silver) and the league's ranking among the roles the stand-in holds (FriendReplies.Others);
// a match found three seconds after the role asks (none once it cancels), fought in the arena against a copy of the
// matched role (a robot the client drives with its AI, the role its master) on BattleReplies, the role's first fall
// revived after the countdown; the finish and its reward, asked for by the client: 25 cups won or lost, 20 denounce
// points on a win; leaving goes back to the city.
// The tournament (the contest): its event in the events list (the win-streak rewards, the rank rewards of the room,
// s_pvp_biwu_info's row 1), each role's score, wins, rounds and records, ranked among the other roles; a match in
// three seconds unless cancelled, the fight against the matched role's copy on BattleReplies, its score on the
// battle's board and its accounts (20 points a win, 5 more for each win in a row); the day's three rewards (a win,
// three rounds, five wins in a row), each 300 gold once earned, refused before and after.
// The chaos brawl: each role's score, kills and bouts; a match in three seconds unless cancelled, then the brawl
// against the copies of three other roles at once on BattleReplies: each copy felled is a kill (10 points) with its
// streak notice, the score and the live ranking pushed; when all are down, or the role is, the final report. Its two
// chests: 300 coin for 30 points, 200 coin for a bout, each once.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class PvpReplies
{
	// s_scene_list's arena; the rival's AI (s_ai_info); the rival's id in the map; the score to start; cups won or lost.
	const int Arena = 2261, RivalAi = 2131, RivalId = 9261, StartScore = 1000, Cups = 25, Denounce = 20;

	class League
	{
		public int score = StartScore;
		public bool matching;
		public pvp.RequestRewardResponse last;
	}

	static readonly Dictionary<long, League> leagues = new Dictionary<long, League>();

	// s_scene_list's tournament arena; the room (s_pvp_biwu_info); a win's points and the streak's; a day reward.
	const int ContestArena = 2262, Room = 1, WinScore = 20, StreakScore = 5, DayGold = 300;

	class Contest
	{
		public int score, win, all, streak;
		public bool matching;
		public readonly int[] rewards = new int[3];
		public readonly List<pvp.ContestShowResponse.Record> records = new List<pvp.ContestShowResponse.Record>();
	}

	// s_scene_list's brawl map is the config's pvp_daluandou_scene; the copies' ids in the map; a kill's points.
	const int ChaosFirstId = 9271, KillScore = 10;
	// The chests (the page's reward_1 and reward_2): the points and the bouts each needs, and its coin.
	const int ChestScore = 30, ChestBouts = 1;
	static readonly int[] ChestGold = { 300, 200 };

	class Chaos
	{
		public int score, kills, bouts;
		public bool matching;
		public readonly bool[] taken = new bool[2];
		public readonly List<pvp.ChaosPageResponse.Log> logs = new List<pvp.ChaosPageResponse.Log>();
	}

	static readonly Dictionary<long, Chaos> chaoses = new Dictionary<long, Chaos>();

	static readonly Dictionary<long, Contest> contests = new Dictionary<long, Contest>();

	// The tournament's event (type 22) for the events list: the streak rewards and the room's rank rewards.
	public static string Banner(string times)
	{
		return "{\"id\": 2261, \"type\": \"22\", \"name\": \"Tournament\", \"describe\": \"Duel in your room for points\", \"base_pic\": \"banner_tournament\", \"size\": \"1\", \"order_num\": 5, \"open_level\": 1, " + times + ", "
			+ "\"pvp\": {\"win\": [{\"times\": \"2\", \"reward\": \"200 gold\"}, {\"times\": \"5\", \"reward\": \"1000 gold\"}]}, "
			+ "\"packages\": {\"1\": {\"rank_map\": [{\"rank\": [\"1\", \"1\"], \"package\": [[\"2\", \"0\", \"3000\"], [\"5\", \"4001\", \"3\"]]}, "
			+ "{\"rank\": [\"2\", \"3\"], \"package\": [[\"2\", \"0\", \"2000\"], [\"5\", \"4001\", \"2\"]]}, {\"rank\": [\"4\", \"10\"], \"package\": [[\"2\", \"0\", \"1000\"]]}]}}}";
	}

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpLeagueInfo), (s, b) => s.Send(Packages.Pvp, Messages.PvpLeagueInfoResponse, Info(s.role)) },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpSwitchLeagueRanking), Switch },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpSingleStartMatch), Match },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpRequestReward), (s, b) => s.Send(Packages.Pvp, Messages.PvpRequestRewardResponse, Of(s.role).last) },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpLeaveRoom), (s, b) => s.Send(Packages.Pvp, Messages.PvpLeaveRoomResponse, new pvp.LeaveRoomResponse { role_id = s.role.Id }) },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpContestShow), (s, b) => s.Send(Packages.Pvp, Messages.PvpContestShowResponse, Show(ContestOf(s.role))) },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpContestRanking), (s, b) => s.Send(Packages.Pvp, Messages.PvpContestRankingResponse, Rankings(s.role)) },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpContestMatch), ContestMatch },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpContestReward), ContestReward },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpChaosPage), ChaosPage },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpChaosMatch), ChaosMatch },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpChaosReward), ChaosReward },
	};

	static League Of(Role role)
	{
		League league;
		lock (leagues)
			if (!leagues.TryGetValue(role.Id, out league))
				leagues[role.Id] = league = new League();
		return league;
	}

	// The role's league score (its cups).
	public static int CupsOf(Role role)
	{
		return Of(role).score;
	}

	// The other roles' league scores: their combat power.
	public static int ScoreOf(FriendReplies.Other other)
	{
		return other.combat;
	}

	public static int LeagueOf(int score)
	{
		return Tables.Int(Tables.Rows("SELECT id FROM s_league_info WHERE integralMin <= @p AND integralMax >= @p ORDER BY id", score).First()["id"]);
	}

	// The league's roles by score, the role among them.
	static List<pvp.LeagueRanking> Ranking(Role role, int leagueId)
	{
		var scores = FriendReplies.Others.Select(o => new { o.id, o.name, o.level, score = ScoreOf(o) }).ToList();
		scores.Add(new { id = role.Id, name = role.info.name, level = role.info.level, score = Of(role).score });
		List<pvp.LeagueRanking> list = new List<pvp.LeagueRanking>();
		foreach (var r in scores.Where(r => LeagueOf(r.score) == leagueId).OrderByDescending(r => r.score))
			list.Add(new pvp.LeagueRanking { ranking = list.Count + 1, role_id = r.id, nickname = r.name, level = r.level });
		return list;
	}

	static pvp.LeagueInfoResponse Info(Role role)
	{
		pvp.LeagueInfoResponse reply = new pvp.LeagueInfoResponse { league = Of(role).score };
		reply.ranking_list.AddRange(Ranking(role, LeagueOf(Of(role).score)));
		return reply;
	}

	static void Switch(GameSession session, byte[] body)
	{
		int league = SysUtil.DeserializeProtobuf<pvp.SwitchLeagueRanking>(body).league_level;
		pvp.SwitchLeagueRankingResponse reply = new pvp.SwitchLeagueRankingResponse { league_level = league };
		reply.ranking_list.AddRange(Ranking(session.role, league));
		session.Send(Packages.Pvp, Messages.PvpSwitchLeagueRankingResponse, reply);
	}

	// The match: the role with the nearest score, found after three seconds unless the role cancels first.
	static void Match(GameSession session, byte[] body)
	{
		League league = Of(session.role);
		league.matching = SysUtil.DeserializeProtobuf<pvp.SingleStartMatch>(body).match;
		session.Send(Packages.Pvp, Messages.PvpSingleStartMatchResponse, new pvp.SingleStartMatchResponse { match = league.matching, average_match_time = 5 });
		if (!league.matching)
			return;
		System.Threading.Tasks.Task.Delay(3000).ContinueWith(t =>
		{
			if (!league.matching)
				return;
			league.matching = false;
			FriendReplies.Other rival = FriendReplies.Others.OrderBy(o => Math.Abs(ScoreOf(o) - league.score)).First();
			Fight(session, rival, (s, won) => Finish(s, league, rival, won));
			session.Send(Packages.Pvp, Messages.PvpMatchGameSuccess, new pvp.MatchGameSuccess());
			session.Send(Packages.Pvp, Messages.PvpStartResponse, new pvp.StartResponse { scene_id = Arena, mode = pvp.Mode.Live });
		});
	}

	// The arena: the role against the rival's copy, who starts when the countdown ends. The role's first fall is
	// revived after the client's countdown, free; its second ends the fight.
	static void Fight(GameSession session, FriendReplies.Other rival, Action<GameSession, bool> over)
	{
		BattleReplies.Fight fight = BattleReplies.AgainstCopy(session, RivalId, rival.career, rival.name, rival.level, RivalAi);
		fight.over = over;
		fight.revives = 1;
	}

	// The duel's end: the cups won or lost, the report kept for the client's request.
	static void Finish(GameSession s, League league, FriendReplies.Other rival, bool won)
	{
		int trophy = won ? Cups : -Math.Min(Cups, league.score);
		league.score += trophy;
		pvp.RequestRewardResponse reward = new pvp.RequestRewardResponse { is_single = true, win_group = won ? BattleReplies.RoleGroup : BattleReplies.EnemyGroup };
		reward.list.Add(new pvp.RequestRewardResponse.RoleDetail
		{
			role_id = s.role.Id, nickname = s.role.info.name, group = BattleReplies.RoleGroup, kill = won ? 1 : 0, dead = won ? 0 : 1,
			score = league.score, trophy = trophy, denounce = won ? Denounce : 0,
		});
		reward.list.Add(new pvp.RequestRewardResponse.RoleDetail
		{
			role_id = RivalId, nickname = rival.name, group = BattleReplies.EnemyGroup, kill = won ? 0 : 1, dead = won ? 1 : 0, score = ScoreOf(rival),
		});
		league.last = reward;
		if (won)
		{
			s.role.denounce += Denounce;
			s.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Denounce, value = s.role.denounce, change = Denounce });
		}
		// The finish (pvp 17) carries nothing the client reads: an empty message.
		s.Send(Packages.Pvp, Messages.PvpFinish, new pvp.RequestReward());
	}

	static Contest ContestOf(Role role)
	{
		Contest contest;
		lock (contests)
			if (!contests.TryGetValue(role.Id, out contest))
				contests[role.Id] = contest = new Contest();
		return contest;
	}

	// The event runs the hour out; the newest record first.
	static pvp.ContestShowResponse Show(Contest contest)
	{
		pvp.ContestShowResponse reply = new pvp.ContestShowResponse { groupId = Room, time = 0, escape_time = 3600, reward1 = contest.rewards[0], reward2 = contest.rewards[1], reward3 = contest.rewards[2] };
		for (int i = contest.records.Count - 1; i >= 0; i--)
			reply.records.Add(contest.records[i]);
		return reply;
	}

	// The room's roles by score: the other roles' scores are their combat power's tenth, with as many rounds as their level.
	static pvp.ContestRankingResponse Rankings(Role role)
	{
		Contest contest = ContestOf(role);
		var scores = FriendReplies.Others.Select(o => new { id = o.id, name = o.name, score = o.combat / 10, win = o.level / 2, all = o.level }).ToList();
		scores.Add(new { id = role.Id, name = role.info.name, score = contest.score, win = contest.win, all = contest.all });
		pvp.ContestRankingResponse reply = new pvp.ContestRankingResponse();
		foreach (var r in scores.OrderByDescending(r => r.score))
		{
			pvp.ContestRankingResponse.Ranking ranking = new pvp.ContestRankingResponse.Ranking { ranking = reply.rankings.Count + 1, nickname = r.name, score = r.score, win = r.win, all = r.all };
			reply.rankings.Add(ranking);
			if (r.id == role.Id)
				reply.self = ranking;
		}
		return reply;
	}

	static void ContestMatch(GameSession session, byte[] body)
	{
		Contest contest = ContestOf(session.role);
		contest.matching = SysUtil.DeserializeProtobuf<pvp.ContestMatch>(body).match;
		session.Send(Packages.Pvp, Messages.PvpContestMatchResponse, new pvp.ContestMatchResponse { second = contest.matching ? 10 : 0 });
		if (!contest.matching)
			return;
		System.Threading.Tasks.Task.Delay(3000).ContinueWith(t =>
		{
			if (!contest.matching)
				return;
			contest.matching = false;
			FriendReplies.Other rival = FriendReplies.Others[contest.all % FriendReplies.Others.Length];
			ContestFight(session, contest, rival);
			session.Send(Packages.Pvp, Messages.PvpContestStartResponse, new pvp.ContestStartResponse { scene_id = ContestArena });
		});
	}

	// The round: the role against the rival's copy; a win's points, the round's record, the day's rewards earned.
	static void ContestFight(GameSession session, Contest contest, FriendReplies.Other rival)
	{
		Fight(session, rival, (s, won) =>
		{
			int score = won ? WinScore + StreakScore * contest.streak : 0;
			contest.all++;
			contest.streak = won ? contest.streak + 1 : 0;
			if (won)
				contest.win++;
			contest.score += score;
			contest.records.Add(new pvp.ContestShowResponse.Record { win = won, combat = contest.streak, screening = contest.all, name = rival.name, score = score });
			bool[] earned = { contest.win >= 1, contest.all >= 3, contest.streak >= 5 };
			for (int i = 0; i < earned.Length; i++)
				if (earned[i] && contest.rewards[i] == (int)pvp.ContestShowResponse.RewardStat.NOT_COMPLETE)
					contest.rewards[i] = (int)pvp.ContestShowResponse.RewardStat.CAN_GET;
			s.Send(Packages.Pvp, Messages.PvpSyncScore, new pvp.SyncScore { group = won ? BattleReplies.RoleGroup : BattleReplies.EnemyGroup, score = 1 });
			s.Send(Packages.Pvp, Messages.PvpContestFinish, new pvp.ContestFinish
			{
				win = won, target_career = rival.career, target_name = rival.name, target_level = rival.level, target_server_name = "Local",
				score = score, all_score = contest.score, ranking = Rankings(s.role).self.ranking,
			});
		});
	}

	static void ContestReward(GameSession session, byte[] body)
	{
		int index = SysUtil.DeserializeProtobuf<pvp.ContestReward>(body).index - 1;
		Contest contest = ContestOf(session.role);
		if (contest.rewards[index] == (int)pvp.ContestShowResponse.RewardStat.GOT)
			session.Refuse(lib.LogicError.Pvp_ContestReward_Reward_Yet);
		else if (contest.rewards[index] != (int)pvp.ContestShowResponse.RewardStat.CAN_GET)
			session.Refuse(lib.LogicError.Pvp_ContestReward_Cant_Reward);
		else
		{
			contest.rewards[index] = (int)pvp.ContestShowResponse.RewardStat.GOT;
			session.role.AddCoin(session, DayGold);
			session.Send(Packages.Pvp, Messages.PvpContestRewardResponse, new pvp.ContestRewardResponse());
		}
	}

	static Chaos ChaosOf(Role role)
	{
		Chaos chaos;
		lock (chaoses)
			if (!chaoses.TryGetValue(role.Id, out chaos))
				chaoses[role.Id] = chaos = new Chaos();
		return chaos;
	}

	// The brawl's page: the ranking of the day (the other roles' scores their level's tenfold), the role's bouts.
	static void ChaosPage(GameSession session, byte[] body)
	{
		Chaos chaos = ChaosOf(session.role);
		var scores = FriendReplies.Others.Select(o => new { id = o.id, name = o.name, score = o.level * 10, kills = o.level }).ToList();
		if (chaos.bouts > 0)
			scores.Add(new { id = session.role.Id, name = session.role.info.name, score = chaos.score, kills = chaos.kills });
		pvp.ChaosPageResponse reply = new pvp.ChaosPageResponse { score = chaos.score, kills = chaos.kills, escape_time = 3600, reward_1 = Chest(chaos, 1), reward_2 = Chest(chaos, 2) };
		foreach (var r in scores.OrderByDescending(r => r.score))
			reply.rankings.Add(new pvp.ChaosPageResponse.Ranking { role_id = r.id, ranking = reply.rankings.Count + 1, nickname = r.name, score = r.score, kills = r.kills });
		reply.logs.AddRange(chaos.logs);
		session.Send(Packages.Pvp, Messages.PvpChaosPageResponse, reply);
	}

	// A chest of the brawl (type 1 for the points, 2 for the bouts): 0 not earned, 1 to take, 2 taken.
	static int Chest(Chaos chaos, int type)
	{
		return chaos.taken[type - 1] ? 2 : (type == 1 ? chaos.score >= ChestScore : chaos.bouts >= ChestBouts) ? 1 : 0;
	}

	static void ChaosReward(GameSession session, byte[] body)
	{
		int type = SysUtil.DeserializeProtobuf<pvp.ChaosReward>(body).type;
		Chaos chaos = ChaosOf(session.role);
		if (Chest(chaos, type) == 2)
			session.Refuse(lib.LogicError.Pvp_ChaosReward_Award_Already_Get);
		else if (Chest(chaos, type) == 0)
			session.Refuse(type == 1 ? lib.LogicError.Pvp_ChaosReward_Chest_Point_Not_Enough : lib.LogicError.Pvp_ChaosReward_Chest_Times_Not_Enough);
		else
		{
			chaos.taken[type - 1] = true;
			session.role.AddCoin(session, ChestGold[type - 1]);
			session.Send(Packages.Pvp, Messages.PvpChaosRewardResponse, new pvp.ChaosRewardResponse { type = type });
		}
	}

	static void ChaosMatch(GameSession session, byte[] body)
	{
		Chaos chaos = ChaosOf(session.role);
		chaos.matching = SysUtil.DeserializeProtobuf<pvp.ChaosMatch>(body).match;
		session.Send(Packages.Pvp, Messages.PvpChaosMatchResponse, new pvp.ChaosMatchResponse());
		if (!chaos.matching)
			return;
		System.Threading.Tasks.Task.Delay(3000).ContinueWith(t =>
		{
			if (!chaos.matching)
				return;
			chaos.matching = false;
			Brawl(session, chaos);
			session.Send(Packages.Pvp, Messages.PvpChaosStart, new pvp.ChaosStart());
		});
	}

	// The brawl: the role against three copies; the bout's kills and score, pushed as they come.
	static void Brawl(GameSession session, Chaos chaos)
	{
		FriendReplies.Other[] rivals = FriendReplies.Others.Take(3).ToArray();
		int kills = 0, score = 0;
		BattleReplies.Fight fight = BattleReplies.Begin(session);
		for (int i = 0; i < rivals.Length; i++)
			fight.Add(ChaosFirstId + i, lib.Actor.Type.PLAYER, BattleReplies.EnemyGroup, 300, 20, 50);
		Func<GameSession, pvp.ChaosSyncList> ranking = s =>
		{
			pvp.ChaosSyncList list = new pvp.ChaosSyncList();
			list.list.Add(new pvp.ChaosSyncList.Info { role_id = s.role.Id, nickname = s.role.info.name, kills = kills });
			for (int i = 0; i < rivals.Length; i++)
				list.list.Add(new pvp.ChaosSyncList.Info { role_id = ChaosFirstId + i, nickname = rivals[i].name, kills = 0 });
			list.list.Sort((a, b) => b.kills.CompareTo(a.kills));
			for (int i = 0; i < list.list.Count; i++)
				list.list[i].ranking = i + 1;
			return list;
		};
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(BattleReplies.RoleInMap(s.role, 0, 0));
			for (int i = 0; i < rivals.Length; i++)
				roles.list.Add(new raid.NewRoleInitialize.RoleInfo
				{
					role_id = ChaosFirstId + i, career = rivals[i].career, name = rivals[i].name, level = rivals[i].level, group = BattleReplies.EnemyGroup,
					hp = 300, hp_max = 300, mp = 100, mp_max = 100, robot_ai = RivalAi,
					position = new lib.Position { x = 200 * (i - 1), z = 200 }, rotation = new lib.Rotation(), equipment = s.role.info.equipment,
				});
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			for (int i = 0; i < rivals.Length; i++)
				s.Send(Packages.Raid, Messages.RaidChangeRobotMaster, new raid.ChangeRobotMaster { robot_id = ChaosFirstId + i, master_id = s.role.Id });
			s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart { escape_time = 180 });
			s.Send(Packages.Pvp, Messages.PvpChaosSyncList, ranking(s));
		};
		fight.hit = (s, attacker, defender, damage) =>
		{
			if (defender.hp > 0 || attacker.actor.id != s.role.Id)
				return;
			kills++;
			score += KillScore;
			s.Send(Packages.Pvp, Messages.PvpChaosScore, new pvp.ChaosScore { score = score });
			s.Send(Packages.Pvp, Messages.PvpChaosContinuousKill, new pvp.ChaosContinuousKill { role_id = s.role.Id, nickname = s.role.info.name, number = kills });
			s.Send(Packages.Pvp, Messages.PvpChaosSyncList, ranking(s));
		};
		fight.over = (s, won) =>
		{
			chaos.bouts++;
			chaos.kills += kills;
			chaos.score += score;
			chaos.logs.Add(new pvp.ChaosPageResponse.Log { number = chaos.bouts, kills = kills, dead = won ? 0 : 1, score = score });
			pvp.ChaosFinalReport report = new pvp.ChaosFinalReport();
			foreach (pvp.ChaosSyncList.Info info in ranking(s).list)
				report.list.Add(new pvp.ChaosFinalReport.Info
				{
					role_id = info.role_id, ranking = info.ranking, nickname = info.nickname, kills = info.kills, score = info.kills * KillScore, @in = true,
					dead = info.role_id == s.role.Id ? (won ? 0 : 1) : (fight.fighters[info.role_id].hp <= 0 ? 1 : 0),
				});
			s.Send(Packages.Pvp, Messages.PvpChaosFinalReport, report);
		};
	}
}
