// Stand-in for the game server's gifts and stamina: the month's sign-in (once a day, the day's reward from
// s_sign_info), the seven-day targets (s_serven_day_info), the cumulative login gifts (s_gift_info, type 1; a new
// role has logged in one day), the target gifts (s_gift_target_reward_info), gift codes (the stand-in's one code,
// once per role), the daily stamina gift, stamina bought with diamonds (s_vip_info.strengthbuy), the recharge
// event (its two rewards, which no role reaches, as nothing is ever paid) and the sub-package's reward, by mail.
// The targets' progress is the role's level. What each role has taken lives in memory; what can't be taken is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class GiftReplies
{
	// The one gift code that exists, and what it gives: 500 coin and an item.
	const string GiftCode = "SEEDGIFT";
	// Every role's VIP level: nothing is ever paid.
	const int Vip = 0;

	class Taken
	{
		public int signedDays;
		public DateTime signedOn;
		public int staminaBought;
		public bool dailyStamina;
		public readonly HashSet<string> gifts = new HashSet<string>();
	}

	static readonly Dictionary<long, Taken> taken = new Dictionary<long, Taken>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftFindSign), FindSign },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftSign), Sign },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftServenDayShow), SevenDays },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftServenDayReward), SevenDayReward },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftFindInfo), LoginGifts },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftReceive), LoginGift },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftTargetList), Targets },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftTargetCollect), Target },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftCdKey), Code },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftDailyStamina), DailyStamina },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileFindStaminaBuy), (s, b) => s.Send(Packages.Profile, Messages.ProfileFindStaminaBuyResponse, new profile.FindStaminaBuyResponse { number = Of(s).staminaBought }) },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileStaminaBuy), BuyStamina },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftActivityShow), RechargeActivity },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftSubReward), SubReward },
	};

	// The seconds from entering the city to the online award, which the menu's Activity entry counts down.
	public const int OnlineAwardSeconds = 300;

	static Taken Of(GameSession session)
	{
		lock (taken)
		{
			Taken t;
			if (!taken.TryGetValue(session.role.Id, out t))
				taken[session.role.Id] = t = new Taken();
			return t;
		}
	}

	// Gives "type,id,number": coin (2), blue diamonds (4) or an item (5).
	static void Give(GameSession session, int type, int id, int number)
	{
		if (type == (int)lib.ItemType.Gold)
			session.role.AddCoin(session, number);
		else if (type == (int)lib.ItemType.BlueDiamond)
			session.role.AddDiamonds(session, number);
		else
			session.role.AddItem(session, id, number);
	}

	// A list of drop packets (s_drop_packet_info ids), each "type,id,?,number".
	static void GiveDrops(GameSession session, string packets)
	{
		foreach (string packet in packets.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			foreach (Dictionary<string, object> row in Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = @p", int.Parse(packet)))
			{
				string[] drop = ((string)row["packet"]).Split(',');
				Give(session, int.Parse(drop[0]), int.Parse(drop[1]), int.Parse(drop[3]));
			}
	}

	// The sub-package's reward, once: a mail holding sub_reward_mail_attachment's drop packets, each entry
	// "type,id,count,weight" as its screen (PackageDownLoad) reads it.
	static void SubReward(GameSession session, byte[] body)
	{
		if (!Of(session).gifts.Add("sub"))
		{
			session.Refuse(lib.LogicError.Gift_SubReward_Already_Recived);
			return;
		}
		mail.MailInfo reward = new mail.MailInfo { title = "Download reward", content = "Thank you for downloading the rest of the game.", state = mail.State.CLOSE, remain_time = 30 * 86400 };
		foreach (string packet in Config("sub_reward_mail_attachment").Split(','))
			foreach (string entry in ((string)Tables.Rows("SELECT packet FROM s_drop_packet_info WHERE id = @p", int.Parse(packet))[0]["packet"]).Split(';'))
			{
				string[] part = entry.Split(',');
				reward.items.Add(new lib.Item { type = (lib.ItemType)int.Parse(part[0]), item_id = int.Parse(part[1]), num = int.Parse(part[2]) });
			}
		MailReplies.Send(session, reward);
	}

	public static void SetStamina(GameSession session, int stamina)
	{
		int change = stamina - session.role.stamina;
		session.role.stamina = stamina;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Stamina, value = stamina, change = change });
	}

	static string Config(string name)
	{
		return (string)Tables.Rows("SELECT number FROM s_config_info WHERE name = @p", name)[0]["number"];
	}

	// The days signed this month, the day that can be signed today (none once signed) and the month (0 is January).
	static void FindSign(GameSession session, byte[] body)
	{
		Taken t = Of(session);
		bool today = t.signedOn == DateTime.Today;
		int days = Tables.Rows("SELECT id FROM s_sign_info WHERE month = @p", DateTime.Today.Month).Count;
		session.Send(Packages.Gift, Messages.GiftFindSignResponse, new gift.FindSignResponse
		{
			days = t.signedDays, sign_days = today || t.signedDays >= days ? 0 : t.signedDays + 1, month = DateTime.Today.Month - 1,
		});
	}

	static void Sign(GameSession session, byte[] body)
	{
		Taken t = Of(session);
		List<Dictionary<string, object>> day = Tables.Rows("SELECT showid FROM s_sign_info WHERE month = @p AND days = @p1", DateTime.Today.Month, t.signedDays + 1);
		if (t.signedOn == DateTime.Today || day.Count == 0)
		{
			session.Refuse(lib.LogicError.Gift_Sign_Current_Already_Sign);
			return;
		}
		t.signedOn = DateTime.Today;
		t.signedDays++;
		string[] reward = ((string)day[0]["showid"]).Split(',');
		Give(session, int.Parse(reward[0]), int.Parse(reward[1]), int.Parse(reward[2]));
		session.Send(Packages.Gift, Messages.GiftSignResponse, new gift.SignResponse { state = true });
	}

	// A day's targets (day 0 asks for the first): each with the role's level as its progress.
	static void SevenDays(GameSession session, byte[] body)
	{
		int day = Math.Max(1, SysUtil.DeserializeProtobuf<gift.ServenDayShow>(body).day);
		gift.ServenDayShowResponse reply = new gift.ServenDayShowResponse { show = true, day = day };
		foreach (Dictionary<string, object> row in Tables.Rows("SELECT id, targetX FROM s_serven_day_info WHERE day = @p ORDER BY id", day))
		{
			int id = Tables.Int(row["id"]);
			reply.records.Add(new gift.ServenDayShowResponse.Record
			{
				id = id, value = session.role.info.level,
				button = Of(session).gifts.Contains("seven" + id) ? gift.ServenDayButton.RECEIVEYET
					: session.role.info.level >= Tables.Int(row["targetX"]) ? gift.ServenDayButton.RECEIVE : gift.ServenDayButton.RECEIVECANT,
			});
		}
		session.Send(Packages.Gift, Messages.GiftServenDayShowResponse, reply);
	}

	static void SevenDayReward(GameSession session, byte[] body)
	{
		gift.ServenDayReward request = SysUtil.DeserializeProtobuf<gift.ServenDayReward>(body);
		List<Dictionary<string, object>> rows = Tables.Rows("SELECT targetX, show FROM s_serven_day_info WHERE id = @p", request.id);
		if (rows.Count == 0 || session.role.info.level < Tables.Int(rows[0]["targetX"]))
			session.Refuse(lib.LogicError.Gift_TargetCollect_Not_Reach);
		else if (!Of(session).gifts.Add("seven" + request.id))
			session.Refuse(lib.LogicError.Gift_TargetCollect_Has_Collect);
		else
		{
			foreach (string item in ((string)rows[0]["show"]).Split(';'))
				session.role.AddItem(session, int.Parse(item.Split(',')[0]), int.Parse(item.Split(',')[1]));
			session.Send(Packages.Gift, Messages.GiftServenDayRewardResponse, new gift.ServenDayRewardResponse { id = request.id });
		}
	}

	// Day 1's gifts are open (a new role has logged in one day); its VIP gift needs the row's VIP level.
	static void LoginGifts(GameSession session, byte[] body)
	{
		gift.FindInfoResponse reply = new gift.FindInfoResponse();
		reply.list.Add(new gift.ReceiveInfo
		{
			days = 1,
			state = Of(session).gifts.Contains("login1") ? gift.ReceiveState.RECIEVED : gift.ReceiveState.OPEN,
			vip_state = Of(session).gifts.Contains("login1vip") ? gift.ReceiveState.RECIEVED : gift.ReceiveState.OPEN,
		});
		session.Send(Packages.Gift, Messages.GiftFindInfoResponse, reply);
	}

	static void LoginGift(GameSession session, byte[] body)
	{
		gift.Receive request = SysUtil.DeserializeProtobuf<gift.Receive>(body);
		List<Dictionary<string, object>> rows = Tables.Rows("SELECT dropPacket, vip_level, dropPacket_vip FROM s_gift_info WHERE type = 1 AND level = @p", request.days);
		if (request.days != 1 || rows.Count == 0)
			session.Refuse(lib.LogicError.Gift_Receive_Days_Not_Enough);
		else if (request.is_vip && Vip < Tables.Int(rows[0]["vip_level"]))
			session.Refuse(lib.LogicError.Gift_Receive_Vip_Limit);
		else if (!Of(session).gifts.Add("login" + request.days + (request.is_vip ? "vip" : "")))
			session.Refuse(lib.LogicError.Gift_ReceiveVipGift_Already_Get);
		else
		{
			GiveDrops(session, (string)rows[0][request.is_vip ? "dropPacket_vip" : "dropPacket"]);
			session.Send(Packages.Gift, Messages.GiftReceiveResponse, new gift.ReceiveResponse { state = true });
		}
	}

	// The target gifts not yet taken, reached when the role's level is at the row's condition.
	static void Targets(GameSession session, byte[] body)
	{
		gift.TargetListResponse reply = new gift.TargetListResponse();
		foreach (Dictionary<string, object> row in Tables.Rows("SELECT id, condition FROM s_gift_target_reward_info ORDER BY id"))
			if (!Of(session).gifts.Contains("target" + row["id"]))
				reply.list.Add(new gift.TargetListResponse.TargetInfo { id = Tables.Int(row["id"]), reached = session.role.info.level >= Tables.Int(row["condition"]), value = session.role.info.level });
		session.Send(Packages.Gift, Messages.GiftTargetListResponse, reply);
	}

	static void Target(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<gift.TargetCollect>(body).id;
		List<Dictionary<string, object>> rows = Tables.Rows("SELECT condition, DropPacket FROM s_gift_target_reward_info WHERE id = @p", id);
		if (rows.Count == 0)
			session.Refuse(lib.LogicError.Gift_TargetCollect_Invalid_Id);
		else if (session.role.info.level < Tables.Int(rows[0]["condition"]))
			session.Refuse(lib.LogicError.Gift_TargetCollect_Not_Reach);
		else if (!Of(session).gifts.Add("target" + id))
			session.Refuse(lib.LogicError.Gift_TargetCollect_Has_Collect);
		else
		{
			GiveDrops(session, (string)rows[0]["DropPacket"]);
			session.Send(Packages.Gift, Messages.GiftTargetCollectResponse, new gift.TargetCollectResponse { id = id });
		}
	}

	static void Code(GameSession session, byte[] body)
	{
		string key = SysUtil.DeserializeProtobuf<gift.CdKey>(body).key;
		if (key != GiftCode)
			session.Refuse(lib.LogicError.Gift_CdKey_Not_Exists);
		else if (!Of(session).gifts.Add("code"))
			session.Refuse(lib.LogicError.Gift_CdKey_Has_Used);
		else
		{
			session.role.AddCoin(session, 500);
			session.role.AddItem(session, 4003, 1);
			session.Send(Packages.Gift, Messages.GiftCdKeyResponse, new gift.CdKeyResponse());
		}
	}

	// Once a day, gift_stamina_value more stamina.
	static void DailyStamina(GameSession session, byte[] body)
	{
		if (Of(session).dailyStamina)
		{
			session.Refuse(lib.LogicError.Gift_DailyStamina_Has_Received);
			return;
		}
		Of(session).dailyStamina = true;
		SetStamina(session, session.role.stamina + int.Parse(Config("gift_stamina_value")));
		session.Send(Packages.Gift, Messages.GiftDailyStaminaResponse, new gift.DailyStaminaResponse());
	}

	// The next purchase's price in the VIP level's strengthbuy list; profile_stamina_buy_add more stamina.
	static void BuyStamina(GameSession session, byte[] body)
	{
		Taken t = Of(session);
		string[] prices = ((string)Tables.Rows("SELECT strengthbuy FROM s_vip_info WHERE id = @p", Vip)[0]["strengthbuy"]).Split(',');
		if (t.staminaBought >= prices.Length)
			session.Refuse(lib.LogicError.Profile_StaminaBuy_Limit);
		else if (!session.role.AddDiamonds(session, -int.Parse(prices[t.staminaBought])))
			session.Refuse(lib.LogicError.Profile_StaminaBuy_Diamond_Not_Enough);
		else
		{
			t.staminaBought++;
			SetStamina(session, session.role.stamina + int.Parse(Config("profile_stamina_buy_add")));
			session.Send(Packages.Profile, Messages.ProfileStaminaBuyResponse, new profile.StaminaBuyResponse { state = true });
		}
	}

	// The recharge event of the week, with its rewards for recharging; none can be received. The level race's page is
	// ActivityReplies'.
	static void RechargeActivity(GameSession session, byte[] body)
	{
		gift.ActivitySubject subject = SysUtil.DeserializeProtobuf<gift.ActivityShow>(body).subject;
		if (subject != null && subject.type == gift.ActivityType.RankingLevel)
		{
			ActivityReplies.RacePage(session, subject);
			return;
		}
		int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		gift.ActivityShowResponse reply = new gift.ActivityShowResponse
		{
			start_time = now - 86400, end_time = now + 6 * 86400, describe = "Recharge during the event for its rewards", banner_button = gift.ActivityButton.ButtonRecharge,
		};
		reply.rewards.Add(new gift.ActivityShowResponse.RewardInfo { id = 1, describe = "Recharge 60 diamonds: 300 coin", button = gift.ActivityButton.ButtonCantReceive });
		reply.rewards.Add(new gift.ActivityShowResponse.RewardInfo { id = 2, describe = "Recharge 300 diamonds: a Great Elixir", button = gift.ActivityButton.ButtonCantReceive });
		session.Send(Packages.Gift, Messages.GiftActivityShowResponse, reply);
	}
}
