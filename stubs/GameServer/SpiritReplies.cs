// Stand-in for the game server's spirits: the spirit page (the role's group levels, its spirit level being their
// sum) and a group's level-up (devour) for the materials of its next level in static.sql's s_jingling_yangcheng_info
// (type 17 id 2 is coin, else an item); a spirit gained once its s_jingling_info condition (type 1: the spirit level)
// is met, the one following the role, the skill chosen of s_jingling_shuliang_info. Kept per role.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class SpiritReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSpritePage), Page },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSpriteDevour), Devour },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSpriteReward), Reward },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSpriteFollow), Follow },
		{ SysUtil.MsgIdSplice(Packages.Pet, Messages.PetSpriteSelectSkill), SelectSkill },
	};

	// role id -> group id -> level
	static readonly Dictionary<long, Dictionary<int, int>> groups = new Dictionary<long, Dictionary<int, int>>();

	static Dictionary<int, int> Groups(GameSession session)
	{
		lock (groups)
		{
			Dictionary<int, int> mine;
			if (!groups.TryGetValue(session.role.Id, out mine))
				groups[session.role.Id] = mine = new Dictionary<int, int>();
			return mine;
		}
	}

	static void Page(GameSession session, byte[] body)
	{
		Dictionary<int, int> mine = Groups(session);
		pet.SpritePageResponse page = new pet.SpritePageResponse { level = mine.Values.Sum(), select_skill_id = session.role.spriteSkill };
		page.open_sprites.AddRange(session.role.sprites);
		foreach (KeyValuePair<int, int> group in mine)
			page.groups.Add(new pet.SpritePageResponse.GroupInfo { group_id = group.Key, level = group.Value });
		session.Send(Packages.Pet, Messages.PetSpritePageResponse, page);
	}

	static void Devour(GameSession session, byte[] body)
	{
		pet.SpriteDevour request = SysUtil.DeserializeProtobuf<pet.SpriteDevour>(body);
		Dictionary<int, int> mine = Groups(session);
		int level;
		mine.TryGetValue(request.group_id, out level);
		Dictionary<string, object> row = Tables.Rows("SELECT * FROM s_jingling_yangcheng_info WHERE groupId = @p AND level = @p1", request.group_id, level + 1).FirstOrDefault();
		if (row == null)
		{
			session.Refuse(lib.LogicError.Pet_SpriteDevour_Max_Level);
			return;
		}
		string[] type = ((string)row["text"]).Split(','), id = ((string)row["item"]).Split(','), num = ((string)row["value"]).Split(',');
		for (int i = 0; i < type.Length; i++)
		{
			bool coin = type[i] == "17" && id[i] == "2";
			if (coin ? session.role.coin < int.Parse(num[i]) : session.role.Count(int.Parse(id[i])) < int.Parse(num[i]))
			{
				session.Refuse(lib.LogicError.Pet_SpriteDevour_Not_Enough_Resource);
				return;
			}
		}
		for (int i = 0; i < type.Length; i++)
			if (type[i] == "17" && id[i] == "2")
				session.role.AddCoin(session, -int.Parse(num[i]));
			else
				session.role.AddItem(session, int.Parse(id[i]), -int.Parse(num[i]));
		mine[request.group_id] = level + 1;
		session.Send(Packages.Pet, Messages.PetSpriteDevourResponse, new pet.SpriteDevourResponse());
	}

	static void Reward(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<pet.SpriteReward>(body).sprite_id;
		Dictionary<string, object> row = Tables.Rows("SELECT type, value FROM s_jingling_info WHERE id = @p", id).FirstOrDefault();
		if (row == null)
			session.Refuse(lib.LogicError.Pet_SpriteReward_Not_Find_Sprite);
		else if (session.role.sprites.Contains(id))
			session.Refuse(lib.LogicError.Pet_SpriteReward_Sprite_Not_Reward);
		else if (Tables.Int(row["type"]) != 1)
			session.Refuse(lib.LogicError.Pet_SpriteReward_Type_Not_Support);
		else if (Groups(session).Values.Sum() < Tables.Int(row["value"]))
			session.Refuse(lib.LogicError.Pet_SpriteReward_Not_Enough_Level);
		else
		{
			session.role.sprites.Add(id);
			session.Send(Packages.Pet, Messages.PetSpriteRewardResponse, new pet.SpriteRewardResponse());
		}
	}

	// The request names only the spirit: the one following stops, another follows.
	static void Follow(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<pet.SpriteFollow>(body).sprite_id;
		if (!session.role.sprites.Contains(id))
			session.Refuse(lib.LogicError.Pet_SpriteFollow_Not_Find_Sprite);
		else
		{
			session.role.sprite = session.role.sprite == id ? 0 : id;
			session.Send(Packages.Pet, Messages.PetSpriteFollowResponse, new pet.SpriteFollowResponse());
		}
	}

	// A skill of the role's career (skill1..4) whose row asks no more spirits gained than the role has.
	static void SelectSkill(GameSession session, byte[] body)
	{
		int skill = SysUtil.DeserializeProtobuf<pet.SpriteSelectSkill>(body).skill_id;
		if (!Tables.Rows("SELECT id FROM s_jingling_shuliang_info WHERE skill" + session.role.info.career + " = @p AND number <= @p1", skill, session.role.sprites.Count).Any())
			session.Refuse(lib.LogicError.Pet_SpriteSelectSkill_Invalid_SkillId);
		else
		{
			session.role.spriteSkill = skill;
			session.Send(Packages.Pet, Messages.PetSpriteSelectSkillResponse, new pet.SpriteSelectSkillResponse());
		}
	}
}
