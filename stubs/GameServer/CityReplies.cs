// Stand-in for the game server's city: it takes the role's moves and stops (and logs where the role went).
using System;
using System.Collections.Generic;
using Seed;

static class CityReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidMove), (s, b) => Console.WriteLine("  moves to " + At(SysUtil.DeserializeProtobuf<raid.Move>(b).current_position)) },
		{ SysUtil.MsgIdSplice(Packages.Raid, Messages.RaidStop), (s, b) => Console.WriteLine("  stops at " + At(SysUtil.DeserializeProtobuf<raid.Stop>(b).position)) },
	};

	// A position as the client sends it (hundredths), in the city's units.
	static string At(lib.Position position)
	{
		return "(" + position.x / 100f + ", " + position.z / 100f + ")";
	}
}
