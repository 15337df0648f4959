// Stand-in for the game server's counterpart dungeons (the pve package's match pages): the chapters of
// s_pve_duorenfuben_info with the stages each role has passed and its entries left today. Matching a stage puts the
// role into it alone (there are no other live players) and starts it at once: a fight on BattleReplies against the
// monsters of the waves of the stage's scene (s_scene_info), each turning on the role when it comes near (BattleReplies
// answers their target requests). The win finishes the stage (TaskReplies hears of it), and the role takes one of its
// three reward cards (zhangjie_fuben_jiangli, a drop packet each); the first clear of a stage gives all three as its
// first reward. A chapter whose stages are all passed gives its reward (zhangjie_jiangli) once. The challenge room (a
// task's challenge stage opens it) lists the type 3 stages with the entries left, and matches them the same way. A
// stage above the role's level is refused. The role's saved settings (the profile's config) keep which chapters' talks
// it has seen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Seed;

static class CounterpartReplies
{
	const int EntriesADay = 3;

	class Progress
	{
		public readonly HashSet<int> passed = new HashSet<int>(), chapterRewards = new HashSet<int>();
		public readonly Dictionary<string, string> config = new Dictionary<string, string>();
		public int entered, stage, damage;
		public bool first;
	}

	static readonly Dictionary<long, Progress> progress = new Dictionary<long, Progress>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PvePveMatchPage), Page },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveStartMatch), Match },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveGetChallengeInfo), ChallengeInfo },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveMatchRequestReward), Cards },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveGetMatchMapReward), TakeCard },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveGetMatchReward), ChapterReward },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileGetConfig), GetConfig },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileSetConfig), SetConfig },
	};

	static Progress ProgressOf(Role role)
	{
		Progress own;
		lock (progress)
			if (!progress.TryGetValue(role.Id, out own))
				progress[role.Id] = own = new Progress();
		return own;
	}

	static IEnumerable<Dictionary<string, object>> Chapters()
	{
		return Tables.Rows("SELECT id, zhangjie_fuben_id, zhangjie_fuben_jiangli, zhangjie_jiangli FROM s_pve_duorenfuben_info ORDER BY id");
	}

	static int[] Stages(Dictionary<string, object> chapter)
	{
		return ((string)chapter["zhangjie_fuben_id"]).Split(',').Select(int.Parse).ToArray();
	}

	static void Page(GameSession session, byte[] body)
	{
		Progress own = ProgressOf(session.role);
		pve.PveMatchPageResponse reply = new pve.PveMatchPageResponse { number = EntriesADay - own.entered };
		foreach (Dictionary<string, object> row in Chapters())
		{
			pve.PveMatchPageResponse.ChapterInfo chapter = new pve.PveMatchPageResponse.ChapterInfo { chapter_id = Tables.Int(row["id"]), pass = Stages(row).All(own.passed.Contains), reward = own.chapterRewards.Contains(Tables.Int(row["id"])) };
			foreach (int stage in Stages(row))
				chapter.maps.Add(new pve.PveMatchPageResponse.MapInfo { map_id = stage, pass = own.passed.Contains(stage), reward = own.passed.Contains(stage) });
			reply.chapters.Add(chapter);
		}
		session.Send(Packages.Pve, Messages.PvePveMatchPageResponse, reply);
	}

	// The challenge room's stages (s_pve_info's type 3, matched as these are) with the entries the role has left today.
	static void ChallengeInfo(GameSession session, byte[] body)
	{
		pve.GetChallengeInfoResponse reply = new pve.GetChallengeInfoResponse();
		foreach (Dictionary<string, object> row in Tables.Rows("SELECT id FROM s_pve_info WHERE type = 3"))
			reply.list.Add(new pve.GetChallengeInfoResponse.Info { map_id = Tables.Int(row["id"]), challenge = EntriesADay - ProgressOf(session.role).entered });
		session.Send(Packages.Pve, Messages.PveGetChallengeInfoResponse, reply);
	}

	// Matched at once, alone: the stage starts; its scene's monsters come once the role has loaded it.
	static void Match(GameSession session, byte[] body)
	{
		int stage = SysUtil.DeserializeProtobuf<pve.StartMatch>(body).map_id;
		Role role = session.role;
		Progress own = ProgressOf(role);
		if (own.entered >= EntriesADay)
		{
			session.Refuse(lib.LogicError.Pve_StartMatch_Daily_Limit);
			return;
		}
		Dictionary<string, object> row = Tables.Rows("SELECT costStamina, requiredLevel FROM s_pve_info WHERE id = @p", stage).First();
		int cost = Tables.Int(row["costStamina"]);
		if (role.info.level < Tables.Int(row["requiredLevel"]))
		{
			session.Refuse(lib.LogicError.Pve_StartMatch_Level_Less_Than_Require);
			return;
		}
		if (role.stamina < cost)
		{
			session.Refuse(lib.LogicError.Pve_StartMatch_Not_Enough_Stamina);
			return;
		}
		own.entered++;
		role.stamina -= cost;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Stamina, value = role.stamina, change = -cost });
		session.Send(Packages.Pve, Messages.PveStartMatchResponse, new pve.StartMatchResponse { match = true });
		Enter(session, stage);
	}

	// The stage begun for the role (matched, or started from a room of TeamReplies').
	public static BattleReplies.Fight Enter(GameSession session, int stage)
	{
		BattleReplies.Fight fight = Stage(session, stage);
		session.Send(Packages.Pve, Messages.PveStartResponse, new pve.StartResponse { map_id = stage });
		return fight;
	}

	// The fight of a stage of s_pve_info: its scene's waves (the events' trials of BattleRoomReplies fight them too).
	public static BattleReplies.Fight Stage(GameSession session, int stage)
	{
		Progress own = ProgressOf(session.role);
		own.stage = stage;
		BattleReplies.Fight fight = BattleReplies.Begin(session);
		string scene = ((string)Tables.Rows("SELECT scene FROM s_pve_info WHERE id = @p", stage).First()["scene"]).Split(',')[0];
		long nextId = 9201;
		own.damage = 0;
		List<raid.RefreshActorGroup> waves = new List<raid.RefreshActorGroup>();
		string info = (string)Tables.Rows("SELECT info FROM s_scene_info WHERE id = @p", int.Parse(scene)).First()["info"];
		foreach (JsonElement wave in JsonDocument.Parse(info).RootElement.GetProperty(scene).GetProperty("wave").EnumerateArray())
		{
			raid.RefreshActorGroup group = new raid.RefreshActorGroup { group_id = wave.GetProperty("id").GetInt32() };
			foreach (JsonElement npc in wave.GetProperty("npcs").EnumerateArray())
			{
				BattleReplies.Fighter monster = fight.AddMonster(nextId++, int.Parse(npc.GetProperty("npcId").GetString()));
				own.damage += monster.hp;
				group.list.Add(new raid.RefreshActorGroup.Info { id = monster.actor.id, npc_id = int.Parse(npc.GetProperty("npcId").GetString()), position_id = npc.GetProperty("id").GetInt32(), group = BattleReplies.EnemyGroup, hp = monster.hp });
			}
			waves.Add(group);
		}
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(BattleReplies.RoleInMap(s.role, 0, -200));
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			foreach (raid.RefreshActorGroup group in waves)
				s.Send(Packages.Raid, Messages.RaidRefreshActorGroup, group);
			s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart { escape_time = 300 });
		};
		fight.over = (s, won) =>
		{
			own.first = won && own.passed.Add(stage);
			s.Send(Packages.Pve, Messages.PveFinishResponse, new pve.FinishResponse { win = won, map_type = 3, map_id = stage });
			if (won)
				TaskReplies.Passed(s, stage, 1);
		};
		return fight;
	}

	static int[] CardsOf(int stage)
	{
		foreach (Dictionary<string, object> chapter in Chapters())
		{
			int at = Array.IndexOf(Stages(chapter), stage);
			if (at >= 0)
				return ((string)chapter["zhangjie_fuben_jiangli"]).Split(';')[at].Split(',').Select(int.Parse).ToArray();
		}
		return new int[0];
	}

	// The cleared stage's three cards, and the role with the damage it dealt (its enemies' HP), with the others of its room; after a first clear,
	// all three are given as its first reward.
	static void Cards(GameSession session, byte[] body)
	{
		Progress own = ProgressOf(session.role);
		pve.MatchRequestRewardResponse reply = new pve.MatchRequestRewardResponse();
		reply.roles.Add(new pve.MatchRequestRewardResponse.RoleDetail { role_id = session.role.Id, nickname = session.role.info.name, career = session.role.info.career, damage = own.damage });
		reply.roles.AddRange(TeamReplies.Finished(session.role));
		reply.current.AddRange(CardsOf(own.stage));
		if (own.first)
			foreach (int card in CardsOf(own.stage))
			{
				Give(session, card);
				reply.first.Add(card);
			}
		own.first = false;
		session.Send(Packages.Pve, Messages.PveMatchRequestRewardResponse, reply);
	}

	public static void Give(GameSession session, int packet)
	{
		string drops = (string)Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = @p", packet).First()["packet"];
		foreach (int[] drop in drops.Split(';').Select(entry => entry.Split(',').Select(int.Parse).ToArray()))
		{
			if (drop[0] == (int)lib.ItemType.Gold)
				session.role.AddCoin(session, drop[2]);
			else
				session.role.AddItem(session, drop[1], drop[2]);
		}
	}

	// The card the role chose, one of its stage's.
	static void TakeCard(GameSession session, byte[] body)
	{
		int card = SysUtil.DeserializeProtobuf<pve.GetMatchMapReward>(body).drop_id;
		if (CardsOf(ProgressOf(session.role).stage).Contains(card))
			Give(session, card);
		session.Send(Packages.Pve, Messages.PveGetMatchMapRewardResponse, new pve.GetMatchMapRewardResponse());
	}

	// A passed chapter's reward, once; the client reads no body (the game has no GetMatchRewardResponse message).
	static void ChapterReward(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<pve.GetMatchReward>(body).id;
		Progress own = ProgressOf(session.role);
		Dictionary<string, object> chapter = Chapters().First(row => Tables.Int(row["id"]) == id);
		if (!Stages(chapter).All(own.passed.Contains) || !own.chapterRewards.Add(id))
			return;
		foreach (string packet in ((string)chapter["zhangjie_jiangli"]).Split(','))
			Give(session, int.Parse(packet));
		session.Send(Packages.Pve, Messages.PveGetMatchRewardResponse, new pve.GetMatchMapRewardResponse());
	}

	// The values saved under the keys asked for, empty where none is.
	static void GetConfig(GameSession session, byte[] body)
	{
		Progress own = ProgressOf(session.role);
		profile.GetConfigResponse reply = new profile.GetConfigResponse();
		foreach (string key in SysUtil.DeserializeProtobuf<profile.GetConfig>(body).keys)
		{
			string value;
			reply.values.Add(own.config.TryGetValue(key, out value) ? value : "");
		}
		session.Send(Packages.Profile, Messages.ProfileGetConfigResponse, reply);
	}

	// Saved; the client reads no answer (the game has no SetConfigResponse message).
	static void SetConfig(GameSession session, byte[] body)
	{
		profile.SetConfig request = SysUtil.DeserializeProtobuf<profile.SetConfig>(body);
		Progress own = ProgressOf(session.role);
		for (int i = 0; i < request.keys.Count; i++)
			own.config[request.keys[i]] = request.values[i];
	}
}
