// Stand-in for the game server's constellation (package words): each role's lit stars in memory. A map's stars
// (s_word_soul_info, by the role's career and the map's type) are lit in order, each for its cost (ziyuan_type,
// item, number: coin or an item) from the level it names, once the map before is full; a lit star gives the first
// attribute its s_word_info row has, at that attribute's lowest value, and the role's attributes (ProfileReplies)
// count it. A lit star grows (its unlocked attributes step to their column's next value) and takes the next attribute
// of its row (at its lowest value), each for its diamonds (s_config_info; no role here holds soul crystals); a map's
// orange attributes (in the top quarter of their column) earn its chests (attributeN, valueN of s_word_soul_info: a
// tenth of a percent of the role's attribute), each once. The strengthening (s_progress_icon_info's types, levels of
// s_word_progress_info) takes DiligenceExp a try for its diamonds, up to the level the role's level allows. What
// can't be done is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class WordsReplies
{
	// s_word_info's columns by the attribute index the client gives them.
	static readonly string[] Columns = { "HP", "damage", "armor", "hit", "dodge", "criticalStrike", "resilience", "criticalStrikeDamage" };
	static readonly int[] Indexes = { 4, 6, 7, 12, 13, 14, 15, 16 };
	const int DiligenceExp = 10;

	// role id -> map type -> the lit stars: star id, then each attribute's index and value
	static readonly Dictionary<long, Dictionary<int, List<int[]>>> lit = new Dictionary<long, Dictionary<int, List<int[]>>>();
	// role id -> the chests taken: map type, stars
	static readonly Dictionary<long, List<int[]>> chests = new Dictionary<long, List<int[]>>();
	// role id -> s_progress_icon_info's type -> level, exp
	static readonly Dictionary<long, Dictionary<int, int[]>> diligences = new Dictionary<long, Dictionary<int, int[]>>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsFindWords), FindWords },
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsActiveWords), Light },
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsGrowthSoul), Grow },
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsAddSoulProperty), AddProperty },
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsReceiveStars), ReceiveStars },
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsFindDiligence), FindDiligence },
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsDiligence), Diligence },
	};

	static List<int[]> Stars(Role role, int type)
	{
		lock (lit)
		{
			Dictionary<int, List<int[]>> maps;
			if (!lit.TryGetValue(role.Id, out maps))
				lit[role.Id] = maps = new Dictionary<int, List<int[]>>();
			List<int[]> stars;
			if (!maps.TryGetValue(type, out stars))
				maps[type] = stars = new List<int[]>();
			return stars;
		}
	}

	// Each lit star's attribute: index, value.
	public static IEnumerable<int[]> LitAttributes(Role role)
	{
		lock (lit)
		{
			Dictionary<int, List<int[]>> maps;
			if (!lit.TryGetValue(role.Id, out maps))
				return new int[0][];
			return maps.Values.SelectMany(stars => stars).SelectMany(Attributes).ToList();
		}
	}

	// A star's attributes: index, value.
	static IEnumerable<int[]> Attributes(int[] star)
	{
		for (int k = 1; k < star.Length; k += 2)
			yield return new int[] { star[k], star[k + 1] };
	}

	// The chests' attributes the role took: index, tenths of a percent.
	public static IEnumerable<int[]> ChestAttributes(Role role)
	{
		List<int[]> taken;
		lock (chests)
			if (!chests.TryGetValue(role.Id, out taken))
				return new int[0][];
		return taken.SelectMany(chest =>
		{
			Dictionary<string, object> map = Tables.Rows("SELECT * FROM s_word_soul_info WHERE requireCareer = @p AND type = @p1", role.info.career, chest[0])[0];
			string[] values = ((string)map["value" + chest[1] / 6]).Split(',');
			return ((string)map["attribute" + chest[1] / 6]).Split(',').Select((index, k) => new int[] { int.Parse(index), int.Parse(values[k]) });
		}).ToList();
	}

	// An attribute's values in the star's s_word_info column, lowest first.
	static int[] Values(int starId, int index)
	{
		return ((string)Tables.Rows("SELECT * FROM s_word_info WHERE id = @p", starId)[0][Columns[Array.IndexOf(Indexes, index)]]).Split(',').Select(int.Parse).ToArray();
	}

	// The lit star of that id: its map's stars and its place there, -1 when the role has not lit it.
	static int Find(Role role, int starId, out List<int[]> stars)
	{
		for (int type = 1; (stars = Stars(role, type)).Count > 0; type++)
			if (stars.Any(star => star[0] == starId))
				return stars.FindIndex(star => star[0] == starId);
		return -1;
	}

	static void FindWords(GameSession session, byte[] body)
	{
		words.FindWordsResponse reply = new words.FindWordsResponse();
		for (int type = 1; Stars(session.role, type).Count > 0; type++)
		{
			words.WordsDetail map = new words.WordsDetail { type = (words.WordsType)type };
			foreach (int[] star in Stars(session.role, type))
			{
				words.WordsInfo info = new words.WordsInfo { word_id = star[0] };
				info.property_list.AddRange(Attributes(star).Select((attribute, k) => new words.Property { position_type = k + 1, type = attribute[0], value = attribute[1] }));
				map.words_list.Add(info);
			}
			lock (chests)
				if (chests.ContainsKey(session.role.Id))
					map.stars.AddRange(chests[session.role.Id].Where(chest => chest[0] == type).Select(chest => chest[1]));
			reply.list.Add(map);
		}
		session.Send(Packages.Words, Messages.WordsFindWordsResponse, reply);
	}

	static void Light(GameSession session, byte[] body)
	{
		int type = (int)SysUtil.DeserializeProtobuf<words.ActiveWords>(body).type;
		Role role = session.role;
		Dictionary<string, object> map = Tables.Rows("SELECT * FROM s_word_soul_info WHERE requireCareer = @p AND type = @p1", role.info.career, type).FirstOrDefault();
		List<int[]> stars = Stars(role, type);
		if (map == null)
		{
			session.Refuse(lib.LogicError.Words_ActiveWords_Type_Data_Not_Find);
			return;
		}
		if (stars.Count == 6)
		{
			session.Refuse(lib.LogicError.Words_ActiveWords_Type_Already_Open_All);
			return;
		}
		if (type > 1 && Stars(role, type - 1).Count < 6)
		{
			session.Refuse(lib.LogicError.Words_ActiveWords_Before_Words_Not_Active);
			return;
		}
		int n = stars.Count + 1;
		string suffix = n == 1 ? string.Empty : n.ToString();
		int costType = Tables.Int(map["ziyuan_type" + suffix]), costItem = Tables.Int(map["item" + suffix]), cost = Tables.Int(map["number" + n]);
		if (role.info.level < Tables.Int(map["level" + suffix]))
		{
			session.Refuse(lib.LogicError.Words_ActiveWords_Role_Lv_Limit);
			return;
		}
		bool paid = costType == (int)lib.ItemType.Gold ? role.AddCoin(session, -cost) : role.AddItem(session, costItem, -cost);
		if (!paid)
		{
			session.Refuse(lib.LogicError.Words_ActiveWords_Need_Item_Not_Enough);
			return;
		}
		int starId = Tables.Int(map["place" + n + "Id"]);
		Dictionary<string, object> word = Tables.Rows("SELECT * FROM s_word_info WHERE id = @p", starId)[0];
		int column = Array.FindIndex(Columns, c => !string.IsNullOrEmpty((string)word[c]));
		int value = int.Parse(((string)word[Columns[column]]).Split(',')[0]);
		lock (lit)
			stars.Add(new int[] { starId, Indexes[column], value });
		session.Send(Packages.Words, Messages.WordsActiveWordsResponse, new words.ActiveWordsResponse { type = Indexes[column], value = value });
	}

	// The unlocked attributes step to their column's next value, for the diamonds' price doubled for each lock.
	static void Grow(GameSession session, byte[] body)
	{
		words.GrowthSoul request = SysUtil.DeserializeProtobuf<words.GrowthSoul>(body);
		List<int[]> stars;
		int at = Find(session.role, request.word_id, out stars);
		if (at < 0)
			session.Refuse(lib.LogicError.Words_GrowSoul_WordsId_Not_Find);
		else if (request.lock_type.Any(type => !Attributes(stars[at]).Any(attribute => attribute[0] == type)))
			session.Refuse(lib.LogicError.Words_GrowSoul_Lock_Property_Not_Exist);
		else if (request.lock_type.Count >= Attributes(stars[at]).Count())
			session.Refuse(lib.LogicError.Words_GrowSoul_Lock_Number_Limit);
		else if (!request.is_gold)
			session.Refuse(lib.LogicError.Words_GrowSoul_Soul_Not_Enough);
		else if (!session.role.AddDiamonds(session, -(ActivityReplies.Config("sevenwords_strengthen_purchase_price_diamond") << request.lock_type.Count)))
			session.Refuse(lib.LogicError.Words_GrowSoul_Diamond_Not_Enough);
		else
		{
			words.GrowthSoulResponse reply = new words.GrowthSoulResponse();
			int[] star = stars[at];
			lock (lit)
				for (int k = 1; k < star.Length; k += 2)
					if (!request.lock_type.Contains(star[k]))
					{
						star[k + 1] = Values(star[0], star[k]).Where(value => value > star[k + 1]).DefaultIfEmpty(star[k + 1]).First();
						reply.list.Add(new words.Property { position_type = (k + 1) / 2, type = star[k], value = star[k + 1] });
					}
			session.Send(Packages.Words, Messages.WordsGrowthSoulResponse, reply);
		}
	}

	// The next attribute of the star's row that it lacks, at its lowest value, for diamonds.
	static void AddProperty(GameSession session, byte[] body)
	{
		int starId = SysUtil.DeserializeProtobuf<words.AddSoulProperty>(body).word_id;
		List<int[]> stars;
		int at = Find(session.role, starId, out stars);
		Dictionary<string, object> word = Tables.Rows("SELECT * FROM s_word_info WHERE id = @p", starId).FirstOrDefault();
		int column = at < 0 ? -1 : Enumerable.Range(0, Columns.Length).Where(c => !string.IsNullOrEmpty((string)word[Columns[c]]) && !Attributes(stars[at]).Any(attribute => attribute[0] == Indexes[c])).DefaultIfEmpty(-1).First();
		if (at < 0)
			session.Refuse(lib.LogicError.Words_AddSoulProperty_Word_Dont_Open);
		else if (column < 0 || stars[at].Length == 7)
			session.Refuse(lib.LogicError.Words_AddSoulProperty_Property_Number_Limit);
		else if (!session.role.AddDiamonds(session, -ActivityReplies.Config("sevenwords_addSoulProperty_purchase_price_diamond")))
			session.Refuse(lib.LogicError.Words_AddSoulProperty_Diamond_Not_Enough);
		else
		{
			int value = Values(starId, Indexes[column])[0];
			lock (lit)
				stars[at] = stars[at].Concat(new int[] { Indexes[column], value }).ToArray();
			words.AddSoulPropertyResponse reply = new words.AddSoulPropertyResponse();
			reply.list.Add(new words.Property { position_type = stars[at].Length / 2, type = Indexes[column], value = value });
			session.Send(Packages.Words, Messages.WordsAddSoulPropertyResponse, reply);
		}
	}

	// A map's chest of 6, 12 or 18 stars, once its orange attributes (as the client counts them) are that many.
	static void ReceiveStars(GameSession session, byte[] body)
	{
		words.ReceiveStars request = SysUtil.DeserializeProtobuf<words.ReceiveStars>(body);
		int type = (int)request.type;
		int orange = Stars(session.role, type).Sum(star => Attributes(star).Count(attribute =>
		{
			int[] values = Values(star[0], attribute[0]);
			return attribute[1] >= values[0] + 0.75f * (values[values.Length - 1] - values[0]);
		}));
		lock (chests)
		{
			List<int[]> taken;
			if (!chests.TryGetValue(session.role.Id, out taken))
				chests[session.role.Id] = taken = new List<int[]>();
			if (request.stars != 6 && request.stars != 12 && request.stars != 18)
				session.Refuse(lib.LogicError.Words_ReceiveStars_Stars_Number_Not_Exist);
			else if (taken.Any(chest => chest[0] == type && chest[1] == request.stars))
				session.Refuse(lib.LogicError.Words_ReceiveStars_Already_Received);
			else if (orange < request.stars)
				session.Refuse(lib.LogicError.Words_ReceiveStars_Stars_Number_Not_Enough);
			else
			{
				taken.Add(new int[] { type, request.stars });
				session.Send(Packages.Words, Messages.WordsReceiveStarsResponse, new words.ReceiveStarsResponse());
			}
		}
	}

	// A strengthening's level and exp (s_progress_icon_info's type: 1 and 3 attribute 24, 2 and 4 attribute 25; 1 and 2
	// the role's, 3 and 4 the pets').
	static words.DiligenceInfo DiligenceOf(Role role, int type)
	{
		lock (diligences)
		{
			Dictionary<int, int[]> of;
			if (!diligences.TryGetValue(role.Id, out of))
				diligences[role.Id] = of = new Dictionary<int, int[]>();
			int[] state;
			if (!of.TryGetValue(type, out state))
				of[type] = state = new int[2];
			return new words.DiligenceInfo { type = type % 2 == 1 ? 24 : 25, belong = type <= 2 ? words.DiligenceType.ROLE : words.DiligenceType.PET, level = state[0], exp = state[1] };
		}
	}

	static void FindDiligence(GameSession session, byte[] body)
	{
		words.FindDiligenceResponse reply = new words.FindDiligenceResponse();
		reply.list.AddRange(Tables.Rows("SELECT type FROM s_progress_icon_info").Select(row => DiligenceOf(session.role, Tables.Int(row["type"]))));
		session.Send(Packages.Words, Messages.WordsFindDiligenceResponse, reply);
	}

	// Each try's exp fills the levels' progress, up to the level of the first row whose rolelevel is above the role's
	// level (the last level when none is), as the client counts it.
	static void Diligence(GameSession session, byte[] body)
	{
		words.Diligence request = SysUtil.DeserializeProtobuf<words.Diligence>(body);
		Role role = session.role;
		int type = ((int)request.belong - 1) * 2 + (request.type == 24 ? 1 : 2);
		List<Dictionary<string, object>> levels = Tables.Rows("SELECT * FROM s_word_progress_info WHERE type = @p ORDER BY level", type);
		int limit = levels.Where(row => Tables.Int(row["rolelevel"]) > role.info.level).Select(row => Tables.Int(row["level"])).DefaultIfEmpty(levels.Count - 1).First();
		words.DiligenceInfo info = DiligenceOf(role, type);
		if (levels.Count == 0)
			session.Refuse(lib.LogicError.Words_Diligence_Not_Exist);
		else if (info.level == levels.Count - 1)
			session.Refuse(lib.LogicError.Words_Diligence_Level_Max);
		else if (info.level >= limit)
			session.Refuse(lib.LogicError.Words_Diligence_Role_Lv_Limit);
		else if (!request.is_gold)
			session.Refuse(lib.LogicError.Words_Diligence_Soul_Not_Enough);
		else if (!role.AddDiamonds(session, -request.times * ActivityReplies.Config("sevenwords_strengthen_purchase_price_diamond")))
			session.Refuse(lib.LogicError.Words_Diligence_Diamond_Not_Enough);
		else
		{
			info.exp += request.times * DiligenceExp;
			for (; info.level < limit && info.exp >= Tables.Int(levels[info.level]["progress"]); info.level++)
				info.exp -= Tables.Int(levels[info.level]["progress"]);
			lock (diligences)
				diligences[role.Id][type] = new int[] { info.level, info.exp };
			session.Send(Packages.Words, Messages.WordsDiligenceResponse, new words.DiligenceResponse { type = request.type, belong = request.belong, info = info });
		}
	}
}
