// Stand-in for the game server's single PVP league (the pvp package): each role's league score (s_league_info's
// rows: 1000 to start, Silver) and the league's ranking among the roles the stand-in holds (FriendReplies.Others);
// a match found three seconds after the role asks (none once it cancels), fought in the arena against a copy of the
// matched role (a robot the client drives with its AI, the role its master) on BattleReplies; the finish and its
// reward, asked for by the client: 25 cups won or lost, 20 denounce points on a win; leaving goes back to the city.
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

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpLeagueInfo), (s, b) => s.Send(Packages.Pvp, Messages.PvpLeagueInfoResponse, Info(s.role)) },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpSwitchLeagueRanking), Switch },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpSingleStartMatch), Match },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpRequestReward), (s, b) => s.Send(Packages.Pvp, Messages.PvpRequestRewardResponse, Of(s.role).last) },
		{ SysUtil.MsgIdSplice(Packages.Pvp, Messages.PvpLeaveRoom), (s, b) => s.Send(Packages.Pvp, Messages.PvpLeaveRoomResponse, new pvp.LeaveRoomResponse { role_id = s.role.Id }) },
	};

	static League Of(Role role)
	{
		League league;
		lock (leagues)
			if (!leagues.TryGetValue(role.Id, out league))
				leagues[role.Id] = league = new League();
		return league;
	}

	// The other roles' league scores: their combat power.
	static int ScoreOf(FriendReplies.Other other)
	{
		return other.combat;
	}

	static int LeagueOf(int score)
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
			Fight(session, league, rival);
			session.Send(Packages.Pvp, Messages.PvpMatchGameSuccess, new pvp.MatchGameSuccess());
			session.Send(Packages.Pvp, Messages.PvpStartResponse, new pvp.StartResponse { scene_id = Arena, mode = pvp.Mode.Live });
		});
	}

	// The arena: the role against the rival's copy, who starts when the countdown ends.
	static void Fight(GameSession session, League league, FriendReplies.Other rival)
	{
		BattleReplies.Fight fight = BattleReplies.Begin(session);
		fight.Add(RivalId, lib.Actor.Type.PLAYER, BattleReplies.EnemyGroup, 500, 30, 50);
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(BattleReplies.RoleInMap(s.role, 0, -200));
			roles.list.Add(new raid.NewRoleInitialize.RoleInfo
			{
				role_id = RivalId, career = rival.career, name = rival.name, level = rival.level, group = BattleReplies.EnemyGroup,
				hp = 500, hp_max = 500, mp = 100, mp_max = 100, robot_ai = RivalAi,
				position = new lib.Position { z = 200 }, rotation = new lib.Rotation(), equipment = s.role.info.equipment,
			});
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			s.Send(Packages.Raid, Messages.RaidChangeRobotMaster, new raid.ChangeRobotMaster { robot_id = RivalId, master_id = s.role.Id });
			s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart { escape_time = 180 });
		};
		fight.over = (s, won) =>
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
		};
	}
}
