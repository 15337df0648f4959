// Stand-in for the game server's weapons (the trump package): the role's and its pets' weapon, each at a grade
// (static.sql's s_expression_info rows: career 1..4 for the role's, 5 for the pets') and a count of souls put into
// it; a soul put in costs the grade's soul points (value02, the role's denounce) or diamonds (value01), and a full
// grade ("number" souls) moves on to the next. Kept per role. The daily rewards, once a day each: the arena's (type 1)
// and the team's (type 2), the drop packets of the role's PVP league (s_league_info's dropPacket1 and dropPacket2).
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class WeaponReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Trump, Messages.TrumpShow), Show },
		{ SysUtil.MsgIdSplice(Packages.Trump, Messages.TrumpImmitSoul), PutSoul },
		{ SysUtil.MsgIdSplice(Packages.Trump, Messages.TrumpReceiveDailyReward), DailyReward },
	};

	// "role type day" of each daily reward taken
	static readonly HashSet<string> rewarded = new HashSet<string>();

	// role id -> [the role's weapon, the pets' weapon]
	static readonly Dictionary<long, trump.ShowResponse.TrumpInfo[]> weapons = new Dictionary<long, trump.ShowResponse.TrumpInfo[]>();

	static trump.ShowResponse.TrumpInfo[] Of(Role role)
	{
		lock (weapons)
		{
			trump.ShowResponse.TrumpInfo[] of;
			if (!weapons.TryGetValue(role.Id, out of))
				weapons[role.Id] = of = new trump.ShowResponse.TrumpInfo[]
				{
					new trump.ShowResponse.TrumpInfo { type = trump.TrumpType.Role, rank = 1 },
					new trump.ShowResponse.TrumpInfo { type = trump.TrumpType.Pet, rank = 1 },
				};
			return of;
		}
	}

	static void Show(GameSession session, byte[] body)
	{
		trump.ShowResponse.TrumpInfo[] of = Of(session.role);
		session.Send(Packages.Trump, Messages.TrumpShowResponse, new trump.ShowResponse { trump_role = of[0], trump_pet = of[1] });
	}

	static void PutSoul(GameSession session, byte[] body)
	{
		trump.ImmitSoul request = SysUtil.DeserializeProtobuf<trump.ImmitSoul>(body);
		trump.ShowResponse.TrumpInfo weapon = Of(session.role)[request.type == trump.TrumpType.Pet ? 1 : 0];
		int career = request.type == trump.TrumpType.Pet ? 5 : session.role.info.career;
		Dictionary<string, object> grade = Tables.Rows("SELECT * FROM s_expression_info WHERE requireCareer = @p AND stepNum = @p1", career, weapon.rank).FirstOrDefault();
		bool last = !Tables.Rows("SELECT id FROM s_expression_info WHERE requireCareer = @p AND stepNum = @p1", career, weapon.rank + 1).Any();
		if (grade == null || last && weapon.level >= Tables.Int(grade["number"]))
		{
			session.Refuse(lib.LogicError.Trump_ImmitSoul_Reach_Max);
			return;
		}
		if (request.diamond)
		{
			if (!session.role.AddDiamonds(session, -Tables.Int(grade["value01"])))
			{
				session.Refuse(lib.LogicError.Trump_ImmitSoul_Not_Enough_Diamond);
				return;
			}
		}
		else if (session.role.denounce < Tables.Int(grade["value02"]))
		{
			session.Refuse(lib.LogicError.Trump_ImmitSoul_Not_Enough_Denounce);
			return;
		}
		else
		{
			session.role.denounce -= Tables.Int(grade["value02"]);
			session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Denounce, value = session.role.denounce, change = -Tables.Int(grade["value02"]) });
		}
		if (++weapon.level >= Tables.Int(grade["number"]) && !last)
		{
			weapon.rank++;
			weapon.level = 0;
		}
		session.Send(Packages.Trump, Messages.TrumpImmitSoulResponse, new trump.ImmitSoulResponse());
	}

	static void DailyReward(GameSession session, byte[] body)
	{
		int type = (int)SysUtil.DeserializeProtobuf<trump.ReceiveDailyReward>(body).type;
		lock (rewarded)
		{
			if (!rewarded.Add(session.role.Id + " " + type + " " + DateTime.UtcNow.Date))
			{
				session.Refuse(lib.LogicError.Trump_ReceiveDailyReward_Today_Rewarded);
				return;
			}
		}
		Dictionary<string, object> league = Tables.Rows("SELECT * FROM s_league_info WHERE id = @p", PvpReplies.LeagueOf(PvpReplies.CupsOf(session.role))).First();
		BagReplies.Give(session, league["dropPacket" + type].ToString());
		session.Send(Packages.Trump, Messages.TrumpReceiveDailyRewardResponse, new trump.ReceiveDailyRewardResponse());
	}
}
