// Stand-in for the game server's spirits: the spirit page (the role's group levels, its spirit level being their
// sum) and a group's level-up (devour) for the materials of its next level in static.sql's s_jingling_yangcheng_info
// (type 17 id 2 is coin, else an item). Kept per role.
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
		pet.SpritePageResponse page = new pet.SpritePageResponse { level = mine.Values.Sum() };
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
}
