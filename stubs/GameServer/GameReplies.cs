// Stand-in for the game server's logic: the answers to the requests of the client's start (handshake, login,
// roles, entering the game and its city) and to the requests right after it, built from the game's own message
// classes with plausible values. Roles live in memory while the server runs, per account.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class GameReplies
{
	// The city the client enters after the game (s_city_info).
	const int CityMapId = 1;

	static readonly Dictionary<int, List<role.RoleListResponse.RoleInfo>> roles = new Dictionary<int, List<role.RoleListResponse.RoleInfo>>();
	static long lastRoleId = 10000;

	static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedPing), (s, b) => s.Send(Packages.Shared, Messages.SharedPing, new shared.Ping { is_response = true }) },
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedOnStart), OnStart },
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedIlleaglThread), (s, b) => s.Send(Packages.Shared, Messages.SharedIlleaglThreadResponse, new shared.IlleaglThreadResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Account, Messages.AccountLogin), Login },
		{ SysUtil.MsgIdSplice(Packages.Role, Messages.RoleRoleList), (s, b) => SendRoleList(s) },
		{ SysUtil.MsgIdSplice(Packages.Role, Messages.RoleCreateRole), CreateRole },
		{ SysUtil.MsgIdSplice(Packages.Role, Messages.RoleEnterGame), EnterGame },
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedServerTime), (s, b) => s.Send(Packages.Shared, Messages.SharedServerTimeResponse, new shared.ServerTimeResponse { time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }) },
		// What the client asks for right after entering: a new role's profile, and empty tasks, skills, bag and equipment
		// (the client gives a new role its starter skills itself).
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileGetUserInfo), (s, b) => s.Send(Packages.Profile, Messages.ProfileGetUserInfoResponse, new profile.GetUserInfoResponse { level = s.role.level, coin = 1000 }) },
		{ SysUtil.MsgIdSplice(Packages.Task, Messages.TaskFindRoleTask), (s, b) => s.Send(Packages.Task, Messages.TaskFindRoleTaskResponse, new task.FindRoleTaskResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Skill, Messages.SkillBattleSkillList), (s, b) => s.Send(Packages.Skill, Messages.SkillBattleSkillListResponse, new skill.BattleSkillListResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Pkg, Messages.PkgFindMainPackage), (s, b) => s.Send(Packages.Pkg, Messages.PkgFindMainPackageResponse, new pkg.FindMainPackageResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Equip, Messages.EquipFindRoleEquip), (s, b) => s.Send(Packages.Equip, Messages.EquipFindRoleEquipResponse, new equip.FindRoleEquipResponse()) },
		// The city asks for its events (none) and, once loaded, for the roles in it: the player's own.
		{ SysUtil.MsgIdSplice(Packages.Battle, Messages.BattleList), (s, b) => s.Send(Packages.Battle, Messages.BattleListResponse, new battle.ListResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidRaidLoadingSuccess), CityLoaded },
		// The city's screens ask for stamina (full), the menu's news, the open rooms and the banners (none).
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileGetStamina), (s, b) => s.Send(Packages.Profile, Messages.ProfileGetStaminaResponse, new profile.GetStaminaResponse { stamina = 100, recover_time = 300 }) },
		{ SysUtil.MsgIdSplice(Packages.Profile, Messages.ProfileMenuInfo), (s, b) => s.Send(Packages.Profile, Messages.ProfileMenuInfoResponse, new profile.MenuInfoResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Pve, Messages.PveCurrentRoomList), (s, b) => s.Send(Packages.Pve, Messages.PveCurrentRoomListResponse, new pve.CurrentRoomListResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Gift, Messages.GiftExtraDataList), (s, b) => s.Send(Packages.Gift, Messages.GiftExtraDataListResponse, new gift.ExtraDataListResponse { type = SysUtil.DeserializeProtobuf<gift.ExtraDataList>(b).type }) },
	};

	// False when the request has no answer here.
	public static bool Answer(GameSession session, int id, byte[] body)
	{
		Action<GameSession, byte[]> reply;
		if (!replies.TryGetValue(id, out reply))
			return false;
		reply(session, body);
		return true;
	}

	static void OnStart(GameSession session, byte[] body)
	{
		string key = new string(Enumerable.Range(0, 8).Select(i => (char)('a' + Random.Shared.Next(26))).ToArray());
		session.Send(Packages.Shared, Messages.SharedOnStartResponse, new shared.OnStartResponse { server_time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), private_key = key, support = true });
		session.SetPrivateKey(key);
	}

	// An unknown token is the error the client sends back to its login.
	static void Login(GameSession session, byte[] body)
	{
		session.accountId = AccountWeb.AccountOf(SysUtil.DeserializeProtobuf<account.Login>(body).token);
		if (session.accountId == 0)
			session.Send(Packages.Shared, Messages.SharedLogicError, new shared.LogicError { id = (int)lib.LogicError.Account_Login_Not_Exists });
		else
			session.Send(Packages.Account, Messages.AccountLoginResponse, new account.LoginResponse { account_id = session.accountId });
	}

	static List<role.RoleListResponse.RoleInfo> RolesOf(GameSession session)
	{
		List<role.RoleListResponse.RoleInfo> list;
		if (!roles.TryGetValue(session.accountId, out list))
			roles[session.accountId] = list = new List<role.RoleListResponse.RoleInfo>();
		return list;
	}

	static void SendRoleList(GameSession session)
	{
		role.RoleListResponse reply = new role.RoleListResponse();
		lock (roles)
		{
			reply.list.AddRange(RolesOf(session));
		}
		session.Send(Packages.Role, Messages.RoleRoleListResponse, reply);
	}

	static void CreateRole(GameSession session, byte[] body)
	{
		role.CreateRole request = SysUtil.DeserializeProtobuf<role.CreateRole>(body);
		role.RoleListResponse.RoleInfo made = new role.RoleListResponse.RoleInfo { name = request.name, career = request.career, level = 1, equipment = StarterEquipment() };
		lock (roles)
		{
			made.role_id = ++lastRoleId;
			RolesOf(session).Add(made);
		}
		session.Send(Packages.Role, Messages.RoleCreateRoleResponse, new role.CreateRoleResponse { role_id = made.role_id });
	}

	// Entering the game also puts the role in its city.
	static void EnterGame(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<role.EnterGame>(body).role_id;
		lock (roles)
		{
			session.role = RolesOf(session).FirstOrDefault(r => r.role_id == id);
		}
		if (session.role == null)
			return;
		session.Send(Packages.Role, Messages.RoleEnterGameResponse, new role.EnterGameResponse { role_id = id, career = session.role.career, name = session.role.name });
		session.Send(Packages.Raid, Messages.RaidMapEnterResponse, new raid.MapEnter { map_id = CityMapId });
	}

	// A new role's gear (s_equip_xinshou_info, s_item_info).
	static lib.EquipmentSummary StarterEquipment()
	{
		return new lib.EquipmentSummary { head = 101, chest = 102, ring = 103, shoes = 104, weapon = 105, necklace = 106 };
	}

	static void CityLoaded(GameSession session, byte[] body)
	{
		raid.NewRoleInitialize reply = new raid.NewRoleInitialize();
		reply.list.Add(new raid.NewRoleInitialize.RoleInfo
		{
			role_id = session.role.role_id, career = session.role.career, name = session.role.name, level = session.role.level,
			hp = 1000, hp_max = 1000, mp = 100, mp_max = 100,
			position = new lib.Position(), rotation = new lib.Rotation(), equipment = session.role.equipment,
		});
		session.Send(Packages.Raid, Messages.RaidNewRoleInitialize, reply);
	}
}
