// Stand-in for the game server's exceed-limit boss (the challengelimit package): the boss (s_npc_info 2104) and the
// damage ranking, two other roles' records and the role's own (its best fight); each of the role's attempts
// (boss_oneplayer_cishu, counted per role; the next one a minute after the last) is a fight with the boss on
// BattleReplies, which ends when the boss falls or the role does, and is reported with the damage done and the rank.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class ExceedLimitReplies
{
	const int Boss = 2104, BossId = 9201;
	static readonly KeyValuePair<string, long>[] others = { new KeyValuePair<string, long>("Rowan", 2500), new KeyValuePair<string, long>("Iris", 800) };

	const int Rest = 60;

	class Record
	{
		public int attacks;
		public long best, last;
		public DateTime fought;
	}

	static readonly Dictionary<long, Record> records = new Dictionary<long, Record>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Challengelimit, Messages.ChallengelimitEnterLimit), Enter },
		{ SysUtil.MsgIdSplice(Packages.Challengelimit, Messages.ChallengelimitAttack), Attack },
		{ SysUtil.MsgIdSplice(Packages.Challengelimit, Messages.ChallengelimitLimitExit), (s, b) => s.Send(Packages.Challengelimit, Messages.ChallengelimitLimitExitResponse, new challengelimit.LimitExit()) },
	};

	static Record RecordOf(Role role)
	{
		Record record;
		lock (records)
			if (!records.TryGetValue(role.Id, out record))
				records[role.Id] = record = new Record();
		return record;
	}

	// The ranking by best damage, the role in it once it has fought.
	static List<challengelimit.RankInfo> Ranking(Role role)
	{
		List<challengelimit.RankInfo> ranks = others.Select((o, i) => new challengelimit.RankInfo { role_id = 9001 + i, role_name = o.Key, hurt = o.Value }).ToList();
		if (RecordOf(role).best > 0)
			ranks.Add(new challengelimit.RankInfo { role_id = role.Id, role_name = role.info.name, hurt = RecordOf(role).best });
		ranks = ranks.OrderByDescending(r => r.hurt).ToList();
		for (int i = 0; i < ranks.Count; i++)
			ranks[i].rank = i + 1;
		return ranks;
	}

	static void Enter(GameSession session, byte[] body)
	{
		Role role = session.role;
		List<challengelimit.RankInfo> ranks = Ranking(role);
		challengelimit.EnterLimitResponse reply = new challengelimit.EnterLimitResponse
		{
			boss = Boss, attack_number = RecordOf(role).attacks, time = Math.Max(0, Rest - (int)(DateTime.UtcNow - RecordOf(role).fought).TotalSeconds),
			self = ranks.FirstOrDefault(r => r.role_id == role.Id) ?? new challengelimit.RankInfo { role_id = role.Id, role_name = role.info.name },
		};
		reply.infos.AddRange(ranks);
		reply.hurts.AddRange(ranks.Select(r => new challengelimit.HurtInfo { role_id = r.role_id, role_name = r.role_name, hurt = r.hurt }));
		session.Send(Packages.Challengelimit, Messages.ChallengelimitEnterLimitResponse, reply);
	}

	static void Attack(GameSession session, byte[] body)
	{
		Record record = RecordOf(session.role);
		record.attacks++;
		BattleReplies.Fight fight = BattleReplies.Begin(session);
		BattleReplies.Fighter boss = fight.AddMonster(BossId, Boss);
		int hp = boss.hp;
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(BattleReplies.RoleInMap(s.role, 0, -200));
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart { escape_time = 120 });
			challengelimit.MonsterRefresh monsters = new challengelimit.MonsterRefresh();
			monsters.monsters.Add(new challengelimit.MonsterInfo { id = BossId, npc_id = Boss, position = new lib.Position { z = 200 }, rotation = new lib.Rotation { w = 100 }, group = BattleReplies.EnemyGroup, hp = hp, hp_max = hp });
			s.Send(Packages.Challengelimit, Messages.ChallengelimitMonsterRefresh, monsters);
		};
		fight.over = (s, won) =>
		{
			int lastRank = Ranking(s.role).FindIndex(r => r.role_id == s.role.Id) + 1;
			long lastBest = record.best;
			record.last = hp - Math.Max(boss.hp, 0);
			record.best = Math.Max(record.best, record.last);
			record.fought = DateTime.UtcNow;
			s.Send(Packages.Challengelimit, Messages.ChallengelimitLimitFinishResponse, new challengelimit.LimitFinishResponse
			{
				rank = Ranking(s.role).FindIndex(r => r.role_id == s.role.Id) + 1, total_hurt = record.best, current_hurt = record.last, last_rank = lastRank, last_hurt = lastBest,
			});
		};
		session.Send(Packages.Challengelimit, Messages.ChallengelimitAttackResponse, new challengelimit.Attack());
	}
}
