// Stand-in for the game server's single-player stages (the pve package). The client fights a stage itself, as the
// game does offline; the server stand-in lets the role in (its stamina taken, too little refused) with its fighting
// attributes (BattleReplies'), and settles the finish: the stars the client reports are kept per role and stage (the best of them),
// and a won stage gives its settlement drop packet (s_pve_info, "type,id,number;..."). The progress it answers is what
// the role has played, by chapter (s_singlepve_info), with the star boxes it has opened there: a chapter's next box
// (levelN_stars, levelN_drops) is given once the role's stars in it reach the box's need. A won stage is swept once or
// pve_sweep_muilt_number times, each sweep for its stamina and its drop packet (too little stamina refused). A resource
// stage (type 5) counts the role's entries: its free ones first, then each costs the next number of costItemNum of its
// ticket (too few refused).
// The resource tasks' stages (types 6 to 8, the events' gold, stone and exp maps) share the role's entries of a day:
// EnterResource answers those left, and each such stage won takes one.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class PveReplies
{
	// role id -> stage -> the role's record of it; role id -> the stage it is in.
	static readonly Dictionary<long, Dictionary<int, pve.SingleProcessResponse.Stars>> played = new Dictionary<long, Dictionary<int, pve.SingleProcessResponse.Stars>>();
	static readonly Dictionary<long, int> inStage = new Dictionary<long, int>();
	// role id -> chapter -> the star boxes opened
	static readonly Dictionary<long, Dictionary<int, int>> boxes = new Dictionary<long, Dictionary<int, int>>();
	// role id -> resource stage -> its entries
	static readonly Dictionary<long, Dictionary<int, int>> entries = new Dictionary<long, Dictionary<int, int>>();
	// role id -> the resource tasks' stages it has won
	static readonly Dictionary<long, int> resourceWins = new Dictionary<long, int>();
	const int ResourceEntries = 1;

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveSingleProcess), (s, b) => SendProgress(s) },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveCreateSingle), CreateSingle },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveRequestReward), RequestReward },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveResourceChallenge), ResourceChallenge },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveReceiveStarGift), ReceiveStarGift },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveEnterResource), EnterResource },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveCreateSweepInfo), Sweep },
	};

	static Dictionary<int, pve.SingleProcessResponse.Stars> PlayedBy(Role role)
	{
		Dictionary<int, pve.SingleProcessResponse.Stars> stages;
		if (!played.TryGetValue(role.Id, out stages))
			played[role.Id] = stages = new Dictionary<int, pve.SingleProcessResponse.Stars>();
		return stages;
	}

	// The stars the role has won in all its stages (the profile's battle scores).
	public static int StarsOf(Role role)
	{
		return PlayedBy(role).Values.Sum(record => record.star);
	}

	static Dictionary<int, int> EntriesOf(Role role)
	{
		Dictionary<int, int> stages;
		if (!entries.TryGetValue(role.Id, out stages))
			entries[role.Id] = stages = new Dictionary<int, int>();
		return stages;
	}

	static Dictionary<int, int> BoxesOf(Role role)
	{
		Dictionary<int, int> chapters;
		if (!boxes.TryGetValue(role.Id, out chapters))
			boxes[role.Id] = chapters = new Dictionary<int, int>();
		return chapters;
	}

	// The chapter's next star box: no such chapter, or no box left, or too few stars in it, is refused.
	static void ReceiveStarGift(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<pve.ReceiveStarGift>(body).map_id;
		Dictionary<string, object> chapter = Tables.Rows("SELECT * FROM s_singlepve_info WHERE id = @p", id).FirstOrDefault();
		if (chapter == null)
		{
			session.Refuse(lib.LogicError.Pve_ReceiveStarGift_Not_Find_Gift);
			return;
		}
		int opened;
		BoxesOf(session.role).TryGetValue(id, out opened);
		if (opened == 3 || Tables.Int(chapter["level" + (opened + 1) + "_stars"]) == 0)
		{
			session.Refuse(lib.LogicError.Pve_ReceiveStarGift_Not_Find_Better_Gift);
			return;
		}
		pve.SingleProcessResponse.Stars record;
		if (((string)chapter["maps"]).Split(',').Sum(map => PlayedBy(session.role).TryGetValue(int.Parse(map), out record) ? record.star : 0) < Tables.Int(chapter["level" + (opened + 1) + "_stars"]))
		{
			session.Refuse(lib.LogicError.Pve_ReceiveStarGift_Star_Not_Enough);
			return;
		}
		BoxesOf(session.role)[id] = opened + 1;
		foreach (string packet in ((string)chapter["level" + (opened + 1) + "_drops"]).Split(','))
			CounterpartReplies.Give(session, int.Parse(packet));
		session.Send(Packages.Pve, Messages.PveReceiveStarGiftResponse, new pve.ReceiveStarGiftResponse { map_id = id });
	}

	static void ResourceChallenge(GameSession session, byte[] body)
	{
		pve.ResourceChallengeResponse reply = new pve.ResourceChallengeResponse();
		foreach (Dictionary<string, object> stage in Tables.Rows("SELECT id, costItemId FROM s_pve_info WHERE type = 5"))
		{
			int entered;
			EntriesOf(session.role).TryGetValue(Tables.Int(stage["id"]), out entered);
			reply.list.Add(new pve.ResourceChallengeResponse.ChallengeInfo { map_id = Tables.Int(stage["id"]), now_challenge_num = entered });
			reply.item_num = session.role.Count(Tables.Int(stage["costItemId"]));
		}
		session.Send(Packages.Pve, Messages.PveResourceChallengeResponse, reply);
	}

	static void EnterResource(GameSession session, byte[] body)
	{
		int won;
		resourceWins.TryGetValue(session.role.Id, out won);
		session.Send(Packages.Pve, Messages.PveEnterResourceResponse, new pve.EnterResourceResponse { number = ResourceEntries - won });
	}

	// Asked for, and pushed when the role enters the game.
	public static void SendProgress(GameSession session)
	{
		pve.SingleProcessResponse reply = new pve.SingleProcessResponse();
		Dictionary<int, pve.SingleProcessResponse.Stars> stages = PlayedBy(session.role);
		foreach (Dictionary<string, object> chapter in Tables.Rows("SELECT id, maps FROM s_singlepve_info"))
		{
			int opened;
			BoxesOf(session.role).TryGetValue(Tables.Int(chapter["id"]), out opened);
			pve.SingleProcessResponse.Group group = new pve.SingleProcessResponse.Group { id = Tables.Int(chapter["id"]), drop_level = opened };
			foreach (string map in ((string)chapter["maps"]).Split(','))
				if (stages.ContainsKey(int.Parse(map)))
					group.ordinary_map_list.Add(stages[int.Parse(map)]);
			reply.list.Add(group);
		}
		session.Send(Packages.Pve, Messages.PveSingleProcessResponse, reply);
	}

	static void CreateSingle(GameSession session, byte[] body)
	{
		pve.CreateSingle request = SysUtil.DeserializeProtobuf<pve.CreateSingle>(body);
		Role role = session.role;
		Dictionary<string, object> row = Tables.Rows("SELECT * FROM s_pve_info WHERE id = @p", request.map_id).First();
		int cost = Tables.Int(row["costStamina"]);
		if (role.stamina < cost)
		{
			session.Refuse(lib.LogicError.Pve_CreateSingle_Not_Enough_Stamina);
			return;
		}
		if (Tables.Int(row["type"]) == 5)
		{
			int entered;
			EntriesOf(role).TryGetValue(request.map_id, out entered);
			int paid = entered - Tables.Int(row["freeTimes"]);
			if (paid >= 0 && !role.AddItem(session, Tables.Int(row["costItemId"]), -int.Parse(((string)row["costItemNum"]).Split(',')[paid])))
			{
				session.Refuse(lib.LogicError.Pve_CreateSingle_Cost_Item_Num_Not_Enough);
				return;
			}
			EntriesOf(role)[request.map_id] = entered + 1;
		}
		role.stamina -= cost;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Stamina, value = role.stamina, change = -cost });
		inStage[role.Id] = request.map_id;
		pve.CreateSingleResponse reply = new pve.CreateSingleResponse { map_id = request.map_id, equip = role.info.equipment };
		for (int i = 0; i < BattleReplies.RoleAttributes.GetLength(0); i++)
			reply.role_att.Add(new pve.CreateSingleResponse.Attribute { index = BattleReplies.RoleAttributes[i, 0], value = BattleReplies.RoleAttributes[i, 1] });
		session.Send(Packages.Pve, Messages.PveCreateSingleResponse, reply);
	}

	static void RequestReward(GameSession session, byte[] body)
	{
		pve.RequestReward request = SysUtil.DeserializeProtobuf<pve.RequestReward>(body);
		Role role = session.role;
		int stage = inStage[role.Id];
		pve.RequestRewardResponse reply = new pve.RequestRewardResponse { map_id = stage };
		if (request.star > 0)
		{
			pve.SingleProcessResponse.Stars record;
			if (!PlayedBy(role).TryGetValue(stage, out record))
				PlayedBy(role)[stage] = record = new pve.SingleProcessResponse.Stars { map_id = stage };
			record.play_times++;
			record.star1 |= request.star1;
			record.star2 |= request.star2;
			record.star3 |= request.star3;
			record.star = (record.star1 ? 1 : 0) + (record.star2 ? 1 : 0) + (record.star3 ? 1 : 0);
			reply.star = (request.star1 ? 1 : 0) + (request.star2 ? 1 : 0) + (request.star3 ? 1 : 0);
			int type = Tables.Int(Tables.Rows("SELECT type FROM s_pve_info WHERE id = @p", stage).First()["type"]);
			if (type >= 6 && type <= 8)
			{
				int won;
				resourceWins.TryGetValue(role.Id, out won);
				resourceWins[role.Id] = won + 1;
			}
			reply.list.AddRange(Settle(session, stage));
		}
		session.Send(Packages.Pve, Messages.PveRequestRewardResponse, reply);
		if (reply.star > 0)
			TaskReplies.Passed(session, stage, reply.star);
	}

	// The stage's settlement drop packet given to the role.
	static List<lib.Item> Settle(GameSession session, int stage)
	{
		List<lib.Item> items = new List<lib.Item>();
		string packet = (string)Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = (SELECT settlement_droppacketid FROM s_pve_info WHERE id = @p)", stage).First()["packet"];
		foreach (int[] drop in packet.Split(';').Select(entry => entry.Split(',').Select(int.Parse).ToArray()))
		{
			if (drop[0] == (int)lib.ItemType.Gold)
				session.role.AddCoin(session, drop[2]);
			else if (drop[0] == (int)lib.ItemType.Exp)
				session.role.AddExp(session, drop[2]);
			else
				session.role.AddItem(session, drop[1], drop[2]);
			items.Add(new lib.Item { type = (lib.ItemType)drop[0], item_id = drop[1], num = drop[2] });
		}
		return items;
	}

	// sweep_num 0 sweeps once, 1 pve_sweep_muilt_number times; the client counts cost_number off the stage's entries.
	static void Sweep(GameSession session, byte[] body)
	{
		pve.CreateSweepInfo request = SysUtil.DeserializeProtobuf<pve.CreateSweepInfo>(body);
		int times = request.sweep_num == 0 ? 1 : ActivityReplies.Config("pve_sweep_muilt_number");
		int cost = Tables.Int(Tables.Rows("SELECT costStamina FROM s_pve_info WHERE id = @p", request.map_id).First()["costStamina"]) * times;
		if (session.role.stamina < cost)
		{
			session.Refuse(lib.LogicError.Pve_CreateSweepInfo_Stamina_Not_Enough);
			return;
		}
		GiftReplies.SetStamina(session, session.role.stamina - cost);
		pve.CreateSweepInfoResponse reply = new pve.CreateSweepInfoResponse { stamina = session.role.stamina, cost_number = times };
		for (int i = 0; i < times; i++)
		{
			pve.CreateSweepInfoResponse.DropList drops = new pve.CreateSweepInfoResponse.DropList();
			drops.item.AddRange(Settle(session, request.map_id));
			reply.list.Add(drops);
		}
		session.Send(Packages.Pve, Messages.PveCreateSweepInfoResponse, reply);
	}
}
