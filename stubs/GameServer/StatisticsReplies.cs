// Stand-in for the game server's statistics: the client's page views (how often each counted button was pressed)
// are logged and answered.
using System;
using System.Collections.Generic;
using Seed;

static class StatisticsReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedPageView), PageView },
	};

	static void PageView(GameSession session, byte[] body)
	{
		foreach (shared.PageView.PageInfo info in SysUtil.DeserializeProtobuf<shared.PageView>(body).info)
			Console.WriteLine("  " + info.name + ": " + info.number);
		session.Send(Packages.Shared, Messages.SharedPageViewResponse, new shared.PageViewResponse());
	}
}
