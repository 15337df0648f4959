// Stand-in for the game server's constellation (package words): each role's lit stars in memory. A map's stars
// (s_word_soul_info, by the role's career and the map's type) are lit in order, each for its cost (ziyuan_type,
// item, number: coin or an item) from the level it names, once the map before is full; a lit star gives the first
// attribute its s_word_info row has, at that attribute's lowest value, and the role's attributes (ProfileReplies)
// count it. What can't be lit is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class WordsReplies
{
	// s_word_info's columns by the attribute index the client gives them.
	static readonly string[] Columns = { "HP", "damage", "armor", "hit", "dodge", "criticalStrike", "resilience", "criticalStrikeDamage" };
	static readonly int[] Indexes = { 4, 6, 7, 12, 13, 14, 15, 16 };

	// role id -> map type -> the lit stars: star id, attribute index, value
	static readonly Dictionary<long, Dictionary<int, List<int[]>>> lit = new Dictionary<long, Dictionary<int, List<int[]>>>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsFindWords), FindWords },
		{ SysUtil.MsgIdSplice(Packages.Words, Messages.WordsActiveWords), Light },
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
			return maps.Values.SelectMany(stars => stars).Select(star => new int[] { star[1], star[2] }).ToList();
		}
	}

	static void FindWords(GameSession session, byte[] body)
	{
		words.FindWordsResponse reply = new words.FindWordsResponse();
		for (int type = 1; Stars(session.role, type).Count > 0; type++)
		{
			words.WordsDetail map = new words.WordsDetail { type = (words.WordsType)type };
			foreach (int[] star in Stars(session.role, type))
				map.words_list.Add(new words.WordsInfo { word_id = star[0], property_list = { new words.Property { position_type = 1, type = star[1], value = star[2] } } });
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
}
