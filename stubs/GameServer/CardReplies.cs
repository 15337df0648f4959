// Stand-in for the game server's cards and partners: the role's card table (up to 16 cards, ids of static.sql's
// s_card_partner_info), treats that lay cards on it for coin (s_card_draw_info.costGold a card), the pick that takes the
// table's first card into the role's partners, the partners and the one that protects in a slot. Kept per role.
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
}
