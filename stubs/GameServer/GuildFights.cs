// Stand-in for the game server's guild fights, run on BattleReplies. The challenge: in the challenge's map the role
// fights a copy of the rival member it challenged (a robot the client drives with its AI, the role its master),
// stronger for each star asked (one star is a fair fight, three are too much for a new role), started after the
// countdown; its end is the report (FinishResponse, the reward on a win). The battle of a hundred: in the fight map
// the role meets a copy of the rival's master who called it; felling it wins the battle (BattleFinish with its
// reward, the kill the role's), and the role's own death leaves it no revive.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class GuildFights
{
	// s_scene_list's challenge map; the copies' AI (s_ai_info).
	const int ChallengeMap = 1801, RivalAi = 2131;

	// A fight against a copy of the member with the strength given.
	static void Begin(GameSession session, GuildReplies.Member rival, int hp, int damage, Action<GameSession, bool> over)
	{
		BattleReplies.Fight fight = BattleReplies.Begin(session);
		fight.Add(rival.id, lib.Actor.Type.PLAYER, BattleReplies.EnemyGroup, hp, damage, 50);
		fight.loaded = s =>
		{
			raid.NewRoleInitialize roles = new raid.NewRoleInitialize();
			roles.list.Add(BattleReplies.RoleInMap(s.role, 0, -200));
			roles.list.Add(new raid.NewRoleInitialize.RoleInfo
			{
				role_id = rival.id, career = rival.career, name = rival.name, level = rival.level, group = BattleReplies.EnemyGroup,
				hp = hp, hp_max = hp, mp = 100, mp_max = 100, robot_ai = RivalAi,
				position = new lib.Position { z = 200 }, rotation = new lib.Rotation(), equipment = s.role.info.equipment,
			});
			s.Send(Packages.Raid, Messages.RaidNewRoleInitialize, roles);
			s.Send(Packages.Raid, Messages.RaidChangeRobotMaster, new raid.ChangeRobotMaster { robot_id = rival.id, master_id = s.role.Id });
			s.Send(Packages.Raid, Messages.RaidGameStart, new raid.GameStart { escape_time = 180 });
		};
		fight.over = over;
	}

	public static void Challenge(GameSession session, byte[] body)
	{
		guild.Challenge request = SysUtil.DeserializeProtobuf<guild.Challenge>(body);
		GuildReplies.Member self;
		GuildReplies.Member rival = GuildBattleReplies.Rival(GuildReplies.Of(session.role, out self)).members.First(m => m.id == request.role_id);
		Begin(session, rival, 500 * request.star, 30 * request.star * request.star, (s, won) =>
		{
			guild.FinishResponse finish = new guild.FinishResponse { win = won };
			if (won)
				finish.reward.AddRange(GuildBattleReplies.Reward(s));
			s.Send(Packages.Guild, Messages.GuildFinishResponse, finish);
		});
		session.Send(Packages.Guild, Messages.GuildChallengeResponse, new guild.ChallengeResponse { map_id = ChallengeMap });
	}

	public static void Accept(GameSession session, byte[] body)
	{
		int map = (int)SysUtil.DeserializeProtobuf<guild.BattleAccept>(body).map_id;
		GuildReplies.Member self;
		GuildReplies.Member caller = GuildBattleReplies.Rival(GuildReplies.Of(session.role, out self)).members[0];
		Begin(session, caller, 500, 50, (s, won) =>
		{
			if (!won)
				return;
			guild.BattleFinish finish = new guild.BattleFinish { win = true, score = 30 };
			finish.list.AddRange(GuildBattleReplies.Reward(s));
			s.Send(Packages.Guild, Messages.GuildBattleFinish, finish);
		});
		session.Send(Packages.Guild, Messages.GuildBattleAccpetResponse, new guild.BattleAccpetResponse { map_id = map });
	}
}
