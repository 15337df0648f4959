// Stand-in for the game server's events: the list the city asks for (the banner events as JSON: the sweet exchange,
// the level race, the equipment treasure (LuckyReplies), the resource maps (gold, stone and exp; PveReplies counts
// their entries), the samsara tower alone and as a team (SamsaraReplies), the events' two trials (BattleRoomReplies),
// and those of WorldBossReplies and PvpReplies; the battle activities from
// s_battle_activities_info, all day, open to every level), the pet dig (the role's pets, PetReplies', dig in a slot;
// after pet_treasure_time_min seconds the box's drop, s_drop_packet_info, is taken once), the sweet exchange
// (s_exchange_activities_info: its items go, one of its
// drops comes, at most gift_exchange_activity_num_limit times), the level race's ranking (the role among the roles the
// stand-in holds, FriendReplies.Others, by level) and the homeland's tree (blessed once per home_tree_wish_cd seconds,
// home_tree_wish_time times a day, harvested for its award when the blessings fill s_home_karisuma_info.number). What each role
// did lives in memory; what it can't do is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class ActivityReplies
{
	const int DigDrop = 20201;

	class Done
	{
		public readonly Dictionary<int, int> digging = new Dictionary<int, int>();	// pet id -> slot
		public DateTime digFrom;
		public readonly Dictionary<int, int> exchanged = new Dictionary<int, int>();
		public int treeLevel = 1, treeExp, blessed, blessedToday;
		public DateTime blessedAt;
	}

	static readonly Dictionary<long, Done> done = new Dictionary<long, Done>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleList), List },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetFindDig), (s, b) => SendDig(s) },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSetDig), SetDig },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetReceiveDig), ReceiveDig },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftFindExchangeActivity), FindExchange },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftExchangeActivity), Exchange },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftFindRankingRoleLevel), LevelRanking },
		// The homeland itself, the way to its tree: HomelandReplies.
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandTreePage), (s, b) => SendTree(s, SysUtil.DeserializeProtobuf<homeland.TreePage>(b).role_id) },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandTreeBless), Bless },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandTreeAcquire), Harvest },
	};

	static Done Of(GameSession session)
	{
		lock (done)
		{
			Done d;
			if (!done.TryGetValue(session.role.Id, out d))
				done[session.role.Id] = d = new Done();
			return d;
		}
	}

	public static int Config(string name)
	{
		return int.Parse((string)Tables.Rows("SELECT number FROM s_config_info WHERE name = @p", name)[0]["number"]);
	}

	static void List(GameSession session, byte[] body)
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), day = 86400;
		string times = "\"begin_date\": " + (now - day) + ", \"end_date\": " + (now + 6 * day) + ", \"show_begin_time\": " + (now - day) + ", \"show_end_time\": " + (now + 6 * day)
			+ ", \"show_new_date_1\": " + (now - day) + ", \"show_new_date_2\": " + (now + day);
		battle.ListResponse reply = new battle.ListResponse
		{
			banners = "[{\"id\": 2801, \"type\": \"28\", \"name\": \"Sweet exchange\", \"describe\": \"Trade sweets for a prize\", \"base_pic\": \"banner_sweet\", \"size\": \"1\", \"order_num\": 2, \"open_level\": 1, " + times + "},"
				+ " {\"id\": 1801, \"type\": \"18\", \"name\": \"Level race\", \"describe\": \"The highest levels win\", \"base_pic\": \"banner_level\", \"size\": \"1\", \"order_num\": 1, \"open_level\": 1, " + times + ","
				+ " \"packages\": [{\"name\": \"First place\", \"package\": [[\"5\", \"20211\", \"2\"]]}, {\"name\": \"Second place\", \"package\": [[\"5\", \"20212\", \"2\"]]}, {\"name\": \"Third place\", \"package\": [[\"2\", \"0\", \"500\"]]}]},"
				+ " {\"id\": 2301, \"type\": \"23\", \"name\": \"Samsara tower\", \"describe\": \"Climb the tower floor by floor\", \"base_pic\": \"banner_samsara\", \"size\": \"1\", \"order_num\": 3, \"open_level\": 1, " + times + ", \"stamina\": [3, 1], \"price\": [20, 50]}, "
				+ " {\"id\": 2401, \"type\": \"24\", \"name\": \"Team tower\", \"describe\": \"Climb the tower as a team\", \"base_pic\": \"banner_samsara\", \"size\": \"1\", \"order_num\": 3, \"open_level\": 1, " + times + ", \"stamina\": [3, 1], \"price\": [20, 50]}, "
				+ " {\"id\": 1201, \"type\": \"12\", \"name\": \"Gold mine\", \"describe\": \"Dig gold with the goblins\", \"base_pic\": \"banner_gold\", \"size\": \"1\", \"order_num\": 6, \"open_level\": 1, " + times + "},"
				+ " {\"id\": 1301, \"type\": \"13\", \"name\": \"Stone quarry\", \"describe\": \"Break stones for gems\", \"base_pic\": \"banner_stone\", \"size\": \"1\", \"order_num\": 7, \"open_level\": 1, " + times + "},"
				+ " {\"id\": 1401, \"type\": \"14\", \"name\": \"Training grounds\", \"describe\": \"Train for experience\", \"base_pic\": \"banner_exp\", \"size\": \"1\", \"order_num\": 8, \"open_level\": 1, " + times + ","
				+ " \"fall_map\": [{\"map_id\": 2831}, {\"map_id\": 2832}], \"show_fall_type\": \"1\", \"show_fall_id\": \"0\"},"
				+ " {\"id\": 2601, \"type\": \"26\", \"name\": \"Shadow trial\", \"describe\": \"Clear the trial with your team\", \"base_pic\": \"banner_trial\", \"size\": \"1\", \"order_num\": 4, \"open_level\": 1, " + times + "},"
				+ " {\"id\": 2701, \"type\": \"27\", \"name\": \"Storm trial\", \"describe\": \"A harder trial for a stronger team\", \"base_pic\": \"banner_trial\", \"size\": \"1\", \"order_num\": 5, \"open_level\": 1, " + times + "}, "
				+ " {\"id\": 1501, \"type\": \"15\", \"name\": \"Equipment treasure\", \"describe\": \"Draw gear from the treasure\", \"base_pic\": \"banner_treasure\", \"size\": \"1\", \"order_num\": 6, \"open_level\": 1, " + times + "}, "
				+ WorldBossReplies.Banner(times) + ", " + PvpReplies.Banner(times) + "]",
		};
		foreach (Dictionary<string, object> row in Tables.Rows("SELECT id FROM s_battle_activities_info ORDER BY id"))
			reply.battles.Add(new battle.ListResponse.Detail { id = Tables.Int(row["id"]), open_time = { 0, 0, 24, 0 }, level = 1, value1 = -1, join = true });
		session.Send(Packages.Battle, Messages.BattleListResponse, reply);
	}

	// The level race's page (GiftReplies answers the event pages and hands this one on): its week and its rules; its
	// prizes are the banner's.
	public static void RacePage(GameSession session, gift.ActivitySubject subject)
	{
		int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), day = 86400;
		session.Send(Packages.Gift, Messages.GiftActivityShowResponse, new gift.ActivityShowResponse
		{
			subjects = { subject }, start_time = now - day, end_time = now + 6 * day, describe = "Reach the highest level before the race ends: the first three win its prizes.",
		});
	}

	static int DigTime(Done d)
	{
		return d.digging.Count == 0 ? 0 : Math.Min(Config("pet_treasure_time_max"), (int)(DateTime.UtcNow - d.digFrom).TotalSeconds);
	}

	static void SendDig(GameSession session)
	{
		Done d = Of(session);
		pet.FindDigResponse reply = new pet.FindDigResponse { time = DigTime(d), can_receive = d.digging.Count > 0 && DigTime(d) >= Config("pet_treasure_time_min") };
		foreach (pet.PetInfo p in PetReplies.Of(session.role))
			reply.digs.Add(new pet.FindDigResponse.DigInfo { pet_id = p.pet_id, quality = p.quality, combat = p.combat, pet_position = d.digging.ContainsKey(p.pet_id) ? d.digging[p.pet_id] : 0, state = d.digging.ContainsKey(p.pet_id) });
		session.Send(Packages.Pet, Messages.PetFindDigResponse, reply);
	}

	// A pet goes to a slot (the one there before leaves it); the dig's clock starts with the first pet.
	static void SetDig(GameSession session, byte[] body)
	{
		pet.SetDig request = SysUtil.DeserializeProtobuf<pet.SetDig>(body);
		Done d = Of(session);
		if (!PetReplies.Of(session.role).Any(p => p.pet_id == request.pet_id))
		{
			session.Refuse(lib.LogicError.Pet_SetDig_Pet_Not_Find);
			return;
		}
		if (d.digging.Count == 0)
			d.digFrom = DateTime.UtcNow;
		foreach (int other in d.digging.Where(pair => pair.Value == request.pet_position).Select(pair => pair.Key).ToList())
			d.digging.Remove(other);
		d.digging[request.pet_id] = request.pet_position;
		session.Send(Packages.Pet, Messages.PetSetDigResponse, new pet.SetDigResponse { time = DigTime(d) });
	}

	// The box holds DigDrop's entries ("type,id,count") once pet_treasure_time_min seconds are dug; taking it starts
	// the clock again.
	static void ReceiveDig(GameSession session, byte[] body)
	{
		Done d = Of(session);
		if (d.digging.Count == 0)
			session.Refuse(lib.LogicError.Pet_ReceiveDig_Not_Start_Dig);
		else if (DigTime(d) < Config("pet_treasure_time_min"))
			session.Refuse(lib.LogicError.Pet_ReceiveDig_Time_Not_Enough);
		else
		{
			pet.ReceiveDigResponse reply = new pet.ReceiveDigResponse();
			foreach (int[] drop in Drops(DigDrop))
			{
				Give(session, drop);
				reply.digs.Add(new lib.IdNumberVo { int1 = drop[0], int2 = drop[1], int3 = drop[2] });
			}
			d.digFrom = DateTime.UtcNow;
			reply.time = 0;
			session.Send(Packages.Pet, Messages.PetReceiveDigResponse, reply);
		}
	}

	// A drop packet's entries as the client reads them: "type,id,count" separated by ";".
	static List<int[]> Drops(int packet)
	{
		string entries = (string)Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = @p", packet)[0]["packet"];
		return entries.Split(';').Select(entry => entry.Split(',').Select(int.Parse).ToArray()).ToList();
	}

	static void Give(GameSession session, int[] drop)
	{
		if (drop[0] == (int)lib.ItemType.Gold)
			session.role.AddCoin(session, drop[2]);
		else
			session.role.AddItem(session, drop[1], drop[2]);
	}

	static void FindExchange(GameSession session, byte[] body)
	{
		gift.FindExchangeActivityResponse reply = new gift.FindExchangeActivityResponse();
		reply.records.AddRange(Of(session).exchanged.Select(pair => new gift.FindExchangeActivityResponse.Record { exchange_id = pair.Key, count = pair.Value }));
		session.Send(Packages.Gift, Messages.GiftFindExchangeActivityResponse, reply);
	}

	// The exchange's items go and one of its first drop packet's entries comes.
	static void Exchange(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<gift.ExchangeActivity>(body).id;
		List<Dictionary<string, object>> rows = Tables.Rows("SELECT itemid, number, dropid FROM s_exchange_activities_info WHERE id = @p", id);
		Done d = Of(session);
		if (rows.Count == 0)
		{
			session.Refuse(lib.LogicError.Gift_ExchangeActivity_Not_Find_Data);
			return;
		}
		int count;
		d.exchanged.TryGetValue(id, out count);
		string[] limits = Tables.Rows("SELECT number FROM s_config_info WHERE name = 'gift_exchange_activity_num_limit'")[0]["number"].ToString().Split(',');
		int[] items = ((string)rows[0]["itemid"]).Split(',').Select(int.Parse).ToArray();
		int[] numbers = ((string)rows[0]["number"]).Split(',').Select(int.Parse).ToArray();
		if (count >= int.Parse(limits[id - 1]))
			session.Refuse(lib.LogicError.Gift_ExchangeActivity_Max_Num_Limit);
		else if (items.Where((item, i) => session.role.Count(item) < numbers[i]).Any())
			session.Refuse(lib.LogicError.Gift_ExchangeActivity_Cost_Item_Not_Enough);
		else
		{
			for (int i = 0; i < items.Length; i++)
				session.role.AddItem(session, items[i], -numbers[i]);
			List<int[]> drops = Drops(int.Parse(((string)rows[0]["dropid"]).Split(',')[0]));
			int[] drop = drops[Random.Shared.Next(drops.Count)];
			Give(session, drop);
			d.exchanged[id] = count + 1;
			session.Send(Packages.Gift, Messages.GiftExchangeActivityResponse, new gift.ExchangeActivityResponse { id = id, items = { new lib.Item { type = (lib.ItemType)drop[0], item_id = drop[1], num = drop[2] } } });
		}
	}

	// The role and the stand-in's other roles, by level.
	static void LevelRanking(GameSession session, byte[] body)
	{
		gift.FindRankingRoleLevel request = SysUtil.DeserializeProtobuf<gift.FindRankingRoleLevel>(body);
		var all = FriendReplies.Others.Select(o => new { o.id, o.name, o.level }).Append(new { id = session.role.Id, name = session.role.info.name, level = session.role.info.level }).OrderByDescending(r => r.level).ToList();
		gift.FindRankingRoleLevelResponse reply = new gift.FindRankingRoleLevelResponse { type = request.type, self = new ranking.RoleInfo { rank = all.FindIndex(r => r.id == session.role.Id) + 1, value1 = session.role.info.level } };
		reply.infos.AddRange(all.Select((r, i) => new ranking.RankingInfo { rank = i + 1, id = r.id, name = r.name, value1 = r.level }));
		session.Send(Packages.Gift, Messages.GiftFindRankingRoleLevelResponse, reply);
	}

	static int TreeNumber(int level)
	{
		return Tables.Int(Tables.Rows("SELECT number FROM s_home_karisuma_info WHERE id = @p", level)[0]["number"]);
	}

	// The role's own tree; another's (one of the stand-in's roles) stands at level 1, unblessed.
	static void SendTree(GameSession session, long roleId)
	{
		Done d = Of(session);
		int cooldown = Math.Max(0, Config("home_tree_wish_cd") - (int)(DateTime.UtcNow - d.blessedAt).TotalSeconds);
		FriendReplies.Other other = FriendReplies.Others.FirstOrDefault(o => o.id == roleId);
		session.Send(Packages.Homeland, Messages.HomelandTreePageResponse, other == null
			? new homeland.TreePageResponse { role_id = session.role.Id, nickname = session.role.info.name, level = d.treeLevel, exp = d.treeExp, bless = d.blessed, bless_times = d.blessedToday, bless_escape_time = cooldown }
			: new homeland.TreePageResponse { role_id = other.id, nickname = other.name, level = 1, bless_escape_time = cooldown });
	}

	// A blessing gives the tree s_home_karisuma_info.exp3 exp (the level's exp raises it a level).
	static void Bless(GameSession session, byte[] body)
	{
		Done d = Of(session);
		if ((DateTime.UtcNow - d.blessedAt).TotalSeconds < Config("home_tree_wish_cd"))
			session.Refuse(lib.LogicError.Homeland_TreeBless_Bless_Cooldown);
		else if (d.blessedToday >= Config("home_tree_wish_time"))
			session.Refuse(lib.LogicError.Homeland_TreeBless_Daily_Bless_Max);
		else if (d.blessed >= TreeNumber(d.treeLevel))
			session.Refuse(lib.LogicError.Homeland_TreeBless_Max_Yet);
		else
		{
			Dictionary<string, object> level = Tables.Rows("SELECT exp, exp3 FROM s_home_karisuma_info WHERE id = @p", d.treeLevel)[0];
			d.blessedAt = DateTime.UtcNow;
			d.blessedToday++;
			d.blessed++;
			d.treeExp += Tables.Int(level["exp3"]);
			if (d.treeExp >= Tables.Int(level["exp"]) && Tables.Rows("SELECT id FROM s_home_karisuma_info WHERE id = @p", d.treeLevel + 1).Count > 0)
			{
				d.treeExp -= Tables.Int(level["exp"]);
				d.treeLevel++;
			}
			session.Send(Packages.Homeland, Messages.HomelandTreeBlessResponse, new homeland.TreeBlessResponse { level = d.treeLevel, exp = d.treeExp });
		}
	}

	// A full tree gives s_home_karisuma_info.award ("type,id,count" separated by ";") and its blessings start again.
	static void Harvest(GameSession session, byte[] body)
	{
		Done d = Of(session);
		if (d.blessed < TreeNumber(d.treeLevel))
		{
			session.Refuse(lib.LogicError.Homeland_TreeAcquire_Bless_No_Max);
			return;
		}
		d.blessed = 0;
		foreach (string entry in ((string)Tables.Rows("SELECT award FROM s_home_karisuma_info WHERE id = @p", d.treeLevel)[0]["award"]).Split(';'))
			Give(session, entry.Split(',').Select(int.Parse).ToArray());
		// An empty answer: the client reads nothing of it and the game has no class for it.
		session.Send(Packages.Homeland, Messages.HomelandTreeAcquireResponse, new homeland.TreeAcquire());
	}
}
