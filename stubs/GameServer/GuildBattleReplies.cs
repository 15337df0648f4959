// Stand-in for the game server's guild package (guild battles), on the guilds of GuildReplies. The role's guild
// meets a rival guild (the first other one) in the challenge: its members, the own guild's record, and a
// challenge fought in the challenge's map (GuildFights). The battle of a hundred (guild_pvp) takes a sign-up fee of
// guild money; entering it puts the role in the prepare map, where the battle starts in ten seconds and the rival's
// master calls it to fight (BattleSummon); accepting takes it to the fight map (GuildFights), and leaving returns it
// to the city. Its ranking lists the guilds by their wins, the role's own as self.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class GuildBattleReplies
{
	// s_battle_activities_info's rows of the guild's activities; s_scene_list's rows of the maps.
	const int Challenge = 1801, Hundred = 1802, PrepareMap = 1802, FightMap = 1803;

	// The guilds signed up for the battle of a hundred.
	static readonly HashSet<long> signedUp = new HashSet<long>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildList), List },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildBattleApply), Apply },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildBattleRanking), Ranking },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildChallengeJoin), Join },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildViewBattleRecord), Record },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildChallenge), GuildFights.Challenge },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildBattleEnter), Enter },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildBattlePrepareSummary), Prepare },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildBattleAccept), GuildFights.Accept },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildBattleFightSummary), FightSummary },
		{ SysUtil.MsgIdSplice(Packages.Guild, Messages.GuildBattleLeave), (s, b) => s.Send(Packages.Guild, Messages.GuildBattleLeaveResponse, new guild.BattleLeaveResponse { city = true }) },
	};

	public static GuildReplies.Guild Rival(GuildReplies.Guild guild)
	{
		return GuildReplies.Guilds.First(g => g != guild);
	}

	// value1 of the battle of a hundred: 1 once the guild is signed up.
	static void List(GameSession session, byte[] body)
	{
		GuildReplies.Member self;
		GuildReplies.Guild guild = GuildReplies.Of(session.role, out self);
		guild.ListResponse reply = new guild.ListResponse();
		reply.battles.Add(new guild.ListResponse.Detail { id = Challenge });
		reply.battles.Add(new guild.ListResponse.Detail { id = Hundred, value1 = guild != null && signedUp.Contains(guild.id) ? 1 : 0 });
		session.Send(Packages.Guild, Messages.GuildListResponse, reply);
	}

	static void Apply(GameSession session, byte[] body)
	{
		int fee = SysUtil.DeserializeProtobuf<guild.BattleApply>(body).fee;
		GuildReplies.Member self;
		GuildReplies.Guild guild = GuildReplies.Of(session.role, out self);
		if (guild == null || self.position > group.GroupPosition.ASSISTANT)
			session.Refuse(lib.LogicError.Guild_BattleApply_No_Permission);
		else if (signedUp.Contains(guild.id))
			session.Refuse(lib.LogicError.Guild_BattleApply_Apply_Yet);
		else if (guild.money < fee)
			session.Refuse(lib.LogicError.Guild_BattleApply_Not_Enough_Money);
		else
		{
			guild.money -= fee;
			signedUp.Add(guild.id);
			session.Send(Packages.Guild, Messages.GuildBattleApplyResponse, new guild.BattleApplyResponse());
		}
	}

	static void Ranking(GameSession session, byte[] body)
	{
		GuildReplies.Member self;
		GuildReplies.Guild own = GuildReplies.Of(session.role, out self);
		guild.BattleRankingResponse reply = new guild.BattleRankingResponse();
		reply.list.AddRange(GuildReplies.Guilds.OrderByDescending(g => g.wins).Select((g, i) => new guild.BattleRankingResponse.Detail { ranking = i + 1, group_id = g.id, name = g.name, level = g.level, attend = g.attend, wins = g.wins }));
		reply.self = reply.list.First(d => d.group_id == own.id);
		session.Send(Packages.Guild, Messages.GuildBattleRankingResponse, reply);
	}

	static guild.ChallengeJoinResponse.Info.Member Fighter(GuildReplies.Member m)
	{
		return new guild.ChallengeJoinResponse.Info.Member { role_id = m.id, nickname = m.name, career = m.career, level = m.level, score = (int)m.history / 100 };
	}

	static void Join(GameSession session, byte[] body)
	{
		GuildReplies.Member self;
		GuildReplies.Guild guild = GuildReplies.Of(session.role, out self);
		if (guild == null)
		{
			session.Refuse(lib.LogicError.Guild_ChallengeJoin_No_Group);
			return;
		}
		GuildReplies.Guild rival = Rival(guild);
		guild.ChallengeJoinResponse.Info info = new guild.ChallengeJoinResponse.Info
		{
			group_left = new guild.ChallengeJoinResponse.Info.GroupInfo { name = guild.name, all_member = guild.members.Count },
			group_right = new guild.ChallengeJoinResponse.Info.GroupInfo { name = rival.name, all_member = rival.members.Count },
			challenge_time = 3, escape_time = 3600,
		};
		info.member_self.AddRange(guild.members.Select(Fighter));
		info.member_target.AddRange(rival.members.Select(Fighter));
		session.Send(Packages.Guild, Messages.GuildChallengeJoinResponse, new guild.ChallengeJoinResponse { info = info });
	}

	static void Record(GameSession session, byte[] body)
	{
		GuildReplies.Member self;
		GuildReplies.Guild guild = GuildReplies.Of(session.role, out self);
		if (guild == null)
		{
			session.Refuse(lib.LogicError.Guild_ViewBattleRecord_No_Group);
			return;
		}
		guild.ViewBattleRecordResponse reply = new guild.ViewBattleRecordResponse();
		reply.record.AddRange(guild.members.Select(m => new guild.ViewBattleRecordResponse.Record { role_id = m.id, nickname = m.name, level = m.level, score = (int)m.history / 100 }));
		session.Send(Packages.Guild, Messages.GuildViewBattleRecordResponse, reply);
	}

	// 500 gold and a stone, which the role gets.
	public static IEnumerable<lib.Item> Reward(GameSession session)
	{
		session.role.AddCoin(session, 500);
		session.role.AddItem(session, 4003, 1);
		return new lib.Item[] { new lib.Item { type = lib.ItemType.Gold, num = 500 }, new lib.Item { type = lib.ItemType.Goods, item_id = 4003, num = 1 } };
	}

	static void Enter(GameSession session, byte[] body)
	{
		GuildReplies.Member self;
		GuildReplies.Guild guild = GuildReplies.Of(session.role, out self);
		if (guild == null)
			session.Refuse(lib.LogicError.Guild_BattleEnter_No_Group);
		else if (!signedUp.Contains(guild.id))
			session.Refuse(lib.LogicError.Guild_BattleEnter_Not_Match);
		else
			session.Send(Packages.Guild, Messages.GuildBattleEnterResponse, new guild.BattleEnterResponse { map_id = PrepareMap });
	}

	// In the prepare map the rival's master calls the role to fight.
	static void Prepare(GameSession session, byte[] body)
	{
		GuildReplies.Member self;
		GuildReplies.Guild guild = GuildReplies.Of(session.role, out self);
		GuildReplies.Guild rival = Rival(guild);
		session.Send(Packages.Guild, Messages.GuildBattlePrepareSummaryResponse, new guild.BattlePrepareSummaryResponse { self_name = guild.name, emery_name = rival.name, ranking = 1, behavior = 10, escape_time = 600, escape_start_time = 10, escape_start_time_max = 10 });
		session.Send(Packages.Guild, Messages.GuildBattleSummon, new guild.BattleSummon { name = rival.members[0].name, map_id = FightMap });
	}

	static void FightSummary(GameSession session, byte[] body)
	{
		session.Send(Packages.Guild, Messages.GuildBattleFightSummaryResponse, new guild.BattleFightSummaryResponse { ranking = 1, escape_time = 300 });
	}
}
