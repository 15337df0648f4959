// Stand-in for the game server's side of the fights it runs (the raid package) in the battle maps of the trial gate,
// the samsara tower, the exceed-limit boss and the matched dungeons: a mode begins a fight for the role with its
// fighters; once the client has loaded the map, the mode lays it out (the roles, the monsters, the start). The
// client reports the skills cast (answered with their cooldown) and the hits it lands (answered with the damage:
// attack * basicRatio + theurgyPower, reduced by armor to that * attack / (attack + armor), as the client reckons a
// single-player stage), and each death; when the role's enemies are down, or the role is with no revive left, the
// mode ends the fight. A fallen role is revived while it has revives, for their price in diamonds. A potion drunk
// in any fight fills the role's HP while it has one of its two (one back each potion_cooldown); the next one is
// bought back at once for diamonds.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class BattleReplies
{
	// The role's fighting attributes by index (SimuActorData.ActorAttributeInfo): HP, MP, damage, armor, hit, dodge,
	// critical strike, resilience, critical damage, mana regeneration.
	public static readonly int[,] RoleAttributes = { { 4, 1000 }, { 5, 200 }, { 6, 100 }, { 7, 50 }, { 12, 10 }, { 13, 0 }, { 14, 0 }, { 15, 0 }, { 16, 0 }, { 17, 5 } };
	public const int RoleGroup = 1, EnemyGroup = 2;

	public class Fighter
	{
		public lib.Actor actor;
		public int group, hp, damage, armor;
	}

	public class Fight
	{
		public readonly Dictionary<long, Fighter> fighters = new Dictionary<long, Fighter>();
		// The map is loaded: the mode sends what the client needs to lay it out.
		public Action<GameSession> loaded;
		// The role's enemies are down (true) or the role is (false).
		public Action<GameSession, bool> over;
		// A hit landed (attacker, defender, damage), where the mode counts them.
		public Action<GameSession, Fighter, Fighter, int> hit;
		public bool ended;
		// The revives the role has left, and the diamonds each costs (the mode's; none: its fall ends the fight).
		public int revives, revivePrice;

		public Fighter Add(long id, lib.Actor.Type type, int group, int hp, int damage, int armor)
		{
			return fighters[id] = new Fighter { actor = new lib.Actor { id = id, type = type }, group = group, hp = hp, damage = damage, armor = armor };
		}

		// A monster of s_npc_info with its table's HP, damage and armor.
		public Fighter AddMonster(long id, int npcId)
		{
			Dictionary<string, object> npc = Tables.Rows("SELECT hp, damage, armor FROM s_npc_info WHERE id = @p", npcId).First();
			return Add(id, lib.Actor.Type.AIPLAYER, EnemyGroup, Tables.Int(npc["hp"]), Tables.Int(npc["damage"]), Tables.Int(npc["armor"]));
		}
	}

	// role id -> the fight it is in
	static readonly Dictionary<long, Fight> fights = new Dictionary<long, Fight>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidRaidLoadingSuccess), Loaded },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidAttack), Attack },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidAttackHurt), Hurt },
		{ SysUtil.MsgIdSplice(Packages.Potion, Messages.PotionUsePotion), UsePotion },
		{ SysUtil.MsgIdSplice(Packages.Potion, Messages.PotionResetCooldown), ResetCooldown },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidRevive), Revive },
		// A monster or a copy that sees a role asks to take it as its target (the role itself when none is named).
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveMonsterTrigger), (s, b) => { pve.MonsterTrigger t = SysUtil.DeserializeProtobuf<pve.MonsterTrigger>(b); s.Send(Packages.Pve, Messages.PveChangeTarget, new pve.ChangeTarget { monster_id = t.monster_id, target_role_id = t.target_id == 0 ? s.role.Id : t.target_id }); } },
	};

	static int Attribute(int index)
	{
		for (int i = 0; i < RoleAttributes.GetLength(0); i++)
			if (RoleAttributes[i, 0] == index)
				return RoleAttributes[i, 1];
		return 0;
	}

	// The role's fight, with the role in it.
	public static Fight Begin(GameSession session)
	{
		Fight fight = new Fight();
		fight.Add(session.role.Id, lib.Actor.Type.PLAYER, RoleGroup, Attribute(4), Attribute(6), Attribute(7));
		lock (fights)
			fights[session.role.Id] = fight;
		return fight;
	}

	// The role's fight in an arena against a copy of another role (a robot the client's own AI drives, the role its
	// master), who starts when the countdown ends.
	public static Fight AgainstCopy(GameSession session, long copyId, int career, string name, int level, int ai)
	{
		Fight fight = Begin(session);
		fight.Add(copyId, lib.Actor.Type.PLAYER, EnemyGroup, 500, 30, 50);
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(RoleInMap(s.role, 0, -200));
			roles.list.Add(new raid.NewRoleInitialize.RoleInfo
			{
				role_id = copyId, career = career, name = name, level = level, group = EnemyGroup,
				hp = 500, hp_max = 500, mp = 100, mp_max = 100, robot_ai = ai,
				position = new lib.Position { z = 200 }, rotation = new lib.Rotation(), equipment = s.role.info.equipment,
			});
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			s.Send(Packages.Raid, Messages.RaidChangeRobotMaster, new raid.ChangeRobotMaster { robot_id = copyId, master_id = s.role.Id });
			s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart { escape_time = 180 });
		};
		return fight;
	}

	static Fight FightOf(GameSession session)
	{
		Fight fight;
		lock (fights)
			return fights.TryGetValue(session.role.Id, out fight) && !fight.ended ? fight : null;
	}

	// The role as a fighter of the map, at its full HP.
	public static raid.NewRoleInitialize.RoleInfo RoleInMap(Role role, int x, int z)
	{
		return new raid.NewRoleInitialize.RoleInfo
		{
			role_id = role.Id, career = role.info.career, name = role.info.name, level = role.info.level, group = RoleGroup,
			hp = Attribute(4), hp_max = Attribute(4), mp = Attribute(5), mp_max = Attribute(5),
			position = new lib.Position { x = x, z = z }, rotation = new lib.Rotation(), equipment = role.info.equipment,
		};
	}

	// A loaded battle map is laid out by its mode, once (a fight the role left fallen stays behind); any other map is
	// the city's.
	static void Loaded(GameSession session, byte[] body)
	{
		Fight fight = FightOf(session);
		Action<GameSession> laid = fight == null ? null : fight.loaded;
		if (laid != null)
		{
			fight.loaded = null;
			laid(session);
		}
		else
			CityReplies.replies[SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidRaidLoadingSuccess)](session, body);
	}

	static void Attack(GameSession session, byte[] body)
	{
		raid.Attack request = SysUtil.DeserializeProtobuf<raid.Attack>(body);
		Dictionary<string, object> skill = Tables.Rows("SELECT cooldown FROM s_role_skill_data_info WHERE id = @p", request.skill_id).FirstOrDefault();
		session.Send(Packages.Raid, Messages.RaidAttackResponse, new raid.AttackResponse
		{
			actor = request.actor, skill_id = request.skill_id, target_id = request.target_id, position = request.position, rotation = request.rotation,
			cooldown = skill == null ? 0 : Tables.Int(skill["cooldown"]),
		});
	}

	static void Hurt(GameSession session, byte[] body)
	{
		raid.AttackHurt request = SysUtil.DeserializeProtobuf<raid.AttackHurt>(body);
		Fight fight = FightOf(session);
		Fighter attacker;
		if (fight == null || !fight.fighters.TryGetValue(request.attacker.id, out attacker) || attacker.hp <= 0)
			return;
		Dictionary<string, object> skill = Tables.Rows("SELECT basicRatio, theurgyPower FROM s_role_skill_data_info WHERE id = @p", request.skill_id).FirstOrDefault();
		double raw = skill == null ? attacker.damage : attacker.damage * Convert.ToDouble(skill["basicRatio"]) + Convert.ToDouble(skill["theurgyPower"]);
		raid.AttackHurtBroadcast hits = new raid.AttackHurtBroadcast { actor = attacker.actor, skill_id = request.skill_id, rotation = request.rotation };
		List<Fighter> dead = new List<Fighter>();
		foreach (lib.Actor target in request.defensers)
		{
			Fighter defender;
			if (!fight.fighters.TryGetValue(target.id, out defender) || defender.hp <= 0 || defender.group == attacker.group)
				continue;
			int damage = (int)(attacker.damage + defender.armor > 0 ? raw * attacker.damage / (attacker.damage + defender.armor) : raw);
			defender.hp -= damage;
			if (fight.hit != null)
				fight.hit(session, attacker, defender, damage);
			hits.list.Add(new raid.AttackHurtBroadcast.Info { actor = defender.actor, damage = damage });
			if (defender.hp <= 0)
				dead.Add(defender);
		}
		session.Send(Packages.Raid, Messages.RaidAttackHurtBroadcast, hits);
		foreach (Fighter fighter in dead)
			session.Send(Packages.Raid, Messages.RaidActorDead, new raid.ActorDead { actor = fighter.actor, role_id = attacker.actor.id, remain_revive_times = fight.revives });
		bool lost = fight.fighters[session.role.Id].hp <= 0 && fight.revives == 0;
		if (lost || fight.fighters.Values.All(f => f.group == RoleGroup || f.hp <= 0))
		{
			fight.ended = true;
			fight.over(session, !lost);
		}
	}

	// The role's potions now and the seconds until the next one comes back.
	public static int Potions(Role role, out int escape)
	{
		int cooldown = ActivityReplies.Config("potion_cooldown"), left = Math.Max(0, (int)(role.potionsFull - DateTime.UtcNow).TotalSeconds);
		int missing = (left + cooldown - 1) / cooldown;
		escape = missing == 0 ? 0 : left - (missing - 1) * cooldown;
		return 2 - missing;
	}

	static void UsePotion(GameSession session, byte[] body)
	{
		int escape;
		if (Potions(session.role, out escape) < 1)
		{
			session.Refuse(lib.LogicError.Potion_UsePotion_Max_Limit);
			return;
		}
		DateTime now = DateTime.UtcNow;
		session.role.potionsFull = (session.role.potionsFull > now ? session.role.potionsFull : now).AddSeconds(ActivityReplies.Config("potion_cooldown"));
		Fight fight = FightOf(session);
		if (fight != null)
			fight.fighters[session.role.Id].hp = Attribute(4);
		session.Send(Packages.Raid, Messages.RaidSkillPersistSync, new raid.SkillPersistSync { actor = new lib.Actor { id = session.role.Id, type = lib.Actor.Type.PLAYER }, hp_value = Attribute(4) });
		session.Send(Packages.Potion, Messages.PotionUsePotionResponse, new potion.UsePotionResponse());
	}

	// As the client prices it: potion_reset_cooldown_a for each started 300 seconds of the wait.
	static void ResetCooldown(GameSession session, byte[] body)
	{
		int escape;
		Potions(session.role, out escape);
		if (!session.role.AddDiamonds(session, -(escape / 300 + 1) * ActivityReplies.Config("potion_reset_cooldown_a")))
		{
			session.Refuse(lib.LogicError.Potion_ResetCooldown_Not_Enough_Diamond);
			return;
		}
		session.role.potionsFull = session.role.potionsFull.AddSeconds(-ActivityReplies.Config("potion_cooldown"));
		session.Send(Packages.Potion, Messages.PotionResetCooldownResponse, new potion.ResetCooldownResponse());
	}

	// The fallen role back at full HP where it started, a revive and its price spent (the fight ends at the fall that
	// leaves none).
	static void Revive(GameSession session, byte[] body)
	{
		Fight fight = FightOf(session);
		if (fight == null || fight.revives == 0)
		{
			session.Refuse(lib.LogicError.Raid_Revive_Times_Limit_Max);
			return;
		}
		if (!session.role.AddDiamonds(session, -fight.revivePrice))
		{
			session.Refuse(lib.LogicError.Raid_Revive_Diamond_Not_Enough);
			return;
		}
		fight.revives--;
		Fighter self = fight.fighters[session.role.Id];
		self.hp = Attribute(4);
		session.Send(Packages.Raid, Messages.RaidReviveResponse, new raid.ReviveResponse { actor = self.actor, hp = self.hp, position = new lib.Position { z = -200 }, rotation = new lib.Rotation() });
	}
}
