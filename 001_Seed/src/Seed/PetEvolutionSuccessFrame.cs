/*
 * Shows the result screen after a pet evolves. Init reads the pet at a given index and finds which
 * of its comma-separated skill types has an active-skill row at the next quality step. It fills
 * the current and next skill icons and levels, plus one property line per added property, on the
 * PetEvolutionSuccess view, then raises the pet's quality by one. RegisterEvents binds the close
 * and skill buttons. A skill click passes the skill id as the message to ShowSkillTips, which
 * rebuilds level and next-step text from the same tables. Closing closes the frame and unregisters
 * it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using ProtoBuf;
namespace Seed
{
    class PetEvolutionSuccessFrame : GUIFrame
    {
        /// <summary>
        /// Set to this frame in RegisterEvents and back to null in UnRegisteEvents.
        /// </summary>
        public static new PetEvolutionSuccessFrame Instance = null;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetEvolutionSuccessFrame>("PetEvolutionSuccess");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetEvolutionSuccess", false);
        }
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetEvolutionSuccess_Close", PetEvolutionSuccess_Close);
            App.game.guiMgr.RegisterEvent("PetEvolutionSuccess_Skill", PetEvolutionSuccess_Skill);
            // The frame's generic close event goes to the same handler as the close button, so
            // both paths also unregister the frame.
            App.game.guiMgr.RegisterCloseEvent("PetEvolutionSuccess", PetEvolutionSuccess_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetEvolutionSuccess_Close");
            App.game.guiMgr.UnRegisterEvent("PetEvolutionSuccess_Skill");
            App.game.guiMgr.UnRegisterCloseEvent("PetEvolutionSuccess");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
        /// <summary>
        /// Index passed to Init; ShowSkillTips uses it to look the pet up again when a skill is
        /// clicked.
        /// </summary>
        int curPetIndex;

        void PetEvolutionSuccess_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PetEvolutionSuccess");
            // After closing, the frame type is unregistered, so showing it again needs Register to
            // be called first.
            UnRegister();
        }

        public void Init(int selPetIndex)
        {
            var itemData = PetMgr.Instance.GetPetByIndex(selPetIndex);
            curPetIndex = selPetIndex;
            var data = s_pet_info_info.GetDataById(itemData.Id);
            string[] skillStr = data.skill.Split(',');
            List<s_pet_active_info.s_pet_active_info_data> skillData = null;
            int i = 0;
            // Picks the first skill type with an active-skill row at stepNum quality+1, the step
            // this evolution reaches; for quality 2 it looks for stepNum 3. If no type matches, i
            // ends equal to the array length.
            for (i = 0; i < skillStr.Length; i++)
            {
                skillData = s_pet_active_info.GetDataByQuery(new string[] { "type", "stepNum" }, new string[] { "==", "==" }, new string[] { skillStr[i], (itemData.quality + 1).ToString() });
                if (skillData != null && skillData.Count > 0)
                {
                    break;
                }
            }
            if (i < skillStr.Length)
            {
                var datas = s_pet_active_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { skillStr[i] });
                int j = 0;
                // j stops at the first row whose stepNum exceeds the pre-evolution quality; with
                // rows at steps 1, 3, 5 and quality 2, j is 1, so datas[0] is current at level 1
                // and datas[1] is next at level 2.
                for (j = 0; j < datas.Count; j++)
                {
                    if (datas[j].stepNum > itemData.quality)
                    {
                        break;
                    }
                }

                PetEvolutionSuccess.Instance.SkillTran.localScale = Vector3.one;
                s_role_skill_data_info.s_role_skill_data_info_data skillTable = null;
                string curIconName = string.Empty;
                // A j of 0 means no step is unlocked yet, so the first row's icon gets the _cool
                // suffix and the level shows 0; otherwise the last unlocked row, datas[j-1], gives
                // the icon and j is its level.
                if (j == 0)
                {
                    skillTable = s_role_skill_data_info.GetDataById(datas[j].skillid);
                    curIconName = skillTable.icon + "_cool";
                    PetEvolutionSuccess.Instance.curLvLab.text = "0";
                }
                else
                {
                    skillTable = s_role_skill_data_info.GetDataById(datas[j - 1].skillid);
                    curIconName = skillTable.icon;
                    PetEvolutionSuccess.Instance.curLvLab.text = j.ToString();
                }
                PetEvolutionSuccess.Instance.curSkillBg.spriteName = curIconName;
                int skillId = skillTable.id;
                // The next skill comes from datas[j] and is shown as level j+1; both ids go to the
                // view for later skill clicks.
                skillTable = s_role_skill_data_info.GetDataById(datas[j].skillid);
                int nextSkillId = skillTable.id;
                PetEvolutionSuccess.Instance.nextSkillBg.spriteName = skillTable.icon;
                PetEvolutionSuccess.Instance.nextLvLab.text = (j + 1).ToString();
                PetEvolutionSuccess.Instance.SetSkillIds(skillId, nextSkillId);
            }
            else
            {
                // With no matching skill type, the skill area is hidden by scaling it to zero.
                PetEvolutionSuccess.Instance.SkillTran.localScale = Vector3.zero;
            }

            string propStr = string.Empty;
            int j2 = 0;
            s_common_properties_info.s_common_properties_info_data propDat = null;
            // Writes one line per key of the added-property dictionary into the prop slots, in
            // order. Each line shows the current value followed by the added amount inside a
            // [4eff00]...[-] color tag.
            foreach (var item in PetMgr.Instance.addPropInfoDic.Keys)
            {
                propDat = s_common_properties_info.GetDataById((int)item);
                propStr = App.game.multiLangMgr.GetText(propDat.name) + ":";
                // Critical damage values are divided by 10 and shown with a percent sign; a stored
                // 1500 shows as 150%.
                if (item == PropE.criticalDamage)
                {
                    propStr += (PetMgr.Instance.GetProp(item) / 10) + "%";
                    propStr += "[4eff00]+" + (PetMgr.Instance.GetAddProp(item) / 10) + "%[-]";
                }
                else
                {
                    propStr += PetMgr.Instance.GetProp(item);
                    propStr += "[4eff00]+" + PetMgr.Instance.GetAddProp(item) + "[-]";
                }
                PetEvolutionSuccess.Instance.prop[j2].text = propStr;
                j2++;
            }
            // Clears the remaining slots so text from an earlier display does not linger.
            for (; j2 < PetEvolutionSuccess.Instance.prop.Length; j2++)
            {
                PetEvolutionSuccess.Instance.prop[j2].text = string.Empty;
            }
            // The lookups above ran before this increment, which is why they compare against
            // quality+1 and quality.
            itemData.quality++;
        }

        /// <summary>
        /// The message carries the skill id as text and is parsed as an int.
        /// </summary>
        public void PetEvolutionSuccess_Skill(string msg)
        {
            ShowSkillTips(int.Parse(msg));
        }

        void ShowSkillTips(int skillId)
        {
            var petSkill = s_role_skill_data_info.GetDataById(skillId);
            float tmp = 0.0f;
            // basicRatio is shown as a percentage rounded to one decimal; 0.1234 becomes 12.3,
            // which is passed into the description text.
            tmp = (float)System.Math.Round(petSkill.basicRatio * 100, 1);
            string skillDes = App.game.multiLangMgr.GetText(petSkill.descriptionID, tmp.ToString());
            string skillName = App.game.multiLangMgr.GetText(petSkill.name);
            // Cooldown is divided by 1000 and truncated to whole units; 2500 gives 2.
            int cd = (int)(petSkill.cooldown / 1000);
            string cdStr = App.game.multiLangMgr.GetText(700514, null);
            var itemData = PetMgr.Instance.GetPetByIndex(curPetIndex);

            var data = s_pet_info_info.GetDataById(itemData.Id);
            string[] skillStr = data.skill.Split(',');
            List<s_pet_active_info.s_pet_active_info_data> skillData = null;
            int i = 0;
            // Uses the same skill-type search as Init, but matches stepNum equal to the current
            // quality rather than quality+1.
            for (i = 0; i < skillStr.Length; i++)
            {
                skillData = s_pet_active_info.GetDataByQuery(new string[] { "type", "stepNum" }, new string[] { "==", "==" }, new string[] { skillStr[i], (itemData.quality).ToString() });
                if (skillData != null && skillData.Count > 0)
                {
                    break;
                }
            }

            var datas = s_pet_active_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { skillStr[i] });
            int j = 0;
            int nextSkillId = 0;
            Debuger.LogError("count  " + datas.Count);
            // Finds the clicked skill's row. If it is found, j moves past it, so j becomes its
            // 1-based level and the following row, if any, gives the next skill. With rows A, B, C
            // and B clicked, the level is 2 and the next skill is C.
            for (j = 0; j < datas.Count; j++)
            {
                if (datas[j].skillid == skillId)
                {
                    break;
                }
            }
            if (j != datas.Count)
            {
                j += 1;
                if (j != datas.Count)
                {
                    nextSkillId = datas[j].skillid;
                }

            }

            string leve = (j).ToString();
            string nextDes = string.Empty;
            string nextOpenDes = string.Empty;
            if (nextSkillId != 0)
            {
                petSkill = s_role_skill_data_info.GetDataById(nextSkillId);
                tmp = (float)System.Math.Round(petSkill.basicRatio * 100, 1);
                nextDes = App.game.multiLangMgr.GetText(petSkill.descriptionID, tmp.ToString());
                // Looks up this pet's evolution row at the next skill's step to build the unlock
                // text.
                var tmpData = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id", "quality" }, new string[] { "==", "==" }, new string[] { itemData.Id.ToString(), datas[j].stepNum.ToString() });
                nextOpenDes = App.game.multiLangMgr.GetText("pet_skill_open_desc", new string[] { tmpData[0].quality.ToString() });
            }

            datas = s_pet_active_info.GetDataByQuery(new string[] { "skillid" }, new string[] { "==" }, new string[] { skillId.ToString() });
            // When the clicked skill's first step is above the pet's quality, the skill is still
            // locked. The level shows 0, its own description moves to the next-level slot, and the
            // current slot gets a fixed text.
            if (datas[0].stepNum > itemData.quality)
            {
                leve = "0";
                nextDes = skillDes;
                skillDes = App.game.multiLangMgr.GetText(700604, null);
                var tmpData = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id", "quality" }, new string[] { "==", "==" }, new string[] { itemData.Id.ToString(), datas[0].stepNum.ToString() });
                nextOpenDes = App.game.multiLangMgr.GetText("pet_skill_open_desc", new string[] { tmpData[0].quality.ToString() });
            }

            // The tooltip is anchored at the skill area's world position.
            ToolTipsMgr.Instance.CreateSkillTips(skillName, cdStr, leve, cd, skillDes, nextDes, nextOpenDes, PetEvolutionSuccess.Instance.SkillTran.position);
        }
    }
}
