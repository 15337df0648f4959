// Stand-in for the game server's equipment: the gear worn by the role and the pets' (PetReplies.Gear) with each
// piece's strengthen level and gems, wearing a piece from the bag (a pet's, bigtype 2, on the pets; the piece worn in
// its slot goes back to the bag), strengthening one level or as many as the coin and material allow (not past the
// role's level or a tier), setting, removing and upgrading a piece's gems (the stone package), devouring items into a
// piece's advance exp (a full step makes it the step's next piece) and gilding a slot, promoting a piece (its
// s_equip_synthesis_info row: the next piece, from that piece's level, for the book and material) and the
// strengthening rewards (the role's s_equip_info row of bigType 3, the pets' of bigType 4, once every piece they wear
// reaches its level). Costs are static.sql's rows (s_equip_strengthen_info; s_compound_info for a gem's next tier;
// s_item_info.upgradeexp and s_equip_jinjie_info for devouring; s_equip_dujin_info for gilding); each piece's level,
// gems and advance exp, each slot's gild level and the rewards' level taken are kept per role.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class EquipReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipFindRoleEquip), SendEquipment },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgWear), Wear },
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipPowerEquip), Strengthen },
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipOneKeyPower), StrengthenAll },
		{ SysUtil.MsgIdSplice(Packages.Stone, Messages.StoneSetStone), SetStone },
		{ SysUtil.MsgIdSplice(Packages.Stone, Messages.StoneRemoveStone), RemoveStone },
		{ SysUtil.MsgIdSplice(Packages.Stone, Messages.StoneSynthesisStone), UpgradeStone },
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipAdvanced), Advance },
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipGildSummary), SendGilds },
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipGild), Gild },
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipPromoteEquip), Promote },
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipReceivePowerReward), PowerReward },
	};

	// role id -> item id -> the piece's strengthen level, gems and advance exp
	static readonly Dictionary<long, Dictionary<int, equip.EquipInfo>> gear = new Dictionary<long, Dictionary<int, equip.EquipInfo>>();

	// role id -> each slot's gild level (index: the slot)
	static readonly Dictionary<long, int[]> gilds = new Dictionary<long, int[]>();

	// role id -> the strengthening level of the last reward taken, the role's and the pets'
	static readonly Dictionary<long, int> rewards = new Dictionary<long, int>();
	static readonly Dictionary<long, int> petRewards = new Dictionary<long, int>();

	static equip.EquipInfo Piece(Role role, int itemId)
	{
		lock (gear)
		{
			Dictionary<int, equip.EquipInfo> of;
			if (!gear.TryGetValue(role.Id, out of))
				gear[role.Id] = of = new Dictionary<int, equip.EquipInfo>();
			equip.EquipInfo piece;
			if (!of.TryGetValue(itemId, out piece))
				of[itemId] = piece = new equip.EquipInfo { item_id = itemId };
			return piece;
		}
	}

	static int Level(Role role, int itemId)
	{
		return Piece(role, itemId).power_lv;
	}

	static void SendEquipment(GameSession session, byte[] body)
	{
		equip.FindRoleEquipResponse reply = new equip.FindRoleEquipResponse { role_receive_lv = Rewarded(session.role, true), pet_receive_lv = Rewarded(session.role, false) };
		reply.list.AddRange(session.role.Worn.Select(item => Piece(session.role, item)));
		reply.pet_list.AddRange(Worn(session.role, false).Select(item => Piece(session.role, item)));
		session.Send(Packages.Equip, Messages.EquipFindRoleEquipResponse, reply);
	}

	// The pieces a request means: the role's (is_role) or the pets'.
	static IEnumerable<int> Worn(Role role, bool isRole)
	{
		return isRole ? role.Worn : PetReplies.Gear(role).Select(piece => piece.item_id);
	}

	// The slot is the piece's smalltype (equip.PositionType): 1 weapon, 2 ring, 3 head, 4 chest, 5 shoes, 6 necklace.
	static int Worn(Role role, int slot, bool isRole)
	{
		if (!isRole)
			return Worn(role, false).FirstOrDefault(item => Tables.Int(BagReplies.Item(item)["smalltype"]) == slot);
		lib.EquipmentSummary worn = role.info.equipment;
		return new int[] { 0, worn.weapon, worn.ring, worn.head, worn.chest, worn.shoes, worn.necklace }[slot];
	}

	static void Wear(GameSession session, byte[] body)
	{
		pkg.Wear request = SysUtil.DeserializeProtobuf<pkg.Wear>(body);
		Dictionary<string, object> item = BagReplies.Item(request.item_id);
		if (item == null || Tables.Int(item["bigtype"]) != 1 && Tables.Int(item["bigtype"]) != 2)
		{
			session.Refuse(lib.LogicError.Pkg_Wear_Not_Role_Or_Pet_Equip);
			return;
		}
		if (Tables.Int(item["requireLevel"]) > session.role.info.level)
		{
			session.Refuse(lib.LogicError.Pkg_Wear_Requir_Level_Not_Enough);
			return;
		}
		if (!session.role.AddItem(session, request.item_id, -1))
		{
			session.Refuse(lib.LogicError.Pkg_Wear_Equip_Not_Find);
			return;
		}
		lib.EquipmentSummary worn = session.role.info.equipment;
		// A pet's piece goes on the pets and matches no case of the role's.
		int old = Tables.Int(item["bigtype"]) == 2 ? PetReplies.Wear(session.role, request.item_id, Tables.Int(item["smalltype"])) : 0;
		switch (Tables.Int(item["bigtype"]) == 1 ? Tables.Int(item["smalltype"]) : 0)
		{
			case 1: old = worn.weapon; worn.weapon = request.item_id; break;
			case 2: old = worn.ring; worn.ring = request.item_id; break;
			case 3: old = worn.head; worn.head = request.item_id; break;
			case 4: old = worn.chest; worn.chest = request.item_id; break;
			case 5: old = worn.shoes; worn.shoes = request.item_id; break;
			case 6: old = worn.necklace; worn.necklace = request.item_id; break;
		}
		if (old != 0)
			session.role.AddItem(session, old, 1);
		session.Send(Packages.Pkg, Messages.PkgWearResponse, new pkg.WearResponse { state = true });
	}

	// The next level's cost row, null when the table has none; refuses when the role can't take the step.
	static Dictionary<string, object> NextStep(GameSession session, int itemId, bool isRole, bool refuse)
	{
		Dictionary<string, object> item = BagReplies.Item(itemId);
		int next = Level(session.role, itemId) + 1;
		Dictionary<string, object> cost = item == null ? null : Tables.Rows("SELECT * FROM s_equip_strengthen_info WHERE level = @p AND bigtype = @p1 AND smalltype = @p2", next, item["bigtype"], item["smalltype"]).FirstOrDefault();
		lib.LogicError error = 0;
		if (!Worn(session.role, isRole).Contains(itemId) || cost == null)
			error = lib.LogicError.Equip_PowerEquip_Item_Not_Exist;
		else if (next > session.role.info.level)
			error = lib.LogicError.Equip_PowerEquip_Item_Cant_Exceed_Role_Level;
		else if (session.role.Count(Tables.Int(cost["item"])) < Tables.Int(cost["itemquantity"]))
			error = lib.LogicError.Equip_PowerEquip_Need_Item_Number_Not_Enough;
		else if (session.role.coin < Tables.Int(cost["gold"]))
			error = lib.LogicError.Equip_PowerEquip_Money_Not_Enough;
		if (error == 0)
			return cost;
		if (refuse)
			session.Refuse(error);
		return null;
	}

	static void Step(GameSession session, int itemId, Dictionary<string, object> cost)
	{
		session.role.AddItem(session, Tables.Int(cost["item"]), -Tables.Int(cost["itemquantity"]));
		session.role.AddCoin(session, -Tables.Int(cost["gold"]));
		Piece(session.role, itemId).power_lv++;
	}

	static void Strengthen(GameSession session, byte[] body)
	{
		equip.PowerEquip request = SysUtil.DeserializeProtobuf<equip.PowerEquip>(body);
		Dictionary<string, object> cost = NextStep(session, request.item_id, request.is_role, true);
		if (cost == null)
			return;
		Step(session, request.item_id, cost);
		session.Send(Packages.Equip, Messages.EquipPowerEquipResponse, new equip.PowerEquipResponse { state = true });
	}

	static void StrengthenAll(GameSession session, byte[] body)
	{
		equip.OneKeyPower request = SysUtil.DeserializeProtobuf<equip.OneKeyPower>(body);
		Dictionary<string, object> cost = NextStep(session, request.item_id, request.is_role, true);
		if (cost == null)
			return;
		// As the client's walk: the first level, then on to a tier's first level (11, 21, ...) at most.
		int first = Level(session.role, request.item_id) + 1;
		for (; cost != null; cost = NextStep(session, request.item_id, request.is_role, false))
		{
			Step(session, request.item_id, cost);
			int level = Level(session.role, request.item_id);
			if (level != first && level > 10 && (level - 1) % 10 == 0)
				break;
		}
		session.Send(Packages.Equip, Messages.EquipOneKeyPowerResponse, new equip.OneKeyPowerResponse { power_lv = Level(session.role, request.item_id) });
	}

	// A gem from the bag into a socket of the piece in that slot; a gem already there goes back to the bag.
	static void SetStone(GameSession session, byte[] body)
	{
		stone.SetStone request = SysUtil.DeserializeProtobuf<stone.SetStone>(body);
		equip.EquipInfo piece = Piece(session.role, Worn(session.role, (int)request.position, request.is_role));
		Dictionary<string, object> gem = BagReplies.Item(request.item_id);
		if (gem == null || Tables.Int(gem["bigtype"]) != 11)
			session.Refuse(lib.LogicError.Stone_SetStone_Stone_Type_Error);
		else if (Tables.Int(gem["requireLevel"]) > session.role.info.level)
			session.Refuse(lib.LogicError.Stone_SetStone_Level_Not_Enough);
		else if (!session.role.AddItem(session, request.item_id, -1))
			session.Refuse(lib.LogicError.Stone_SetStone_Item_Not_Enough);
		else
		{
			equip.StoneInfo set = piece.stones.FirstOrDefault(stone => stone.position_index == request.position_index);
			if (set != null)
				session.role.AddItem(session, set.item_id, 1);
			else
				piece.stones.Add(set = new equip.StoneInfo { position_index = request.position_index });
			set.item_id = request.item_id;
			session.Send(Packages.Stone, Messages.StoneSetStoneResponse, new stone.SetStoneResponse { state = true });
		}
	}

	static void RemoveStone(GameSession session, byte[] body)
	{
		stone.RemoveStone request = SysUtil.DeserializeProtobuf<stone.RemoveStone>(body);
		equip.EquipInfo piece = Piece(session.role, Worn(session.role, (int)request.position, request.is_role));
		equip.StoneInfo set = piece.stones.FirstOrDefault(stone => stone.position_index == request.position_index);
		if (set == null)
		{
			session.Refuse(lib.LogicError.Stone_RemoveStone_Not_Find_Stone);
			return;
		}
		piece.stones.Remove(set);
		session.role.AddItem(session, set.item_id, 1);
		session.Send(Packages.Stone, Messages.StoneRemoveStoneResponse, new stone.RemoveStoneResponse { state = true });
	}

	// The socket's gem becomes its next tier; the socketed gem counts as one of the recipe's quantity, the rest
	// come from the bag.
	static void UpgradeStone(GameSession session, byte[] body)
	{
		stone.SynthesisStone request = SysUtil.DeserializeProtobuf<stone.SynthesisStone>(body);
		equip.EquipInfo piece = Piece(session.role, Worn(session.role, (int)request.position, request.is_role));
		equip.StoneInfo set = piece.stones.FirstOrDefault(stone => stone.position_index == request.position_index);
		Dictionary<string, object> recipe = set == null ? null : Tables.Rows("SELECT * FROM s_compound_info WHERE frontid = @p AND queenid = @p1", set.item_id.ToString(), request.to_id).FirstOrDefault();
		if (recipe == null)
			session.Refuse(lib.LogicError.Stone_SynthesisStone_Data_Not_Find);
		else if (!session.role.AddItem(session, set.item_id, 1 - int.Parse((string)recipe["quantity"])))
			session.Refuse(lib.LogicError.Stone_SynthesisStone_Material_Not_Enough);
		else
		{
			set.item_id = request.to_id;
			session.Send(Packages.Stone, Messages.StoneSynthesisStoneResponse, new stone.SynthesisStoneResponse { state = true });
		}
	}

	// The career's advance step of a slot's piece: its exp and the piece of that step (null past the last step).
	static Dictionary<string, object> AdvanceStep(Role role, int slot, int step)
	{
		return Tables.Rows("SELECT * FROM s_equip_jinjie_info WHERE zhiye = @p AND buwei = @p1 AND dangci = @p2", role.info.career, slot, step).FirstOrDefault();
	}

	// The items' upgradeexp goes into the slot's piece for coin (equip_item_upgrade_gold a point); each full step
	// (an exp of 999999 marks the last) makes it the next step's piece, keeping its level and gems.
	static void Advance(GameSession session, byte[] body)
	{
		equip.Advanced request = SysUtil.DeserializeProtobuf<equip.Advanced>(body);
		int slot = (int)request.position_type;
		int itemId = slot >= 1 && slot <= 6 ? Worn(session.role, slot, true) : 0;
		Dictionary<string, object> item = BagReplies.Item(itemId);
		Dictionary<string, object> step = item == null ? null : AdvanceStep(session.role, slot, Tables.Int(item["dangci"]));
		int exp = request.items.Sum(material => BagReplies.Item(material.item_id) == null ? 0 : Tables.Int(BagReplies.Item(material.item_id)["upgradeexp"]) * material.item_number);
		int gold = (int)(exp * float.Parse((string)Tables.Rows("SELECT number FROM s_config_info WHERE name = 'equip_item_upgrade_gold'")[0]["number"]));
		if (item == null)
			session.Refuse(lib.LogicError.Equip_Advanced_Position_Null);
		else if (step == null || Tables.Int(step["exp"]) == 999999)
			session.Refuse(lib.LogicError.Equip_Advanced_Max);
		else if (exp <= 0 || request.items.Any(material => material.item_number <= 0 || session.role.Count(material.item_id) < material.item_number))
			session.Refuse(lib.LogicError.Equip_Advanced_Not_Enough_Item);
		else if (session.role.coin < gold)
			session.Refuse(lib.LogicError.Equip_Advanced_Not_Enough_Gold);
		else
		{
			foreach (equip.Advanced.ItemInfo material in request.items)
				session.role.AddItem(session, material.item_id, -material.item_number);
			session.role.AddCoin(session, -gold);
			equip.EquipInfo piece = Piece(session.role, itemId);
			piece.advance_exp += exp;
			for (Dictionary<string, object> next; Tables.Int(step["exp"]) != 999999 && piece.advance_exp >= Tables.Int(step["exp"]) && (next = AdvanceStep(session.role, slot, Tables.Int(step["dangci"]) + 1)) != null; step = next)
				piece.advance_exp -= Tables.Int(step["exp"]);
			int advanced = Tables.Int(step["id_jinjie"]);
			if (advanced != itemId)
				Become(session.role, slot, itemId, advanced);
			session.Send(Packages.Equip, Messages.EquipAdvancedResponse, new equip.AdvancedResponse { position_type = request.position_type, item_id = advanced, exp = piece.advance_exp });
		}
	}

	// The slot's piece becomes another, keeping its level, gems and advance exp.
	static void Become(Role role, int slot, int itemId, int next)
	{
		equip.EquipInfo piece = Piece(role, itemId);
		lock (gear)
		{
			gear[role.Id].Remove(itemId);
			gear[role.Id][next] = piece;
		}
		piece.item_id = next;
		lib.EquipmentSummary worn = role.info.equipment;
		switch (slot)
		{
			case 1: worn.weapon = next; break;
			case 2: worn.ring = next; break;
			case 3: worn.head = next; break;
			case 4: worn.chest = next; break;
			case 5: worn.shoes = next; break;
			case 6: worn.necklace = next; break;
		}
	}

	static int[] Gilds(Role role)
	{
		lock (gilds)
		{
			int[] levels;
			if (!gilds.TryGetValue(role.Id, out levels))
				gilds[role.Id] = levels = new int[7];
			return levels;
		}
	}

	static void SendGilds(GameSession session, byte[] body)
	{
		equip.GildSummaryResponse reply = new equip.GildSummaryResponse();
		for (int slot = 1; slot <= 6; slot++)
			reply.list.Add(new equip.GildInfo { position_type = (equip.PositionType)slot, level = Gilds(session.role)[slot] });
		session.Send(Packages.Equip, Messages.EquipGildSummaryResponse, reply);
	}

	// A slot's next gild level for its row's cost (the lists type, item, value: type 5 an item, else a resource, 2 coin).
	static void Gild(GameSession session, byte[] body)
	{
		equip.Gild request = SysUtil.DeserializeProtobuf<equip.Gild>(body);
		int slot = (int)request.position_type;
		int[] levels = Gilds(session.role);
		Dictionary<string, object> cost = slot < 1 || slot > 6 ? null : Tables.Rows("SELECT * FROM s_equip_dujin_info WHERE level = @p AND profession = @p1 AND part = @p2", levels[slot] + 1, session.role.info.career, slot).FirstOrDefault();
		if (cost == null)
		{
			session.Refuse(lib.LogicError.Equip_Gild_Max);
			return;
		}
		string[] types = ((string)cost["type"]).Split(','), items = ((string)cost["item"]).Split(','), values = ((string)cost["value"]).Split(',');
		Func<int, bool> held = k => types[k] == "5" ? session.role.Count(int.Parse(items[k])) >= int.Parse(values[k]) : items[k] != "2" || session.role.coin >= int.Parse(values[k]);
		if (!Enumerable.Range(0, items.Length).All(held))
		{
			session.Refuse(lib.LogicError.Equip_Gild_Item_Not_Enough);
			return;
		}
		for (int k = 0; k < items.Length; k++)
		{
			if (types[k] == "5")
				session.role.AddItem(session, int.Parse(items[k]), -int.Parse(values[k]));
			else if (items[k] == "2")
				session.role.AddCoin(session, -int.Parse(values[k]));
		}
		levels[slot]++;
		session.Send(Packages.Equip, Messages.EquipGildResponse, new equip.GildResponse { position_type = request.position_type, new_level = levels[slot] });
	}

	// A worn piece becomes its s_equip_synthesis_info row's next piece for the row's book and material.
	static void Promote(GameSession session, byte[] body)
	{
		int itemId = SysUtil.DeserializeProtobuf<equip.PromoteEquip>(body).item_id;
		Role role = session.role;
		Dictionary<string, object> row = Tables.Rows("SELECT * FROM s_equip_synthesis_info WHERE equipId1 = @p", itemId).FirstOrDefault();
		Dictionary<string, object> next = row == null ? null : BagReplies.Item(Tables.Int(row["equipId2"]));
		int book = row == null ? 0 : Tables.Int(row["synthesisPaperId"]), material = row == null ? 0 : Tables.Int(row["synthesisMaterialId1"]);
		if (!role.Worn.Contains(itemId))
			session.Refuse(lib.LogicError.Equip_PromoteEquip_Item_Not_Exist);
		else if (next == null)
			session.Refuse(lib.LogicError.Equip_PromoteEquip_Cant_Promote);
		else if (Tables.Int(next["requireLevel"]) > role.info.level)
			session.Refuse(lib.LogicError.Equip_PromoteEquip_Role_Level_Not_Enough);
		else if (role.Count(book) < Tables.Int(row["synthesisPaperNum"]) || role.Count(material) < Tables.Int(row["synthesisNum1"]))
			session.Refuse(lib.LogicError.Equip_PromoteEquip_Item_Need_Not_Enough);
		else
		{
			if (book != 0)
				role.AddItem(session, book, -Tables.Int(row["synthesisPaperNum"]));
			role.AddItem(session, material, -Tables.Int(row["synthesisNum1"]));
			Become(role, Tables.Int(next["smalltype"]), itemId, Tables.Int(next["id"]));
			session.Send(Packages.Equip, Messages.EquipPromoteEquipResponse, new equip.PromoteEquipResponse { state = true });
		}
	}

	static int Rewarded(Role role, bool isRole)
	{
		int level;
		lock (rewards)
			(isRole ? rewards : petRewards).TryGetValue(role.Id, out level);
		return level;
	}

	// The next reward's level is the client's: (the rewards taken + 1) * 10 + 1, each level's reward once; the role's
	// rewards are the bigType 3 rows, the pets' bigType 4.
	static void PowerReward(GameSession session, byte[] body)
	{
		Role role = session.role;
		bool isRole = SysUtil.DeserializeProtobuf<equip.ReceivePowerReward>(body).is_role;
		int level = (Rewarded(role, isRole) / 10 + 1) * 10 + 1;
		bool reward = Tables.Rows("SELECT id FROM s_equip_info WHERE profession = @p AND bigType = @p1 AND powerLv = @p2", role.info.career, isRole ? 3 : 4, level).Count > 0;
		if (!Worn(role, isRole).Any())
			session.Refuse(lib.LogicError.Equip_ReceivePowerReward_Equip_Not_Find);
		else if (!reward)
			session.Refuse(lib.LogicError.Equip_ReceivePowerReward_Already_Max_Lv);
		else if (Worn(role, isRole).Any(item => Level(role, item) < level))
			session.Refuse(lib.LogicError.Equip_ReceivePowerReward_Power_Lv_Dont_Enough);
		else
		{
			lock (rewards)
				(isRole ? rewards : petRewards)[role.Id] = level;
			session.Send(Packages.Equip, Messages.EquipReceivePowerRewardResponse, new equip.ReceivePowerRewardResponse { state = true });
		}
	}
}
