// Stand-in for the game server's group package (guilds): the guilds in memory while the server runs. Two stand
// already (Ironwood and Silverleaf, whose members are the stand-in's own roles); a role creates one by a
// name no guild holds, paying league_create_pay (s_config_info), or applies to one, whose master takes it in at
// once (pushed as GroupApplyResponse). A member sees the hall and the members, contributes gold, diamonds or
// tokens at the rates of s_config_info and s_sociaty_contribution_info, and leaves (a master's leaving is the
// guild's dissolution, a day later, until the master takes it back). The master edits the texts, takes in the
// stand-in's roles of no guild (who ask to join every guild), raises, lowers and removes the members below, as
// far as s_sociaty_right_info's rights of the position go.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class GuildReplies
{
	public class Member
	{
		public long id;
		public string name;
		public int career, level, combat;
		public group.GroupPosition position;
		public long contribute, history;
		public int contributions;
		// skill id -> level learned
		public readonly Dictionary<int, int> skills = new Dictionary<int, int>();
	}

	public class Guild
	{
		public long id;
		public string name;
		public int level = 1;
		public long money;
		public int attend, wins, dissolute = -1;
		public string notice = string.Empty, declaration = string.Empty;
		public readonly List<Member> members = new List<Member>();
		public readonly HashSet<long> applied = new HashSet<long>();
		// The hall's level is the guild's; the others start at 1.
		public readonly Dictionary<group.BuildType, int> builds = new Dictionary<group.BuildType, int> { { group.BuildType.RESIDENCE, 1 }, { group.BuildType.FIST, 1 }, { group.BuildType.SHOP, 1 }, { group.BuildType.VAULT, 1 } };
		public const int MemberMax = 30, MoneyMax = 10000, ContributeTimes = 5;
	}

	static readonly List<Guild> guilds = new List<Guild>
	{
		new Guild { id = 1, name = "Ironwood", level = 3, money = 2400, attend = 5, wins = 4, notice = "Training at dusk.", members = { new Member { id = 20003, name = "Cato", career = 3, level = 10, combat = 1210, position = group.GroupPosition.MASTER, contribute = 320, history = 900 }, new Member { id = 20005, name = "Edda", career = 2, level = 11, combat = 1330, position = group.GroupPosition.ELITE, contribute = 150, history = 400 } } },
		new Guild { id = 2, name = "Silverleaf", level = 2, money = 800, attend = 3, wins = 1, notice = "All welcome.", members = { new Member { id = 20004, name = "Dara", career = 1, level = 9, combat = 1005, position = group.GroupPosition.MASTER, contribute = 80, history = 200 } } },
	};
	static long lastGuildId = 100;

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupFindGroupAll), FindAll },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupFindGroupByName), FindByName },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupFindGroupByMoney), RankByMoney },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupCreateGroup), Create },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupApplyGroup), Apply },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupEnterGroup), Enter },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupFindMember), FindMembers },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupContribute), Contribute },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupExitGroup), Exit },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupFindBuilds), FindBuilds },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupBuildUpgrade), BuildUpgrade },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupFindGroupSkill), FindSkills },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupGroupSkillUpgrade), SkillUpgrade },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupShopBuy), ShopBuy },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupEditGroup), Edit },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupFindApply), FindApply },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupAcceptApply), AcceptApply },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupOpratePosition), Position },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupKickMember), Kick },
		{ SysUtil.MsgIdSplice(Packages.Group, Messages.GroupCancelDissolute), CancelDissolute },
	};

	public static Guild[] Guilds
	{
		get { lock (guilds) { return guilds.ToArray(); } }
	}

	// The role's guild, and its own member entry there; null when it has none.
	public static Guild Of(Role role, out Member member)
	{
		lock (guilds)
		{
			foreach (Guild guild in guilds)
			{
				member = guild.members.FirstOrDefault(m => m.id == role.Id);
				if (member != null)
					return guild;
			}
			member = null;
			return null;
		}
	}

	static group.GroupView View(Guild guild, Role role)
	{
		return new group.GroupView { group_id = guild.id, name = guild.name, level = guild.level, member_number = guild.members.Count, member_max = Guild.MemberMax, notice = guild.notice, already = guild.applied.Contains(role.Id) };
	}

	static void FindAll(GameSession session, byte[] body)
	{
		group.FindGroupAll request = SysUtil.DeserializeProtobuf<group.FindGroupAll>(body);
		group.FindGroupAllResponse reply = new group.FindGroupAllResponse();
		lock (guilds)
		{
			reply.groups.AddRange(guilds.Skip(request.opera_start).Take(request.opera_lengh).Select(g => View(g, session.role)));
		}
		session.Send(Packages.Group, Messages.GroupFindGroupAllResponse, reply);
	}

	static void FindByName(GameSession session, byte[] body)
	{
		string name = SysUtil.DeserializeProtobuf<group.FindGroupByName>(body).name;
		Guild found;
		lock (guilds)
		{
			found = guilds.FirstOrDefault(g => g.name == name);
		}
		if (found == null)
			session.Refuse(lib.LogicError.Group_FindGroupByName_Not_Find_Group);
		else
			session.Send(Packages.Group, Messages.GroupFindGroupByNameResponse, new group.FindGroupByNameResponse { group = View(found, session.role) });
	}

	// The guilds by their money, the role's own as self (a role in no guild never asks).
	static void RankByMoney(GameSession session, byte[] body)
	{
		Member member;
		Guild own = Of(session.role, out member);
		group.FindGroupByMoneyResponse reply = new group.FindGroupByMoneyResponse();
		reply.groups.AddRange(Guilds.OrderByDescending(g => g.money).Select((g, i) => new group.FindGroupByMoneyResponse.MoneyRank { rank = i + 1, group_name = g.name, level = g.level, money = g.money }));
		reply.self = reply.groups.First(r => r.group_name == own.name);
		session.Send(Packages.Group, Messages.GroupFindGroupByMoneyResponse, reply);
	}

	// league_create_pay: "type,amount" entries joined by ';' (type 2 gold, 4 blue diamonds).
	static void Create(GameSession session, byte[] body)
	{
		group.CreateGroup request = SysUtil.DeserializeProtobuf<group.CreateGroup>(body);
		Member self;
		lock (guilds)
		{
			if (Of(session.role, out self) != null)
			{
				session.Refuse(lib.LogicError.Group_CreateGroup_Already_Has_Group);
				return;
			}
			if (guilds.Any(g => g.name == request.name))
			{
				session.Refuse(lib.LogicError.Group_CreateGroup_Name_Already_Exist);
				return;
			}
			string[][] costs = Config("league_create_pay").Split(';').Select(c => c.Split(',')).ToArray();
			if (!costs.All(c => Pay(session, (lib.ItemType)int.Parse(c[0]), int.Parse(c[1]), true)))
			{
				session.Refuse(lib.LogicError.Group_CreateGroup_Cost_Not_Enough);
				return;
			}
			foreach (string[] c in costs)
				Pay(session, (lib.ItemType)int.Parse(c[0]), int.Parse(c[1]), false);
			Guild made = new Guild { id = ++lastGuildId, name = request.name };
			made.members.Add(NewMember(session.role, group.GroupPosition.MASTER));
			guilds.Add(made);
			session.Send(Packages.Group, Messages.GroupCreateGroupResponse, new group.CreateGroupResponse { group_id = made.id, name = made.name });
		}
	}

	static Member NewMember(Role role, group.GroupPosition position)
	{
		return new Member { id = role.Id, name = role.info.name, career = role.info.career, level = role.info.level, position = position };
	}

	// The client reads nothing in the answer to an application (the package has no message for it), so it carries
	// the request back; the master takes the role in at once.
	static void Apply(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<group.ApplyGroup>(body).group_id;
		Member self;
		lock (guilds)
		{
			Guild guild = guilds.FirstOrDefault(g => g.id == id);
			if (Of(session.role, out self) != null)
				session.Refuse(lib.LogicError.Group_ApplyGroup_Already_Has_Group);
			else if (guild == null)
				session.Refuse(lib.LogicError.Group_AcceptApply_Group_Dont_Exist);
			else if (guild.applied.Contains(session.role.Id))
				session.Refuse(lib.LogicError.Group_ApplyGroup_Already_Apply);
			else
			{
				guild.applied.Add(session.role.Id);
				session.Send(Packages.Group, Messages.GroupApplyGroupResponse, new group.ApplyGroup { group_id = id });
				guild.applied.Remove(session.role.Id);
				guild.members.Add(NewMember(session.role, group.GroupPosition.LOWLIFE));
				session.Send(Packages.Group, Messages.GroupGroupApplyResponse, new group.GroupApplyResponse { group_id = guild.id, group_name = guild.name });
			}
		}
	}

	static void Enter(GameSession session, byte[] body)
	{
		Member self;
		Guild guild = Of(session.role, out self);
		if (guild == null)
		{
			session.Refuse(lib.LogicError.Group_EnterGroup_Not_In_Group);
			return;
		}
		Member master = guild.members.First(m => m.position == group.GroupPosition.MASTER);
		session.Send(Packages.Group, Messages.GroupEnterGroupResponse, new group.EnterGroupResponse
		{
			group_id = guild.id, name = guild.name, level = guild.level, member_number = guild.members.Count, member_max = Guild.MemberMax,
			money = guild.money, contribute_max = Guild.MoneyMax, assets = guild.money, master_id = master.id, master_name = master.name,
			declaration = guild.declaration, notice = guild.notice, contribute = self.contribute, history_contribute = self.history,
			position = self.position, contribute_number = self.contributions, contribute_max_number = Guild.ContributeTimes, dissolute_time = guild.dissolute,
		});
	}

	static void FindMembers(GameSession session, byte[] body)
	{
		Member self;
		Guild guild = Of(session.role, out self);
		if (guild == null)
		{
			session.Refuse(lib.LogicError.Group_FindMember_Not_In_Group);
			return;
		}
		group.FindMemberResponse reply = new group.FindMemberResponse { level = guild.level, member_number = guild.members.Count, member_max = Guild.MemberMax };
		reply.members.AddRange(guild.members.Select(m => new group.FindMemberResponse.Member
		{
			role_id = m.id, role_name = m.name, career = m.career, level = m.level, combat = m.combat, position = m.position, contribute = m.contribute, history_contribute = m.history,
		}));
		session.Send(Packages.Group, Messages.GroupFindMemberResponse, reply);
	}

	// guild_contribute_<kind>_exchange: "base,guild money,contribution"; each base given earns that much, times the
	// factor of s_sociaty_contribution_info's row for the number of bases (its last row beyond).
	static void Contribute(GameSession session, byte[] body)
	{
		group.Contribute request = SysUtil.DeserializeProtobuf<group.Contribute>(body);
		Member self;
		Guild guild = Of(session.role, out self);
		string kind = request.type == lib.ItemType.Gold ? "gold" : request.type == lib.ItemType.BlueDiamond ? "diamond" : "token";
		if (guild == null)
			session.Refuse(lib.LogicError.Group_Contribute_Not_In_Group);
		else if (kind != "token" && self.contributions >= Guild.ContributeTimes)
			session.Refuse(lib.LogicError.Group_Contribute_Current_Number_Limit);
		else if (!Pay(session, request.type, request.number, false))
			session.Refuse(lib.LogicError.Group_Contribute_Cost_Not_Enough);
		else
		{
			int[] exchange = Config("guild_contribute_" + kind + "_exchange").Split(',').Select(int.Parse).ToArray();
			int multiple = request.number / exchange[0];
			int rows = Tables.Rows("SELECT id FROM s_sociaty_contribution_info").Count;
			double factor = Convert.ToDouble(Tables.Rows("SELECT * FROM s_sociaty_contribution_info WHERE id = @p", Math.Min(multiple, rows))[0][kind == "diamond" ? "money" : kind]);
			guild.money = Math.Min(Guild.MoneyMax, guild.money + (long)(exchange[1] * multiple * factor));
			self.contribute += (long)(exchange[2] * multiple * factor);
			self.history += (long)(exchange[2] * multiple * factor);
			if (kind != "token")
				self.contributions++;
			session.Send(Packages.Group, Messages.GroupContributeResponse, new group.ContributeResponse());
		}
	}

	static void Exit(GameSession session, byte[] body)
	{
		Member self;
		lock (guilds)
		{
			Guild guild = Of(session.role, out self);
			if (guild == null)
			{
				session.Refuse(lib.LogicError.Group_ExitGroup_Not_In_Group);
				return;
			}
			if (self.position != group.GroupPosition.MASTER)
				guild.members.Remove(self);
			else
				guild.dissolute = 86400;
		}
		session.Send(Packages.Group, Messages.GroupExitGroupResponse, new group.ExitGroupResponse { dissolute_time = self.position == group.GroupPosition.MASTER ? 86400 : 0 });
	}

	static void FindBuilds(GameSession session, byte[] body)
	{
		Member self;
		Guild guild = Of(session.role, out self);
		group.FindBuildsResponse reply = new group.FindBuildsResponse();
		if (guild != null)
		{
			reply.builds.Add(new group.FindBuildsResponse.BuildInfo { type = group.BuildType.JUYI, level = guild.level });
			reply.builds.AddRange(guild.builds.Select(b => new group.FindBuildsResponse.BuildInfo { type = b.Key, level = b.Value }));
		}
		session.Send(Packages.Group, Messages.GroupFindBuildsResponse, reply);
	}

	// The hall (the guild's level) rises by the guild money of its level's s_sociaty_juyitang_info row; the master
	// and the assistant may raise it.
	static void BuildUpgrade(GameSession session, byte[] body)
	{
		group.BuildType type = SysUtil.DeserializeProtobuf<group.BuildUpgrade>(body).type;
		Member self;
		Guild guild = Of(session.role, out self);
		List<Dictionary<string, object>> cost = type == group.BuildType.JUYI && guild != null ? Tables.Rows("SELECT upgrade_cost FROM s_sociaty_juyitang_info WHERE id = @p", guild.level) : null;
		if (guild == null)
			session.Refuse(lib.LogicError.Group_BuildUpgrade_Not_In_Group);
		else if (cost == null || cost.Count == 0 || self.position > group.GroupPosition.ASSISTANT)
			session.Refuse(lib.LogicError.Group_BuildUpgrade_Level_Limit);
		else if (guild.money < Tables.Int(cost[0]["upgrade_cost"]))
			session.Refuse(lib.LogicError.Group_BuildUpgrade_Money_Not_Enough);
		else
		{
			guild.money -= Tables.Int(cost[0]["upgrade_cost"]);
			guild.level++;
			session.Send(Packages.Group, Messages.GroupBuildUpgradeResponse, new group.BuildUpgradeResponse { type = type });
		}
	}

	static void FindSkills(GameSession session, byte[] body)
	{
		Member self;
		Guild guild = Of(session.role, out self);
		if (guild == null)
		{
			session.Refuse(lib.LogicError.Group_FindGroupSkill_Not_In_Group);
			return;
		}
		group.FindGroupSkillResponse reply = new group.FindGroupSkillResponse();
		reply.skills.AddRange(self.skills.Select(k => new group.FindGroupSkillResponse.SkillInfo { id = k.Key, level = k.Value }));
		session.Send(Packages.Group, Messages.GroupFindGroupSkillResponse, reply);
	}

	// The next level's s_skill_passivity_info row (id 100000000 + skill * 1000 + level) costs contribution.
	static void SkillUpgrade(GameSession session, byte[] body)
	{
		int id = SysUtil.DeserializeProtobuf<group.GroupSkillUpgrade>(body).skill_id;
		Member self;
		Guild guild = Of(session.role, out self);
		int level;
		List<Dictionary<string, object>> next = Tables.Rows("SELECT costNum FROM s_skill_passivity_info WHERE id = @p", 100000000 + id * 1000 + (self != null && self.skills.TryGetValue(id, out level) ? level : 0) + 1);
		if (guild == null)
			session.Refuse(lib.LogicError.Group_GroupSkillUpgrade_Not_In_Group);
		else if (next.Count == 0)
			session.Refuse(lib.LogicError.Group_GroupSkillUpgrade_Level_Limit);
		else if (self.contribute < Tables.Int(next[0]["costNum"]))
			session.Refuse(lib.LogicError.Group_GroupSkillUpgrade_Cost_Not_Enough);
		else
		{
			self.contribute -= Tables.Int(next[0]["costNum"]);
			self.skills[id] = (self.skills.TryGetValue(id, out level) ? level : 0) + 1;
			session.Send(Packages.Group, Messages.GroupGroupSkillUpgradeResponse, new group.GroupSkillUpgradeResponse());
		}
	}

	// s_sociaty_market_info's row for the shop's level lists the goods and their prices in contribution.
	static void ShopBuy(GameSession session, byte[] body)
	{
		group.ShopBuy request = SysUtil.DeserializeProtobuf<group.ShopBuy>(body);
		Member self;
		Guild guild = Of(session.role, out self);
		List<Dictionary<string, object>> shop = guild != null ? Tables.Rows("SELECT goods_max, costNum FROM s_sociaty_market_info WHERE id = @p", guild.builds[group.BuildType.SHOP]) : null;
		int index = shop != null && shop.Count > 0 ? Array.IndexOf(((string)shop[0]["goods_max"]).Split(','), request.item_id.ToString()) : -1;
		if (guild == null)
			session.Refuse(lib.LogicError.Group_ShopBuy_Not_In_Group);
		else if (index < 0)
			session.Refuse(lib.LogicError.Group_ShopBuy_Shop_Data_Not_Find);
		else
		{
			int price = int.Parse(((string)shop[0]["costNum"]).Split(',')[index]) * request.number;
			if (self.contribute < price)
			{
				session.Refuse(lib.LogicError.Group_ShopBuy_Cost_Not_Enough);
				return;
			}
			self.contribute -= price;
			session.role.AddItem(session, request.item_id, request.number);
			session.Send(Packages.Group, Messages.GroupShopBuyResponse, new group.ShopBuyResponse());
		}
	}

	// The master takes the exit back (the client asks only while the dissolution is pending).
	static void CancelDissolute(GameSession session, byte[] body)
	{
		Member self;
		Of(session.role, out self).dissolute = -1;
		session.Send(Packages.Group, Messages.GroupCancelDissoluteResponse, new group.CancelDissoluteResponse());
	}

	// The position's right in s_sociaty_right_info: 1 to remove, 2 to change positions, 3 to edit the texts, 4 to take in.
	static bool Right(Member member, int right)
	{
		return Tables.Int(Tables.Rows("SELECT right" + right + " AS r FROM s_sociaty_right_info WHERE id = @p", (int)member.position)[0]["r"]) > 0;
	}

	static void Edit(GameSession session, byte[] body)
	{
		group.EditGroup request = SysUtil.DeserializeProtobuf<group.EditGroup>(body);
		Member self;
		Guild guild = Of(session.role, out self);
		if (guild == null)
			session.Refuse(lib.LogicError.Group_EditGroup_Has_Not_Group);
		else if (!Right(self, 3))
			session.Refuse(lib.LogicError.Group_EditGroup_Has_Not_Right);
		else
		{
			if (request.type == group.EditGroup.SaveType.DECLARATION)
				guild.declaration = request.declaration;
			else if (request.type == group.EditGroup.SaveType.NOTICE)
				guild.notice = request.notice;
			session.Send(Packages.Group, Messages.GroupEditGroupResponse, new group.EditGroupResponse());
		}
	}

	static IEnumerable<FriendReplies.Other> Applicants()
	{
		return FriendReplies.Others.Where(o => Guilds.All(g => g.members.All(m => m.id != o.id)));
	}

	static void FindApply(GameSession session, byte[] body)
	{
		group.FindApplyResponse reply = new group.FindApplyResponse();
		reply.applys.AddRange(Applicants().Select(o => new group.FindApplyResponse.ApplyRole { role_id = o.id, name = o.name, level = o.level, career = o.career, combat = o.combat }));
		session.Send(Packages.Group, Messages.GroupFindApplyResponse, reply);
	}

	static void AcceptApply(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<group.AcceptApply>(body).role_id;
		Member self;
		Guild guild = Of(session.role, out self);
		FriendReplies.Other other = Applicants().FirstOrDefault(o => o.id == id);
		if (guild == null)
			session.Refuse(lib.LogicError.Group_AcceptApply_Self_Not_In_Group);
		else if (!Right(self, 4))
			session.Refuse(lib.LogicError.Group_AcceptApply_Has_Not_Right);
		else if (other == null)
			session.Refuse(lib.LogicError.Group_AcceptApply_Target_Already_Hash_Group);
		else
		{
			lock (guilds)
				guild.members.Add(new Member { id = other.id, name = other.name, career = other.career, level = other.level, combat = other.combat, position = group.GroupPosition.LOWLIFE });
			session.Send(Packages.Group, Messages.GroupAcceptApplyResponse, new group.AcceptApplyResponse());
		}
	}

	// A member below the role takes the position given; the master who names another the master becomes a member.
	static void Position(GameSession session, byte[] body)
	{
		group.OpratePosition request = SysUtil.DeserializeProtobuf<group.OpratePosition>(body);
		Member self;
		Guild guild = Of(session.role, out self);
		Member target = guild == null ? null : guild.members.First(m => m.id == request.role_id);
		if (guild == null)
			session.Refuse(lib.LogicError.Group_OpratePosition_Not_In_Group);
		else if (!Right(self, 2) || target.position <= self.position)
			session.Refuse(lib.LogicError.Group_OpratePosition_Has_Not_Right);
		else
		{
			if (request.position == group.GroupPosition.MASTER)
				self.position = group.GroupPosition.LOWLIFE;
			target.position = request.position;
			session.Send(Packages.Group, Messages.GroupOpratePositionResponse, new group.OpratePositionResponse());
		}
	}

	static void Kick(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<group.KickMember>(body).role_id;
		Member self;
		Guild guild = Of(session.role, out self);
		Member target = guild == null ? null : guild.members.First(m => m.id == id);
		if (guild == null)
			session.Refuse(lib.LogicError.Group_KickMember_Not_In_Group);
		else if (!Right(self, 1) || target.position <= self.position)
			session.Refuse(lib.LogicError.Group_KickMember_No_Right);
		else
		{
			lock (guilds)
				guild.members.Remove(target);
			session.Send(Packages.Group, Messages.GroupKickMemberResponse, new group.KickMemberResponse());
		}
	}

	// Takes (or, with check, only tests for) what a cost of that type asks: gold, blue diamonds or an item.
	static bool Pay(GameSession session, lib.ItemType type, int amount, bool check)
	{
		if (type == lib.ItemType.Gold)
			return check ? session.role.coin >= amount : session.role.AddCoin(session, -amount);
		if (type == lib.ItemType.BlueDiamond)
			return check ? session.role.diamondsBlue >= amount : session.role.AddDiamonds(session, -amount);
		int item = int.Parse(Config("guild_contribute_token_itemid"));
		return check ? session.role.Count(item) >= amount : session.role.AddItem(session, item, -amount);
	}

	static string Config(string name)
	{
		return (string)Tables.Rows("SELECT number FROM s_config_info WHERE name = @p", name)[0]["number"];
	}
}
