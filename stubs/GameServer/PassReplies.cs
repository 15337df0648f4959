// Stand-in for the game server's trial gate (the crossgate package): a row of stages (s_pass_mapinfo_info's rows of
// box 1), each a fight in the arena against a copy of another role (a robot the client drives with its AI, the
// role its master) on BattleReplies, and reward boxes (box 2) between them, opened once the stage before is won.
// Each role's progress is kept: the stages won, the boxes opened, its one free reset; a won stage gives 100 trial
// points, the pass shop's money (s_pass_shop_info, six goods at a time: each good once, too few points refused; a
// reset of the shop brings the next six for s_vip_info.money's next price in points).
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class PassReplies
{
	// s_scene_list's arena; the rival's AI (s_ai_info); the rival's id in the map.
	const int Arena = 2103, RivalAi = 2131, RivalId = 9101, WinPoints = 100;
	static readonly string[] rivals = { "Rowan", "Iris", "Cato" };

	class Gate
	{
		public int won, opened, resets = 1, points, restocks;
		public readonly HashSet<int> bought = new HashSet<int>();
	}

	static readonly Dictionary<long, Gate> gates = new Dictionary<long, Gate>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Crossgate, Messages.CrossgateFindCrossGate), (s, b) => s.Send(Packages.Crossgate, Messages.CrossgateFindCrossGateResponse, new crossgate.FindCrossGateResponse { cross_info = Info(GateOf(s.role)) }) },
		{ SysUtil.MsgIdSplice(Packages.Crossgate, Messages.CrossgateResetGate), Reset },
		{ SysUtil.MsgIdSplice(Packages.Crossgate, Messages.CrossgateCrossAttack), Attack },
		{ SysUtil.MsgIdSplice(Packages.Crossgate, Messages.CrossgateReceiveGate), Receive },
		{ SysUtil.MsgIdSplice(Packages.Crossgate, Messages.CrossgateFindShop), (s, b) => s.Send(Packages.Crossgate, Messages.CrossgateFindShopResponse, Shop(GateOf(s.role))) },
		{ SysUtil.MsgIdSplice(Packages.Crossgate, Messages.CrossgateBuyShop), Buy },
		{ SysUtil.MsgIdSplice(Packages.Crossgate, Messages.CrossgateResetShop), ResetShop },
		{ SysUtil.MsgIdSplice(Packages.Crossgate, Messages.CrossgateLeave), (s, b) => s.Send(Packages.Crossgate, Messages.CrossgateLeaveResponse, new crossgate.LeaveResponse()) },
	};

	static Gate GateOf(Role role)
	{
		Gate gate;
		lock (gates)
			if (!gates.TryGetValue(role.Id, out gate))
				gates[role.Id] = gate = new Gate();
		return gate;
	}

	static crossgate.CrossInfo Info(Gate gate)
	{
		return new crossgate.CrossInfo
		{
			target_career = gate.won % 4 + 1, target_name = rivals[gate.won % rivals.Length], target_level = gate.won + 1,
			role_hp = 100, role_magic = 100, gate = gate.won, Received = gate.opened, remain_number = gate.resets,
		};
	}

	static void Reset(GameSession session, byte[] body)
	{
		Gate gate = GateOf(session.role);
		if (gate.resets > 0)
		{
			gate.resets--;
			gate.won = gate.opened = 0;
		}
		session.Send(Packages.Crossgate, Messages.CrossgateResetGateResponse, new crossgate.ResetGateResponse { cross_info = Info(gate) });
	}

	// The arena: the role against the stage's rival, who starts when the countdown ends.
	static void Attack(GameSession session, byte[] body)
	{
		Gate gate = GateOf(session.role);
		crossgate.CrossInfo rival = Info(gate);
		BattleReplies.Fight fight = BattleReplies.AgainstCopy(session, RivalId, rival.target_career, rival.target_name, rival.target_level, RivalAi);
		fight.over = (s, won) =>
		{
			if (won)
			{
				gate.won++;
				gate.points += WinPoints;
				s.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.CrossExperience, value = gate.points, change = WinPoints });
			}
			s.Send(Packages.Crossgate, Messages.CrossgateFinishGateAttackResponse, new crossgate.FinishGateAttackResponse { win = won });
		};
		session.Send(Packages.Crossgate, Messages.CrossgateCrossAttackResponse, new crossgate.CrossAttackResponse { scene_id = Arena });
	}

	// The next box, once the stage before it is won: 500 coin.
	static void Receive(GameSession session, byte[] body)
	{
		Gate gate = GateOf(session.role);
		crossgate.ReceiveGateResponse reply = new crossgate.ReceiveGateResponse();
		if (gate.opened < gate.won)
		{
			gate.opened++;
			session.role.AddCoin(session, 500);
			reply.items.Add(new lib.IdNumberVo { int1 = (int)lib.ItemType.Gold, int3 = 500 });
		}
		session.Send(Packages.Crossgate, Messages.CrossgateReceiveGateResponse, reply);
	}

	static crossgate.FindShopResponse Shop(Gate gate)
	{
		crossgate.FindShopResponse reply = new crossgate.FindShopResponse { number = gate.restocks };
		List<Dictionary<string, object>> rows = Tables.Rows("SELECT id FROM s_pass_shop_info ORDER BY id");
		foreach (Dictionary<string, object> row in rows.Skip(gate.restocks * 6 % rows.Count).Take(6))
			reply.shop_ids.Add(new crossgate.ShopInfo { shop_id = Tables.Int(row["id"]), buy = !gate.bought.Contains(Tables.Int(row["id"])) });
		return reply;
	}

	static void Buy(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<crossgate.BuyShop>(body).shop_id;
		Gate gate = GateOf(session.role);
		Dictionary<string, object> good = Tables.Rows("SELECT * FROM s_pass_shop_info WHERE id = @p", id).First();
		if (!Spend(session, gate, Tables.Int(good["itemmoney"])))
		{
			session.Refuse(lib.LogicError.Cross_BuyShop_Experience_Not_Enough);
			return;
		}
		gate.bought.Add(id);
		session.role.AddItem(session, Tables.Int(good["itemid"]), Tables.Int(good["itemnumbermin"]));
		session.Send(Packages.Crossgate, Messages.CrossgateBuyShopReponse, new crossgate.BuyShopReponse());
	}

	static void ResetShop(GameSession session, byte[] body)
	{
		Gate gate = GateOf(session.role);
		string[] prices = ((string)Tables.Rows("SELECT money FROM s_vip_info WHERE id = 0")[0]["money"]).Split(',');
		if (!Spend(session, gate, int.Parse(prices[Math.Min(gate.restocks, prices.Length - 1)])))
		{
			session.Refuse(lib.LogicError.Cross_ResetShop_Experience_Not_Enough);
			return;
		}
		gate.restocks++;
		gate.bought.Clear();
		crossgate.ResetShopResponse reply = new crossgate.ResetShopResponse();
		reply.shop_ids.AddRange(Shop(gate).shop_ids);
		session.Send(Packages.Crossgate, Messages.CrossgateResetShopResponse, reply);
	}

	// Takes the price in trial points (the client's CrossExperience follows); false when they are too few.
	static bool Spend(GameSession session, Gate gate, int price)
	{
		if (gate.points < price)
			return false;
		gate.points -= price;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.CrossExperience, value = gate.points, change = -price });
		return true;
	}
}
