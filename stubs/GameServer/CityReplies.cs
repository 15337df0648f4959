// Stand-in for the game server's cities: entering another city (the role's city is kept), the roles in a city once
// the client has loaded it (the player's own, its spirit following; in the first city two stand-in roles, one of which
// walks a few steps and stops, as another player's moves would come; the masters of BattleRoomReplies' rooms ask it for
// help), the city's members list, and the role's own moves and stops (taken and logged: no other live player sees them).
// The player's own role comes in the fashions it wears.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class CityReplies
{
	// The city's two other roles (of FriendReplies.Others), where they stand (hundredths, as the client sends positions).
	static readonly Role[] others = FriendReplies.Others.Where(o => o.id < 20000).Select(o => new Role(o.id, o.name, o.career)).ToArray();
	static readonly lib.Position[] standing = { new lib.Position { x = 300, z = 500 }, new lib.Position { x = -400, z = 600 } };
	static readonly lib.Position walkedTo = new lib.Position { x = 300, z = 800 };
	// The first city (s_city_info), where a new role enters and the others stand, and each role's city when it
	// has gone to another: role id -> s_city_info id.
	const int FirstCity = 1;
	static readonly Dictionary<long, int> cityOf = new Dictionary<long, int>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidMapEnter), EnterCity },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidRaidLoadingSuccess), CityLoaded },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidCityMapMembers), Members },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidMove), (s, b) => Console.WriteLine("  moves to " + At(SysUtil.DeserializeProtobuf<raid.Move>(b).current_position)) },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidStop), (s, b) => Console.WriteLine("  stops at " + At(SysUtil.DeserializeProtobuf<raid.Stop>(b).position)) },
	};

	static void EnterCity(GameSession session, byte[] body)
	{
		int city = SysUtil.DeserializeProtobuf<raid.MapEnter>(body).map_id;
		lock (cityOf)
		{
			cityOf[session.role.Id] = city;
		}
		Console.WriteLine("  enters city " + city);
		session.Send(Packages.Raid, Messages.RaidMapEnterResponse, new raid.MapEnter { map_id = city });
	}

	// The player's own role first (the client reads the first as its own), then the others where they are; the
	// first other walks to walkedTo and stops there a second later. The rooms' masters ask the role for help.
	static void CityLoaded(GameSession session, byte[] body)
	{
		raid.NewRoleInitialize reply = new raid.NewRoleInitialize();
		reply.list.Add(InCity(session.role, new lib.Position()));
		BattleRoomReplies.AskHelp(session);
		if (CityOf(session.role) != FirstCity)
		{
			session.Send(Packages.Raid, Messages.RaidNewRoleInitialize, reply);
			return;
		}
		for (int i = 0; i < others.Length; i++)
			reply.list.Add(InCity(others[i], standing[i]));
		session.Send(Packages.Raid, Messages.RaidNewRoleInitialize, reply);
		lib.Actor walker = new lib.Actor { id = others[0].Id };
		session.Send(Packages.Raid, Messages.RaidMove, new raid.Move { actor = walker, current_position = walkedTo });
		System.Threading.Tasks.Task.Delay(1000).ContinueWith(t => session.Send(Packages.Raid, Messages.RaidStop, new raid.Stop { actor = walker, position = walkedTo, rotation = new lib.Rotation() }));
	}

	public static int CityOf(Role role)
	{
		int city;
		lock (cityOf)
		{
			return cityOf.TryGetValue(role.Id, out city) ? city : FirstCity;
		}
	}

	static raid.NewRoleInitialize.RoleInfo InCity(Role role, lib.Position position)
	{
		raid.NewRoleInitialize.RoleInfo info = new raid.NewRoleInitialize.RoleInfo
		{
			role_id = role.Id, career = role.info.career, name = role.info.name, level = role.info.level,
			hp = 1000, hp_max = 1000, mp = 100, mp_max = 100,
			position = position, rotation = new lib.Rotation(), equipment = role.info.equipment, sprite_id = role.sprite,
		};
		info.fashion_list.AddRange(role.info.fashions);
		return info;
	}

	static void Members(GameSession session, byte[] body)
	{
		raid.CityMapMembersResponse reply = new raid.CityMapMembersResponse();
		foreach (Role role in others)
			reply.roles.Add(new raid.CityMapMembersResponse.RoleInfo { role_id = role.Id, role_name = role.info.name, career = role.info.career, level = role.info.level });
		session.Send(Packages.Raid, Messages.RaidCityMapMembersResponse, reply);
	}

	// A position as the client sends it (hundredths), in the city's units.
	static string At(lib.Position position)
	{
		return "(" + position.x / 100f + ", " + position.z / 100f + ")";
	}
}
