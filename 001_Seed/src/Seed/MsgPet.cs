/*
 * Client-side handlers for the pet, pet-equipment, defence-page and sprite features of network
 * module 16, plus a small holder for hit data. Each Send method fills a protobuf request,
 * serializes it with SysUtil and wraps it in a NetMsg whose id joins 16 with a command number. It
 * then hands the message to App.game.netMgr. Most senders first call ConnectingFrame.StartConnect;
 * the matching Response deserializes the reply, updates PetMgr or notifies a UI frame singleton,
 * then calls ConnectingFrame.EndConnect. ResponseFindPetInfo does the most work: it rebuilds
 * PetMgr's pet, fight, defence-page, diligence and group-skill state from one reply before
 * refreshing the pet tab.
 */
using System;
using System.Collections.Generic;
using pet;
using lib;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Groups an attacker, a rotation, the defenders hit and the skill id. The field initializers
    /// give a fresh instance a non-null attacker and an empty defender list, so callers can add to
    /// the list without creating it first.
    /// </summary>
    public class HurtInfo
    {
        public Actor attacker = new Actor();
        public Quaternion rotation = new Quaternion(100, 100, 100, 100);//为Attack事件自动传值，意义为角色攻击旋转
        /// <summary>
        /// Starts empty rather than null, so code can call Add on a new HurtInfo straight away.
        /// </summary>
        public List<Actor> defensers = new List<Actor>();
        public int skillId;//释放的技能id
    }

    class MsgPet
    {
        /// <summary>
        /// Shared static that starts as Normal. Nothing in this class reads it or assigns it beyond
        /// this initializer.
        /// </summary>
        public static OpenPetTypeE openPetType = OpenPetTypeE.Normal;

        /// <summary>
        /// Null is the first member, so it is the value an unassigned OpenPetTypeE field holds.
        /// </summary>
        public enum OpenPetTypeE
        {
            Null,
            Normal,
            Train,
            Synthesise,
            OpenTreasure,
            PetBag,
        };

        //  打开博宠
        public static void SendFindPetInfo(int default_pet_id = 0)
        {
            // Stores the preferred selection on PetFrame before the request goes out, where it
            // stays until something else changes it; 0 is the default when no pet is given.
            PetFrame.DefaultSelectPetId = default_pet_id;
            Debuger.Log("FindPetInfo");
            FindPetInfo info = new FindPetInfo();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            // Joins module 16 with command 5 into one message id. Every request in this class uses
            // module 16 and differs only in the command number.
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 5), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseFindPetInfo(NetMsg msg)
        {
            // The reply carries the full pet list, defence pages, diligence entries and group
            // skills, and each section below rebuilds its own PetMgr collection from it.
            FindPetInfoResponse data = SysUtil.DeserializeProtobuf<FindPetInfoResponse>(msg.Value);
            s_item_info.s_item_info_data itemData = null;
			// Clears the pet list before the loop repopulates it through AddPet, so the result
			// reflects only this reply.
			PetMgr.Instance.petInfoList.Clear();

            for (int num = 0; num < data.pet_list.Count; num++)
            {
                var newPet = new PetMgr.PetInfo();
                newPet.Id = data.pet_list[num].pet_id;
                // fight_state is 0 for a pet that is not fighting; otherwise it is a 1-based fight
                // slot number, used as an index below.
                newPet.fight = data.pet_list[num].fight_state;
                //增加战斗角色列表中角色的等级信息
                if (newPet.fight != 0)
                {
                    //增加等级信息
                    PetMgr.FightInfoS newFight = new PetMgr.FightInfoS();
                    // Fight slots are 1-based: a fight value of 2 reads FightL[1]. The new entry
                    // keeps that slot's lv but takes this pet's id, so the slot's level survives a
                    // change of occupant.
                    newFight.petId = newPet.Id;
                    PetMgr.FightInfoS fightInfo = PetMgr.Instance.FightL[newPet.fight - 1];
                    newFight.lv = fightInfo.lv;
                    PetMgr.Instance.FightL[newPet.fight - 1] = newFight;
                }
                newPet.defend = data.pet_list[num].defend_state;
                newPet.follow = data.pet_list[num].follow;
                newPet.quality = data.pet_list[num].quality;
                newPet.promoteSuccessRate = data.pet_list[num].rate;
                newPet.combat = data.pet_list[num].combat;
                newPet.spirit = data.pet_list[num].spirit;
                //  读取宠物静态表
                var petList = s_pet_info_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { newPet.Id.ToString() });
                // Rarity comes from the first static pet row whose type equals the pet id; with no
                // matching row, rarity keeps its default.
                if (petList.Count > 0)
                {
                    newPet.rarity = petList[0].rarity;
                }
                // The wire field rank feeds the pet's level and the wire field level feeds its
                // current experience.
                newPet.level = data.pet_list[num].rank;
                newPet.curExp = data.pet_list[num].level;
                // Turns stored experience into levels: while experience covers the current cost,
                // gain a level and pay the cost. Example with assumed costs: level 3, exp 250,
                // cost 100 gives level 4, exp 150; if the next cost is 120, that gives level 5,
                // exp 30, and the loop stops.
                int upNeedAchieve = PetFrame.getCurrentCultureExp(newPet);
                while (newPet.curExp >= upNeedAchieve)
                {
                    newPet.level += 1;
                    newPet.curExp -= upNeedAchieve;
                    // When the new level needs evolution the loop stops at once, so leftover
                    // experience may still exceed the next cost and the level stays capped here.
                    if (PetFrame.isNeedEvolution(newPet))
                    {
                        break;
                    }
                    else
                    {
                        upNeedAchieve = PetFrame.getCurrentCultureExp(newPet);
                    }
                }
                // Each worn item is placed by its table smalltype: 2 goes to slot 0, 4 to slot 1,
                // 5 to slot 2 and 6 to slot 3. Other types are ignored, and a later item of the
                // same type overwrites an earlier one. equipIds needs at least four entries.
                for (int equipNum = 0; equipNum < data.pet_list[num].equip_list.Count; equipNum++)
                {
                    itemData = s_item_info.GetDataById(data.pet_list[num].equip_list[equipNum].item_id);
                    switch (itemData.smalltype)
                    {
                        case 2:
                            newPet.equipIds[0] = itemData.id;
                            break;
                        case 4:
                            newPet.equipIds[1] = itemData.id;
                            break;
                        case 5:
                            newPet.equipIds[2] = itemData.id;
                            break;
                        case 6:
                            newPet.equipIds[3] = itemData.id;
                            break;
                    }
                }
                PetMgr.Instance.AddPet(newPet);
            }

            // Defence pages are rebuilt from scratch. PetId is copied only when the optional field
            // is present, so an empty page keeps the default pet id; the page's quality is stored
            // as point.
            PetMgr.Instance.openDefendBookL.Clear();
            int defenNum = data.defends.Count;
            for (int referNum = 0; referNum < defenNum; referNum++)
            {
                var newDefendPage = new PetMgr.DefendBookInfo();
                newDefendPage.Id = data.defends[referNum].page;
                if (SysUtil.HasValue(data.defends[referNum].petId))
                {
                    newDefendPage.PetId = data.defends[referNum].petId;
                }
                newDefendPage.point = data.defends[referNum].quality;
                PetMgr.Instance.openDefendBookL.Add(newDefendPage);
            }
            List<s_word_progress_info.s_word_progress_info_data> wordData;
            // Only the first two diligence entries are used: entry 0 sets damageIncreasedValue and
            // entry 1 sets damageReductionValue. Any further entries are skipped by the break.
            for (int wordNum = 0; wordNum < data.diligence.Count; wordNum++)
            {
                if (wordNum > 1)
                {
                    break;
                }
                // The reply's type goes through GetWordProgressType before the table query, which
                // matches on both type and level.
                wordData = s_word_progress_info.GetDataByQuery(new string[] { "type", "level" }, new string[] { "==", "==" }, new string[] { GetWordProgressType(data.diligence[wordNum].type).ToString(), data.diligence[wordNum].level.ToString() });
                // With no matching table row the corresponding PetMgr value is left as it was, not
                // reset.
                if (wordData.Count > 0)
                {
                    if (wordNum == 0)
                    {
                        PetMgr.Instance.damageIncreasedValue = wordData[0].properties;
                    }
                    else if (wordNum == 1)
                    {
                        PetMgr.Instance.damageReductionValue = wordData[0].properties;
                    }
                }
            }

            // Group skills are rebuilt from scratch. Each one expands into a list of property
            // bonuses read from the passive-skill table.
            PetMgr.Instance.groupSkillList.Clear();
            PetMgr.PetGroupSkill tempSkill;
            for (int skillNum = 0; skillNum < data.group_skills.Count; skillNum++)
            {
                tempSkill = new PetMgr.PetGroupSkill();
                tempSkill.skillID = data.group_skills[skillNum].skill_id;
                tempSkill.level = data.group_skills[skillNum].level;

                // Builds the passive-skill table id from skill id and level: skill 12 at level 3
                // gives 100000000 + 12000 + 3 = 100012003. Levels must stay below 1000 or they
                // would spill into the skill-id digits.
                int skillId = 100000000 + tempSkill.skillID * 1000 + tempSkill.level;
                var staticData = s_skill_passivity_info.GetDataById(skillId);
                // Both columns are comma-separated and parallel: the n-th property id pairs with
                // the n-th value. The value list needs at least as many entries as the id list,
                // and each entry must parse as an int.
                string[] propIdS = staticData.propertiesId.Split(',');
                string[] propValS = staticData.propertiesUpId.Split(',');
                for (int propNum = 0; propNum < propIdS.Length; propNum++)
                {
                    var temp = new PetMgr.PetGroupSkillValue();
                    var tempId = int.Parse(propIdS[propNum]);
                    // Each id is compared against PropE as resolved in this scope and stored as
                    // global::PropE. An id matching none of the eight checks leaves temp.type at
                    // its default, but its value is still added.
                    if (tempId == (int)PropE.hp)
                    {
                        temp.type = global::PropE.hp;
                    }
                    else if (tempId == (int)PropE.damage)
                    {
                        temp.type = global::PropE.damage;
                    }
                    else if (tempId == (int)PropE.armor)
                    {
                        temp.type = global::PropE.armor;
                    }
                    else if (tempId == (int)PropE.hit)
                    {
                        temp.type = global::PropE.hit;
                    }
                    else if (tempId == (int)PropE.dodge)
                    {
                        temp.type = global::PropE.dodge;
                    }
                    else if (tempId == (int)PropE.strike)
                    {
                        temp.type = global::PropE.strike;
                    }
                    else if (tempId == (int)PropE.resilence)
                    {
                        temp.type = global::PropE.resilence;
                    }
                    else if (tempId == (int)PropE.criticalDamage)
                    {
                        temp.type = global::PropE.criticalDamage;
                    }
                    temp.value = int.Parse(propValS[propNum]);
                    tempSkill.list.Add(temp);
                }
                PetMgr.Instance.groupSkillList.Add(tempSkill);
            }

            // The pet tab view is refreshed only after every PetMgr collection above has been
            // rebuilt, so it reads the new data.
            PetTapFrame.Instance.ShowSpecificType();
            // Called here even though SendFindPetInfo does not call StartConnect itself.
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindPetInfo");
        }
        //  根据协议配置，分别对应道具表的3，4项
        private static int GetWordProgressType(int id)
        {
            // 24 and 25 are the protocol's diligence type codes and become table types 3 and 4.
            // Any other code becomes 0, and the table is then queried with type 0.
            if (id == 24)
                return 3;

            if (id == 25)
                return 4;
            return 0;
        }

        //  宠物培养
        public static void SendPetCulture(int count, int petId, List<int> cards)
        {
            // Starts the connecting state, which ResponsePetCulture ends whether or not the server
            // reports success.
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendPetCulture");
            PetUpGrade info = new PetUpGrade();
            info.number = count;
            info.pet_id = petId;
            // Each card id becomes its own Item carrying only item_id, so repeated ids are sent as
            // repeated entries rather than merged into a count.
            foreach (var cell in cards)
            {
                lib.Item item = new lib.Item();
                item.item_id = cell;
                info.items.Add(item);
            }
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 11), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponsePetCulture(NetMsg msg)
        {
            PetUpGradeResponse data = SysUtil.DeserializeProtobuf<PetUpGradeResponse>(msg.Value);
            // The frame is notified only when state is true; on failure only the connecting state
            // is cleared.
            if (data.state)
            {
                PetFrame.Instance.cultureSuccess();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponsePetCulture");
        }

        //  宠物技能学习
        public static void SendSkillStudy(int skillId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            // Sends command 7 carrying only the skill id; the reply is handled by
            // ResponseSkillStudy.
            SkillStudy info = new SkillStudy();
            info.skill_id = skillId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 7), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseSkillStudy(NetMsg msg)
        {
            SkillStudyResponse data = SysUtil.DeserializeProtobuf<SkillStudyResponse>(msg.Value);
            // Only a successful status opens the skill in the frame; EndConnect runs either way.
            if (data.status)
            {
                PetSkillOpenFrame.Instance.ResponseOpen();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSkillStudy");
        }

        //  宠物技能升级
        public static void SendSkillUp(int skillId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            // Sends command 9 carrying only the skill id; the reply is handled by ResponseSkillUp.
            SkillUpGrade info = new SkillUpGrade();
            info.skill_id = skillId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 9), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseSkillUp(NetMsg msg)
        {
            SkillUpGradeResponse data = SysUtil.DeserializeProtobuf<SkillUpGradeResponse>(msg.Value);
            // Only a successful status updates the upgrade frame; EndConnect runs either way.
            if (data.status)
            {
                PetSkillUpFrame.Instance.ResponseUp();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSkillStudy");
        }
        //  进阶
        public static void SendPromote(bool isUseCoin, int petId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendPromote");
            PetAdvanced info = new PetAdvanced();
            // The isUseCoin flag is sent as the message's is_bluediamond field.
            info.is_bluediamond = isUseCoin;
            info.pet_id = petId;

            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 13), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponsePromote(NetMsg msg)
        {
            PetAdvancedResponse data = SysUtil.DeserializeProtobuf<PetAdvancedResponse>(msg.Value);
            // Unlike most handlers here, this one checks that PetFrame is open and then passes the
            // status through for both success and failure.
            if (PetFrame.Instance != null)
            {
                PetFrame.Instance.ResponsePromote(data.status);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponsePromote");
        }

        //  请求培养
        public static void SendCulture(int useResType, int rank)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Culture info = new Culture();
            // The int is cast to CultureType without any range check, so the caller must pass a
            // valid enum value.
            info.type = (CultureType)useResType;
            info.rank = rank;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 17), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseCulture(NetMsg msg)
        {
            CultureResponse data = SysUtil.DeserializeProtobuf<CultureResponse>(msg.Value);
            // A new SpecialPropInfo is filled by position: the n-th received property goes into
            // specialProps[n], so that array must already hold at least as many slots as
            // properties received. Only type and addVal are set here.
            PetCultureFrame.SpecialPropInfo info = new PetCultureFrame.SpecialPropInfo();
            for (int propNum = 0; propNum < data.culture_properties.Count; propNum++)
            {
                info.specialProps[propNum].type = data.culture_properties[propNum].type;
                info.specialProps[propNum].addVal = data.culture_properties[propNum].value;
            }
            // Hands the freshly built info to the culture frame, then ends the connecting state.
            PetCultureFrame.Instance.ResponseCulture(info);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseCulture");
        }

        //  请求培养属性
        public static void SendFindCulture()
        {
            ConnectingFrame.StartConnect(string.Empty);
            FindCulture info = new FindCulture();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 15), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        /// <summary>
        /// One entry arrives per rank. The frame's own SpecialPropInfo for that rank is filled in
        /// place, and InitProp then redraws from those objects.
        /// </summary>
        public static void ResponseFindCulture(NetMsg msg)
        {
            FindCultureResponse data = SysUtil.DeserializeProtobuf<FindCultureResponse>(msg.Value);
            PetCultureFrame.SpecialPropInfo info = null;
            int cultureNum = data.culture_list.Count;
            for (int index = 0; index < cultureNum; index++)
            {
                // GetPropByRank returns the frame's stored object, so the writes below change the
                // frame's data directly.
                info = PetCultureFrame.Instance.GetPropByRank(data.culture_list[index].rank);
                // Current properties are copied by position, setting type and val for each slot in
                // order.
                for (int propNum = 0; propNum < data.culture_list[index].current_properties.Count; propNum++)
                {
                    info.specialProps[propNum].type = data.culture_list[index].current_properties[propNum].type;
                    info.specialProps[propNum].val = data.culture_list[index].current_properties[propNum].value;
                }
                // Culture gains are matched by property type, not position: each one sets addVal
                // on the first slot with the same type. A gain whose type matches no slot is
                // dropped.
                for (int propNum = 0; propNum < data.culture_list[index].culture_properties.Count; propNum++)
                {
                    for (int valuePropNum = 0; valuePropNum < info.specialProps.Length; valuePropNum++)
                    {
                        if (info.specialProps[valuePropNum].type == data.culture_list[index].culture_properties[propNum].type)
                        {
                            info.specialProps[valuePropNum].addVal = data.culture_list[index].culture_properties[propNum].value;
                            break;
                        }
                    }

                }
            }
            // Runs even when culture_list is empty, so the frame redraws with whatever it already
            // held.
            PetCultureFrame.Instance.InitProp();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindCulture");
        }

        //  宠物出战 
        public static void SendFight(int petId, int pos, bool state)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendFight");
            SetFight info = new SetFight();
            info.pet_id = petId;
            // pos is the fight slot and state turns fighting on or off. The reply carries nothing
            // read here, so ResponseFight only notifies the frame.
            info.position = pos;
            info.state = state;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 30), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseFight(NetMsg msg)
        {
            PetFrame.Instance.ResponseFight();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFight");
        }

        public static void SendBuy(int petId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendBuy");
            Buy info = new Buy();
            // Sends command 22 carrying only the pet id.
            info.pet_id = petId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 22), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseBuy(NetMsg msg)
        {
            BuyResponse data = SysUtil.DeserializeProtobuf<BuyResponse>(msg.Value);
            // The bag frame is notified only on success; EndConnect runs either way.
            if (data.state)
            {
                PetBagFrame.Instance.ResponseBuy();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseBuy");
        }

        /// <summary>
        /// 宠物请求替换目标
        /// </summary>
        /// <param name="pet_id"></param>
        /// <param name="target"></param>
        public static void PetAttackTarget(long pet_id, long target)
        {
            Debuger.Log("PetAttackTarget : " + pet_id + " , " + target);
            // Qualified with the pet namespace because this method has the same name as the
            // message type.
            pet.PetAttackTarget info = new pet.PetAttackTarget();
            info.pet_id = pet_id;
            info.target_id = target;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 24), bytes);
            // Unlike most senders, this one starts no connecting state, and its reply handler does
            // not end one.
            App.game.netMgr.SendMsg(msg);
        }

        /// <summary>
        /// 服务器响应宠物替换目标
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseAttackTarget(NetMsg msg)
        {
            PetAttackTargetResponse info = SysUtil.DeserializeProtobuf<PetAttackTargetResponse>(msg.Value);
            Debuger.Log("ResponseAttackTarget : " + info.attack_id + " , " + info.target_id + " , " + App.game.localUserData.UserID);
            // Looks up the object by the attack_id from the reply. If the object or its aiMgr is
            // missing, the reply is ignored.
            PlayerObject player = ObjectContainer.GetPlayerObject(info.attack_id);
            if (player != null && player.aiMgr != null)
            {
                player.aiMgr.FinishChangeTarget(info.target_id);
            }
        }
        public static void PetTransfer(long pet_id)
        {
            Debuger.Log("PetTransfer " + pet_id);
            // Sends command 26 with a long pet id and no connecting state; ResponsePetTransfer
            // finishes the move on the AI side.
            Transfer info = new Transfer();
            info.pet_id = pet_id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 26), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponsePetTransfer(NetMsg msg)
        {
            TransferResponse info = SysUtil.DeserializeProtobuf<TransferResponse>(msg.Value);
            Debuger.Log("ResponsePetTransfer : " + info.pet_id);
            // The reply's pet_id is used to find the object, and its AI is told the transfer is
            // done. A missing object or AI manager means nothing happens.
            PlayerObject player = ObjectContainer.GetPlayerObject(info.pet_id);
            if (player != null && player.aiMgr != null)
            {
                player.aiMgr.FinishTransfer();
            }
        }
        public static void SendEvolution(int petId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendEvolution");
            Evolution info = new Evolution();
            info.pet_id = petId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 28), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseEvolution(NetMsg msg)
        {
            EvolutionResponse data = SysUtil.DeserializeProtobuf<EvolutionResponse>(msg.Value);
            // The frame is notified only on success; EndConnect runs either way.
            if (data.state)
            {
                PetFrame.Instance.ResponseEvolution();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseEvolution");
        }
        public static void SendSetDefend(int petId, int pageId, bool state)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendSetDefend");
            SetDefend info = new SetDefend();
            info.pet_id = petId;
            // The page id goes into the message's lab field, and state says whether the pet is
            // placed on the page or removed from it.
            info.lab = pageId;
            info.state = state;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 32), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        /// <summary>
        /// The reply body is not read; the defend frame is refreshed and the connecting state
        /// cleared.
        /// </summary>
        public static void ResponseSetDefend(NetMsg msg)
        {
            PetDefendFrame.Instance.ResponseDefend();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSetDefend");
        }
        public static void SendActiveDefendPage(int pageId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendActiveDefendPage");
            ActiveDefendPage info = new ActiveDefendPage();
            // Sends command 34 carrying only the page number.
            info.page = pageId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 34), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseActiveDefendPage(NetMsg msg)
        {
            PetDefendFrame.Instance.ResponseActiveDefendPage();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseActiveDefendPage");
        }
        public static void SendDefendUpgrade(int pageId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendDefendUpgrade");
            DefendUpgrade info = new DefendUpgrade();
            // Sends command 36 carrying only the page number; ResponseDefendUpgrade refreshes the
            // defend frame.
            info.page = pageId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 36), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseDefendUpgrade(NetMsg msg)
        {
            PetDefendFrame.Instance.ResponseDefendUpgrade();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseDefendUpgrade");
        }
        public static void SendSetFollow(int petId, bool state)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendSetFollow");
            SetFollow info = new SetFollow();
            info.pet_id = petId;
            // state turns following on or off for the given pet.
            info.state = state;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 44), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseSetFollow(NetMsg msg)
        {
            // The reply body is not read; the pet frame is told to refresh its follow state.
            PetFrame.Instance.ResponseSetFollow();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSetFollow");
        }
        public static void SendWearEquip(int petId, int itemId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendWearEquip");
            WearEquip info = new WearEquip();
            info.pet_id = petId;
            info.item_id = itemId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 46), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseWearEquip(NetMsg msg)
        {
            // Both wearing and removing equipment end in the same frame refresh,
            // ResponseEquipWear.
            PetFrame.Instance.ResponseEquipWear();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseWearEquip");
        }
        public static void SendUnWearEquip(int petId, int itemId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendUnWearEquip");
            UnWearEquip info = new UnWearEquip();
            info.pet_id = petId;
            info.item_id = itemId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 48), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseUnWearEquip(NetMsg msg)
        {
            // Shares ResponseEquipWear with ResponseWearEquip, so the frame cannot tell the two
            // replies apart.
            PetFrame.Instance.ResponseEquipWear();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseUnWearEquip");
        }
        public static void SendSynthetizeEquip()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendSynthetizeEquip");
            SynthetizeEquip info = new SynthetizeEquip();

            // compoundIds[0] is the target equipment and entries from index 1 on are the
            // materials. The list needs at least one entry, or reading the target below throws.
            int compoundNum = PetEquipSynthesiseFrame.Instance.compoundIds.Count;
            int itemId = 0;
            for (int num = 1; num < compoundNum; num++)
            {
                //  首个是目标装备
                itemId = PetEquipSynthesiseFrame.Instance.compoundIds[num].Id;
                SynthetizeEquip.CostInfo cost = new SynthetizeEquip.CostInfo();
                int referenceNum = 0;
                // Linear search for an existing cost with the same item id; referenceNum equal to
                // the count means no match was found.
                for (; referenceNum < info.costs.Count; referenceNum++)
                {
                    if (itemId == info.costs[referenceNum].item_id)
                    {
                        break;
                    }
                }
                // Materials are merged by id into counts: materials 501, 502, 501 produce costs of
                // 501 × 2 and 502 × 1.
                if (referenceNum == info.costs.Count)
                {
                    cost.item_id = itemId;
                    cost.number = 1;
                    info.costs.Add(cost);
                }
                else
                {
                    info.costs[referenceNum].number += 1;
                }
            }
            info.want_id = PetEquipSynthesiseFrame.Instance.compoundIds[0].Id;
            //  true or false,  除装备在背包1 ，否则装备在身上
            info.pkg = !PetEquipSynthesiseFrame.Instance.compoundIds[0].isWear;
            info.pet_id = PetEquipSynthesiseFrame.Instance.compoundIds[0].ownPetId;

            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 50), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseSynthetizeEquip(NetMsg msg)
        {
            PetEquipSynthesiseFrame.Instance.ResponseSynth();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSynthetizeEquip");
        }

        //  增加宠物
        public static void ResponseSyncNewPet(NetMsg msg)
        {
            SyncNewPet data = SysUtil.DeserializeProtobuf<SyncNewPet>(msg.Value);
            Debuger.Log("ResponseSyncNewPet : " + data.pet_id + " , " + data.quality + " , " + data.item_id + " , " + data.item_number);
            // A reply with an item id means pet-soul items were granted, shown with their count.
            // Otherwise a whole pet with its quality was granted. No connecting state is involved.
            if (SysUtil.HasValue(data.item_id))
            {
                PetTipLogic.Instance.AddPetSoul(data.item_id, data.item_number);
            }
            else
            {
                PetTipLogic.Instance.AddPet(data.pet_id, data.quality);
            }

        }

        public static void SendPetDegrade()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendPetDegrade");
            Decline info = new Decline();
            // Reads the selected pet and the ingot option from the UI singletons at send time, so
            // both must be set up before this is called.
            info.pet_id = PetDegradeFrame.Instance.GetSelectedPetInfo().id;
            info.diamond = PetDegradeView.Instance.UseIngotToDegrade;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 53), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        /// <summary>
        /// The frame is notified whatever the reply contains, then the connecting state is cleared.
        /// </summary>
        public static void ResponsePetDegrade(NetMsg msg)
        {
            var data = SysUtil.DeserializeProtobuf<DeclineResponse>(msg.Value);
            PetDegradeFrame.Instance.OnPetDegradeResponse();
            ConnectingFrame.EndConnect();
        }

        public static void SendActiveSpirit(int petID)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendPetDegrade");
            ActiveSpirit info = new ActiveSpirit();
            // Sends command 55 carrying only the pet id.
            info.pet_id = petID;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 55), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseActiveSpirit(NetMsg msg)
        {
            var data = SysUtil.DeserializeProtobuf<ActiveSpiritResponse>(msg.Value);
            // The pet frame is notified without checking the reply, then the connecting state is
            // cleared.
            PetFrame.Instance.ResponseActiveSpirit();
            ConnectingFrame.EndConnect();
        }

        public static void SendRecoverySpirit(int petID)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendPetDegrade");
            // The request body is the ActiveSpirit message carrying only the pet id; command 57 is
            // what separates it from SendActiveSpirit's 55.
            ActiveSpirit info = new ActiveSpirit();
            info.pet_id = petID;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 57), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseRecoverySpirit(NetMsg msg)
        {
            var data = SysUtil.DeserializeProtobuf<RecoverySpiritResponse>(msg.Value);
            PetFrame.Instance.ResponseRecoverySpirit();
            ConnectingFrame.EndConnect();
        }

        public static void SendSpritePage()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendSpritePage");
            // The request has no fields; the reply carries the sprite page data.
            SpritePage info = new SpritePage();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 59), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseSpritePage(NetMsg msg)
        {
            var data = SysUtil.DeserializeProtobuf<SpritePageResponse>(msg.Value);
            // Passes the whole reply to JinglingFrame.Open, which builds the sprite page from it.
            JinglingFrame.Open(data);
            ConnectingFrame.EndConnect();
        }

        public static void SendSpriteReward(int id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendSpriteReward");
            SpriteReward info = new SpriteReward();
            // Sends command 65 carrying only the sprite id.
            info.sprite_id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 65), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseSpriteReward(NetMsg msg)
        {
            var data = SysUtil.DeserializeProtobuf<SpriteRewardResponse>(msg.Value);
            // The frame may already be closed, so it is checked for null; the connecting state is
            // cleared either way.
            if(JinglingFrame.Instance != null)
                JinglingFrame.Instance.RewardSuccess();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSpriteReward");
        }

        public static void SendSpriteFollow(int id , bool isfollow)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendSpriteFollow");
            SpriteFollow info = new SpriteFollow();
            // Only the sprite id is set on the message.
            info.sprite_id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 61), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseSpriteFollow(NetMsg msg)
        {
            var data = SysUtil.DeserializeProtobuf<SpriteFollowResponse>(msg.Value);
            // Notifies the sprite frame only if it is still open; EndConnect runs either way.
            if (JinglingFrame.Instance != null)
                JinglingFrame.Instance.FollowSuccess();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSpriteFollow");
        }

        public static void SendSpriteDevour(int id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendSpriteDevour");
            SpriteDevour info = new SpriteDevour();
            // The id is sent as group_id, not as a sprite id.
            info.group_id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 63), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseSpriteDevour(NetMsg msg)
        {
            var data = SysUtil.DeserializeProtobuf<SpriteDevourResponse>(msg.Value);
            // Notifies the sprite frame only if it is still open; EndConnect runs either way.
            if (JinglingFrame.Instance != null)
                JinglingFrame.Instance.DevourSuccess();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSpriteDevour");
        }

        public static void SendSpriteSelectSkill(int id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendSpriteSelectSkill");
            SpriteSelectSkill info = new SpriteSelectSkill();
            // Sends command 67 carrying only the chosen skill id.
            info.skill_id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(info);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(16, 67), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseSpriteSelectSkill(NetMsg msg)
        {
            var data = SysUtil.DeserializeProtobuf<SpriteSelectSkillResponse>(msg.Value);
            // This reply goes to the skill frame rather than the sprite frame, and only if that
            // frame is still open.
            if (JinglingSkillFrame.Instance != null)
                JinglingSkillFrame.Instance.SelectSkillSuccess();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSpriteSelectSkill");
        }

    }
}
