// Stand-in for the game server's homeland package. Each home (the role's and those of the stand-in's other roles,
// FriendReplies.Others) keeps in memory its board, its pets, its fields, who occupies it and what the role did there. A
// home has four fields (one planted and wanting water) and a chest that is full; the role and each other role have
// six pets to guard with or to attack a home with. An attack is played out here, hit by hit, the
// stronger side winning; a won occupation makes the role the home's owner for an hour. The interactions are with
// the role's friends: one that is not online is refused, and each costs mind, of which the role has 20 a day.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class HomelandReplies
{
	public class Pet
	{
		public int id, quality = 1, combat;
		public homeland.HomePetStatus status = homeland.HomePetStatus.WAIT;
	}

	public class Home
	{
		public long id;
		public string name;
		public int career, level;
		public List<homeland.HomeMessageResponse.MessageLog> board = new List<homeland.HomeMessageResponse.MessageLog>();
		public List<Pet> pets;
		public Home owner;
		public DateTime ownedUntil, guardedUntil;
		public int mind = 20, chestAt = Now() - 3600;
		public List<homeland.HomeInteractionEnterResponse.Log> interactions = new List<homeland.HomeInteractionEnterResponse.Log>();
		public List<homeland.HomePageResponse.FieldInfo> fields = Enumerable.Range(0, 4).Select(f => f == 0
			? new homeland.HomePageResponse.FieldInfo { field_id = f, status = 2, seed_id = SeedId, seed_at = Now() - 60 }
			: new homeland.HomePageResponse.FieldInfo { field_id = f, seed_id = -1, seed_at = -1 }).ToList();
	}

	const int ChestTime = 3600, MindCost = 10, SeedId = 22001;
	// The pets of every home: s_pet_info_info's types.
	static readonly int[] Pets = { 4, 5, 6, 7, 8, 9 };
	static int lastMessage;
	static readonly Dictionary<long, Home> homes = new Dictionary<long, Home>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomePage), Page },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandFriendList), Friends },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeMessage), Board },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeMessageWrite), Write },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeMessageDelete), Delete },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeRecordLog), Record },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeOccupyEnter), OccupyEnter },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeOccupyDefend), Defend },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeOccupyAttack), Attack },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeChestReceive), Chest },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeInteractionEnter), InteractionEnter },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandHomeInteraction), Interaction },
		{ SysUtil.MsgIdSplice(Packages.Homeland, Messages.HomelandFieldOperate), Operate },
	};

	static int Now()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	// The role's own home, or another's; a home's pets are the s_pet_info_info rows, stronger for the others.
	static Home Of(GameSession session, long id)
	{
		lock (homes)
		{
			Home home;
			if (!homes.TryGetValue(id, out home))
			{
				FriendReplies.Other other = FriendReplies.Others.FirstOrDefault(o => o.id == id);
				home = id == session.role.Id
					? new Home { id = id, name = session.role.info.name, career = session.role.info.career, level = 1 }
					: new Home { id = id, name = other.name, career = other.career, level = 2 };
				home.pets = Pets.Select((pet, i) => new Pet { id = pet, combat = (other == null ? 500 : 200) - i * 50 }).ToList();
				if (other != null)
					home.board.Add(new homeland.HomeMessageResponse.MessageLog { id = ++lastMessage, role_id = 20003, nickname = "Cato", career = 3, level = 10, message = "What a fine garden!", created_at = Now() - 600 });
				homes[id] = home;
			}
			if (home.owner != null && home.ownedUntil < DateTime.UtcNow)
				home.owner = null;
			return home;
		}
	}

	static void Page(GameSession session, byte[] body)
	{
		Home home = Of(session, SysUtil.DeserializeProtobuf<homeland.HomePage>(body).role_id);
		homeland.HomePageResponse reply = new homeland.HomePageResponse { role_id = home.id, nickname = home.name, career = home.career, level = home.level, exp = 30, status = home.owner != null ? 1 : 0, chest_time = Math.Min(ChestTime, Now() - home.chestAt), chest_max_time = ChestTime };
		reply.field_list.AddRange(home.fields);
		if (home.owner != null)
		{
			reply.occupys.Add(new homeland.HomePageResponse.OccupyInfo { career = home.owner.career });
			reply.own = new homeland.HomePageResponse.OwnInfo { role_id = home.owner.id, name = home.owner.name, level = home.owner.level, career = home.owner.career, time = (int)(home.ownedUntil - DateTime.UtcNow).TotalSeconds };
		}
		session.Send(Packages.Homeland, Messages.HomelandHomePageResponse, reply);
	}

	// The friends (type 1), the other roles (the other types), those whose name holds the text searched for (5).
	static void Friends(GameSession session, byte[] body)
	{
		homeland.FriendList request = SysUtil.DeserializeProtobuf<homeland.FriendList>(body);
		IEnumerable<FriendReplies.Other> others = FriendReplies.Others;
		if (request.type == 1)
			others = others.Where(o => FriendReplies.Of(session.role).ContainsKey(o.id));
		else if (request.type == 5)
			others = others.Where(o => o.name.IndexOf(request.@var, StringComparison.OrdinalIgnoreCase) >= 0);
		homeland.FriendListResponse reply = new homeland.FriendListResponse();
		reply.list.AddRange(others.Select(o => new homeland.FriendListResponse.FriendInfo { role_id = o.id, nickname = o.name, level = o.level, home_level = 2, status = o.offLineTime == 0 ? 1 : 0, career = o.career }));
		session.Send(Packages.Homeland, Messages.HomelandFriendListResponse, reply);
	}

	// A page of the board, newest first; the popularity is the number of lines written there.
	static void Board(GameSession session, byte[] body)
	{
		homeland.HomeMessage request = SysUtil.DeserializeProtobuf<homeland.HomeMessage>(body);
		Home home = Of(session, request.role_id);
		homeland.HomeMessageResponse reply = new homeland.HomeMessageResponse { role_id = home.id, index = request.index, popularity = home.board.Count };
		reply.logs.AddRange(Enumerable.Reverse(home.board).Skip(request.index * request.size).Take(request.size));
		session.Send(Packages.Homeland, Messages.HomelandHomeMessageResponse, reply);
	}

	static void Write(GameSession session, byte[] body)
	{
		homeland.HomeMessageWrite request = SysUtil.DeserializeProtobuf<homeland.HomeMessageWrite>(body);
		Role role = session.role;
		Of(session, request.role_id).board.Add(new homeland.HomeMessageResponse.MessageLog { id = ++lastMessage, role_id = role.Id, nickname = role.info.name, career = role.info.career, level = role.info.level, message = request.message, created_at = Now() });
		session.Send(Packages.Homeland, Messages.HomelandHomeMessageWriteResponse, new homeland.HomeMessageWriteResponse());
	}

	static void Delete(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<homeland.HomeMessageDelete>(body).id;
		Of(session, session.role.Id).board.RemoveAll(m => m.id == id);
		session.Send(Packages.Homeland, Messages.HomelandHomeMessageDeleteResponse, new homeland.HomeMessageDeleteResponse());
	}

	// Who came by: a friend's visit (type 1) and a friend placating the home's owner (type 3).
	static void Record(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<homeland.HomeRecordLog>(body).role_id;
		homeland.HomeRecordLogResponse reply = new homeland.HomeRecordLogResponse { role_id = id };
		reply.logs.Add(new homeland.HomeRecordLogResponse.RecordLog { id = 1, type = 1, role_id = 20001, nickname = "Ayla", param = 1, created_at = Now() - 1200 });
		reply.logs.Add(new homeland.HomeRecordLogResponse.RecordLog { id = 2, type = 3, role_id = 20003, nickname = "Cato", param = 1, created_at = Now() - 300 });
		session.Send(Packages.Homeland, Messages.HomelandHomeRecordLogResponse, reply);
	}

	static homeland.HomeOccupyEnterResponse.HomePet Info(Pet pet)
	{
		return new homeland.HomeOccupyEnterResponse.HomePet { pet_id = pet.id, qulity = pet.quality, combat = pet.combat, status = pet.status };
	}

	// The role's pets and, for another's home, that home's; the guard's time left.
	static void OccupyEnter(GameSession session, byte[] body)
	{
		Home own = Of(session, session.role.Id);
		Home target = Of(session, SysUtil.DeserializeProtobuf<homeland.HomeOccupyEnter>(body).target_id);
		homeland.HomeOccupyEnterResponse reply = new homeland.HomeOccupyEnterResponse { target_name = target.name, time_leave = Math.Max(0, (int)(own.guardedUntil - DateTime.UtcNow).TotalSeconds) };
		reply.self_pets.AddRange(own.pets.Select(Info));
		if (target != own)
			reply.target_pets.AddRange(target.pets.Take(3).Select(Info));
		session.Send(Packages.Homeland, Messages.HomelandHomeOccupyEnterResponse, reply);
	}

	static List<Pet> Chosen(Home home, List<int> ids)
	{
		return home.pets.Where(p => ids.Contains(p.id)).ToList();
	}

	// Three waiting pets guard the home for an hour.
	static void Defend(GameSession session, byte[] body)
	{
		Home own = Of(session, session.role.Id);
		List<Pet> pets = Chosen(own, SysUtil.DeserializeProtobuf<homeland.HomeOccupyDefend>(body).pets);
		if (pets.Count < 3)
			session.Refuse(lib.LogicError.Homeland_HomeOccupyDefend_Pet_Not_Find);
		else if (own.guardedUntil > DateTime.UtcNow)
			session.Refuse(lib.LogicError.Homeland_HomeOccupyDefend_Already_Occupy_Or_Defend);
		else if (pets.Any(p => p.status != homeland.HomePetStatus.WAIT))
			session.Refuse(lib.LogicError.Homeland_HomeOccupyDefend_Pet_Dont_Wait);
		else
		{
			pets.ForEach(p => p.status = homeland.HomePetStatus.DEFENSE);
			own.guardedUntil = DateTime.UtcNow.AddHours(1);
			Console.WriteLine("  guards with " + string.Join(",", pets.Select(p => p.id)));
		}
	}

	// The fight, played here: the pets hit each other in turn, the attacker's first, each hit a fifth of the
	// hitter's combat, until one side has none left standing; a won occupation makes the role the home's owner.
	static void Attack(GameSession session, byte[] body)
	{
		homeland.HomeOccupyAttack request = SysUtil.DeserializeProtobuf<homeland.HomeOccupyAttack>(body);
		Home own = Of(session, session.role.Id);
		Home target = Of(session, request.target_id);
		List<Pet> mine = Chosen(own, request.pets), theirs = target.pets.Take(3).ToList();
		if (target == own)
			session.Refuse(lib.LogicError.Homeland_HomeOccupyAttack_Cant_Occupy_Self);
		else if (mine.Count < 3)
			session.Refuse(lib.LogicError.Homeland_HomeOccupyAttack_Attack_Pet_Not_Find);
		else if (mine.Any(p => p.status != homeland.HomePetStatus.WAIT))
			session.Refuse(lib.LogicError.Homeland_HomeOccupyAttack_Attack_Pet_Status_Not_Wait);
		else
		{
			homeland.HomeOccupyAttackResponse reply = new homeland.HomeOccupyAttackResponse { defend_name = target.name, first_id = own.id };
			reply.self_pets.AddRange(mine.Select(Info));
			reply.defend_pets.AddRange(theirs.Select(Info));
			Dictionary<Pet, int> blood = mine.Concat(theirs).ToDictionary(p => p, p => p.combat);
			for (int round = 1; mine.Any(p => blood[p] > 0) && theirs.Any(p => blood[p] > 0); round++)
				foreach (bool self in new[] { true, false })
				{
					Pet attacker = (self ? mine : theirs).FirstOrDefault(p => blood[p] > 0), defender = (self ? theirs : mine).FirstOrDefault(p => blood[p] > 0);
					if (attacker == null || defender == null)
						break;
					int hurt = Math.Min(blood[defender], attacker.combat / 5);
					blood[defender] -= hurt;
					reply.hurts.Add(new homeland.HomeOccupyAttackResponse.HurtInfo { attack_id = attacker.id, attack_blood = attacker.combat, defense_id = defender.id, defense_blood = defender.combat, hurt = hurt, round = round, is_self = self });
				}
			bool won = mine.Any(p => blood[p] > 0);
			reply.win_id = won ? own.id : target.id;
			if (won && request.occupy)
			{
				target.owner = own;
				target.ownedUntil = DateTime.UtcNow.AddHours(1);
				mine.ForEach(p => p.status = homeland.HomePetStatus.OCCUPY);
			}
			session.Send(Packages.Homeland, Messages.HomelandHomeOccupyAttackResponse, reply);
		}
	}

	// An empty field is planted (1) with a seed from the bag; a planted one is cared for (3), ripened for blue diamonds
	// (4: seed_harvest_cost's price for each half hour left) or, once ripe (s_home_seed_info's grow_time and
	// harvest_time past), harvested for its crop (harvest_item_id: "item,number"). The answer is the request's.
	static void Operate(GameSession session, byte[] body)
	{
		homeland.FieldOperate request = SysUtil.DeserializeProtobuf<homeland.FieldOperate>(body);
		homeland.HomePageResponse.FieldInfo field = Of(session, request.role_id).fields.FirstOrDefault(f => f.field_id == request.field_id);
		Dictionary<string, object> seed = field == null ? null : Tables.Rows("SELECT * FROM s_home_seed_info WHERE id = @p", field.seed_id).FirstOrDefault();
		int left = seed == null ? 0 : field.seed_at + Tables.Int(seed["grow_time"]) + Tables.Int(seed["harvest_time"]) - Now();
		string[] prices = ((string)Tables.Rows("SELECT number FROM s_config_info WHERE name = 'seed_harvest_cost'")[0]["number"]).Split(',');
		if (field == null)
			session.Refuse(lib.LogicError.Homeland_FieldOperate_Field_Not_Open);
		else if (seed == null && (request.operate_id != 1 || !session.role.AddItem(session, request.operate_var, -1)))
			session.Refuse(lib.LogicError.Homeland_FieldOperate_Not_Enough_Seed);
		else if (request.operate_id == 4 && !session.role.AddDiamonds(session, -int.Parse(prices[Math.Min(left / 1800, prices.Length - 1)])))
			session.Refuse(lib.LogicError.Homeland_FieldOperate_Grow_Faster_Diamond_Not_Enough);
		else if (seed != null && request.operate_id != 3 && request.operate_id != 4 && left > 0)
			session.Refuse(lib.LogicError.Homeland_FieldOperate_Not_Growup_Yet);
		else
		{
			if (seed == null)
			{
				field.seed_id = request.operate_var;
				field.seed_at = Now();
			}
			else if (request.operate_id == 3)
				field.status = 0;
			else if (request.operate_id == 4)
				field.seed_at -= left;
			else
			{
				string[] crop = ((string)seed["harvest_item_id"]).Split(',');
				session.role.AddItem(session, int.Parse(crop[0]), int.Parse(crop[1]));
				field.seed_id = field.seed_at = -1;
			}
			session.Send(Packages.Homeland, Messages.HomelandFieldOperateResponse, new homeland.FieldOperateResponse { role_id = request.role_id, field_id = request.field_id, operate_id = request.operate_id, operate_var = request.operate_var });
		}
	}

	// A full chest gives 200 gold and fills again in an hour.
	static void Chest(GameSession session, byte[] body)
	{
		Home own = Of(session, session.role.Id);
		if (Now() - own.chestAt < ChestTime)
		{
			session.Refuse(lib.LogicError.Homeland_HomeChestReceive_Time_Not_Enough);
			return;
		}
		own.chestAt = Now();
		session.role.AddCoin(session, 200);
		session.Send(Packages.Homeland, Messages.HomelandHomeChestReceiveResponse, new homeland.HomeChestReceiveResponse { award = 200 });
	}

	// The role's friends, how often it has placated, squeezed and teased today (of three each), and what it did.
	static void InteractionEnter(GameSession session, byte[] body)
	{
		Home own = Of(session, session.role.Id);
		homeland.HomeInteractionEnterResponse reply = new homeland.HomeInteractionEnterResponse();
		reply.roles.AddRange(FriendReplies.Others.Where(o => FriendReplies.Of(session.role).ContainsKey(o.id)).Select(o => new homeland.HomeInteractionEnterResponse.RoleInfo { id = o.id, name = o.name, level = o.level, home_level = 2, career = o.career }));
		foreach (IGrouping<int, homeland.HomeInteractionEnterResponse.Log> done in own.interactions.GroupBy(l => (l.type + 2) / 3))
			reply.infos.Add(new homeland.HomeInteractionEnterResponse.Info { type = done.First().type, number = done.Count(), max = 3 });
		reply.logs.AddRange(own.interactions);
		session.Send(Packages.Homeland, Messages.HomelandHomeInteractionEnterResponse, reply);
	}

	static void Interaction(GameSession session, byte[] body)
	{
		homeland.HomeInteraction request = SysUtil.DeserializeProtobuf<homeland.HomeInteraction>(body);
		Home own = Of(session, session.role.Id);
		FriendReplies.Other target = FriendReplies.Others.First(o => o.id == request.target_id);
		if (target.offLineTime > 0)
			session.Refuse(lib.LogicError.MOLEST_TARGET_NOT_ONLINE);
		else if (own.mind < MindCost)
			session.Refuse(lib.LogicError.MOLEST_MIND_NOT_ENOUGH);
		else
		{
			own.mind -= MindCost;
			own.interactions.Add(new homeland.HomeInteractionEnterResponse.Log { type = request.type, name = target.name });
			session.Send(Packages.Homeland, Messages.HomelandHomeInteractionResponse, new homeland.HomeInteractionResponse { type = request.type, target_name = target.name });
		}
	}
}
