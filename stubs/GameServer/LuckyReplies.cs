// Stand-in for the game server's lotteries: the treasure draws (s_treasure_huodong_info: a single draw gives the
// row's one_drop_packet, ten draws its ten_drop_packet; the first single draw of each row is free, then it costs the
// row's diamonds, the crystal rows' crystal; the events' boxes, the equipment's (type 1) and the pets' (type 2), are
// their rows as the event's JSON, drawn alike), the lucky cards (nine cards from the drop packets 1911-1919, each
// opened for lucky_card_cost's next price), the lucky cat (coin for diamonds at s_vip_info.lucky's prices, its level
// from s_lucky_info) and the lucky runner (coin for diamonds at gold_consume_value's prices); the treasures' exchange
// board (its week open, the role's score, 10 a draw, among the other roles', a tenth of their combat, and its spirit).
// What each role has drawn and opened lives in memory; too little diamond is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class LuckyReplies
{
	// The lucky cards: drop packets "type,id,number".
	static readonly int[] cards = { 1911, 1912, 1913, 1914, 1915, 1916, 1917, 1918, 1919 };

	class Drawn
	{
		public readonly HashSet<int> freeUsed = new HashSet<int>();
		public readonly List<int> opened = new List<int>();
		public int catBought, catExp, catLevel = 1, runnerPulls, score;
	}

	static readonly Dictionary<long, Drawn> drawn = new Dictionary<long, Drawn>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftReceiveNormalLucky), Draw },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftFindLucky), FindBox },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftReceiveLucky), DrawBox },
		{ SysUtil.MsgIdSplice(Packages.Lucky, Messages.LuckyLuckyCardEnter), EnterCards },
		{ SysUtil.MsgIdSplice(Packages.Lucky, Messages.LuckyLuckyCardClick), OpenCard },
		{ SysUtil.MsgIdSplice(Packages.Lucky, Messages.LuckyLuckyCardReset), ResetCards },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftCatShow), (s, b) => s.Send(Packages.Gift, Messages.GiftCatShowResponse, new gift.CatShowResponse { level = Of(s).catLevel, exp = Of(s).catExp, gold_purchase = Of(s).catBought }) },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftCatPurchase), CatPurchase },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftGoldDrawShow), (s, b) => s.Send(Packages.Gift, Messages.GiftGoldDrawShowResponse, new gift.GoldDrawShowResponse { daily_count = Of(s).runnerPulls, position = 1 }) },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftGoldDraw), RunnerPull },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftActivityIntegral), Board },
	};

	static Drawn Of(GameSession session)
	{
		lock (drawn)
		{
			Drawn d;
			if (!drawn.TryGetValue(session.role.Id, out d))
				drawn[session.role.Id] = d = new Drawn();
			return d;
		}
	}

	static string Config(string name)
	{
		return (string)Tables.Rows("SELECT number FROM s_config_info WHERE name = @p", name)[0]["number"];
	}

	// The drop packet's fields ("type,id,?,number" for the treasures).
	static string[] Packet(int id)
	{
		return ((string)Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = @p", id)[0]["packet"]).Split(',');
	}

	// Diamond rows (types 3 and 5) cost blue diamonds, the others crystal, which no role holds here.
	static void Draw(GameSession session, byte[] body)
	{
		gift.ReceiveNormalLucky request = SysUtil.DeserializeProtobuf<gift.ReceiveNormalLucky>(body);
		List<Dictionary<string, object>> rows = Tables.Rows("SELECT * FROM s_treasure_huodong_info WHERE id = @p", request.id);
		if (rows.Count == 0)
		{
			session.Refuse(lib.LogicError.Gift_ReceiveLucky_Not_Find_Drop_Data);
			return;
		}
		Dictionary<string, object> row = rows[0];
		bool diamonds = Tables.Int(row["type"]) == 3 || Tables.Int(row["type"]) == 5;
		bool free = !request.ten && diamonds && Of(session).freeUsed.Add(request.id);
		if (!free && !diamonds)
		{
			session.Refuse(lib.LogicError.Gift_ReceiveLucky_Spar_Not_Enough);
			return;
		}
		List<lib.Item> items = Open(session, row, request.ten, free);
		if (items == null)
			return;
		gift.ReceiveNormalLuckyResponse reply = new gift.ReceiveNormalLuckyResponse { id = request.id };
		reply.items.AddRange(items);
		Of(session).score += request.ten ? 100 : 10;
		session.Send(Packages.Gift, Messages.GiftReceiveNormalLuckyResponse, reply);
	}

	// The row's drops of a draw of one or ten, into the bag, for its diamonds unless free; null when refused.
	static List<lib.Item> Open(GameSession session, Dictionary<string, object> row, bool ten, bool free)
	{
		if (!free && !session.role.AddDiamonds(session, -int.Parse((string)row[ten ? "ten_bluediamond" : "one_bluediamond"])))
		{
			session.Refuse(lib.LogicError.Gift_ReceiveLucky_Diamond_Not_Enough);
			return null;
		}
		List<lib.Item> items = new List<lib.Item>();
		foreach (string packet in ((string)row[ten ? "ten_drop_packet" : "one_drop_packet"]).Split(','))
		{
			string[] drop = Packet(int.Parse(packet));
			session.role.AddItem(session, int.Parse(drop[1]), int.Parse(drop[3]));
			items.Add(new lib.Item { type = (lib.ItemType)int.Parse(drop[0]), item_id = int.Parse(drop[1]), num = int.Parse(drop[3]) });
		}
		return items;
	}

	// An event's box: its row as the event's JSON (the prices in blue diamonds, resource 3; the drops of a draw of one
	// and of ten, each once, for the row's levels); its single draw is free until taken.
	static void FindBox(GameSession session, byte[] body)
	{
		int type = SysUtil.DeserializeProtobuf<gift.FindLucky>(body).type;
		Dictionary<string, object> row = Tables.Rows("SELECT * FROM s_treasure_huodong_info WHERE type = @p", type)[0];
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), day = 86400;
		string luckys = "[{\"id\": " + row["id"] + ", \"begin_date\": " + (now - day) + ", \"end_date\": " + (now + 6 * day)
			+ ", \"content\": {\"currency\": \"3\", \"one_price\": \"" + row["one_bluediamond"] + "\", \"ten_price\": \"" + row["ten_bluediamond"] + "\", \"name\": \"" + row["ui_text01"]
			+ "\", \"base_pic\": \"" + row["ui_image"] + "\", \"summary\": \"" + row["ui_text01"] + "\", \"describe\": \"" + row["ui_text02"] + "\", \"items\": []}"
			+ ", \"level_map\": [{\"level\": [\"" + row["level_min"] + "\", \"" + row["level_max"] + "\"], \"one\": " + Drops(row["one_drop_packet"]) + ", \"ten\": " + Drops(row["ten_drop_packet"]) + "}]}]";
		session.Send(Packages.Gift, Messages.GiftFindLuckyResponse, new gift.FindLuckyResponse { type = type, free_state = !Of(session).freeUsed.Contains(Tables.Int(row["id"])), luckys = luckys, equip_activity = true, pet_activity = true });
	}

	// The packets' drops, each once, as the event lists them: [["type", "id", "number"], ...].
	static string Drops(object packets)
	{
		return "[" + string.Join(", ", ((string)packets).Split(',').Distinct().Select(p => Packet(int.Parse(p))).Select(d => "[\"" + d[0] + "\", \"" + d[1] + "\", \"" + d[3] + "\"]")) + "]";
	}

	// A draw from an event's box (its row by the event's id), the type asked answered.
	static void DrawBox(GameSession session, byte[] body)
	{
		gift.ReceiveLucky request = SysUtil.DeserializeProtobuf<gift.ReceiveLucky>(body);
		Dictionary<string, object> row = Tables.Rows("SELECT * FROM s_treasure_huodong_info WHERE id = @p", request.id)[0];
		List<lib.Item> items = Open(session, row, request.ten, !request.ten && Of(session).freeUsed.Add(request.id));
		if (items == null)
			return;
		gift.ReceiveLuckyResponse reply = new gift.ReceiveLuckyResponse { type = request.type };
		reply.list.AddRange(items);
		session.Send(Packages.Gift, Messages.GiftReceiveLuckyResponse, reply);
	}

	// The same board for either treasure's kind; a role without a score is not on it.
	static void Board(GameSession session, byte[] body)
	{
		int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), day = 86400, score = Of(session).score;
		gift.ActivityIntegralResponse reply = new gift.ActivityIntegralResponse { start_time = now - day, end_time = now + 6 * day, integral = score, fragment = (int)session.role.spirit };
		var ranked = FriendReplies.Others.Select(o => new { o.id, o.name, score = o.combat / 10 }).Append(new { id = session.role.Id, name = session.role.info.name, score })
			.Where(r => r.score > 0).OrderByDescending(r => r.score).ToList();
		reply.infos.AddRange(ranked.Select((r, i) => new gift.ActivityIntegralResponse.IntegralInfo { rank = i + 1, role_id = r.id, role_name = r.name, integral = r.score }));
		session.Send(Packages.Gift, Messages.GiftActivityIntegralResponse, reply);
	}

	// The cards in their order (index 1-9); an opened card keeps its place (position), the others are shuffled.
	static IEnumerable<lucky.CardInfo> CardList(GameSession session)
	{
		List<int> opened = Of(session).opened;
		return cards.Select((id, i) => new lucky.CardInfo { id = id, index = i + 1, position = opened.IndexOf(i + 1) + 1 });
	}

	static void EnterCards(GameSession session, byte[] body)
	{
		lucky.LuckyCardEnterResponse reply = new lucky.LuckyCardEnterResponse { time = -1, cost = NextCardCost(session) };
		reply.cards.AddRange(CardList(session));
		session.Send(Packages.Lucky, Messages.LuckyLuckyCardEnterResponse, reply);
	}

	static int NextCardCost(GameSession session)
	{
		string[] costs = Config("lucky_card_cost").Split(',');
		return int.Parse(costs[Math.Min(Of(session).opened.Count, costs.Length - 1)]);
	}

	// A card at the clicked place: the next one not yet opened, in a random order; its reward goes to the bag.
	static void OpenCard(GameSession session, byte[] body)
	{
		int position = SysUtil.DeserializeProtobuf<lucky.LuckyCardClick>(body).position;
		Drawn d = Of(session);
		List<int> closed = Enumerable.Range(1, cards.Length).Where(i => !d.opened.Contains(i)).ToList();
		if (closed.Count == 0)
			session.Refuse(lib.LogicError.Lucky_LuckyCardClick_All_Get);
		else if (!session.role.AddDiamonds(session, -NextCardCost(session)))
			session.Refuse(lib.LogicError.Lucky_LuckyCardClick_Cost_Not_Enough);
		else
		{
			int index = closed[Random.Shared.Next(closed.Count)];
			d.opened.Add(index);
			string[] drop = Packet(cards[index - 1]);
			session.role.AddItem(session, int.Parse(drop[1]), int.Parse(drop[2]));
			session.Send(Packages.Lucky, Messages.LuckyLuckyCardClickResponse, new lucky.LuckyCardClickResponse { index = index });
		}
	}

	static void ResetCards(GameSession session, byte[] body)
	{
		if (Of(session).opened.Count == 0)
		{
			session.Refuse(lib.LogicError.Lucky_LuckyCardReset_Has_Not_Get);
			return;
		}
		Of(session).opened.Clear();
		lucky.LuckyCardResetResponse reply = new lucky.LuckyCardResetResponse { time = -1, cost = NextCardCost(session) };
		reply.cards.AddRange(CardList(session));
		session.Send(Packages.Lucky, Messages.LuckyLuckyCardResetResponse, reply);
	}

	// The purchase's price is the next one in s_vip_info.lucky (VIP 0); it gives the cat level's money, and each
	// purchase is a step towards the next level.
	static void CatPurchase(GameSession session, byte[] body)
	{
		Drawn d = Of(session);
		string[] prices = ((string)Tables.Rows("SELECT lucky FROM s_vip_info WHERE id = 0")[0]["lucky"]).Split(',');
		Dictionary<string, object> level = Tables.Rows("SELECT exp, money FROM s_lucky_info WHERE id = @p", d.catLevel)[0];
		if (d.catBought >= prices.Length)
			session.Refuse(lib.LogicError.Gift_CatPurchase_Daily_Max);
		else if (!session.role.AddDiamonds(session, -int.Parse(prices[d.catBought])))
			session.Refuse(lib.LogicError.Gift_CatPurchase_Not_Enough_Diamond);
		else
		{
			d.catBought++;
			if (++d.catExp >= Tables.Int(level["exp"]) && Tables.Rows("SELECT id FROM s_lucky_info WHERE id = @p", d.catLevel + 1).Count > 0)
			{
				d.catExp = 0;
				d.catLevel++;
			}
			session.role.AddCoin(session, Tables.Int(level["money"]));
			session.Send(Packages.Gift, Messages.GiftCatPurchaseResponse, new gift.CatPurchaseResponse { multiple = 1 });
		}
	}

	// A pull costs gold_consume_value's next price in diamonds and wins 100-999 coin.
	static void RunnerPull(GameSession session, byte[] body)
	{
		Drawn d = Of(session);
		string[] prices = Config("gold_consume_value").Split(',');
		if (d.runnerPulls >= prices.Length || !session.role.AddDiamonds(session, -int.Parse(prices[d.runnerPulls])))
		{
			session.Refuse(lib.LogicError.Gift_GoldDraw_Not_Enough_Diamond);
			return;
		}
		d.runnerPulls++;
		int gold = Random.Shared.Next(100, 1000);
		session.role.AddCoin(session, gold);
		session.Send(Packages.Gift, Messages.GiftGoldDrawResponse, new gift.GoldDrawResponse { gold = gold, position = 3 });
	}
}
