using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The skill screen: five skill groups, each with a level that can be raised and skills of
	/// which one is enabled, each skill with runes opened by rune chips. Under Camera/Panel the
	/// group tabs are "group" + i, the selected group's skills "skill" + i and the selected
	/// skill's runes "rune" + i, each with an "icon" DynamicTexture and a "lock" mark.
	/// </summary>
	class SkillFrame : GUIFrame
	{
		public static SkillFrame Instance = null;
		
		private const int groupCount = 5;
		private int curGroup = 0;
		private int curSkill = 0;
		private int curRune = 0;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<SkillFrame>("Skill");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Skill", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Skill_Close", Skill_Close);
			App.game.guiMgr.RegisterEvent("Skill_Group", Skill_Group);
			App.game.guiMgr.RegisterEvent("Skill_Select", Skill_Select);
			App.game.guiMgr.RegisterEvent("Skill_Rune", Skill_Rune);
			App.game.guiMgr.RegisterEvent("Skill_Upgrade", Skill_Upgrade);
			App.game.guiMgr.RegisterEvent("Skill_Switch", Skill_Switch);
			App.game.guiMgr.RegisterEvent("Skill_SwitchRune", Skill_SwitchRune);
			App.game.guiMgr.RegisterCloseEvent("Skill", Skill_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Skill_Close");
			App.game.guiMgr.UnRegisterEvent("Skill_Group");
			App.game.guiMgr.UnRegisterEvent("Skill_Select");
			App.game.guiMgr.UnRegisterEvent("Skill_Rune");
			App.game.guiMgr.UnRegisterEvent("Skill_Upgrade");
			App.game.guiMgr.UnRegisterEvent("Skill_Switch");
			App.game.guiMgr.UnRegisterEvent("Skill_SwitchRune");
			App.game.guiMgr.UnRegisterCloseEvent("Skill");
		}
		
		private SkillMgr.SkillGroupInfo CurGroup
		{
			get { return SkillMgr.Instance.GetSkillGroupInfoByIndex(curGroup); }
		}
		
		private SkillMgr.SkillInfo CurSkill
		{
			get { return CurGroup.skillList[curSkill] as SkillMgr.SkillInfo; }
		}
		
		private SkillMgr.RuneInfo CurRune
		{
			get { return CurSkill.runeList[curRune] as SkillMgr.RuneInfo; }
		}
		
		/// <summary>
		/// New skills of a group are confirmed as seen when the group is left.
		/// </summary>
		private void Skill_Close(string msg)
		{
			ConfirmNew();
			App.game.guiMgr.CloseFrame("Skill");
			UnRegister();
		}
		
		private void ConfirmNew()
		{
			if (CurGroup.isNew)
			{
				MsgSkill.SendConfirmSkill(CurGroup.type, false);
			}
		}
		
		private void Skill_Group(string msg)
		{
			int index = int.Parse(msg);
			if (!SkillMgr.Instance.GetSkillGroupInfoByIndex(index).isOpen)
			{
				return;
			}
			ConfirmNew();
			curGroup = index;
			curSkill = 0;
			curRune = 0;
			ShowInfos();
		}
		
		private void Skill_Select(string msg)
		{
			curSkill = int.Parse(msg);
			curRune = 0;
			ShowInfos();
		}
		
		/// <summary>
		/// A closed rune opens the rune activation dialog.
		/// </summary>
		private void Skill_Rune(string msg)
		{
			curRune = int.Parse(msg);
			SkillMgr.Instance.OpenRuneIndex = curRune;
			if (CurRune.state == SkillMgr.SkillStateE.UNOPEN)
			{
				SkillRuneActivateFrame.Register();
				App.game.guiMgr.ShowFrame("SkillRuneActivate", false);
				SkillRuneActivateFrame.Instance.InitRune(CurRune.runeId, CurRune.icon);
			}
			ShowInfos();
		}
		
		private void Skill_Upgrade(string msg)
		{
			MsgSkill.SendUpgradeLevel(CurGroup.type);
		}
		
		private void Skill_Switch(string msg)
		{
			if (CurSkill.state == SkillMgr.SkillStateE.OPEN)
			{
				MsgSkill.SendSwitchSkill(CurSkill.skillId);
			}
		}
		
		private void Skill_SwitchRune(string msg)
		{
			if (CurRune.state == SkillMgr.SkillStateE.OPEN)
			{
				MsgSkill.SendSwitchRune(CurRune.runeId);
			}
		}
		
		/// <summary>
		/// Opens on the first group with its enabled skill.
		/// </summary>
		public void InitSkill()
		{
			curGroup = 0;
			curSkill = 0;
			curRune = 0;
			for (int i = 0; i < CurGroup.skillList.Count; i++)
			{
				if ((CurGroup.skillList[i] as SkillMgr.SkillInfo).skillId == CurGroup.enableSkillId)
				{
					curSkill = i;
				}
			}
			ShowInfos();
		}
		
		private void SetItem(string name, string icon, bool locked, bool selected)
		{
			Transform item = Root.transform.FindChild("Camera/Panel/" + name);
			item.FindChild("icon").GetComponent<DynamicTexture>().SetTexture(icon);
			item.FindChild("lock").localScale = locked ? Vector3.one : Vector3.zero;
			item.FindChild("select").localScale = selected ? Vector3.one : Vector3.zero;
		}
		
		private UILabel GetLabel(string name)
		{
			return Root.transform.FindChild("Camera/Panel/" + name).GetComponent<UILabel>();
		}
		
		/// <summary>
		/// Shows the groups, the selected group's skills and level, and the selected skill's runes.
		/// </summary>
		public void ShowInfos()
		{
			for (int i = 0; i < groupCount; i++)
			{
				SkillMgr.SkillGroupInfo group = SkillMgr.Instance.GetSkillGroupInfoByIndex(i);
				SetItem("group" + i, group.icon, !group.isOpen, i == curGroup);
			}
			for (int i = 0; i < CurGroup.skillList.Count; i++)
			{
				SkillMgr.SkillInfo skill = CurGroup.skillList[i] as SkillMgr.SkillInfo;
				SetItem("skill" + i, skill.iconName, skill.state == SkillMgr.SkillStateE.UNOPEN, i == curSkill);
			}
			for (int i = 0; i < CurSkill.runeList.Count; i++)
			{
				SkillMgr.RuneInfo rune = CurSkill.runeList[i] as SkillMgr.RuneInfo;
				SetItem("rune" + i, rune.icon, rune.state == SkillMgr.SkillStateE.UNOPEN, i == curRune);
			}
			GetLabel("level").text = CurGroup.level.ToString();
			GetLabel("money").text = CurGroup.upNeedMoney.ToString();
			GetLabel("essence").text = CurGroup.upNeedEssence.ToString();
			GetLabel("name").text = CurSkill.skillName;
			GetLabel("describe").text = CurSkill.skillDescribe;
			UpdateUseInfo();
		}
		
		/// <summary>
		/// Shows the rune chips owned.
		/// </summary>
		public void UpdateUseInfo()
		{
			GetLabel("runeNum").text = SkillMgr.Instance.RuneTotalNum.ToString();
		}
		
		/// <summary>
		/// The group went up a level: its next costs are read from the upgrade table.
		/// </summary>
		public void ResponseUpgradeLevel()
		{
			CurGroup.level++;
			List<s_skill_upgrade_info.s_skill_upgrade_info_data> upgrade = s_skill_upgrade_info.GetDataByQuery(new[] { "type", "level" }, new[] { "==", "==" }, new[] { CurGroup.type.ToString(), CurGroup.level.ToString() });
			if (upgrade.Count > 0)
			{
				CurGroup.upNeedMoney = upgrade[0].costGold;
				CurGroup.upNeedEssence = upgrade[0].costEssence;
			}
			ShowInfos();
		}
		
		/// <summary>
		/// The rune opened and its chips are spent, as SkillRuneActivateFrame counts them on a failed try.
		/// </summary>
		public void ResponseActivateRune()
		{
			CurRune.state = SkillMgr.SkillStateE.OPEN;
			SkillMgr.Instance.RuneTotalNum -= CurRune.costNum;
			ShowInfos();
		}
		
		public void ResponseSwitchSkill()
		{
			for (int i = 0; i < CurGroup.skillList.Count; i++)
			{
				SkillMgr.SkillInfo skill = CurGroup.skillList[i] as SkillMgr.SkillInfo;
				if (skill.state != SkillMgr.SkillStateE.UNOPEN)
				{
					skill.state = i == curSkill ? SkillMgr.SkillStateE.ENABLE : SkillMgr.SkillStateE.OPEN;
				}
			}
			CurGroup.enableSkillId = CurSkill.skillId;
			CurGroup.icon = CurSkill.iconName;
			ShowInfos();
		}
		
		public void ResponseSwitchRune()
		{
			CurSkill.enableSkillId = CurRune.runeId;
			ShowInfos();
		}
		
		public void ResponseConfirmSkill()
		{
			CurGroup.isNew = false;
			ShowInfos();
		}
	}
}
