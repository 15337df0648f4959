// Stand-in for the game server's pets: the role's two pets (the fox and the wolf of static.sql's s_pet_info_info)
// with their quality, level, promotion step, fight slot and follow; setting one to fight or rest, to follow,
// evolving one at the last level of its quality (s_pet_levelexp_info) and promoting one a step for pet stones
// (s_pet_step_info), or diamonds for the stones missing (s_material_info). Kept per role.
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
	};

	static readonly Dictionary<long, List<pet.PetInfo>> pets = new Dictionary<long, List<pet.PetInfo>>();
	// pet -> its promotion step (the client keeps its own count; the answer has no field for it)
	static readonly Dictionary<pet.PetInfo, int> steps = new Dictionary<pet.PetInfo, int>();

	static int Step(pet.PetInfo p)
	{
		int step;
		return steps.TryGetValue(p, out step) ? step : 0;
	}

	// A new role's pets: the fox at level 1, the wolf at the last level of its first quality (level 1 and the exp of
	// the next: the answer's rank is the level its exp starts from, which the client adds up).
	public static List<pet.PetInfo> Of(Role role)
	{
		lock (pets)
		{
			List<pet.PetInfo> of;
			if (!pets.TryGetValue(role.Id, out of))
				pets[role.Id] = of = new List<pet.PetInfo>
				{
					new pet.PetInfo { pet_id = 1601, quality = 1, rank = 1, combat = 120 },
					new pet.PetInfo { pet_id = 1602, quality = 1, rank = 1, level = 200, combat = 180 },
				};
			return of;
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
