/*
 * Handles the skill module (id 11): requests for the skill list, group upgrade, rune activation,
 * skill and rune switching, battle skills and confirmation, plus their replies. Most requests show
 * the connecting overlay and their replies hide it again. The battle-skill request and its reply
 * are the exception and never touch the overlay. ResponseSkillList fills SkillMgr's groups, skills
 * and runes from the server data and local config tables, then opens the Skill frame. The other
 * replies mostly forward to SkillFrame. The battle-skill reply caches the server list and, while
 * guide 1 is unfinished, writes a fixed four-skill list from the career's starter table instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using skill;
using Seed;
using Debug = Seed.Debuger;
using UnityEngine;




namespace Seed
{
    class MsgSkill
    {
        #region 技能系统

        const int EnumLC_SKIL = 11;
        const int LC_SKILL_LIST = 0;
        const int LC_UPGRADE_LEVEL = 2;
        const int LC_ACTIVATE_RUNE = 4;
        const int LC_SWITCH_SKILL = 6;
        const int LC_SWITCH_RUNE = 8;
        const int LC_BATTLE_SKILL_LIST = 10;
        const int LC_CONFIRM_SKILL = 12;

        /// <summary>
        /// Last battle-skill reply from the server. It is stored even when the simulated list is
        /// the one applied.
        /// </summary>
        public static BattleSkillListResponse battleSkillCache =null;
        public MsgSkill()
        {
           
        }

        public static void SendSkillList() {
            ConnectingFrame.StartConnect();
            SkillList skillList = new SkillList();
            byte[] data = SysUtil.GetByteFromProtoBuf(skillList);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SKIL, LC_SKILL_LIST), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        public static void ResponseSkillList(NetMsg msg) {
            SkillListResponse skillListResponse = new SkillListResponse();
            skillListResponse = SysUtil.DeserializeProtobuf<SkillListResponse>(msg.Value);
            // Numbers of failed attempts per skill go into skillLoseInfoMap keyed by skill id.
            // Rune chip count is copied as is.
            SkillMgr.Instance.RuneTotalNum = skillListResponse.rune_chip_number;
            int i;
            int max;
            int j;
            int jmax;
            int k;
            int kmax;
            SkillListResponse.SkillLose singleLoseSkill;
            for (max = skillListResponse.lose_list.Count, i = 0; i < max; i++) {
                singleLoseSkill = skillListResponse.lose_list[i];
                SkillMgr.SkillLoseInfo skillLoseInfo = new SkillMgr.SkillLoseInfo();
                skillLoseInfo.skill_id = singleLoseSkill.skill_id;
                skillLoseInfo.failednum = singleLoseSkill.lose;
                SkillMgr.Instance.skillLoseInfoMap.Add(skillLoseInfo.skill_id, skillLoseInfo.failednum);
            }
            SkillListResponse.SkillGroup skillGroupInfo;
            SkillListResponse.SkillInfo skillInfo;
            SkillMgr.SkillGroupInfo skillGroupInfoClient;
            SkillMgr.SkillInfo skillInfoClient = null;
            SkillMgr.RuneInfo skillRuneInfoClient;
            s_role_skill_data_info.s_role_skill_data_info_data skillData;
            for (max = skillListResponse.list.Count, i = 0; i < max; i++) {
                skillGroupInfo = skillListResponse.list[i];
                // Server group types start at 1 and client group indices at 0, so type 1 fills
                // group 0. Upgrade costs come from the first config row matching this type and
                // current level.
                skillGroupInfoClient = SkillMgr.Instance.GetSkillGroupInfoByIndex(skillGroupInfo.type - 1);
                skillGroupInfoClient.enableSkillId = skillGroupInfo.enable_skill_id;
                skillGroupInfoClient.level = skillGroupInfo.level;
                List<s_skill_upgrade_info.s_skill_upgrade_info_data> skillUpgradeDataList = s_skill_upgrade_info.GetDataByQuery(new[] { "type", "level" }, new[] { "==", "==" }, new[] { skillGroupInfo.type.ToString(), skillGroupInfo.level.ToString() });
                skillGroupInfoClient.upNeedMoney = skillUpgradeDataList[0].costGold;
                skillGroupInfoClient.upNeedEssence = skillUpgradeDataList[0].costEssence;
                skillGroupInfoClient.isNew = skillGroupInfo.is_new;
                skillGroupInfoClient.isOpen = true;
                int skillInfoCount = skillGroupInfo.list.Count;
                int skillGroupInfoClientCount = skillGroupInfoClient.skillList.Count;
                bool isMatch;
                // Each server skill_list is read in order. Entries are compared against the
                // group's client skills until one matches. After that, every later entry takes the
                // rune branch, and skillInfoClient still points at the skill matched by the break.
                for (j = 0, jmax = skillInfoCount; j < jmax; j++) {
                    isMatch = false;
                    skillInfo = skillGroupInfo.list[j];
                    for (k = 0, kmax = skillInfo.skill_list.Count; k < kmax; k++) {
                        if (!isMatch) {//如果没有匹配，则匹配skill
                            for (int m = 0; m < skillGroupInfoClientCount; m++) {
                                skillInfoClient = skillGroupInfoClient.skillList[m] as SkillMgr.SkillInfo;
                                if (skillInfoClient.skillId == skillInfo.skill_list[k]) {
                                    isMatch = true;
                                    skillData = s_role_skill_data_info.GetDataById(skillInfoClient.skillId);
                                    skillInfoClient.iconName = skillData.icon;
                                    // Only the group's enabled skill becomes ENABLE and lends its
                                    // icon to the group; every other matched skill is OPEN.
                                    if (skillGroupInfoClient.enableSkillId == skillInfoClient.skillId) {
                                        skillInfoClient.state = SkillMgr.SkillStateE.ENABLE;
                                        skillGroupInfoClient.icon = skillInfoClient.iconName;
                                    }
                                    else {
                                        skillInfoClient.state = SkillMgr.SkillStateE.OPEN;
                                    }
                                    skillInfoClient.enableSkillId = skillInfo.enable_skill_id;
                                    skillInfoClient.isNew = skillGroupInfoClient.isNew;
                                    break;
                                }
                            }
                        }
                        else {//如果已经匹配了，则是rune
                            int runeInfoClientCount = skillInfoClient.runeList.Count;
                            ArrayList runeIds = new ArrayList();
                            for (int m = 0; m < runeInfoClientCount; m++) {
                                skillRuneInfoClient = skillInfoClient.runeList[m] as SkillMgr.RuneInfo;
                                runeIds.Add(skillRuneInfoClient.runeId);
                            }
                            // The rune branch always reads skill_list[1], whatever k is. Its
                            // position in the client rune list gives how many runes are open,
                            // counted from the front. For example, rune ids [501,502,503] with
                            // skill_list[1]=502 give index 1, so runes 0 and 1 are opened. An id
                            // not in the list gives -1+1 = 0 runes.
                            int openedRuneNum = runeIds.IndexOf(skillInfo.skill_list[1]) + 1;//是开启符文个数
                            for (int m = 0; m < openedRuneNum; m++) {
                                skillRuneInfoClient = skillInfoClient.runeList[m] as SkillMgr.RuneInfo;
                                skillData = s_role_skill_data_info.GetDataById(skillRuneInfoClient.runeId);
                                skillRuneInfoClient.icon = skillData.icon;
                                skillRuneInfoClient.state = SkillMgr.SkillStateE.OPEN;
                            }
                        }

                    }
                }
            }
            // The frame is registered and shown before InitSkill, so the filled SkillMgr data is
            // drawn into an existing frame.
            SkillFrame.Register();
            App.game.guiMgr.ShowFrame("Skill");
            SkillFrame.Instance.InitSkill();
            Debuger.Log("ResponseSkillList");
            ConnectingFrame.EndConnect();
        }

        public static void SendUpgradeLevel(int type) {
            ConnectingFrame.StartConnect();
            UpgradeLevel UpgradeLevel = new UpgradeLevel();
            UpgradeLevel.type = type;
            byte[] data = SysUtil.GetByteFromProtoBuf(UpgradeLevel);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SKIL, LC_UPGRADE_LEVEL), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        public static void ResponseUpgradeLevel(NetMsg msg) {
            SkillFrame.Instance.ResponseUpgradeLevel();
            Debuger.Log("ResponseUpgradeLevel");
            ConnectingFrame.EndConnect();
        }

        public static void SendActivateRune(int skillId) {
            ConnectingFrame.StartConnect();
            ActivateRune activateRune = new ActivateRune();
            activateRune.skill_id = skillId;
            byte[] data = SysUtil.GetByteFromProtoBuf(activateRune);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SKIL, LC_ACTIVATE_RUNE), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        public static void ResponseActivateRune(NetMsg msg) {
            ActivateRuneRespoonse activateRuneRespoonse = new ActivateRuneRespoonse();
            activateRuneRespoonse = SysUtil.DeserializeProtobuf<ActivateRuneRespoonse>(msg.Value);
            // The rune frame is told the result either way. On success SkillFrame does its
            // rune-activation update; on failure it just redraws its info.
            SkillRuneActivateFrame.Instance.ResponseActivateRune(activateRuneRespoonse.success);
            if (activateRuneRespoonse.success) {
                SkillFrame.Instance.ResponseActivateRune();
            }
            else {
                SkillFrame.Instance.ShowInfos();
            }
            Debuger.Log("ResponseActivateRune");
            ConnectingFrame.EndConnect();

        }

        public static void SendSwitchSkill(int skillId) {
            ConnectingFrame.StartConnect();
            SwitchSkill switchSkill = new SwitchSkill();
            // The id passed in is sent as group_id.
            switchSkill.group_id = skillId;
            byte[] data = SysUtil.GetByteFromProtoBuf(switchSkill);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SKIL, LC_SWITCH_SKILL), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        public static void ResponseSwitchSkill(NetMsg msg) {
            SkillFrame.Instance.ResponseSwitchSkill();
            Debuger.Log("ResponseEnableSkill");
            ConnectingFrame.EndConnect();
        }

        public static void SendSwitchRune(int skillId) {
            ConnectingFrame.StartConnect();
            SwitchRune switchRune = new SwitchRune();
            switchRune.skill_id = skillId;
            byte[] data = SysUtil.GetByteFromProtoBuf(switchRune);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SKIL, LC_SWITCH_RUNE), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        public static void ResponseSwitchRune(NetMsg msg) {
            SkillFrame.Instance.ResponseSwitchRune();
            Debuger.Log("ResponseEnableSkill");
            ConnectingFrame.EndConnect();
        }

        /// <summary>
        /// Sent without the connecting overlay, and its reply does not close one.
        /// </summary>
        public static void SendBattleSkillList() {
            BattleSkillList battleSkillList = new BattleSkillList();
            byte[] data = SysUtil.GetByteFromProtoBuf(battleSkillList);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SKIL, LC_BATTLE_SKILL_LIST), data);
            App.game.netMgr.SendMsg(netMsg);
        }
        /// <summary>
        /// Fixed list built from the starter-equipment table for the player's career, used in place
        /// of the server list until guide 1 is completed.
        /// </summary>
        public static List<BattleSkillListResponse.BattleSkillInfo> battleSkillSimulation;
        public static void ResponseBattleSkillList(NetMsg msg) {
            BattleSkillListResponse battleSkillListResponse = new BattleSkillListResponse();
            battleSkillListResponse = SysUtil.DeserializeProtobuf<BattleSkillListResponse>(msg.Value);
            battleSkillCache = battleSkillListResponse;
            // Uses only the first row for the career. Its four skill fields become battle slots 1
            // to 4 at level 1 with no new flag.
            List<s_equip_xinshou_info.s_equip_xinshou_info_data> datas = s_equip_xinshou_info.GetDataByQuery(new string[] { "profession" }, new string[] { '='.ToString() }, new string[] { App.game.localUserData.Career.ToString() });
            s_equip_xinshou_info.s_equip_xinshou_info_data s_equip_xinshou_info_data = datas[0];
            var skillgroupids =new List<int>();
            skillgroupids.Add(s_equip_xinshou_info_data.skill1);
            skillgroupids.Add(s_equip_xinshou_info_data.skill2);
            skillgroupids.Add(s_equip_xinshou_info_data.skill3);
            skillgroupids.Add(s_equip_xinshou_info_data.skill4);
            battleSkillSimulation = new List<BattleSkillListResponse.BattleSkillInfo>();
            for (int i = 0; i < skillgroupids.Count; i++) {
                BattleSkillListResponse.BattleSkillInfo battleSkill = new BattleSkillListResponse.BattleSkillInfo();
                battleSkill.skill_id = skillgroupids[i];
                battleSkill.level = 1;
                battleSkill.type = i+1;
                battleSkill.has_new = false;
                battleSkillSimulation.Add(battleSkill);
            }
            // Guide 1 missing from ComplatedGuide means the player is still in that guide, so the
            // simulated list is applied. Otherwise the cached server list is applied.
            if (!App.game.guideMgr.ComplatedGuide.ContainsKey(1))
            {
                ResponseBattleSkillList(battleSkillSimulation);
            }
            else {
                ResponseBattleSkillList(battleSkillCache.list);
            }
        }

        /// <summary>
        /// Rebuilds battleSkills from scratch: S_MaxBattleSkill empty slots first, then each entry
        /// is written into slot type-1. Slots with no entry stay as default BattleSkill objects.
        /// </summary>
        public static void ResponseBattleSkillList(List<BattleSkillListResponse.BattleSkillInfo> skillMsg) {
            App.game.localUserData.battleSkills.Clear();
            for (int i = 0; i < LocalUserData.S_MaxBattleSkill; i++) {
                App.game.localUserData.battleSkills.Add(new BattleSkill());
            }
            BattleSkillListResponse.BattleSkillInfo skillInfoTmp;
            BattleSkill battleSkillTmp;
            s_role_skill_data_info.s_role_skill_data_info_data skillData;
            List<s_skill_rune_info.s_skill_rune_info_data> runeDataList;
            s_role_skill_data_info.s_role_skill_data_info_data runeData;
            for (int i = 0, max = skillMsg.Count; i < max; i++) {
                skillInfoTmp = skillMsg[i];
                battleSkillTmp = App.game.localUserData.battleSkills[skillInfoTmp.type - 1] as BattleSkill;
                battleSkillTmp.Id = skillInfoTmp.skill_id;
                battleSkillTmp.level = skillInfoTmp.level;
                skillData = s_role_skill_data_info.GetDataById(skillInfoTmp.skill_id);
                battleSkillTmp.CostType = (SkillCostTypeE)skillData.costType;
                battleSkillTmp.CostVal = skillData.costValue;
                // CostMp is only set for MP-cost skills. Other cost types leave it at its default
                // while CostVal still holds the raw cost.
                if (battleSkillTmp.CostType == SkillCostTypeE.MP) {
                    battleSkillTmp.CostMp = battleSkillTmp.CostVal;
                }
                // If the skill id appears as a runeId in the rune table, the icon comes from that
                // row's base skill. Otherwise the skill's own icon is used.
                runeDataList = s_skill_rune_info.GetDataByQuery(new string[] { "runeId" }, new string[] { "==" }, new string[] { skillInfoTmp.skill_id.ToString() });
                if (runeDataList.Count > 0) {
                    runeData = s_role_skill_data_info.GetDataById(runeDataList[0].skillId);
                }
                else {
                    runeData = s_role_skill_data_info.GetDataById(skillInfoTmp.skill_id);
                }
                battleSkillTmp.ShowIcon = runeData.icon;
                battleSkillTmp.EnergyMax = skillData.energyMax;
                battleSkillTmp.EnergyInterval = skillData.energyInterval;
                battleSkillTmp.DurationMp = skillData.durationMP;
                // OR-ing means any entry with has_new makes the flag true. Nothing here clears it,
                // so a flag that was already true stays true.
                App.game.localUserData.hasNewSkill |= skillInfoTmp.has_new;
            }
            // The skill area hint on the main city is refreshed only when the main-city function
            // frame exists.
            if (MainCityFuncFrame.Instance != null) {
                MainCityFunc.Instance.SetAreaHint("skill", App.game.localUserData.hasNewSkill);
            }
        }

        public static void SendConfirmSkill(int type,bool hasNew) {
            ConnectingFrame.StartConnect();
            ConfirmSkill confirmSkill = new ConfirmSkill();
            confirmSkill.type = type;
            confirmSkill.has_new = hasNew;
            byte[] data = SysUtil.GetByteFromProtoBuf(confirmSkill);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SKIL, LC_CONFIRM_SKILL), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        public static void ResponseConfirmSkill(NetMsg msg) {
            // SkillFrame may already be closed when this reply arrives, so it is checked before
            // use. The overlay is ended in both cases.
            if (SkillFrame.Instance != null) {
                SkillFrame.Instance.ResponseConfirmSkill();
            }
            ConnectingFrame.EndConnect();
        }
        #endregion
    }
}
