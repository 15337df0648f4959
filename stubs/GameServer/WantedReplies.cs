// Stand-in for the game server's wanted list (the wanted package): each role's rank among the roles the stand-in holds
// (FriendReplies.Others, ranked above it), its wins and losses, the fights' records, five challenges a day and the
// cooldown after a fight. A challenge is a fight in the arena against a copy of the rival (a robot the client drives
// with its AI, the role its master) on BattleReplies; a win takes the rival's rank, 300 gold and 20 denounce points,
// and a rank better than the role's best so far its history reward in diamonds (shown on the list's next opening).
// A challenge during the cooldown is refused; the cooldown is reset for diamonds.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class WantedReplies
{
	// s_scene_list's arena; the rival's AI (s_ai_info); the rival's id in the map; the cooldown after a fight.
	const int Arena = 2201, RivalAi = 2131, RivalId = 9201, Cooldown = 600, ResetPrice = 10, Gold = 300, Denounce = 20;

	class Wanted
	{
		public int rank = 120, best = 120, win, lose, challenges = 5;
		public DateTime cooldownUntil;
		public readonly List<wanted.WantedListInfoResponse.Record> records = new List<wanted.WantedListInfoResponse.Record>
		{
			new wanted.WantedListInfoResponse.Record { attack = "Dara", is_win = true, origin_rank = 120, rank = 120 },
			new wanted.WantedListInfoResponse.Record { attacked = "Edda", is_win = false, origin_rank = 120, rank = 120 },
		};
		// other role id -> its rank
		public readonly Dictionary<long, int> rivals = new Dictionary<long, int> { { 20001, 100 }, { 20003, 110 }, { 20004, 115 } };
	}

	static readonly Dictionary<long, Wanted> lists = new Dictionary<long, Wanted>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Wanted, Messages.WantedWantedListInfo), ListInfo },
		{ SysUtil.MsgIdSplice(Packages.Wanted, Messages.WantedRefresh), Refresh },
		{ SysUtil.MsgIdSplice(Packages.Wanted, Messages.WantedChallenge), Challenge },
		{ SysUtil.MsgIdSplice(Packages.Wanted, Messages.WantedResetCooldown), ResetCooldown },
		{ SysUtil.MsgIdSplice(Packages.Wanted, Messages.WantedLeave), (s, b) => s.Send(Packages.Wanted, Messages.WantedLeaveResponse, new wanted.LeaveResponse()) },
	};

	static Wanted Of(Role role)
	{
		Wanted list;
		lock (lists)
			if (!lists.TryGetValue(role.Id, out list))
				lists[role.Id] = list = new Wanted();
		return list;
	}

	static int CooldownLeft(Wanted list)
	{
		return Math.Max(0, (int)(list.cooldownUntil - DateTime.UtcNow).TotalSeconds);
	}

	static void ListInfo(GameSession session, byte[] body)
	{
		Wanted list = Of(session.role);
		wanted.WantedListInfoResponse reply = new wanted.WantedListInfoResponse
		{
			role_info = new wanted.WantedListInfoResponse.RoleInfo { rank = list.rank, win = list.win, lose = list.lose },
			history_ranking = list.best, challenge = list.challenges, escape_cooldown = CooldownLeft(list), equipment = session.role.info.equipment,
		};
		reply.records.AddRange(list.records);
		session.Send(Packages.Wanted, Messages.WantedWantedListInfoResponse, reply);
	}

	// The rivals above the role, best first.
	static void Refresh(GameSession session, byte[] body)
	{
		wanted.RefreshResponse reply = new wanted.RefreshResponse();
		foreach (KeyValuePair<long, int> rival in Of(session.role).rivals.OrderBy(r => r.Value))
		{
			FriendReplies.Other other = FriendReplies.Others.First(o => o.id == rival.Key);
			reply.list.Add(new wanted.RefreshResponse.RivalInfo { role_id = other.id, nickname = other.name, career = other.career, level = other.level, rank = rival.Value, vip = rival.Value == 100 ? 3 : 0 });
		}
		session.Send(Packages.Wanted, Messages.WantedRefreshResponse, reply);
	}

	static void Challenge(GameSession session, byte[] body)
	{
		long target = SysUtil.DeserializeProtobuf<wanted.Challenge>(body).role_id;
		Wanted list = Of(session.role);
		if (!list.rivals.ContainsKey(target))
			session.Refuse(lib.LogicError.Wanted_Challenge_Invalid_RoleId);
		else if (list.challenges <= 0)
			session.Refuse(lib.LogicError.Wanted_Challenge_Not_Enough_Challenge_Times);
		else if (CooldownLeft(list) > 0)
			session.Refuse(lib.LogicError.Wanted_Challenge_Cooldown);
		else
			Fight(session, list, FriendReplies.Others.First(o => o.id == target));
	}

	// The arena: the role against the rival's copy, who starts when the countdown ends.
	static void Fight(GameSession session, Wanted list, FriendReplies.Other rival)
	{
		list.challenges--;
		list.cooldownUntil = DateTime.UtcNow.AddSeconds(Cooldown);
		BattleReplies.Fight fight = BattleReplies.AgainstCopy(session, RivalId, rival.career, rival.name, rival.level, RivalAi);
		fight.over = (s, won) =>
		{
			int origin = list.rank, rivalRank = list.rivals[rival.id];
			wanted.FinishResponse finish = new wanted.FinishResponse { win = won, old_ranking = origin, new_ranking = origin, target_career = rival.career, target_name = rival.name };
			if (won)
			{
				list.win++;
				if (rivalRank < origin)
				{
					list.rivals[rival.id] = origin;
					list.rank = finish.new_ranking = rivalRank;
				}
				s.role.AddCoin(s, Gold);
				s.role.denounce += Denounce;
				s.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Denounce, value = s.role.denounce, change = Denounce });
				finish.reward_gold = Gold;
				finish.reward_denounce = Denounce;
			}
			else
				list.lose++;
			list.records.Add(new wanted.WantedListInfoResponse.Record { attacked = rival.name, is_win = won, origin_rank = origin, rank = list.rank });
			s.Send(Packages.Wanted, Messages.WantedFinishResponse, finish);
			if (list.rank < list.best)
			{
				int diamonds = (list.best - list.rank) * 2;
				s.Send(Packages.Wanted, Messages.WantedHistoryRankingReward, new wanted.HistoryRankingReward { history_ranking = list.best, diamond = diamonds });
				s.role.AddDiamonds(s, diamonds);
				list.best = list.rank;
			}
		};
		session.Send(Packages.Wanted, Messages.WantedChallengeResposne, new wanted.ChallengeResposne { scene_id = Arena });
	}

	static void ResetCooldown(GameSession session, byte[] body)
	{
		Wanted list = Of(session.role);
		if (CooldownLeft(list) == 0)
			session.Refuse(lib.LogicError.Wanted_ResetCooldown_No_Cd);
		else if (!session.role.AddDiamonds(session, -ResetPrice))
			session.Refuse(lib.LogicError.Wanted_ResetCooldown_Not_Enough_Diamond);
		else
		{
			list.cooldownUntil = DateTime.UtcNow;
			session.Send(Packages.Wanted, Messages.WantedResetCooldownResponse, new potion.ResetCooldownResponse());
		}
	}
}
