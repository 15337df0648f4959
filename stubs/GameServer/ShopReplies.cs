// Stand-in for the game server's shops: the base shop and the exchange shops (the labels, the goods of a label,
// buying; the lotteries' pet exchange takes spirit), and the secret shop (its goods, buying with blue diamonds; a
// purchase restocks it, and the server's notice makes the client fetch the new list). The goods are the stand-in's
// own, their items rows of s_item_info. Coin, diamonds, spirit and items go through the role; too little is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class ShopReplies
{
	// One good: its shop id, the shop (1 base, 2 and 3 the exchanges), the label, the restriction (0 none, 1 a day's
	// number left), the item and its number, the price's type (2 coin, 3 blue diamond, 5 an item, 17 a resource) with its
	// item (the resource: 20 spirit), and the price.
	class Good
	{
		public int id, shop, filter, restrict, item, number, priceType, payItem, price;
	}

	static readonly Good[] goods =
	{
		new Good { id = 1, shop = 1, filter = 3, item = 4001, number = 1, priceType = 2, price = 100 },
		new Good { id = 2, shop = 1, filter = 3, restrict = 1, item = 4002, number = 1, priceType = 2, price = 5000 },
		new Good { id = 3, shop = 1, filter = 3, item = 4003, number = 1, priceType = 3, price = 10 },
		new Good { id = 4, shop = 1, filter = 1, item = 4003, number = 2, priceType = 2, price = 300 },
		new Good { id = 5, shop = 1, filter = 1, item = 4101, number = 100, priceType = 3, price = 100 },
		new Good { id = 11, shop = 2, filter = 3, item = 4003, number = 1, priceType = 5, payItem = 4001, price = 1 },
		new Good { id = 12, shop = 2, filter = 3, item = 4002, number = 1, priceType = 5, payItem = 4001, price = 2 },
		new Good { id = 21, shop = 3, filter = 3, item = 16052, number = 1, priceType = 17, payItem = 20, price = 100 },
		new Good { id = 22, shop = 3, filter = 3, item = 16031, number = 1, priceType = 17, payItem = 20, price = 500 },
		// The homeland's seeds (shop 4, its label 7).
		new Good { id = 31, shop = 4, filter = 7, item = 22001, number = 1, priceType = 2, price = 50 },
		new Good { id = 32, shop = 4, filter = 7, item = 22002, number = 1, priceType = 2, price = 20 },
	};

	// The secret shop's goods (item, price before the discount, the percent paid), listed under the ids
	// round * 10 + 1, + 2, ..., each round from the next good on: a purchase restocks the role's shop (the next round).
	static readonly int[][] secretGoods = { new int[] { 4001, 50, 80 }, new int[] { 4003, 10000, 50 } };
	static readonly Dictionary<long, int> secretRound = new Dictionary<long, int>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Shop, Messages.ShopFindShopLab), FindShopLab },
		{ SysUtil.MsgIdSplice(Packages.Shop, Messages.ShopFindByType), FindByType },
		{ SysUtil.MsgIdSplice(Packages.Shop, Messages.ShopBuy), Buy },
		{ SysUtil.MsgIdSplice(Packages.Shop, Messages.ShopKakaoStoreList), SecretList },
		{ SysUtil.MsgIdSplice(Packages.Shop, Messages.ShopKakaoStoreBuy), SecretBuy },
	};

	static void FindShopLab(GameSession session, byte[] body)
	{
		int shop = SysUtil.DeserializeProtobuf<shop.FindShopLab>(body).shop_type;
		shop.FindShopLabResponse reply = new shop.FindShopLabResponse();
		foreach (int filter in goods.Where(g => g.shop == shop).Select(g => g.filter).Distinct().OrderBy(f => f))
			reply.list.Add(new shop.FindShopLabResponse.LabInfo { filter = filter });
		session.Send(Packages.Shop, Messages.ShopFindShopLabResponse, reply);
	}

	static void FindByType(GameSession session, byte[] body)
	{
		shop.FindByType request = SysUtil.DeserializeProtobuf<shop.FindByType>(body);
		shop.FindByTypeResponse reply = new shop.FindByTypeResponse();
		foreach (Good g in goods.Where(g => g.shop == request.shop_type && g.filter == request.filter))
			reply.list.Add(new shop.FindByTypeResponse.ShopInfo
			{
				id = g.id, restrict = g.restrict, item_id = g.item, item_number = g.number, leave_number = g.restrict > 0 ? 5 : 0,
				price_type = g.priceType, pay_item_id = g.payItem, price = g.price,
			});
		session.Send(Packages.Shop, Messages.ShopFindByTypeResponse, reply);
	}

	// The price of the number bought goes first (refused when too little), then the goods come.
	static void Buy(GameSession session, byte[] body)
	{
		shop.Buy request = SysUtil.DeserializeProtobuf<shop.Buy>(body);
		Good good = goods.FirstOrDefault(g => g.id == request.id && g.shop == request.shop_type);
		if (good == null || request.number <= 0)
		{
			session.Refuse(lib.LogicError.Shop_Buy_Not_Find_Item);
			return;
		}
		long price = (long)good.price * request.number;
		bool paid = good.priceType == 2 ? session.role.AddCoin(session, -price)
			: good.priceType == 3 ? session.role.AddDiamonds(session, -price)
			: good.priceType == 17 ? session.role.AddSpirit(session, -price)
			: session.role.AddItem(session, good.payItem, (int)-price);
		if (!paid)
		{
			session.Refuse(lib.LogicError.Shop_Buy_Type_Money_Not_Enough);
			return;
		}
		session.role.AddItem(session, good.item, good.number * request.number);
		session.Send(Packages.Shop, Messages.ShopBuyResponse, new shop.BuyResponse { state = true });
	}

	static int SecretRound(GameSession session)
	{
		int round;
		lock (secretRound)
		{
			return secretRound.TryGetValue(session.role.Id, out round) ? round : 1;
		}
	}

	static int[] SecretGood(GameSession session, int place)
	{
		return secretGoods[(place + SecretRound(session)) % secretGoods.Length];
	}

	static void SecretList(GameSession session, byte[] body)
	{
		shop.KakaoStoreListResponse reply = new shop.KakaoStoreListResponse();
		for (int i = 0; i < secretGoods.Length; i++)
		{
			int[] good = SecretGood(session, i);
			reply.list.Add(new shop.KakaoStoreListResponse.ShopInfo
			{
				id = SecretRound(session) * 10 + i + 1, item_type = (int)lib.ItemType.Goods, item_id = good[0], item_number = 1, price = good[1], discount = good[2],
			});
		}
		session.Send(Packages.Shop, Messages.ShopKakaoStoreListResponse, reply);
	}

	// Paid with blue diamonds at the discounted price; then the shop restocks, and the server's notice (an hour
	// left) has the client fetch the new list.
	static void SecretBuy(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<shop.KakaoStoreBuy>(body).id;
		int[] good = id / 10 == SecretRound(session) && id % 10 >= 1 && id % 10 <= secretGoods.Length ? SecretGood(session, id % 10 - 1) : null;
		if (good == null)
			session.Refuse(lib.LogicError.Shop_KakaoStoreBuy_Not_Find);
		else if (!session.role.AddDiamonds(session, -good[1] * good[2] / 100))
			session.Refuse(lib.LogicError.Shop_KakaoStoreBuy_Not_Enough_Diamond);
		else
		{
			lock (secretRound)
			{
				secretRound[session.role.Id] = SecretRound(session) + 1;
			}
			session.role.AddItem(session, good[0], 1);
			session.Send(Packages.Shop, Messages.ShopKakaoStoreBuyResponse, new shop.KakaoStoreBuyResponse());
			session.Send(Packages.Shop, Messages.ShopKakaoStoreNotice, new shop.KakaoStoreNotice { timeout = 3600 });
		}
	}
}
