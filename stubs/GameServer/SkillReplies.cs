// Stand-in for the game server's skills: the role's five skill groups (static.sql's s_skill_open_info for its
// career) with their levels, the skill enabled in each and the runes opened on each skill; a group's level up
// (s_skill_upgrade_info: coin, and never above the role's level), a rune opened for rune chips
// (s_skill_rune_info's cost item), switching the enabled skill or rune. Kept per role.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class SkillReplies
{
	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Skill, Messages.SkillSkillList), SendSkills },
		{ SysUtil.MsgIdSplice(Packages.Skill, Messages.SkillUpgradeLevel), LevelUp },
		{ SysUtil.MsgIdSplice(Packages.Skill, Messages.SkillActivateRune), OpenRune },
		{ SysUtil.MsgIdSplice(Packages.Skill, Messages.SkillSwitchSkill), SwitchSkill },
		{ SysUtil.MsgIdSplice(Packages.Skill, Messages.SkillSwitchRune), SwitchRune },
	};

	class Group
	{
		public int type, level, enabled;
		// skill id -> open skill (its level reached)
		public readonly List<int> skills = new List<int>();
	}

	class Skills
	{
		public readonly List<Group> groups = new List<Group>();
		// skill id -> the runes opened on it, in order; skill id -> the rune (or the skill itself) it uses
		public readonly Dictionary<int, List<int>> runes = new Dictionary<int, List<int>>();
		public readonly Dictionary<int, int> enabledRune = new Dictionary<int, int>();
	}

	static readonly Dictionary<long, Skills> skills = new Dictionary<long, Skills>();

	// A role's groups start at level 0 with their first skill enabled.
	static Skills Of(Role role)
	{
		lock (skills)
		{
			Skills of;
			if (skills.TryGetValue(role.Id, out of))
				return of;
			skills[role.Id] = of = new Skills();
			foreach (Dictionary<string, object> row in Tables.Rows("SELECT * FROM s_skill_open_info WHERE career = @p ORDER BY type", role.info.career))
				of.groups.Add(new Group { type = Tables.Int(row["type"]), enabled = Tables.Int(row["skillId1"]), skills = { Tables.Int(row["skillId1"]), Tables.Int(row["skillId2"]) } });
			return of;
		}
	}

	// The skills a group has open at the role's level.
	static IEnumerable<int> Open(Role role, Group group)
	{
		Dictionary<string, object> row = Tables.Rows("SELECT * FROM s_skill_open_info WHERE career = @p AND type = @p1", role.info.career, group.type).First();
		if (Tables.Int(row["skillLevel1"]) <= role.info.level)
			yield return Tables.Int(row["skillId1"]);
		if (Tables.Int(row["skillLevel2"]) <= role.info.level)
			yield return Tables.Int(row["skillId2"]);
	}

	// Each open skill is listed as its id, then the last rune opened on it.
	static void SendSkills(GameSession session, byte[] body)
	{
		Skills of = Of(session.role);
		skill.SkillListResponse reply = new skill.SkillListResponse { rune_chip_number = RuneChips(session.role) };
		foreach (Group group in of.groups)
		{
			skill.SkillListResponse.SkillGroup listed = new skill.SkillListResponse.SkillGroup { type = group.type, level = group.level, enable_skill_id = group.enabled };
			foreach (int id in Open(session.role, group))
			{
				skill.SkillListResponse.SkillInfo info = new skill.SkillListResponse.SkillInfo { group_id = group.type, enable_skill_id = EnabledRune(of, id) };
				info.skill_list.Add(id);
				List<int> opened;
				if (of.runes.TryGetValue(id, out opened))
					info.skill_list.Add(opened.Last());
				listed.list.Add(info);
			}
			reply.list.Add(listed);
		}
		session.Send(Packages.Skill, Messages.SkillSkillListResponse, reply);
	}

	static int EnabledRune(Skills of, int skillId)
	{
		int rune;
		return of.enabledRune.TryGetValue(skillId, out rune) ? rune : skillId;
	}

	// The rune chips are s_skill_rune_info's cost item.
	static int RuneChips(Role role)
	{
		Dictionary<string, object> rune = Tables.Rows("SELECT costItemId FROM s_skill_rune_info").FirstOrDefault();
		return rune == null ? 0 : role.Count(Tables.Int(rune["costItemId"]));
	}

	static void LevelUp(GameSession session, byte[] body)
	{
		skill.UpgradeLevel request = SysUtil.DeserializeProtobuf<skill.UpgradeLevel>(body);
		Group group = Of(session.role).groups.FirstOrDefault(g => g.type == request.type);
		Dictionary<string, object> cost = group == null ? null : Tables.Rows("SELECT * FROM s_skill_upgrade_info WHERE type = @p AND level = @p1", group.type, group.level).FirstOrDefault();
		if (cost == null || !Tables.Rows("SELECT id FROM s_skill_upgrade_info WHERE type = @p AND level = @p1", group.type, group.level + 1).Any())
			session.Refuse(lib.LogicError.Skill_UpgradeLevel_Level_Max);
		else if (Tables.Int(cost["requiredLevel"]) > session.role.info.level)
			session.Refuse(lib.LogicError.Skill_UpgradeLevel_Unless_Level);
		else if (!session.role.AddCoin(session, -Tables.Int(cost["costGold"])))
			session.Refuse(lib.LogicError.Skill_UpgradeLevel_Not_Enough_Gold);
		else
		{
			group.level++;
			session.Send(Packages.Skill, Messages.SkillUpgradeLevelResponse, new skill.UpgradeLevelResponse());
		}
	}

	static void OpenRune(GameSession session, byte[] body)
	{
		skill.ActivateRune request = SysUtil.DeserializeProtobuf<skill.ActivateRune>(body);
		Skills of = Of(session.role);
		Dictionary<string, object> rune = Tables.Rows("SELECT * FROM s_skill_rune_info WHERE runeId = @p", request.skill_id).FirstOrDefault();
		int skillId = rune == null ? 0 : Tables.Int(rune["skillId"]);
		List<int> opened;
		if (!of.runes.TryGetValue(skillId, out opened))
			opened = new List<int>();
		if (rune == null)
			session.Refuse(lib.LogicError.Skill_ActivateRune_Invalid_SkillId);
		else if (!of.groups.Any(group => Open(session.role, group).Contains(skillId)))
			session.Refuse(lib.LogicError.Skill_ActivateRune_Skill_Not_Open);
		else if (opened.Contains(request.skill_id))
			session.Refuse(lib.LogicError.Skill_ActivateRune_Has_Exists);
		else if (!session.role.AddItem(session, Tables.Int(rune["costItemId"]), -Tables.Int(rune["costNum"])))
			session.Refuse(lib.LogicError.Skill_ActivateRune_Not_Enough_Item);
		else
		{
			opened.Add(request.skill_id);
			of.runes[skillId] = opened;
			session.Send(Packages.Skill, Messages.SkillActivateRuneRespoonse, new skill.ActivateRuneRespoonse { success = true });
		}
	}

	static void SwitchSkill(GameSession session, byte[] body)
	{
		skill.SwitchSkill request = SysUtil.DeserializeProtobuf<skill.SwitchSkill>(body);
		Group group = Of(session.role).groups.FirstOrDefault(g => g.skills.Contains(request.group_id));
		if (group == null)
			session.Refuse(lib.LogicError.Skill_SwitchSkill_Invalid_SkillId);
		else if (!Open(session.role, group).Contains(request.group_id))
			session.Refuse(lib.LogicError.Skill_SwitchSkill_Skill_Not_Open);
		else
		{
			group.enabled = request.group_id;
			session.Send(Packages.Skill, Messages.SkillSwitchSkillResponse, new skill.SwitchSkillResponse());
		}
	}

	static void SwitchRune(GameSession session, byte[] body)
	{
		skill.SwitchRune request = SysUtil.DeserializeProtobuf<skill.SwitchRune>(body);
		Skills of = Of(session.role);
		Dictionary<string, object> rune = Tables.Rows("SELECT * FROM s_skill_rune_info WHERE runeId = @p", request.skill_id).FirstOrDefault();
		List<int> opened;
		if (rune == null)
			session.Refuse(lib.LogicError.Skill_SwitchRune_Invalid_SkillId);
		else if (!of.runes.TryGetValue(Tables.Int(rune["skillId"]), out opened) || !opened.Contains(request.skill_id))
			session.Refuse(lib.LogicError.Skill_SwitchRune_Rune_Not_Open);
		else
		{
			of.enabledRune[Tables.Int(rune["skillId"])] = request.skill_id;
			session.Send(Packages.Skill, Messages.SkillSwitchRuneResponse, new skill.SwitchRuneResponse());
		}
	}
}
