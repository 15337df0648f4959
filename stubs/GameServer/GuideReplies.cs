// Stand-in for the game server's novice guide (package novice): the guide steps each role has completed or
// skipped, kept in memory. They are saved as the client reports them and given back, as the server's push,
// when the role enters the game, so a step done once is not shown again.
using System;
using System.Collections.Generic;
using Seed;

static class GuideReplies
{
	static readonly Dictionary<long, List<int>> kept = new Dictionary<long, List<int>>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Novice, Messages.NoviceCompleteNovice), CompleteNovice },
	};

	static List<int> KeptBy(Role role)
	{
		List<int> list;
		if (!kept.TryGetValue(role.Id, out list))
			kept[role.Id] = list = new List<int>();
		return list;
	}

	public static void SendKept(GameSession session)
	{
		novice.FindRoleNoviceResponse push = new novice.FindRoleNoviceResponse();
		push.novice_list.AddRange(KeptBy(session.role));
		session.Send(Packages.Novice, Messages.NoviceFindRoleNoviceResponse, push);
	}

	static void CompleteNovice(GameSession session, byte[] body)
	{
		novice.CompleteNovice request = SysUtil.DeserializeProtobuf<novice.CompleteNovice>(body);
		List<int> list = KeptBy(session.role);
		foreach (int id in request.novice_list)
			if (!list.Contains(id))
				list.Add(id);
		session.Send(Packages.Novice, Messages.NoviceCompleteNoviceResponse, request);
	}
}
