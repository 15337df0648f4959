// Stand-in for the game server's wings: the role's wing level (a row of static.sql's s_wing_info, from 1) and its
// upgrade, which is also the evolution into the next wing at the top level of one: the row's materials are paid
// (type 17 id 2 is coin, type 5 an item) and the next row must exist and allow the role's level. Kept per role.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class WingReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Wing, Messages.WingWingUpgrade), Upgrade },
	};

	// role id -> s_wing_info row of the wing worn
	static readonly Dictionary<long, int> levels = new Dictionary<long, int>();

	static void Upgrade(GameSession session, byte[] body)
	{
		int level;
		lock (levels)
			if (!levels.TryGetValue(session.role.Id, out level))
				level = 1;
		Dictionary<string, object> row = Tables.Rows("SELECT * FROM s_wing_info WHERE id = @p", level).FirstOrDefault();
		Dictionary<string, object> next = Tables.Rows("SELECT * FROM s_wing_info WHERE id = @p", level + 1).FirstOrDefault();
		if (row == null)
		{
			session.Refuse(lib.LogicError.Wing_WingUpgrade_No_Wing);
			return;
		}
		if (next == null)
		{
			session.Refuse(lib.LogicError.Wing_WingUpgrade_Level_Max);
			return;
		}
		if (Tables.Int(row["level_limit"]) > session.role.info.level)
		{
			session.Refuse(lib.LogicError.Wing_WingUpgrade_Need_Level_Not_Enough);
			return;
		}
		string[] type = ((string)row["meterial_type"]).Split(','), id = ((string)row["meterial_id"]).Split(','), num = ((string)row["num"]).Split(',');
		for (int i = 0; i < type.Length; i++)
		{
			bool coin = type[i] == "17" && id[i] == "2";
			if (coin ? session.role.coin < int.Parse(num[i]) : session.role.Count(int.Parse(id[i])) < int.Parse(num[i]))
			{
				session.Refuse(lib.LogicError.Wing_WingUpgrade_Resource_Not_Enough);
				return;
			}
		}
		for (int i = 0; i < type.Length; i++)
			if (type[i] == "17" && id[i] == "2")
				session.role.AddCoin(session, -int.Parse(num[i]));
			else
				session.role.AddItem(session, int.Parse(id[i]), -int.Parse(num[i]));
		lock (levels)
			levels[session.role.Id] = level + 1;
		session.Send(Packages.Wing, Messages.WingWingUpgradeResponse, new wing.WingUpgradeResponse());
	}
}
