// Stand-in for the game server's GM commands (shared.GmOption, from the GM console of an account the server flags as
// GM): "role level N" sets the role's level (one of s_exp_info's) and tells the client as a level-up does; any other
// command, or one from an account that is not a GM, is logged and refused.
using System;
using System.Collections.Generic;
using Seed;

static class GmReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedGmOption), Option },
	};

	static void Option(GameSession session, byte[] body)
	{
		string command = SysUtil.DeserializeProtobuf<shared.GmOption>(body).msg;
		Console.WriteLine("  gm " + command);
		string[] word = command.Split(' ');
		int level;
		if (!AccountWeb.IsGm(session.accountId) || session.role == null || word.Length != 3 || word[0] != "role" || word[1] != "level" || !int.TryParse(word[2], out level)
			|| Tables.Rows("SELECT id FROM s_exp_info WHERE id = @p", level).Count == 0)
		{
			session.Refuse(lib.LogicError.Share_GmOption_Not_Find_Option);
			return;
		}
		int change = level - session.role.info.level;
		session.role.info.level = level;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Level, value = level, change = change });
		TaskReplies.Leveled(session);
	}
}
