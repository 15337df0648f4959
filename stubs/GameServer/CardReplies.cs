// Stand-in for the game server's cards and partners: the role's card table (up to 16 cards, ids of static.sql's
// s_card_partner_info), treats that lay cards on it for coin (s_card_draw_info.costGold a card), the pick that takes the
// table's first card into the role's partners, the partners and the one that protects in a slot, a partner's level-up
// and fly-up, each eating the partners fed (s_card_partner_info's strengthenExp toward the levels' exp of
// s_card_partner_exp_info, up to strengthenLevelUp; its qualityExp toward Exp, which made full turns the partner into
// its type's next quality). Kept per role.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;
using card;

static class CardReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Card, Messages.CardFindCardTemp), FindTable },
		{ SysUtil.MsgIdSplice(Packages.Card, Messages.CardBanquets), Treat },
		{ SysUtil.MsgIdSplice(Packages.Card, Messages.CardExtractCard), Pick },
		{ SysUtil.MsgIdSplice(Packages.Card, Messages.CardFindCardInfo), FindPartners },
		{ SysUtil.MsgIdSplice(Packages.Card, Messages.CardUseCard), Use },
		{ SysUtil.MsgIdSplice(Packages.Card, Messages.CardLevelUp), LevelUp },
		{ SysUtil.MsgIdSplice(Packages.Card, Messages.CardPowerUp), PowerUp },
	};

	class Cards
	{
		public List<int> table = new List<int> { 2, 3, 1 };
		public List<CardInfo> partners = new List<CardInfo>
		{
			new CardInfo { id = 1, card_id = 1, level = 1, is_use = true },
			new CardInfo { id = 2, card_id = 4, level = 1 },
		};
	}

	// role id -> its cards
	static readonly Dictionary<long, Cards> roles = new Dictionary<long, Cards>();

	static Cards Of(GameSession session)
	{
		lock (roles)
		{
			Cards cards;
			if (!roles.TryGetValue(session.role.Id, out cards))
				roles[session.role.Id] = cards = new Cards();
			return cards;
		}
	}

	static void FindTable(GameSession session, byte[] body)
	{
		FindCardTempResponse answer = new FindCardTempResponse();
		answer.card_ids.AddRange(Of(session).table);
		session.Send(Packages.Card, Messages.CardFindCardTempResponse, answer);
	}

	// The treat's cards come in turn from the partner rows.
	static void Treat(GameSession session, byte[] body)
	{
		Banquets request = SysUtil.DeserializeProtobuf<Banquets>(body);
		Cards cards = Of(session);
		Dictionary<string, object> row = Tables.Rows("SELECT * FROM s_card_draw_info WHERE id = @p", (int)request.type).FirstOrDefault();
		if (row == null)
		{
			session.Refuse(lib.LogicError.Card_Banquets_Banquets_Data_Not_Find);
			return;
		}
		if (cards.table.Count + request.number > 16)
		{
			session.Refuse(lib.LogicError.Card_Banquets_Package_Card_Limit);
			return;
		}
		if (!session.role.AddCoin(session, -Tables.Int(row["costGold"]) * request.number))
		{
			session.Refuse(lib.LogicError.Card_Banquets_Gold_Not_Enough);
			return;
		}
		int kinds = Tables.Rows("SELECT id FROM s_card_partner_info").Count;
		BanquetsResponse answer = new BanquetsResponse { true_num = request.number };
		for (int i = 0; i < request.number; i++)
		{
			int id = (cards.table.Count + cards.partners.Count) % kinds + 1;
			cards.table.Add(id);
			answer.add_list.Add(id);
		}
		session.Send(Packages.Card, Messages.CardBanquetsResponse, answer);
	}

	// The table's first card becomes a partner; the answer is the table left.
	static void Pick(GameSession session, byte[] body)
	{
		Cards cards = Of(session);
		if (cards.table.Count == 0)
		{
			session.Refuse(lib.LogicError.Card_ExtractCard_Pickup_ERROR);
			return;
		}
		cards.partners.Add(new CardInfo { id = cards.partners.Max(p => p.id) + 1, card_id = cards.table[0], level = 1 });
		cards.table.RemoveAt(0);
		ExtractCardResponse answer = new ExtractCardResponse();
		answer.card_ids.AddRange(cards.table);
		session.Send(Packages.Card, Messages.CardExtractCardResponse, answer);
	}

	static void FindPartners(GameSession session, byte[] body)
	{
		FindCardInfoResponse answer = new FindCardInfoResponse();
		answer.list.AddRange(Of(session).partners);
		session.Send(Packages.Card, Messages.CardFindCardInfoResponse, answer);
	}

	// from_id protects in the place of to_id (none for an empty slot).
	static void Use(GameSession session, byte[] body)
	{
		UseCard request = SysUtil.DeserializeProtobuf<UseCard>(body);
		Cards cards = Of(session);
		CardInfo from = cards.partners.FirstOrDefault(p => p.id == request.from_id);
		if (from == null)
		{
			session.Refuse(lib.LogicError.Card_UseCard_Card_Info_Not_Find);
			return;
		}
		foreach (CardInfo partner in cards.partners.Where(p => p.id == request.to_id))
			partner.is_use = false;
		from.is_use = true;
		session.Send(Packages.Card, Messages.CardUseCardResponse, new UseCardResponse { status = true });
	}

	// The partners of the list, other than to_id and none that protects, are taken; null when there are none.
	static List<CardInfo> Fed(Cards cards, long to, List<long> list)
	{
		List<CardInfo> fed = cards.partners.Where(p => p.id != to && !p.is_use && list.Contains(p.id)).ToList();
		cards.partners.RemoveAll(fed.Contains);
		return fed.Count > 0 ? fed : null;
	}

	static Dictionary<string, object> Kind(int cardId)
	{
		return Tables.Rows("SELECT * FROM s_card_partner_info WHERE id = @p", cardId).FirstOrDefault();
	}

	static void LevelUp(GameSession session, byte[] body)
	{
		card.LevelUp request = SysUtil.DeserializeProtobuf<card.LevelUp>(body);
		Cards cards = Of(session);
		CardInfo to = cards.partners.FirstOrDefault(p => p.id == request.to_id);
		if (to == null)
		{
			session.Refuse(lib.LogicError.Card_LevelUp_CardInfo_Not_Find);
			return;
		}
		List<CardInfo> fed = Fed(cards, to.id, request.list);
		if (fed == null)
		{
			session.Refuse(lib.LogicError.Card_LevelUp_Need_Material_Not_Enough);
			return;
		}
		to.level_exp += fed.Sum(p => Tables.Int(Kind(p.card_id)["strengthenExp"]));
		int limit = Tables.Int(Kind(to.card_id)["strengthenLevelUp"]);
		List<Dictionary<string, object>> row;
		while (to.level < limit && (row = Tables.Rows("SELECT exp FROM s_card_partner_exp_info WHERE level = @p", to.level)).Count > 0
			&& to.level_exp >= Tables.Int(row[0]["exp"]))
		{
			to.level_exp -= Tables.Int(row[0]["exp"]);
			to.level++;
		}
		session.Send(Packages.Card, Messages.CardLevelUpResponse, new LevelUpResponse { level = to.level, exp = to.level_exp });
	}

	static void PowerUp(GameSession session, byte[] body)
	{
		card.PowerUp request = SysUtil.DeserializeProtobuf<card.PowerUp>(body);
		Cards cards = Of(session);
		CardInfo to = cards.partners.FirstOrDefault(p => p.id == request.to_id);
		if (to == null)
		{
			session.Refuse(lib.LogicError.Card_PowerUp_Card_Info_Not_Find);
			return;
		}
		List<CardInfo> fed = Fed(cards, to.id, request.list);
		if (fed == null)
		{
			session.Refuse(lib.LogicError.Card_PowerUp_Material_Not_Enough);
			return;
		}
		to.power_exp += fed.Sum(p => Tables.Int(Kind(p.card_id)["qualityExp"]));
		Dictionary<string, object> kind = Kind(to.card_id);
		Dictionary<string, object> next = Tables.Rows("SELECT id FROM s_card_partner_info WHERE partnerType = @p AND quality = @p1", kind["partnerType"], Tables.Int(kind["quality"]) + 1).FirstOrDefault();
		if (next != null && to.power_exp >= Tables.Int(kind["Exp"]))
		{
			to.power_exp -= Tables.Int(kind["Exp"]);
			to.card_id = Tables.Int(next["id"]);
		}
		session.Send(Packages.Card, Messages.CardPowerUpResponse, new PowerUpResponse { id = to.id, card_id = to.card_id, exp = to.power_exp });
	}
}
