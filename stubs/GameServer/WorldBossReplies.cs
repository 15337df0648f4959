// Stand-in for the game server's world boss (the battle package): the boss page (today's and the total damage
// rankings, the role's boss stamina, the time left), entering the boss map for 10 stamina, the fight on BattleReplies
// (the boss, s_npc_info 2201, driven by the client's AI; two of the stand-in's other roles, Ayla and Cato, strike it
// every two seconds, which reaches the client as the boss's HP and the damage ranking), courage bought for diamonds
// (five times at most, each a tenth more damage), the role revived for diamonds when it falls, a chest for
// each fifth of the boss's HP the role takes, and, once the boss is down, the finish with the role's rewards and the
// final ranking. Stamina is bought for diamonds. Each role's boss stamina and damage live in memory. A world boss
// room's start (BattleRoomReplies) begins the same fight with the room's other roles beside the role; so does the
// team match, made ten seconds after the role asks (none once it cancels), its team three of the other roles.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class WorldBossReplies
{
	// The boss's npc and its id in the map; the costs, as the events list's world boss entry tells the client.
	// The chest (s_item_info) a fifth of the boss's HP gives.
	const int BossNpc = 2201, BossId = 9301, Chest = 22011, EnterStamina = 10, CouragePrice = 20, CourageMax = 5, RevivePrice = 10, StaminaPrice = 50, StaminaBought = 30;

	class Boss
	{
		public int stamina = 30, courage;
		public long damage, total;
		public BattleReplies.Fight fight;
		public int boxes;
		public bool matching;
	}

	static readonly Dictionary<long, Boss> bosses = new Dictionary<long, Boss>();
	// The other roles' damage today and in total.
	static readonly object[][] others = { new object[] { 20001L, "Ayla", 5200L, 18000L }, new object[] { 20003L, "Cato", 3100L, 9000L } };

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleBossPage), Page },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleWorldBossMapEnter), Enter },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleWorldBossCourageUp), CourageUp },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleWorldBossRevive), Revive },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleWorldBossResourceBuy), BuyStamina },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleMatchRoom), Match },
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleWorldBossExit), (s, b) => s.Send(Packages.Battle, Messages.BattleWorldBossExitResponse, new battle.WorldBossExitResponse()) },
	};

	// The world boss in the events list: its rewards shown, its stamina (bought, needed, -, price in diamonds), the
	// revive's wait and costs, the courage's price.
	public static string Banner(string times)
	{
		return "{\"id\": 2101, \"type\": \"21\", \"name\": \"World boss\", \"describe\": \"Strike the boss with the others; the most damage wins the most\", \"base_pic\": \"banner_boss\", \"size\": \"1\", \"order_num\": 3, \"open_level\": 1, " + times + ", "
			+ "\"show_items\": [[\"2\", \"0\", \"1000\"], [\"5\", \"4001\", \"1\"], [\"1\", \"0\", \"500\"]], \"stamina\": [" + StaminaBought + ", " + EnterStamina + ", 0, " + StaminaPrice + "], "
			+ "\"resume_time\": 10, \"resume_cost\": [" + RevivePrice + ", 5], \"power_up\": {\"price\": [1, " + CouragePrice + "]}}";
	}

	static Boss Of(Role role)
	{
		Boss boss;
		lock (bosses)
			if (!bosses.TryGetValue(role.Id, out boss))
				bosses[role.Id] = boss = new Boss();
		return boss;
	}

	// The damage ranking, highest first: the other roles' and the role's own (total: their sums so far).
	static List<battle.BossRanking> Ranking(Role role, bool total)
	{
		Boss boss = Of(role);
		List<battle.BossRanking> ranks = others.Select(o => new battle.BossRanking { role_id = (long)o[0], nick_name = (string)o[1], hurt = (long)o[total ? 3 : 2] }).ToList();
		if ((total ? boss.total : boss.damage) > 0)
			ranks.Add(new battle.BossRanking { role_id = role.Id, nick_name = role.info.name, hurt = total ? boss.total : boss.damage });
		ranks = ranks.OrderByDescending(r => r.hurt).ToList();
		for (int i = 0; i < ranks.Count; i++)
		{
			ranks[i].rank = i + 1;
			ranks[i].battle_point = (long)(ranks[i].hurt / 100);
		}
		return ranks;
	}

	// The boss is out for the next half hour (time below -1: minus the seconds left).
	static void Page(GameSession session, byte[] body)
	{
		battle.BossPageResponse reply = new battle.BossPageResponse { stamina = Of(session.role).stamina, time = -1800, interval_time = 1800 };
		reply.ranks.AddRange(Ranking(session.role, false));
		reply.total_ranks.AddRange(Ranking(session.role, true));
		reply.self = reply.ranks.FirstOrDefault(r => r.role_id == session.role.Id);
		reply.total_self = reply.total_ranks.FirstOrDefault(r => r.role_id == session.role.Id);
		session.Send(Packages.Battle, Messages.BattleBossPageResponse, reply);
	}

	static void SendDamage(GameSession session)
	{
		Boss boss = Of(session.role);
		long all = Ranking(session.role, false).Sum(r => r.hurt);
		battle.WorldBossDamageSync sync = new battle.WorldBossDamageSync();
		sync.list.AddRange(Ranking(session.role, false).Select(r => new battle.WorldBossDamageSync.DamageInfo { nickname = r.nick_name, damage = r.hurt, percent = (int)(r.hurt * 10000 / all) }));
		session.Send(Packages.Battle, Messages.BattleWorldBossDamageSync, sync);
	}

	static void Enter(GameSession session, byte[] body)
	{
		Begin(session, new List<battle.RoleInfo>());
	}

	// A world boss room's start (BattleRoomReplies): the fight as Enter begins it, with the room's other roles beside
	// the role (they stand by).
	public static void TeamStart(GameSession session, BattleRoomReplies.Room room)
	{
		session.Send(Packages.Battle, Messages.BattleBattleRoomStartResponse, new battle.JoinRoomResponse());
		Begin(session, room.roles.Where(r => r.role_id != session.role.Id).ToList());
	}

	// The match and its cancel are the same request: the role asks, or stops asking.
	static void Match(GameSession session, byte[] body)
	{
		Boss boss = Of(session.role);
		boss.matching = !boss.matching;
		session.Send(Packages.Battle, Messages.BattleMatchRoomResponse, new battle.MatchRoomResponse { match = boss.matching });
		System.Threading.Tasks.Task.Delay(10000).ContinueWith(t =>
		{
			if (!boss.matching)
				return;
			boss.matching = false;
			Begin(session, FriendReplies.Others.Where(o => o.offLineTime == 0).Take(3).Select(o => BattleRoomReplies.Member(o, false)).ToList());
		});
	}

	static void Begin(GameSession session, List<battle.RoleInfo> others)
	{
		Boss boss = Of(session.role);
		if (boss.stamina < EnterStamina)
		{
			session.Refuse(lib.LogicError.Battle_WorldBossMapEnter_Stamina_Not_Enough);
			return;
		}
		boss.stamina -= EnterStamina;
		boss.damage = 0;
		boss.courage = 0;
		boss.boxes = 0;
		BattleReplies.Fight fight = boss.fight = BattleReplies.Begin(session);
		BattleReplies.Fighter monster = fight.AddMonster(BossId, BossNpc);
		int hpMax = monster.hp;
		foreach (battle.RoleInfo member in others)
			fight.Add(member.role_id, lib.Actor.Type.PLAYER, BattleReplies.RoleGroup, 1000, 0, 50);
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(BattleReplies.RoleInMap(s.role, 0, -300));
			roles.list.AddRange(others.Select((member, i) => BattleRoomReplies.Beside(s, member, i, -300)));
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			s.Send(Packages.Battle, Messages.BattleWorldBossStart, new battle.WorldBossStart { member = 3 + others.Count, escape_timeout = 600, prepare_escape_time = 3 });
			System.Threading.Tasks.Task.Delay(3000).ContinueWith(t =>
			{
				s.Send(Packages.Battle, Messages.BattleWorldBossRefresh, new battle.WorldBossRefresh { id = BossId, npc_id = BossNpc, position = new lib.Position(), group = BattleReplies.EnemyGroup, hp = monster.hp, hp_max = hpMax });
				s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart { escape_time = 600 });
				Strike(s, fight, monster);
			});
		};
		fight.hit = (s, attacker, defender, damage) =>
		{
			if (defender != monster)
				return;
			boss.damage += damage;
			boss.total += damage;
			SendDamage(s);
			// A gift box for each fifth of the boss's HP the role takes.
			if (boss.damage * 5 / hpMax > boss.boxes)
			{
				boss.boxes++;
				battle.BossAttackBoxResponse box = new battle.BossAttackBoxResponse();
				box.items.Add(new lib.Item { type = lib.ItemType.Goods, item_id = Chest, num = 1 });
				s.role.AddItem(s, Chest, 1);
				s.Send(Packages.Battle, Messages.BattleBossAttackBoxResponse, box);
			}
		};
		fight.over = (s, won) =>
		{
			// The role fell: it is revived, the fight goes on.
			if (!won)
			{
				fight.ended = false;
				return;
			}
			Finish(s, boss);
		};
		session.Send(Packages.Battle, Messages.BattleWorldBossMapEnterResponse, new battle.WorldBossMapEnterResponse());
	}

	// Ayla and Cato strike the boss every two seconds, while it has more than a fifth of its HP.
	static void Strike(GameSession session, BattleReplies.Fight fight, BattleReplies.Fighter monster)
	{
		System.Threading.Tasks.Task.Delay(2000).ContinueWith(t =>
		{
			if (fight.ended || monster.hp * 5 < monster.hp + 1000)
				return;
			monster.hp -= 100;
			session.Send(Packages.Battle, Messages.BattleWorldBossSync, new battle.WorldBossSync { boss_hp_now = 100 });
			Strike(session, fight, monster);
		});
	}

	// The boss is down: the finish, the role's rewards by its damage, and the final ranking.
	static void Finish(GameSession session, Boss boss)
	{
		List<battle.BossRanking> ranks = Ranking(session.role, false);
		battle.BossRanking self = ranks.First(r => r.role_id == session.role.Id);
		long all = ranks.Sum(r => r.hurt);
		// The finish itself carries nothing the client reads.
		session.Send(Packages.Battle, Messages.BattleWorldBossFinish, new battle.WorldBossExitResponse());
		battle.WorldBossClearing clearing = new battle.WorldBossClearing { damage = boss.damage, percent = (int)(boss.damage * 10000 / all), ranking = self.rank };
		clearing.rewards.Add(new battle.WorldBossClearing.RewardInfo { type = 1, item = new lib.Item { type = lib.ItemType.Gold, num = 1000 } });
		clearing.rewards.Add(new battle.WorldBossClearing.RewardInfo { type = 2, item = new lib.Item { type = lib.ItemType.Goods, item_id = 4001, num = 1 } });
		session.role.AddCoin(session, 1000);
		session.role.AddItem(session, 4001, 1);
		session.Send(Packages.Battle, Messages.BattleWorldBossClearing, clearing);
		battle.BossEndRanking end = new battle.BossEndRanking { self = self, win = true };
		end.ranks.AddRange(ranks);
		session.Send(Packages.Battle, Messages.BattleBossEndRanking, end);
	}

	static void CourageUp(GameSession session, byte[] body)
	{
		Boss boss = Of(session.role);
		if (boss.courage >= CourageMax)
			session.Refuse(lib.LogicError.Battle_WorldBossCourageUp_Max);
		else if (!session.role.AddDiamonds(session, -CouragePrice))
			session.Refuse(lib.LogicError.Battle_WorldBossCourageUp_Diamond_Not_Enough);
		else
		{
			boss.courage++;
			BattleReplies.Fighter self = boss.fight.fighters[session.role.Id];
			self.damage += self.damage / 10;
			session.Send(Packages.Battle, Messages.BattleWorldBossCourageUpResponse, new battle.WorldBossCourageUpResponse { role_id = session.role.Id, courage_up = boss.courage, time = 10 });
		}
	}

	// Back at full HP where it fell; for diamonds at once, else after the wait the client counts.
	static void Revive(GameSession session, byte[] body)
	{
		Boss boss = Of(session.role);
		if (SysUtil.DeserializeProtobuf<battle.WorldBossRevive>(body).diamond && !session.role.AddDiamonds(session, -RevivePrice))
		{
			session.Refuse(lib.LogicError.Battle_WorldBossRevive_Diamond_Not_Enough);
			return;
		}
		BattleReplies.Fighter self = boss.fight.fighters[session.role.Id];
		self.hp = BattleReplies.RoleInMap(session.role, 0, 0).hp_max;
		session.Send(Packages.Battle, Messages.BattleWorldBossReviveResponse, new battle.WorldBossReviveResponse { actor = self.actor, position = new lib.Position { z = -300 }, rotation = new lib.Rotation() });
	}

	static void BuyStamina(GameSession session, byte[] body)
	{
		gift.ActivityType type = SysUtil.DeserializeProtobuf<battle.WorldBossResourceBuy>(body).type;
		if (type == gift.ActivityType.PveSingleCommon || type == gift.ActivityType.PveSingleAdvance)
		{
			BattleRoomReplies.BuyEntry(session, type);
			return;
		}
		if (type == gift.ActivityType.SamsaraCommon || type == gift.ActivityType.SamsaraAdvance)
		{
			SamsaraReplies.BuyStamina(session, type);
			return;
		}
		Boss boss = Of(session.role);
		if (!session.role.AddDiamonds(session, -StaminaPrice))
		{
			session.Refuse(lib.LogicError.Battle_WorldBoss_Resource_Buy_Diamond_Not_Enough);
			return;
		}
		boss.stamina += StaminaBought;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Resource, resource_id = 23, value = boss.stamina, change = StaminaBought });
		session.Send(Packages.Battle, Messages.BattleWorldBossResourceBuyResponse, new battle.WorldBossResourceBuyResponse { type = type, value = boss.stamina });
	}
}
