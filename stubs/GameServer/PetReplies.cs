// Stand-in for the game server's pets: the role's two pets (the fox and the wolf of static.sql's s_pet_info_info)
// with their quality, level, promotion step, fight slot and follow; setting one to fight or rest, to follow,
// evolving one at the last level of its quality (s_pet_levelexp_info) and promoting one a step for pet stones
// (s_pet_step_info), or diamonds for the stones missing (s_material_info); feeding it pet souls for exp, degrading
// it to level 0 for coin, summoning one from its souls; the defence pages opened and upgraded for coin
// (s_pet_turing_info) and the pets guarding them; the pets' gear (the first pet wears it: its career's starting
// pieces of s_role_item_init_info's type 2 row, the pieces worn from the bag in their slots), a piece taken off
// back to the bag; pet equipment synthesised (s_pet_compound_info) from the bag or on the pet wearing the base; a
// pet's spirit activated and recovered. Kept per role.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class PetReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetFindPetInfo), SendPets },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSetFight), Fight },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSetFollow), Follow },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetEvolution), Evolve },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetPetAdvanced), Promote },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetPetUpGrade), Culture },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetDecline), Degrade },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetBuy), Buy },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetActiveDefendPage), OpenPage },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetDefendUpgrade), UpgradePage },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSetDefend), Defend },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetUnWearEquip), UnWear },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSynthetizeEquip), SynthesiseEquip },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetActiveSpirit), (s, b) => SetSpirit(s, b, 1) },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetRecoverySpirit), (s, b) => SetSpirit(s, b, 0) },
	};

	static readonly Dictionary<long, List<pet.PetInfo>> pets = new Dictionary<long, List<pet.PetInfo>>();
	// role -> its opened defence pages (page, guard, quality)
	static readonly Dictionary<long, List<pet.DefendInfo>> pages = new Dictionary<long, List<pet.DefendInfo>>();
	// pet -> its promotion step (the client keeps its own count; the answer has no field for it)
	static readonly Dictionary<pet.PetInfo, int> steps = new Dictionary<pet.PetInfo, int>();

	static int Step(pet.PetInfo p)
	{
		int step;
		return steps.TryGetValue(p, out step) ? step : 0;
	}

	// A new role's pets: the fox at level 1, wearing the pets' starting pieces, the wolf at the last level of its first
	// quality (level 1 and the exp of the next: the answer's rank is the level its exp starts from, which the client
	// adds up).
	public static List<pet.PetInfo> Of(Role role)
	{
		lock (pets)
		{
			List<pet.PetInfo> of;
			if (!pets.TryGetValue(role.Id, out of))
			{
				pets[role.Id] = of = new List<pet.PetInfo>
				{
					new pet.PetInfo { pet_id = 1, quality = 1, rank = 1, combat = 120 },
					new pet.PetInfo { pet_id = 2, quality = 1, rank = 1, level = 100, combat = 180 },
				};
				foreach (Dictionary<string, object> row in Tables.Rows("SELECT * FROM s_role_item_init_info WHERE career = @p AND type = 2", role.info.career))
					foreach (string slot in new[] { "weapon", "ring", "head", "chest", "shoes", "necklace" })
						if (Tables.Int(row[slot]) != 0)
							of[0].equip_list.Add(new pet.EquipInfo { item_id = Tables.Int(row[slot]) });
			}
			return of;
		}
	}

	// The pets' gear of the equipment screen: Wear, PowerEquip, SetStone and ReceivePowerReward name no pet, and the
	// screen keeps one piece a slot, so they mean the pieces of one pet: the role's first, which every role has.
	public static List<pet.EquipInfo> Gear(Role role)
	{
		return Of(role)[0].equip_list;
	}

	// A piece worn from the bag goes into its slot (its smalltype); returns the piece it replaces, 0 for none.
	public static int Wear(Role role, int itemId, int slot)
	{
		pet.EquipInfo old = Gear(role).FirstOrDefault(piece => Tables.Int(BagReplies.Item(piece.item_id)["smalltype"]) == slot);
		Gear(role).Remove(old);
		Gear(role).Add(new pet.EquipInfo { item_id = itemId });
		return old == null ? 0 : old.item_id;
	}

	// A piece taken off a pet (the pet screen's slot) goes back to the bag.
	static void UnWear(GameSession session, byte[] body)
	{
		pet.UnWearEquip request = SysUtil.DeserializeProtobuf<pet.UnWearEquip>(body);
		pet.PetInfo p = Pet(session, request.pet_id);
		pet.EquipInfo piece = p == null ? null : p.equip_list.FirstOrDefault(e => e.item_id == request.item_id);
		if (p == null)
			session.Refuse(lib.LogicError.Pet_UnWearEquip_Not_Find_Pet);
		else if (piece == null)
			session.Refuse(lib.LogicError.Pet_UnWearEquip_Equip_Not_Find);
		else
		{
			p.equip_list.Remove(piece);
			session.role.AddItem(session, piece.item_id, 1);
			session.Send(Packages.Pet, Messages.PetUnWearEquipResponse, Empty);
		}
	}

	// The fight and follow answers have no message class (their handlers read nothing): an empty body.
	static readonly pet.FindPetInfo Empty = new pet.FindPetInfo();

	static pet.PetInfo Pet(GameSession session, int petId)
	{
		return Of(session.role).FirstOrDefault(p => p.pet_id == petId);
	}

	// The rate shown for the next promotion is its step's.
	static void SendPets(GameSession session, byte[] body)
	{
		pet.FindPetInfoResponse reply = new pet.FindPetInfoResponse();
		foreach (pet.PetInfo p in Of(session.role))
		{
			Dictionary<string, object> step = Tables.Rows("SELECT basicSuccessRate FROM s_pet_step_info WHERE stepNum = @p", Step(p) + 1).FirstOrDefault();
			p.rate = step == null ? 0 : Tables.Int(step["basicSuccessRate"]);
			reply.pet_list.Add(p);
		}
		reply.defends.AddRange(Pages(session.role));
		session.Send(Packages.Pet, Messages.PetFindPetInfoResponse, reply);
	}

	static void Fight(GameSession session, byte[] body)
	{
		pet.SetFight request = SysUtil.DeserializeProtobuf<pet.SetFight>(body);
		pet.PetInfo p = Pet(session, request.pet_id);
		if (p == null)
			session.Refuse(lib.LogicError.Pet_SetFight_Not_Find_Pet);
		else
		{
			p.fight_state = request.state ? request.position : 0;
			session.Send(Packages.Pet, Messages.PetSetFightResponse, Empty);
		}
	}

	static void Follow(GameSession session, byte[] body)
	{
		pet.SetFollow request = SysUtil.DeserializeProtobuf<pet.SetFollow>(body);
		foreach (pet.PetInfo p in Of(session.role))
			p.follow = p.pet_id == request.pet_id && request.state;
		session.Send(Packages.Pet, Messages.PetSetFollowResponse, Empty);
	}

	// The level the pet's exp reaches from its rank, as the client counts it: each level's exp (s_pet_levelexp_info's
	// list, by level) taken in turn.
	static int Level(pet.PetInfo p, string[] exp)
	{
		int level = p.rank, left = p.level;
		for (; level < exp.Length && left >= int.Parse(exp[level]); level++)
			left -= int.Parse(exp[level]);
		return level;
	}

	// Feeding cards (pet souls, one each): each gives its pet's exp (s_pet_info_info); a pet at the last level of its
	// quality takes none.
	static void Culture(GameSession session, byte[] body)
	{
		pet.PetUpGrade request = SysUtil.DeserializeProtobuf<pet.PetUpGrade>(body);
		pet.PetInfo p = Pet(session, request.pet_id);
		Dictionary<string, object> levels = p == null ? null : Tables.Rows("SELECT exp FROM s_pet_levelexp_info WHERE pet_id = @p AND quality = @p1", p.pet_id, p.quality).FirstOrDefault();
		if (levels == null)
			session.Refuse(lib.LogicError.Pet_PetUpGrade_No_Pet);
		else if (Level(p, ((string)levels["exp"]).Split(',')) >= ((string)levels["exp"]).Split(',').Length)
			session.Refuse(lib.LogicError.Pet_PetUpGrade_Level_Limit);
		else if (request.items.GroupBy(i => i.item_id).Any(g => session.role.Count(g.Key) < g.Count()))
			session.Refuse(lib.LogicError.Pet_PetUpGrade_Item_Not_Enough);
		else
		{
			foreach (lib.Item card in request.items)
			{
				session.role.AddItem(session, card.item_id, -1);
				p.level += Tables.Rows("SELECT exp FROM s_pet_info_info WHERE decompose_itemid = @p", card.item_id).Select(r => Tables.Int(r["exp"])).FirstOrDefault();
			}
			session.Send(Packages.Pet, Messages.PetPetUpGradeResponse, new pet.PetUpGradeResponse { state = true });
		}
	}

	// A degrade takes the pet back to level 0 and returns the coin its exp is worth (s_pet_levelexp_info's costNum at
	// step 0 a point), in full for diamonds, else the free share (config 6017).
	static void Degrade(GameSession session, byte[] body)
	{
		pet.Decline request = SysUtil.DeserializeProtobuf<pet.Decline>(body);
		pet.PetInfo p = Pet(session, request.pet_id);
		Dictionary<string, object> levels = p == null ? null : Tables.Rows("SELECT exp, costNum FROM s_pet_levelexp_info WHERE pet_id = @p AND quality = @p1", p.pet_id, p.quality).FirstOrDefault();
		if (levels == null)
		{
			session.Refuse(lib.LogicError.Pet_FindPetInfo_No_Pet);
			return;
		}
		int exp = p.level + ((string)levels["exp"]).Split(',').Take(p.rank).Sum(int.Parse);
		double rate = request.diamond ? 1 : double.Parse((string)Tables.Rows("SELECT number FROM s_config_info WHERE id = 6017").First()["number"]);
		p.rank = 0;
		p.level = 0;
		session.role.AddCoin(session, (int)(exp * int.Parse((string)levels["costNum"]) * rate));
		session.Send(Packages.Pet, Messages.PetDeclineResponse, new pet.DeclineResponse());
	}

	// The pets the role has met, for its profile (the pet bag gives their cards a button): its own, and those whose souls
	// it holds.
	public static IEnumerable<int> Known(Role role)
	{
		return Tables.Rows("SELECT type, decompose_itemid FROM s_pet_info_info WHERE type > 0").Where(r => Of(role).Any(p => p.pet_id == Tables.Int(r["type"])) || role.Count(Tables.Int(r["decompose_itemid"])) > 0).Select(r => Tables.Int(r["type"]));
	}

	// Summoning a pet from its souls (s_pet_info_info's decompose_itemid, decompose_itemid_number of them).
	static void Buy(GameSession session, byte[] body)
	{
		int petId = SysUtil.DeserializeProtobuf<pet.Buy>(body).pet_id;
		Dictionary<string, object> row = Tables.Rows("SELECT decompose_itemid, decompose_itemid_number FROM s_pet_info_info WHERE type = @p", petId).FirstOrDefault();
		if (row == null)
			session.Refuse(lib.LogicError.Pet_Buy_Not_Find_Pet_Data);
		else if (Pet(session, petId) != null)
			session.Refuse(lib.LogicError.Pet_Buy_Pet_Already_Exist);
		else if (!session.role.AddItem(session, Tables.Int(row["decompose_itemid"]), -Tables.Int(row["decompose_itemid_number"])))
			session.Refuse(lib.LogicError.Pet_Buy_Item_Not_Enough);
		else
		{
			Of(session.role).Add(new pet.PetInfo { pet_id = petId, quality = 1, combat = 100 });
			session.Send(Packages.Pet, Messages.PetBuyResponse, new pet.BuyResponse { state = true });
		}
	}

	static List<pet.DefendInfo> Pages(Role role)
	{
		lock (pages)
		{
			List<pet.DefendInfo> of;
			if (!pages.TryGetValue(role.Id, out of))
				pages[role.Id] = of = new List<pet.DefendInfo>();
			return of;
		}
	}

	// A defence page's step (s_pet_turing_info: layer the page, point its quality) costs the row's coin (item_num1):
	// point 0 opens the page, each next one upgrades it.
	static bool PayPageStep(GameSession session, int page, int quality, lib.LogicError noStep, lib.LogicError noCoin)
	{
		Dictionary<string, object> step = Tables.Rows("SELECT item_num1 FROM s_pet_turing_info WHERE layer = @p AND point = @p1", page, quality).FirstOrDefault();
		if (step == null)
			session.Refuse(noStep);
		else if (!session.role.AddCoin(session, -int.Parse((string)step["item_num1"])))
			session.Refuse(noCoin);
		else
			return true;
		return false;
	}

	static void OpenPage(GameSession session, byte[] body)
	{
		int page = SysUtil.DeserializeProtobuf<pet.ActiveDefendPage>(body).page;
		if (Pages(session.role).Any(d => d.page == page))
			session.Refuse(lib.LogicError.Pet_ActiveDefendPage_Already_Has_Defend);
		else if (PayPageStep(session, page, 0, lib.LogicError.Pet_ActiveDefendPage_Not_Find_Data, lib.LogicError.Pet_ActiveDefendPage_Gold_Not_Enough))
		{
			Pages(session.role).Add(new pet.DefendInfo { page = page });
			session.Send(Packages.Pet, Messages.PetActiveDefendPageResponse, Empty);
		}
	}

	static void UpgradePage(GameSession session, byte[] body)
	{
		pet.DefendInfo page = Pages(session.role).FirstOrDefault(d => d.page == SysUtil.DeserializeProtobuf<pet.DefendUpgrade>(body).page);
		if (page == null)
			session.Refuse(lib.LogicError.Pet_DefendUpgrade_Page_Not_Open);
		else if (PayPageStep(session, page.page, page.quality + 1, lib.LogicError.Pet_DefendUpgrade_Already_Max_Quality, lib.LogicError.Pet_DefendUpgrade_Gold_Not_Enough))
		{
			page.quality++;
			session.Send(Packages.Pet, Messages.PetDefendUpgradeResponse, Empty);
		}
	}

	// A pet set to guard an opened page is the page's guard; taken off, it rests.
	static void Defend(GameSession session, byte[] body)
	{
		pet.SetDefend request = SysUtil.DeserializeProtobuf<pet.SetDefend>(body);
		pet.PetInfo p = Pet(session, request.pet_id);
		pet.DefendInfo page = Pages(session.role).FirstOrDefault(d => d.page == request.lab);
		if (p == null || page == null)
			session.Refuse(lib.LogicError.Pet_FindPetInfo_No_Pet);
		else
		{
			p.defend_state = request.state;
			page.petId = request.state ? p.pet_id : 0;
			session.Send(Packages.Pet, Messages.PetSetDefendResponse, Empty);
		}
	}

	// Pet equipment synthesis (s_pet_compound_info): the base piece (want_id, from the bag, or worn by pet_id) and the
	// pieces it costs from the bag make the recipe's product for its coin: into the bag, or worn in the base's place.
	static void SynthesiseEquip(GameSession session, byte[] body)
	{
		pet.SynthetizeEquip request = SysUtil.DeserializeProtobuf<pet.SynthetizeEquip>(body);
		Dictionary<string, object> recipe = Tables.Rows("SELECT queenid, quantity1, compoundmoney FROM s_pet_compound_info WHERE frontid = @p", request.want_id).FirstOrDefault();
		pet.PetInfo owner = request.pkg ? null : Pet(session, request.pet_id);
		pet.EquipInfo worn = owner == null ? null : owner.equip_list.FirstOrDefault(e => e.item_id == request.want_id);
		Dictionary<int, int> pieces = request.costs.ToDictionary(c => c.item_id, c => c.number);
		if (request.pkg)
			pieces[request.want_id] = (pieces.ContainsKey(request.want_id) ? pieces[request.want_id] : 0) + 1;
		if (recipe == null)
			session.Refuse(lib.LogicError.Pet_SynthetizeEquip_Compound_Data_Not_Find);
		else if (!request.pkg && worn == null)
			session.Refuse(lib.LogicError.Pet_SynthetizeEquip_Not_Find_Equip);
		else if (pieces.Values.Sum() + (request.pkg ? 0 : 1) != Tables.Int(recipe["quantity1"]) || pieces.Any(p => session.role.Count(p.Key) < p.Value))
			session.Refuse(lib.LogicError.Pet_SynthetizeEquip_Item_Not_Enough);
		else if (!session.role.AddCoin(session, -Tables.Int(recipe["compoundmoney"])))
			session.Refuse(lib.LogicError.Pet_SynthetizeEquip_Gold_Not_Enough);
		else
		{
			foreach (KeyValuePair<int, int> p in pieces)
				session.role.AddItem(session, p.Key, -p.Value);
			if (worn != null)
				worn.item_id = Tables.Int(recipe["queenid"]);
			else
				session.role.AddItem(session, Tables.Int(recipe["queenid"]), 1);
			session.Send(Packages.Pet, Messages.PetSynthetizeEquipResponse, Empty);
		}
	}

	// A pet's spirit: 1 once activated, 0 again once recovered; a pet without one has none to recover. Both requests
	// are an ActiveSpirit.
	static void SetSpirit(GameSession session, byte[] body, int spirit)
	{
		pet.PetInfo p = Pet(session, SysUtil.DeserializeProtobuf<pet.ActiveSpirit>(body).pet_id);
		if (p == null)
			session.Refuse(spirit == 1 ? lib.LogicError.Pet_ActiveSpirit_Not_Find_Pet : lib.LogicError.Pet_RecoverySpirit_Not_Find_Pet);
		else if (spirit == 0 && p.spirit == 0)
			session.Refuse(lib.LogicError.Pet_RecoverySpirit_No_Spirit_Recovery);
		else
		{
			p.spirit = spirit;
			if (spirit == 1)
				session.Send(Packages.Pet, Messages.PetActiveSpiritResponse, new pet.ActiveSpiritResponse());
			else
				session.Send(Packages.Pet, Messages.PetRecoverySpiritResponse, new pet.RecoverySpiritResponse());
		}
	}

	// Only a pet at the last level of its quality evolves, into the next quality if there is one.
	static void Evolve(GameSession session, byte[] body)
	{
		pet.PetInfo p = Pet(session, SysUtil.DeserializeProtobuf<pet.Evolution>(body).pet_id);
		Dictionary<string, object> levels = p == null ? null : Tables.Rows("SELECT exp FROM s_pet_levelexp_info WHERE pet_id = @p AND quality = @p1", p.pet_id, p.quality).FirstOrDefault();
		if (levels == null)
			session.Refuse(lib.LogicError.Pet_Evolution_Not_Find_Pet);
		else if (Level(p, ((string)levels["exp"]).Split(',')) < ((string)levels["exp"]).Split(',').Length)
			session.Refuse(lib.LogicError.Pet_Evolution_Rank_Not_Enough);
		else if (!Tables.Rows("SELECT id FROM s_pet_evolution_info WHERE pet_id = @p AND quality = @p1", p.pet_id, p.quality + 1).Any())
			session.Refuse(lib.LogicError.Pet_Evolution_Already_Max);
		else
		{
			p.quality++;
			p.combat += 100;
			session.Send(Packages.Pet, Messages.PetEvolutionResponse, new pet.EvolutionResponse { state = true });
		}
	}

	// The next step's stones from the bag; with is_bluediamond the stones missing are paid in diamonds.
	static void Promote(GameSession session, byte[] body)
	{
		pet.PetAdvanced request = SysUtil.DeserializeProtobuf<pet.PetAdvanced>(body);
		pet.PetInfo p = Pet(session, request.pet_id);
		Dictionary<string, object> step = p == null ? null : Tables.Rows("SELECT * FROM s_pet_step_info WHERE stepNum = @p", Step(p) + 1).FirstOrDefault();
		if (step == null)
		{
			session.Refuse(lib.LogicError.Pet_PetAdvanced_Rank_Limit);
			return;
		}
		int stone = Tables.Int(step["costItemId"]), need = Tables.Int(step["costItemNum"]);
		int missing = Math.Max(0, need - session.role.Count(stone));
		Dictionary<string, object> price = Tables.Rows("SELECT num FROM s_material_info WHERE itemId = @p", stone).FirstOrDefault();
		if (missing > 0 && (!request.is_bluediamond || price == null || !session.role.AddDiamonds(session, -missing * Tables.Int(price["num"]))))
		{
			session.Refuse(lib.LogicError.Pet_PetAdvanced_Item_Not_Enough);
			return;
		}
		session.role.AddItem(session, stone, missing - need);
		steps[p] = Step(p) + 1;
		session.Send(Packages.Pet, Messages.PetPetAdvancedResponse, new pet.PetAdvancedResponse { status = true });
	}
}
