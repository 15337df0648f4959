// Stand-in for the game server's bag: selling, using and decomposing an item, breaking down the green or blue
// equipment at once, and composing an item from its pieces (the stone package's synthesis). Prices, gifts,
// decompositions and recipes are the rows of static.sql the client reads too (s_item_info's goldSale,
// giftSum and decomposition naming s_drop_packet_info rows; s_compound_info). The role's bag and coin change
// through Role, which tells the client before the answer comes.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class BagReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgSellItem), Sell },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgUseItem), Use },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgDiscomposite), Decompose },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgDiscompositeGreen), (s, b) => DecomposeQuality(s, 2, lib.LogicError.Pkg_DiscompositeGreen_Not_Find, Messages.PkgDiscompositeGreenResponse, new pkg.DiscompositeGreenResponse { state = true }) },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgDiscompositeBlue), (s, b) => DecomposeQuality(s, 3, lib.LogicError.Pkg_DiscompositeBlue_Not_Find, Messages.PkgDiscompositeBlueResponse, new pkg.DiscompositeBlueResponse { state = true }) },
		{ SysUtil.MsgIdSplice(Packages.Stone, Messages.StoneSynthesis), Compose },
	};

	public static Dictionary<string, object> Item(int itemId)
	{
		return Tables.Rows("SELECT * FROM s_item_info WHERE id = @p", itemId).FirstOrDefault();
	}

	static void Sell(GameSession session, byte[] body)
	{
		pkg.SellItem request = SysUtil.DeserializeProtobuf<pkg.SellItem>(body);
		Dictionary<string, object> item = Item(request.item_id);
		if (item == null || Tables.Int(item["goldSale"]) <= 0)
			session.Refuse(lib.LogicError.Pkg_SellItem_Item_Cant_Sell);
		else if (!session.role.AddItem(session, request.item_id, -request.sell_num))
			session.Refuse(lib.LogicError.Pkg_SellItem_Num_Not_Enough);
		else
		{
			session.role.AddCoin(session, Tables.Int(item["goldSale"]) * request.sell_num);
			session.Send(Packages.Pkg, Messages.PkgSellItemResponse, new pkg.SellItemResponse { state = true });
		}
	}

	// A gift (giftSum) gives what its drop packets hold.
	static void Use(GameSession session, byte[] body)
	{
		pkg.UseItem request = SysUtil.DeserializeProtobuf<pkg.UseItem>(body);
		Dictionary<string, object> item = Item(request.item_id);
		if (item == null || (string)item["giftSum"] == string.Empty)
			session.Refuse(lib.LogicError.Pkg_UseItem_Cant_Use);
		else if (!session.role.AddItem(session, request.item_id, -request.use_num))
			session.Refuse(lib.LogicError.Pkg_UseItem_Num_Not_Enough);
		else
		{
			for (int i = 0; i < request.use_num; i++)
				Give(session, (string)item["giftSum"]);
			session.Send(Packages.Pkg, Messages.PkgUseItemResponse, new pkg.UseItemResponse { state = true });
		}
	}

	static void Decompose(GameSession session, byte[] body)
	{
		pkg.Discomposite request = SysUtil.DeserializeProtobuf<pkg.Discomposite>(body);
		Dictionary<string, object> item = Item(request.item_id);
		if (item == null || (string)item["decomposition"] == string.Empty)
			session.Refuse(lib.LogicError.Pkg_Discomposite_Item_Cant_Discomposite);
		else if (!session.role.AddItem(session, request.item_id, -request.number))
			session.Refuse(lib.LogicError.Pkg_Discomposite_Item_Number_Not_Enough);
		else
		{
			for (int i = 0; i < request.number; i++)
				Give(session, (string)item["decomposition"]);
			session.Send(Packages.Pkg, Messages.PkgDiscompositeResponse, new pkg.DiscompositeResponse { state = true });
		}
	}

	// Every piece of equipment of that quality in the bag (not the worn ones) is decomposed.
	static void DecomposeQuality(GameSession session, int quality, lib.LogicError none, int answer, object response)
	{
		List<KeyValuePair<int, int>> found = session.role.bag.Where(held =>
		{
			Dictionary<string, object> item = Item(held.Key);
			return item != null && Tables.Int(item["bigtype"]) == 1 && Tables.Int(item["quality"]) == quality && (string)item["decomposition"] != string.Empty;
		}).ToList();
		if (found.Count == 0)
		{
			session.Refuse(none);
			return;
		}
		foreach (KeyValuePair<int, int> held in found)
		{
			session.role.AddItem(session, held.Key, -held.Value);
			for (int i = 0; i < held.Value; i++)
				Give(session, (string)Item(held.Key)["decomposition"]);
		}
		session.Send(Packages.Pkg, answer, response);
	}

	// The recipe whose queenid is the wanted item takes quantity of its frontid per piece made.
	static void Compose(GameSession session, byte[] body)
	{
		stone.Synthesis request = SysUtil.DeserializeProtobuf<stone.Synthesis>(body);
		Dictionary<string, object> recipe = Tables.Rows("SELECT * FROM s_compound_info WHERE queenid = @p", request.want_item_id).FirstOrDefault();
		if (recipe == null)
		{
			session.Refuse(lib.LogicError.Stone_Synthesis_Not_Find_Data);
			return;
		}
		if (!session.role.AddItem(session, int.Parse((string)recipe["frontid"]), -int.Parse((string)recipe["quantity"]) * request.number))
		{
			session.Refuse(lib.LogicError.Stone_Synthesis_Material_Not_Enough);
			return;
		}
		session.role.AddItem(session, request.want_item_id, request.number);
		session.Send(Packages.Stone, Messages.StoneSynthesisResponse, new stone.SynthesisResponse { state = true });
	}

	// Drop packets (ids separated by commas) of entries "type,data,chance,count" separated by ";": type 2 is coin,
	// 5 an item, 14 stamina; each entry is given whole.
	public static void Give(GameSession session, string packets)
	{
		foreach (string packet in packets.Split(','))
			foreach (Dictionary<string, object> row in Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = @p", int.Parse(packet)))
				foreach (string entry in ((string)row["packet"]).Split(';'))
				{
					int[] part = entry.Split(',').Select(int.Parse).ToArray();
					if (part[0] == 2)
						session.role.AddCoin(session, part[3]);
					else if (part[0] == 5)
						session.role.AddItem(session, part[1], part[3]);
					else if (part[0] == 14)
						GiftReplies.SetStamina(session, session.role.stamina + part[3]);
				}
	}
}
