// Stand-in for the game server's profile, titles and rankings: the role's profile (its level, exp, gear and the title
// it wears), its attributes (a base that grows with the level, plus the stars it lit and their chests' percents:
// WordsReplies) and the combat power they make; its battle scores (the stars its stages won, PveReplies; its highest
// tower floor, SamsaraReplies); the titles every role holds here (s_title_info 1 and 2), one worn at a time; the
// rankings of the role among the roles the stand-in holds (FriendReplies.Others) by level, combat, pet combat (the
// others' pets at half their combat, the role's none) and the cups the PVP league keeps (PvpReplies), each answered
// with the type asked for, the role's own place in each, and the first three of a ranking as models (in the starter
// gear of s_equip_xinshou_info); the fashions of the role's career, those not sold (s_fashion_info's sell_status 1)
// its own from the start, one of each kind worn (kept in the role's info).
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class ProfileReplies
{
	static readonly int[] HeldTitles = { 1, 2 };
	// role id -> the title worn
	static readonly Dictionary<long, int> worn = new Dictionary<long, int>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileProfileInfo), ProfileInfo },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileAttribute), (s, b) => s.Send(Packages.Profile, Messages.ProfileAttributeResponse, Attributes(s.role)) },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileBattleScore), (s, b) => s.Send(Packages.Profile, Messages.ProfileBattleScoreResponse, new profile.BattleScoreResponse { single_pve_stars = PveReplies.StarsOf(s.role), tower_tallest = SamsaraReplies.BestOf(s.role) }) },
		{ SysUtil.MsgIdSplice(Packages.Title, Messages.TitleList), TitleList },
		{ SysUtil.MsgIdSplice(Packages.Title, Messages.TitleEnable), Wear },
		{ SysUtil.MsgIdSplice(Packages.Title, Messages.TitleDisable), (s, b) => { lock (worn) worn.Remove(s.role.Id); s.Send(Packages.Title, Messages.TitleDisableResponse, new title.DisableResponse()); } },
		{ SysUtil.MsgIdSplice(Packages.Ranking, Messages.RankingFindRankingByType), FindRankingByType },
		{ SysUtil.MsgIdSplice(Packages.Ranking, Messages.RankingFindRole), FindRole },
		{ SysUtil.MsgIdSplice(Packages.Ranking, Messages.RankingRankingModel), RankingModel },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgFindPackageFashion), FindFashions },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgWearFashion), WearFashion },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgUnWearFashion), (s, b) => s.Send(Packages.Pkg, Messages.PkgUnWearFashionResponse, new pkg.UnWearFashionResponse { state = s.role.info.fashions.Remove(SysUtil.DeserializeProtobuf<pkg.UnWearFashion>(b).item_id) }) },
	};

	static int Worn(Role role)
	{
		lock (worn)
		{
			int id;
			return worn.TryGetValue(role.Id, out id) ? id : 0;
		}
	}

	// The attributes by index (4 hp, 6 damage, 7 armor, 12 hit, 13 dodge, 14 critical strike, 15 resilience, 16 critical
	// damage in tenths of a percent).
	static profile.AttributeResponse Attributes(Role role)
	{
		int level = role.info.level;
		Dictionary<int, int> values = new Dictionary<int, int> { { 4, 500 + 50 * level }, { 6, 50 + 5 * level }, { 7, 20 + 2 * level }, { 12, 100 }, { 13, 20 }, { 14, 30 }, { 15, 10 }, { 16, 1500 } };
		foreach (int[] star in WordsReplies.LitAttributes(role))
			values[star[0]] = (values.ContainsKey(star[0]) ? values[star[0]] : 0) + star[1];
		foreach (int[] chest in WordsReplies.ChestAttributes(role))
			values[chest[0]] += values[chest[0]] * chest[1] / 1000;
		profile.AttributeResponse reply = new profile.AttributeResponse();
		reply.list.AddRange(values.Select(pair => new profile.AttributeResponse.AttributeInfo { index = pair.Key, value = pair.Value }));
		return reply;
	}

	// Combat power: a tenth of the hp, and the damage and armor whole.
	public static int Combat(Role role)
	{
		Dictionary<int, int> values = Attributes(role).list.ToDictionary(a => a.index, a => a.value);
		return values[4] / 10 + values[6] + values[7];
	}

	static void ProfileInfo(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<profile.ProfileInfo>(body).role_id;
		Role role = session.role;
		if (id != 0 && id != role.Id)
		{
			session.Refuse(lib.LogicError.Profile_ProfileInfo_Invalid_Role_Id);
			return;
		}
		int expmax = Tables.Rows("SELECT exp FROM s_exp_info WHERE id = @p", role.info.level).Select(row => Tables.Int(row["exp"])).FirstOrDefault();
		session.Send(Packages.Profile, Messages.ProfileProfileInfoResponse, new profile.ProfileInfoResponse
		{
			role_id = role.Id, nickname = role.info.name, level = role.info.level, career = role.info.career, exp = role.exp, expmax = expmax,
			combat_power = Combat(role), equipment = role.info.equipment, title_id = Worn(role),
		});
	}

	static void TitleList(GameSession session, byte[] body)
	{
		title.ListResponse reply = new title.ListResponse { now_title_id = Worn(session.role) };
		reply.list.AddRange(HeldTitles.Select(id => new title.ListResponse.TitleInfo { title_id = id }));
		session.Send(Packages.Title, Messages.TitleListResponse, reply);
	}

	// Only a held title can be worn; the answer says whether it was.
	static void Wear(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<title.Enable>(body).title_id;
		bool held = HeldTitles.Contains(id);
		if (held)
			lock (worn)
				worn[session.role.Id] = id;
		session.Send(Packages.Title, Messages.TitleEnableResponse, new title.EnableResponse { success = held });
	}

	class Ranked
	{
		public long id;
		public string name;
		public int career, level, combat, petCombat, cups;
	}

	// Everyone of a ranking, best first: value1 the level, combat or cups, value2 the career (none for pets, the league
	// for the cups).
	static List<Ranked> Ranks(GameSession session, ranking.RankingType type)
	{
		Role role = session.role;
		IEnumerable<Ranked> all = FriendReplies.Others.Select(o => new Ranked { id = o.id, name = o.name, career = o.career, level = o.level, combat = o.combat, petCombat = o.combat / 2, cups = PvpReplies.ScoreOf(o) })
			.Append(new Ranked { id = role.Id, name = role.info.name, career = role.info.career, level = role.info.level, combat = Combat(role), cups = PvpReplies.CupsOf(role) });
		return all.OrderByDescending(r => Value(r, type)).ToList();
	}

	static int Value(Ranked r, ranking.RankingType type)
	{
		return type == ranking.RankingType.LEVEL ? r.level : type == ranking.RankingType.PETCOMBAT ? r.petCombat : type == ranking.RankingType.SINGLEMATCH ? r.cups : r.combat;
	}

	static void FindRankingByType(GameSession session, byte[] body)
	{
		ranking.RankingType type = SysUtil.DeserializeProtobuf<ranking.FindRankingByType>(body).type;
		ranking.FindRankingByTypeResponse reply = new ranking.FindRankingByTypeResponse { type = type };
		reply.list.AddRange(Ranks(session, type).Select((r, i) => new ranking.RankingInfo
		{
			rank = i + 1, id = r.id, name = r.name, value1 = Value(r, type), value2 = type == ranking.RankingType.PETCOMBAT ? 0 : type == ranking.RankingType.SINGLEMATCH ? PvpReplies.LeagueOf(r.cups) : r.career,
		}));
		session.Send(Packages.Ranking, Messages.RankingFindRankingByTypeResponse, reply);
	}

	// The role's own place in the level, combat and pet combat rankings (none in the last: it has no pets).
	static void FindRole(GameSession session, byte[] body)
	{
		ranking.FindRoleResponse reply = new ranking.FindRoleResponse();
		foreach (ranking.RankingType type in new[] { ranking.RankingType.LEVEL, ranking.RankingType.ROLECOMBAT, ranking.RankingType.PETCOMBAT })
		{
			List<Ranked> ranks = Ranks(session, type);
			Ranked mine = ranks.First(r => r.id == session.role.Id);
			int value = Value(mine, type);
			reply.list.Add(new ranking.RoleInfo { type = type, rank = value == 0 ? 0 : ranks.IndexOf(mine) + 1, value1 = value });
		}
		session.Send(Packages.Ranking, Messages.RankingFindRoleResponse, reply);
	}

	static void RankingModel(GameSession session, byte[] body)
	{
		ranking.RankingType type = SysUtil.DeserializeProtobuf<ranking.RankingModel>(body).type;
		ranking.RankingModelResponse reply = new ranking.RankingModelResponse();
		foreach (Ranked r in Ranks(session, type).Take(3))
		{
			lib.EquipmentSummary gear = r.id == session.role.Id ? session.role.info.equipment : new Role(r.id, r.name, 1).info.equipment;
			reply.list.Add(new ranking.RankingModelResponse.ModelInfo { role_id = r.id, nickname = r.name, equipment = gear, value = Value(r, type) });
		}
		session.Send(Packages.Ranking, Messages.RankingRankingModelResponse, reply);
	}

	static List<int> Owned(Role role)
	{
		return Tables.Rows("SELECT id FROM s_fashion_info WHERE requireCareer = @p AND sell_status = 1", role.info.career).Select(row => Tables.Int(row["id"])).ToList();
	}

	static void FindFashions(GameSession session, byte[] body)
	{
		pkg.FindPackageFashionResponse reply = new pkg.FindPackageFashionResponse();
		reply.fashions.AddRange(Owned(session.role).Select(id => new pkg.FashionInfo { item_id = id, used = session.role.info.fashions.Contains(id) }));
		session.Send(Packages.Pkg, Messages.PkgFindPackageFashionResponse, reply);
	}

	// Only an owned fashion can be worn, in place of the one of its kind (s_item_info's smalltype: 1 weapon, 2 body); the
	// answer says whether it was.
	static void WearFashion(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<pkg.WearFashion>(body).item_id;
		bool owned = Owned(session.role).Contains(id);
		if (owned)
		{
			session.role.info.fashions.RemoveAll(worn => BagReplies.Item(worn)["smalltype"].Equals(BagReplies.Item(id)["smalltype"]));
			session.role.info.fashions.Add(id);
		}
		session.Send(Packages.Pkg, Messages.PkgWearFashionResponse, new pkg.WearFashionResponse { state = owned });
	}
}
