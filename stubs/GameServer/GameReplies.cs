// Stand-in for the game server's logic: the answers to the requests of the client's start (handshake, login,
// roles, entering the game and its city) and to the requests right after it, built from the game's own message
// classes with plausible values. Roles live in memory while the server runs, per account. Any other request
// whose <Package><Name>Response stands in Messages gets that answer (<package>.<Name>Response), carrying the
// request's values where it has a field of the same name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Seed;

static class GameReplies
{
	public static readonly Dictionary<int, List<Role>> roles = new Dictionary<int, List<Role>>();
	static long lastRoleId = 10000;

	static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedPing), (s, b) => s.Send(Packages.Shared, Messages.SharedPing, new shared.Ping { is_response = true }) },
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedOnStart), OnStart },
		// The thread check: the process names the client is to look out for.
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedIlleaglThread), (s, b) => s.Send(Packages.Shared, Messages.SharedIlleaglThreadResponse, new shared.IlleaglThreadResponse { name = { "speedhack", "memoryeditor" } }) },
		{ SysUtil.MsgIdSplice(Packages.Account, Messages.AccountLogin), Login },
		{ SysUtil.MsgIdSplice(Packages.Role, Messages.RoleRoleList), (s, b) => SendRoleList(s) },
		{ SysUtil.MsgIdSplice(Packages.Role, Messages.RoleCreateRole), CreateRole },
		{ SysUtil.MsgIdSplice(Packages.Role, Messages.RoleEnterGame), EnterGame },
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedServerTime), (s, b) => s.Send(Packages.Shared, Messages.SharedServerTimeResponse, new shared.ServerTimeResponse { time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }) },
		// What the client asks for right after entering: the role's profile and bag (the equipment: EquipReplies), and
		// empty skills (the client gives a new role its starter skills itself); the tasks are TaskReplies'.
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileGetUserInfo), SendUserInfo },
		{ SysUtil.MsgIdSplice(Packages.Skill, Messages.SkillBattleSkillList), (s, b) => s.Send(Packages.Skill, Messages.SkillBattleSkillListResponse, new skill.BattleSkillListResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgFindMainPackage), SendBag },
		// The city asks for its events: ActivityReplies; the roles in it once loaded: CityReplies.
		// The city's screens ask for stamina, the menu (each entry of s_menu_info open, with no news, but the mail's,
		// which the new-mail push adds; the Activity entry counts down to the online award) and the banners (none);
		// its rooms' doors: BattleRoomReplies.
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileGetStamina), (s, b) => s.Send(Packages.Profile, Messages.ProfileGetStaminaResponse, new profile.GetStaminaResponse { stamina = s.role.stamina, recover_time = 300 }) },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileMenuInfo), SendMenu },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftExtraDataList), (s, b) => s.Send(Packages.Gift, Messages.GiftExtraDataListResponse, new gift.ExtraDataListResponse { type = SysUtil.DeserializeProtobuf<gift.ExtraDataList>(b).type }) },
	};

	// The answers written by hand: the start's above, then each job's own.
	static readonly Dictionary<int, Action<GameSession, byte[]>>[] handWritten = { replies, BattleReplies.replies, AccountReplies.replies, CityReplies.replies, BagReplies.replies, TaskReplies.replies, GuideReplies.replies, FriendReplies.replies, ShopReplies.replies, PaymentReplies.replies, GiftReplies.replies, EquipReplies.replies, ChatReplies.replies, MailReplies.replies, GuildReplies.replies, StatisticsReplies.replies, GuildBattleReplies.replies, PveReplies.replies, SkillReplies.replies, PetReplies.replies, WingReplies.replies, WeaponReplies.replies, InviteReplies.replies, LuckyReplies.replies, ActivityReplies.replies, PassReplies.replies, ExceedLimitReplies.replies, ProfileReplies.replies, WordsReplies.replies, HomelandReplies.replies, WantedReplies.replies, SamsaraReplies.replies, WorldBossReplies.replies, CounterpartReplies.replies, TeamReplies.replies, BattleRoomReplies.replies, CardReplies.replies, PvpReplies.replies, SpiritReplies.replies, GmReplies.replies };

	// False when the request has no answer here.
	public static bool Answer(GameSession session, int id, byte[] body)
	{
		foreach (Dictionary<int, Action<GameSession, byte[]>> table in handWritten)
		{
			Action<GameSession, byte[]> reply;
			if (table.TryGetValue(id, out reply))
			{
				reply(session, body);
				return true;
			}
		}
		return AnswerByName(session, id, body);
	}

	// <package>.<Name>Response for the request <package>.<Name>, with the request's values copied into the fields
	// of the same name and type.
	static bool AnswerByName(GameSession session, int id, byte[] body)
	{
		foreach (FieldInfo package in typeof(Packages).GetFields())
			foreach (FieldInfo message in typeof(Messages).GetFields())
			{
				if (!message.Name.StartsWith(package.Name) || SysUtil.MsgIdSplice((int)package.GetValue(null), (int)message.GetValue(null)) != id)
					continue;
				FieldInfo response = typeof(Messages).GetField(message.Name + "Response");
				string name = package.Name.ToLowerInvariant() + "." + message.Name.Substring(package.Name.Length);
				Type answerType = typeof(Packages).Assembly.GetType(name + "Response");
				if (response == null || answerType == null)
					continue;
				object answer = Activator.CreateInstance(answerType);
				Type requestType = typeof(Packages).Assembly.GetType(name);
				if (requestType != null)
				{
					object request = ProtoBuf.Serializer.NonGeneric.Deserialize(requestType, new System.IO.MemoryStream(body));
					foreach (PropertyInfo to in answerType.GetProperties())
					{
						PropertyInfo from = requestType.GetProperty(to.Name);
						if (from != null && to.CanWrite && from.PropertyType == to.PropertyType)
							to.SetValue(answer, from.GetValue(request));
					}
				}
				session.Send((int)package.GetValue(null), (int)response.GetValue(null), answer);
				return true;
			}
		return false;
	}

	static void OnStart(GameSession session, byte[] body)
	{
		Console.WriteLine("  server " + SysUtil.DeserializeProtobuf<shared.OnStart>(body).server_id);
		string key = new string(Enumerable.Range(0, 8).Select(i => (char)('a' + Random.Shared.Next(26))).ToArray());
		session.Send(Packages.Shared, Messages.SharedOnStartResponse, new shared.OnStartResponse { server_time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), private_key = key, support = true, data_sha1 = (string)Tables.Rows("SELECT sha1 FROM s_sha1_info WHERE id = 1")[0]["sha1"] });
		session.SetPrivateKey(key);
	}

	// An unknown token is the error the client sends back to its login.
	static void Login(GameSession session, byte[] body)
	{
		session.accountId = AccountWeb.AccountOf(SysUtil.DeserializeProtobuf<account.Login>(body).token);
		if (session.accountId == 0)
			session.Refuse(lib.LogicError.Account_Login_Not_Exists);
		else
			session.Send(Packages.Account, Messages.AccountLoginResponse, new account.LoginResponse { account_id = session.accountId, gm = AccountWeb.IsGm(session.accountId) });
	}

	public static List<Role> RolesOf(GameSession session)
	{
		List<Role> list;
		if (!roles.TryGetValue(session.accountId, out list))
			roles[session.accountId] = list = new List<Role>();
		return list;
	}

	static void SendRoleList(GameSession session)
	{
		role.RoleListResponse reply = new role.RoleListResponse();
		lock (roles)
		{
			reply.list.AddRange(RolesOf(session).Select(r => r.info));
		}
		session.Send(Packages.Role, Messages.RoleRoleListResponse, reply);
	}

	// A name any role holds already is refused.
	static void CreateRole(GameSession session, byte[] body)
	{
		role.CreateRole request = SysUtil.DeserializeProtobuf<role.CreateRole>(body);
		Role made;
		lock (roles)
		{
			if (roles.Values.Any(list => list.Any(r => r.info.name == request.name)))
			{
				session.Refuse(lib.LogicError.Role_CreateRole_Nickname_Unique);
				return;
			}
			made = new Role(++lastRoleId, request.name, request.career);
			RolesOf(session).Add(made);
		}
		session.Send(Packages.Role, Messages.RoleCreateRoleResponse, new role.CreateRoleResponse { role_id = made.Id });
	}

	// Entering the game also puts the role in its city (the first, or the one it went to) and tells it the guide steps
	// it has done and its stages' progress.
	static void EnterGame(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<role.EnterGame>(body).role_id;
		lock (roles)
		{
			session.role = RolesOf(session).FirstOrDefault(r => r.Id == id);
		}
		if (session.role == null)
			return;
		Console.WriteLine("  as " + session.role.info.name);
		session.Send(Packages.Role, Messages.RoleEnterGameResponse, new role.EnterGameResponse { role_id = id, career = session.role.info.career, name = session.role.info.name });
		session.Send(Packages.Raid, Messages.RaidMapEnterResponse, new raid.MapEnter { map_id = CityReplies.CityOf(session.role) });
		GuideReplies.SendKept(session);
		PveReplies.SendProgress(session);
	}

	static void SendMenu(GameSession session, byte[] body)
	{
		profile.MenuInfoResponse reply = new profile.MenuInfoResponse();
		foreach (Dictionary<string, object> menu in Tables.Rows("SELECT id, function FROM s_menu_info WHERE function <> 'mail' ORDER BY id"))
			reply.list.Add(new profile.MenuInfoResponse.MenuDetail { id = Tables.Int(menu["id"]), value = (string)menu["function"] == "Activity" ? GiftReplies.OnlineAwardSeconds : -1 });
		session.Send(Packages.Profile, Messages.ProfileMenuInfoResponse, reply);
	}

	static void SendUserInfo(GameSession session, byte[] body)
	{
		Role role = session.role;
		profile.GetUserInfoResponse reply = new profile.GetUserInfoResponse { level = role.info.level, exp = role.exp, coin = role.coin, diamonds_red = role.diamondsRed, diamonds_blue = role.diamondsBlue, denounce = (int)role.denounce };
		reply.pets.AddRange(PetReplies.Known(role));
		reply.resource.Add(new profile.GetUserInfoResponse.Resource { id = 20, value = role.spirit });
		int escape;
		reply.potion_number = BattleReplies.Potions(role, out escape);
		reply.potion_escape_time = escape;
		session.Send(Packages.Profile, Messages.ProfileGetUserInfoResponse, reply);
	}

	static void SendBag(GameSession session, byte[] body)
	{
		pkg.FindMainPackageResponse reply = new pkg.FindMainPackageResponse();
		reply.list.AddRange(session.role.bag.Select(item => new pkg.ItemInfo { item_id = item.Key, item_num = item.Value }));
		session.Send(Packages.Pkg, Messages.PkgFindMainPackageResponse, reply);
	}
}
