/*
 * Builds and sends the raid-channel protobuf messages for scene loading, city refresh, leaving the
 * city and map entry, and applies the server's replies by creating player objects, setting up
 * camera, UI and AI, and starting the battle. Each sender serializes a message with SysUtil,
 * splices its id from NTC_RAID and a message definition, and hands it to the net manager. Several
 * methods branch on the concrete type of App.game.sceneMgr.State, so the same message behaves
 * differently in city, PVE, PVP and other modes. ResponsePlayerInitialize ends scene loading and
 * may call SendLoadingSceneSuccess2, and ResponseGameStart then pauses or resumes every AI manager
 * depending on the scene type.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using raid;

namespace Seed
{
    class MsgScene
    {
        /// <summary>
        /// Sends a city refresh only while the current state is an NPC (city) scene; anywhere else
        /// the call does nothing. request_size is the quality setting minus one, e.g. quality 3
        /// sends 2. MsgShared.ResponsePressHome calls this when the server answers a home-button
        /// press.
        /// </summary>
        public static void SendHomeBack()
        {
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                CityRefresh msg = new CityRefresh();
                msg.request_size = (int)CommonTools.GetQulity() - 1;

                byte[] value = SysUtil.GetByteFromProtoBuf(msg);
                NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_RAID, (int)MessageDef.NTC_RAID_CITY_REFRESH), value);
                App.game.netMgr.SendMsg(net_msg);
            }
        }

        /// <summary>
        /// In a single-player PVE scene the loading result goes to the local simulation instead of
        /// the server and the method returns early. Otherwise it sends a loading-success message
        /// with the same quality-minus-one request size as SendHomeBack.
        /// </summary>
        public static void SendLoadingSceneSuccess()
        {
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                App.game.simulationMgr.SinglePveDataIns.LoadingSceneSuccess();
                return;
            }

            RaidLoadingSuccess msg = new RaidLoadingSuccess();
            msg.request_size = (int)CommonTools.GetQulity() - 1;
            byte[] value = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_RAID, (int)MessageDef.NTC_RAID_LOADING_SUCCESS), value);
            App.game.netMgr.SendMsg(net_msg);
        }

        /// <summary>
        /// This is the second loading notice, sent by ResponsePlayerInitialize when the server sets
        /// write_success2 and the local player comes first in the list. It is skipped entirely in
        /// single-player PVE, which reports loading locally instead.
        /// </summary>
        public static void SendLoadingSceneSuccess2()
        {
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
                return;

            RaidLoadingSuccess2 msg = new RaidLoadingSuccess2();
            byte[] value = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_RAID, (int)MessageDef.NTC_RAID_LOADING_SUCCESS2), value);
            App.game.netMgr.SendMsg(net_msg);
        }

        /// <summary>
        /// Sends an empty leave-city message without checking the current scene state.
        /// </summary>
        public static void SendLeaveCity()
        {
            Debuger.Log("SendLeaveCity");
            LeaveCity msg = new LeaveCity();
            byte[] value = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_RAID, (int)MessageDef.NTC_RAID_LEAVE_CITY), value);
            App.game.netMgr.SendMsg(net_msg);
        }

        /// <summary>
        /// Decodes the reply only to log it; no game state changes here.
        /// </summary>
        public static void ResponseLeaveCity(NetMsg msg)
        {
            LeaveCityResponse message = new LeaveCityResponse();
            message = SysUtil.DeserializeProtobuf<LeaveCityResponse>(msg.Value);
            Debuger.Log("ResponseLeaveCity");
        }

        /// <summary>
        /// Creates and configures a player object for each role in the server list, skipping roles
        /// that already have one. Each new object gets position, rotation, stats, speed from the
        /// static tables and combo data. Setup then splits into the local player (camera, local
        /// user data, skill MP cost, HUD) and other players (team frame, robot AI), followed by
        /// pets, visibility and a dead or idle action. Loading ends after the loop, and if the
        /// first listed role is the local player the method may send the second loading notice and
        /// play a voice sound.
        /// </summary>
        public static void ResponsePlayerInitialize(NetMsg msg)
        {
            NewRoleInitialize message = new NewRoleInitialize();
            message = SysUtil.DeserializeProtobuf<NewRoleInitialize>(msg.Value);
            Debuger.Log("ResponsePlayerInitialize .......: " + message.list.Count);
            for (int i = 0; i < message.list.Count; i++)
            {
                NewRoleInitialize.RoleInfo roleMsg = message.list[i];

                LocalUserData userContext = new LocalUserData();
                userContext.UserID = roleMsg.role_id;
                userContext.Career = roleMsg.career;
                Debuger.Log("user data ====>");
                userContext.necklace = roleMsg.equipment.necklace;
                userContext.head = roleMsg.equipment.head;
                userContext.shoes = roleMsg.equipment.shoes;
                userContext.ring = roleMsg.equipment.ring;
                userContext.chest = roleMsg.equipment.chest;
                userContext.weapon = roleMsg.equipment.weapon;
                userContext.wingLv = roleMsg.wing_id;
                userContext.combat = roleMsg.combat;
                userContext.Nickname = roleMsg.name;
                // When the list has six entries, they are copied as they are. Otherwise slots 1 to
                // 6 are first filled with level 0 and the received entries then overwrite their
                // slots, e.g. a list holding only slot 3 at level 2 gives {1:0, 2:0, 3:2, 4:0,
                // 5:0, 6:0}.
                if (roleMsg.gild_list.Count == 6)
                {
                    for (int j = 0; j < roleMsg.gild_list.Count; j++)
                    {
                        userContext.gildData.Add((int)roleMsg.gild_list[j].position_type, roleMsg.gild_list[j].level);
                    }
                }
                else
                {
                    for (int k = 0; k < 6; k++)
                    {
                        userContext.gildData.Add(k + 1, 0);
                    }
                    for (int j = 0; j < roleMsg.gild_list.Count; j++)
                    {
                        userContext.gildData[(int)roleMsg.gild_list[j].position_type] = roleMsg.gild_list[j].level;
                    }
                }
                // Fashion items are sorted by the item table's smalltype: 1 sets the weapon look
                // and 2 sets the chest look. Unknown ids and other types are ignored, and a later
                // item of the same type replaces an earlier one.
                for (int j = 0; j < roleMsg.fashion_list.Count; j++)
                {
                    s_item_info.s_item_info_data iteminfo = s_item_info.GetDataById(roleMsg.fashion_list[j]);
                    if (iteminfo != null)
                    {
                        if (iteminfo.smalltype == 1)
                        {
                            userContext.fashionWeapon = roleMsg.fashion_list[j];
                        }
                        else if (iteminfo.smalltype == 2)
                        {
                            userContext.fashionChest = roleMsg.fashion_list[j];
                        }
                    }
                }
                Debuger.Log("ResponsePlayerInitialize " + roleMsg.role_id + " , " + MsgPlayer.TransToVictor3(roleMsg.position) + " , " + userContext.Career + " , " + roleMsg.hp + " , " + roleMsg.hp_max + " , " + roleMsg.equipment.weapon + " , " + roleMsg.robot_ai);

                // 如果已经存在，停止创建
                if (ObjectContainer.GetPlayerObject(roleMsg.role_id) != null)
                {
                    // Skipping here also skips all of the setup below, so an existing object keeps
                    // its current stats, position and UI entries.
                    continue;
                }

                // The second argument is true only when no loading progress bar object exists and
                // the scene is a city scene.
                ObjectFact.CreatePlayerObject(userContext, SceneMgr.LoadingWithProgressBarObject == null && (App.game.sceneMgr.State is NpcSceneState));

                // The object is fetched back from the container by id; if creation produced
                // nothing, the rest of this role's setup is skipped.
                PlayerObject p = ObjectContainer.GetPlayerObject(userContext.UserID);
                if (p != null)
                {
                    // Position is set before navigation and ground snapping, which both work from
                    // the new position.
                    p.Position = MsgPlayer.TransToVictor3(roleMsg.position);
                    p.SetNavigation();
                    p.FindGround();

                    // The y component receives an extra 180 on top of the values taken from the
                    // received rotation.
                    Quaternion rotation = MsgPlayer.TransToQuaternion(roleMsg.rotation);
                    Vector3 eulers = new Vector3(rotation.x, rotation.y, rotation.z);
                    p.EulerAngles = eulers + new Vector3(0, 180, 0);
                    p.actorData.HP = roleMsg.hp;
                    p.actorData.MP = roleMsg.mp;

                    p.actorData.HPMAX = roleMsg.hp_max;
                    // Max HP and MP are raised to at least 1, so the HP ratios passed to
                    // TeamMembersFrame below never divide by zero.
                    if (p.actorData.HPMAX <= 0)
                    {
                        p.actorData.HPMAX = 1;
                    }
                    p.actorData.MPMAX = roleMsg.mp_max;
                    if (p.actorData.MPMAX <= 0)
                    {
                        p.actorData.MPMAX = 1;
                    }
                    p.actorData.Career = roleMsg.career;
                    p.actorData.Level = roleMsg.level;
                    p.actorData.Group = roleMsg.group;
                    p.actorData.name = roleMsg.name;
                    p.actorData.viplevel = roleMsg.vip;
                    p.actorData.titleId = roleMsg.title_id;

                    if (roleMsg.group_info != null)
                    {
                        // The guild title text comes from the first title row of type 8, filled
                        // with the guild name and the title text of the guild's rank level.
                        p.actorData.guildTitle = App.game.multiLangMgr.GetText(s_title_info.GetDataByQuery(new[] { "type" }, new[] { "==" }, new[] { "8" })[0].describe2, new[] { roleMsg.group_info.name, App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(roleMsg.group_info.level).title1_id) });
                    }

                    // 人物速度
                    if (App.game.sceneMgr.State.GetSceneName() == "obsidian_xinshouyindao")
                    {
                        // In this one named scene, speed comes from the table row for the local
                        // user's career rather than this role's career. Everywhere else it comes
                        // from the row matching this role's career and level. The table value is
                        // divided by 100, e.g. 350 becomes 3.5, and with no matching row the speed
                        // is left unchanged.
                        List<s_equip_xinshou_info.s_equip_xinshou_info_data> datass = s_equip_xinshou_info.GetDataByQuery(new[] { "profession" }, new[] { '='.ToString() }, new[] { App.game.localUserData.Career.ToString() });
                        if (datass.Count > 0)
                        {
                            p.actorData.Speed = datass[0].movementSpeed / 100f;
                            p.actorData.originSpeed = p.actorData.Speed;
                        }
                    }
                    else
                    {
                        List<s_role_properties_info.s_role_properties_info_data> datas = s_role_properties_info.GetDataByQuery(new[] { "career", "level" }, new[] { "==", "==" }, new[] { p.actorData.Career.ToString(), p.actorData.Level.ToString() });
                        if (datas.Count > 0)
                        {
                            p.actorData.Speed = datas[0].movementSpeed / 100f;
                            p.actorData.originSpeed = p.actorData.Speed;
                        }
                    }

                    // Every career the server sends needs a row in the combo table, because the
                    // result is dereferenced directly.
                    var roleCombo = s_role_combo_info.GetDataById(roleMsg.career);
                    p.actorData.comboSkillId = roleCombo.skillId;
                    p.actorData.maxComboCount = roleCombo.maxComboCount;
                    // local
                    if (userContext.UserID == App.game.localUserData.UserID)
                    {
                        // For the local player the camera follows this object. Local user data
                        // takes the server's career, name, equipment and title, and it shares the
                        // same actorData instance as the player object.
                        App.game.sceneMgr.sceneCamera.Target = p.GameObjectEntity;
                        App.game.sceneMgr.sceneCamera.CameraState = SceneCamera.State.AutoFollow;
                        App.game.localUserData.Career = roleMsg.career;
                        App.game.localUserData.Nickname = roleMsg.name;
                        App.game.localUserData.actorData = p.actorData;
                        App.game.localUserData.necklace = roleMsg.equipment.necklace;
                        App.game.localUserData.head = roleMsg.equipment.head;
                        App.game.localUserData.shoes = roleMsg.equipment.shoes;
                        App.game.localUserData.ring = roleMsg.equipment.ring;
                        App.game.localUserData.chest = roleMsg.equipment.chest;
                        App.game.localUserData.weapon = roleMsg.equipment.weapon;

                        App.game.localUserData.titleId = roleMsg.title_id;

                        if (roleMsg.group_info != null)
                        {
                            // Guild fields are updated only when the message carries guild info;
                            // otherwise the earlier values stay.
                            App.game.localUserData.MyGuildId = (int)roleMsg.group_info.id;
                            App.game.localUserData.myGuildName = roleMsg.group_info.name;
                            App.game.localUserData.myGuildStatusId = roleMsg.group_info.level;
                        }

                        // The same fashion rule as above is applied to the local user data.
                        for (int j = 0; j < roleMsg.fashion_list.Count; j++)
                        {
                            s_item_info.s_item_info_data iteminfo = s_item_info.GetDataById(roleMsg.fashion_list[j]);
                            if (iteminfo != null)
                            {
                                if (iteminfo.smalltype == 1)
                                {
                                    App.game.localUserData.fashionWeapon = roleMsg.fashion_list[j];
                                }
                                else if (iteminfo.smalltype == 2)
                                {
                                    App.game.localUserData.fashionChest = roleMsg.fashion_list[j];
                                }
                            }
                        }
                        BagMgr.Instance.CompareRoleEquip();

                        // calc skill mp
                        int skillCount = LocalUserData.S_MaxBattleSkill;
                        BattleSkill skill = null;
                        // Skills whose cost is a percentage of max MP get an absolute cost from
                        // the MP max just set, e.g. MPMAX 800 and CostVal 15 give CostMp 120.
                        // Every slot up to S_MaxBattleSkill must hold a BattleSkill.
                        for (int j = 0; j < skillCount; j++)
                        {
                            skill = App.game.localUserData.battleSkills[j] as BattleSkill;
                            if (skill.CostType == SkillCostTypeE.MPPercent)
                            {
                                skill.CostMp = (int)(p.actorData.MPMAX * skill.CostVal / 100f);
                            }
                        }
                        // InitRole runs only after the local actorData and the skill costs are in
                        // place.
                        App.game.sceneMgr.State.InitRole();

                        if (App.game.sceneMgr.State is SamsaraSceneState)
                        {
                            SamsaraSceneState state = App.game.sceneMgr.State as SamsaraSceneState;
                            // Samsara mode stores the HP received here in floorLastHp.
                            state.floorLastHp = roleMsg.hp;
                        }
                        App.game.localUserData.ResetEnterLevel();

                        if (BattlePlayerInfoFrame.Instance != null)
                        {
                            BattlePlayerInfo.Instance.SetLevel("Lv." + roleMsg.level.ToString());
                            BattlePlayerInfo.Instance.SetIcon(CommonTools.GetHeadIcon(roleMsg.career));
                            BattlePlayerInfo.Instance.SetHp((float)roleMsg.hp / (float)roleMsg.hp_max);
                        }


                        p.PreloadRes();
                    }
                    else // others
                    {
                        // For other players, PVE and Samsara scenes add every one of them to the
                        // team frame, while PVP adds only those in the local player's group. The
                        // ratio passed is current HP over the clamped max HP.
                        if (App.game.sceneMgr.State is PveSceneState)
                        {
                            if (TeamMembersFrame.Instance != null)
                            {
                                TeamMembersFrame.Instance.AddMember(roleMsg.role_id, roleMsg.career, roleMsg.name, roleMsg.level, p.actorData.HP * 1f/ p.actorData.HPMAX);
                            }
                        }
                        else if (App.game.sceneMgr.State is PvpSceneState)
                        {
                            if (roleMsg.group == App.game.localUserData.actorData.Group)
                            {
                                // add player callback
                                if (TeamMembersFrame.Instance != null)
                                {
                                    TeamMembersFrame.Instance.AddMember(roleMsg.role_id, roleMsg.career, roleMsg.name, roleMsg.level, p.actorData.HP * 1f / p.actorData.HPMAX);
                                }
                            }
                        }
                        else if (App.game.sceneMgr.State is SamsaraSceneState)
                        {
                            if (TeamMembersFrame.Instance != null)
                            {
                                TeamMembersFrame.Instance.AddMember(roleMsg.role_id, roleMsg.career, roleMsg.name, roleMsg.level, p.actorData.HP * 1f / p.actorData.HPMAX);
                            }
                        }

                        // Roles that carry robot AI run it offline on this client. In wanted,
                        // pass, guild-battle and multiplayer PVE scenes that AI starts paused, and
                        // ResponseGameStart decides later whether it resumes.
                        if (SysUtil.HasValue(roleMsg.robot_ai))
                        {
                            p.OffLineAI(roleMsg.robot_ai);
                            if (App.game.sceneMgr.State is WantedSceneState || App.game.sceneMgr.State is PassSceneState || App.game.sceneMgr.State is GuildBattleSceneState || (App.game.sceneMgr.State is PveSceneState && !(App.game.sceneMgr.State as PveSceneState).isSingle))
                            {
                                p.aiMgr.Pause(true);
                            }
                        }
                    }

                    // Any role that arrives with zero or negative HP is marked dead in the team
                    // frame, if one is open.
                    if (TeamMembersFrame.Instance != null)
                    {
                        if (roleMsg.hp <= 0)
                        {
                            TeamMembersFrame.Instance.SetMemberDead(roleMsg.role_id, true);
                        }
                    }
                    if (SysUtil.HasValue(roleMsg.sprite_id))
                    {
                        // The follow sprite gets the bitwise complement of the owner's id, e.g.
                        // owner 5 becomes -6, so a non-negative owner id always gives a negative
                        // sprite id.
                        p.actorData.followSprite = new PetInfo(~p.actorData.serverId, roleMsg.sprite_id, 1, 1, 1);
                        ObjectFact.SetSprite(p.actorData.serverId);
                    }
                    if (SysUtil.HasValue(roleMsg.pet_info))
                    {
                        // The follow pet's id is negated in the message itself before use, e.g. 12
                        // becomes -12. The pet is only spawned while its HP is above zero.
                        roleMsg.pet_info.id *= -1;
                        p.actorData.followPet = new PetInfo(roleMsg.pet_info.id, roleMsg.pet_info.pet_id, roleMsg.pet_info.rank, roleMsg.pet_info.hp_max, roleMsg.pet_info.hp);
                        if (roleMsg.pet_info.hp > 0)
                        {
                            ObjectFact.SetPet(p.actorData.serverId, -1);
                        }
                    }

                    if (SysUtil.HasValue(roleMsg.pet_infos))
                    {
                        // Each battle pet is recorded in petInfo under its id, and living pets are
                        // spawned. In the same modes where robot AI starts paused, a spawned pet's
                        // AI is paused too.
                        for (int j = 0, jCount = roleMsg.pet_infos.Count; j < jCount; j++)
                        {
                            p.actorData.petInfo.Add(roleMsg.pet_infos[j].id, new PetInfo(roleMsg.pet_infos[j].id, roleMsg.pet_infos[j].pet_id, roleMsg.pet_infos[j].rank, roleMsg.pet_infos[j].hp_max, roleMsg.pet_infos[j].hp));
                            if (roleMsg.pet_infos[j].hp > 0)
                            {
                                ObjectFact.SetPet(p.actorData.serverId, roleMsg.pet_infos[j].id);
                                if (App.game.sceneMgr.State is WantedSceneState || App.game.sceneMgr.State is PassSceneState || App.game.sceneMgr.State is GuildBattleSceneState || (App.game.sceneMgr.State is PveSceneState && !(App.game.sceneMgr.State as PveSceneState).isSingle))
                                {
                                    PlayerObject po = ObjectContainer.GetPlayerObject(roleMsg.pet_infos[j].id);
                                    if (po != null)
                                    {
                                        po.aiMgr.Pause(true);
                                    }
                                }
                            }

                            // Pet entries in the HUD are added only for the local player's pets,
                            // showing hp over hp_max as received in the message.
                            if (p.actorData.serverId == App.game.localUserData.UserID && BattlePlayerInfo.Instance != null)
                            {
                                s_pet_info_info.s_pet_info_info_data pinfo = s_pet_info_info.GetDataById(roleMsg.pet_infos[j].pet_id);
                                if (pinfo != null)
                                {
                                    Debuger.Log("-----battle pets information : " + roleMsg.pet_infos[j].hp + " , " + roleMsg.pet_infos[j].hp_max + " , " + (float)roleMsg.pet_infos[j].hp / (float)roleMsg.pet_infos[j].hp_max);
                                    BattlePlayerInfo.Instance.AddPetInfo(roleMsg.pet_infos[j].id, pinfo.icon, (float)roleMsg.pet_infos[j].hp / (float)roleMsg.pet_infos[j].hp_max);
                                }
                            }
                        }
                    }
                    // In a city scene, other players' models follow the local hide-player setting.
                    // For the local player, portal doors are cleared and the room list is
                    // requested again.
                    if (App.game.sceneMgr.State is NpcSceneState)
                    {

                        if (roleMsg.role_id != App.game.localUserData.UserID)
                        {
                            p.ShowModel(!App.game.localUserData.isHidePlayer);
                        }
                        else
                        {
                            PortalMgr.Instance.clearDoors();
                            MsgCounterpart.GetCurrentRoomList();
                        }
                    }

                    if (p.actorData.serverId >= 0)
                    {
                        p.AddInfomation();
                    }

                    // A role received with zero or negative HP is put into the dead action;
                    // otherwise it is stopped at the position and rotation just set.
                    if (roleMsg.hp <= 0)
                    {
                        ActorAction.Dead(roleMsg.role_id);
                    }
                    else
                    {
                        ActorAction.StopMove(userContext.UserID, p.Position, p.Rotation);
                    }
                }
            }
            // Loading ends once per message, after all roles are processed. The check below reads
            // list[0], so the message must hold at least one role. Only when the local player
            // comes first does it send the second loading notice (if requested) and, in PVE, play
            // a voice line.
            App.game.sceneMgr.EndLoading();
            if (message.list[0].role_id == App.game.localUserData.actorData.serverId)
            {
                if (message.write_success2 == true)
                {
                    SendLoadingSceneSuccess2();
                }
                if (App.game.sceneMgr.State is PveSceneState)
                {
                    s_menu_playersound_info.s_menu_playersound_info_data data = s_menu_playersound_info.GetDataById(2);
                    string sdName = string.Empty;
                    // Careers 1 to 4 each select a sound field of table row 2; any other career
                    // leaves the name empty.
                    switch (App.game.localUserData.Career)
                    {
                        case 1:
                            sdName = data.houzi;
                            break;
                        case 2:
                            sdName = data.yaohu;
                            break;
                        case 3:
                            sdName = data.yutu;
                            break;
                        case 4:
                            sdName = data.kuangniu;
                            break;
                    }
                    App.game.sceneMgr.soundManager.PlaySoundbychance(sdName, data.jilv, false);
                }
            }
        }

        /// <summary>
        /// Shows the connecting indicator before sending; ResponseEnterMap closes it again.
        /// </summary>
        public static void SendEnterMap(int mapId)
        {
            Debuger.Log(" enter Map");
            ConnectingFrame.StartConnect(string.Empty);
            MapEnter msg = new MapEnter();
            msg.map_id = mapId;
            byte[] value = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_RAID, (int)MessageDef.NTC_RAID_ENTER_MAP), value);
            App.game.netMgr.SendMsg(net_msg);
        }

        /// <summary>
        /// The connecting indicator is closed first in every case, so it does not stay open when a
        /// PVP or tournament scene ignores the reply. Otherwise the map id selects a city row, and
        /// that row's scene name builds a new NPC scene state to enter.
        /// </summary>
        public static void ResponseEnterMap(NetMsg msg)
        {
            if (ConnectingFrame.Instance != null)
            {
                ConnectingFrame.EndConnect();
            }
            if (App.game.sceneMgr.State is PvpSceneState || App.game.sceneMgr.State is TournamentSceneState)
                return;
            MapEnter message = new MapEnter();
            message = SysUtil.DeserializeProtobuf<MapEnter>(msg.Value);

            Debuger.Log("ResponseEnterMap " + message.map_id);
            s_city_info.s_city_info_data city_info = s_city_info.GetDataById(message.map_id);
            // load scene
            NpcSceneState npc = new NpcSceneState(message.map_id, city_info.scene, App.game.sceneMgr);
            npc.ShowOtherFrame = 0;
            App.game.sceneMgr.enterScene(npc);
        }

        /// <summary>
        /// Prepares the battle start UI by scene type. PVE may show the revive dialog and begin a
        /// map task, while PVP, tournament and the other timed modes show a countdown. The joystick
        /// and skill cooldowns are restored only when no countdown is shown. Afterwards the battle
        /// timer is set from the server's times, and every AI manager is paused or resumed by scene
        /// type.
        /// </summary>
        public static void ResponseGameStart(NetMsg msg)
        {
            GameStart message = new GameStart();
            Debuger.Log("ResponseGameStart");
            message = SysUtil.DeserializeProtobuf<GameStart>(msg.Value);
            bool showCountDown = false;

            MonsterGuideFrame.Register(true);

            PlayerObject po = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (po != null)
            {
                if (App.game.sceneMgr.State is PveSceneState)
                {
                    // 复活界面        // 如果只剩一个人就不出现
                    if (po.actorData.HP <= 0 && TeamMembersFrame.memberCount > 0)
                    {
                        // CanRevive depends only on the remaining revive count; the dialog shows
                        // either the gem-revive texts or the limit-reached text.
                        ReviveFrame.Register();
                        int remainReviveTime = ReviveFrame.ReviveRemainTimes;
                        Revive.Instance.CanRevive = remainReviveTime > 0;
                        if (Revive.Instance.CanRevive)
                        {
                            Revive.Instance.Normal.FindChild("t1").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("revive_usegem", new string[] { "2" });
                            Revive.Instance.Normal.FindChild("t2").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("revive_revive");
                            Revive.Instance.Normal.FindChild("t3").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("revive_remaingem", new string[] { "100" });
                            Revive.Instance.ReviveTimes.text = App.game.multiLangMgr.GetText("revive_remainrevivetimes", new string[] { remainReviveTime.ToString() });
                            // The wait time is parsed with int.Parse, which throws on a missing or
                            // non-numeric config value.
                            ReviveFrame.ReviveWaitingTime = int.Parse(SysDef.GetConfig("PveReviveWaitTime"));
                        }
                        else
                        {
                            Revive.Instance.Failed.FindChild("dialog").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("revive_uptolimited");
                        }
                        // The displayed amount is the sum of both diamond balances.
                        Revive.Instance.Set_Remainyuanbao(System.Convert.ToString(App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red));
                        App.game.guiMgr.ShowFrame("Revive");
                        Debuger.Log("open ReviveFrame  in  msgScene");
                    }

                    // 开启副本
                    bool beginMapTask = TaskMgr.Instance.CheckPVETalk(((PveSceneState)App.game.sceneMgr.State).DuplicateId, ((PveSceneState)App.game.sceneMgr.State).MapID);
                    // PVE never sets showCountDown, so a joystick closed and unregistered here is
                    // registered and shown again further down in the same call.
                    if (beginMapTask)
                    { 
                        TaskMgr.Instance.duplicateStage = TaskMgr.TaskDuplicateStage.BeginMap;

                        App.game.guiMgr.CloseFrame("joystick");
                        App.game.guiMgr.UnRegisterFrame("joystick", false);
                    }
                }
                else if (App.game.sceneMgr.State is PvpSceneState || App.game.sceneMgr.State is TournamentSceneState)
                {
                    // 倒计时界面
                    int count = int.Parse(SysDef.GetConfig("pvp_countdown"));

                    // Both countdown branches read pvp_countdown and set the flag that keeps the
                    // joystick hidden for now.
                    CountDownFrame.Register(true);
                    CountDownFrame.Instance.SetCount(count, App.game.multiLangMgr.GetText("start"));
                    showCountDown = true;
                }
                else if (App.game.sceneMgr.State is WantedSceneState || App.game.sceneMgr.State is PassSceneState || App.game.sceneMgr.State is GuildBattleSceneState || App.game.sceneMgr.State is ChaosSceneState)
                {
                    // 倒计时界面
                    int count = int.Parse(SysDef.GetConfig("pvp_countdown"));

                    CountDownFrame.Register(true);
                    CountDownFrame.Instance.SetCount(count, App.game.multiLangMgr.GetText("start"));
                    showCountDown = true;
                }
            }

            // Without a countdown, the joystick is shown right away and each skill button is
            // brought in line with its skill's cooldown and energy state.
            if (showCountDown == false)
            {
                App.game.guiMgr.RegisterFrame<JoyStickFrame>("joystick");
                App.game.guiMgr.ShowFrame("joystick");

                // 刷新技能界面
                BattleSkill skill = null;
                for (int i = 0; i < LocalUserData.S_MaxBattleSkill; i++)
                {
                    skill = App.game.localUserData.battleSkills[i] as BattleSkill;
                    if (skill.IsCool)
                    {
                        if (JoyStickFrame.Instance != null)
                        {
                            // A cooling skill shows its icon name with _cool appended. The numeric
                            // cooldown is pushed here only for skills without energy, because
                            // energy skills get theirs below.
                            JoyStickFrame.Instance.SetSkillIcon(i + 1, skill.ShowIcon + "_cool");
                        }
                        if (skill.EnergyMax == 0 && joystickWarpper.Instance != null)
                        {
                            joystickWarpper.Instance.SetSkillCoolTime(i, skill.CoolTime);
                        }
                    }
                    if (joystickWarpper.Instance != null)
                    {
                        joystickWarpper.Instance.SetEnergyNum(i, (int)skill.CurEnergy);
                    }
                    // For energy skills, the time left is the unfilled part of the current charge
                    // multiplied by the interval in seconds, e.g. CurEnergy 1.25 and
                    // EnergyInterval 4000 give (2 - 1.25) * 4 = 3 s. A whole-number CurEnergy
                    // below the maximum gives 0, which is replaced by one full interval.
                    if (skill.EnergyMax > 0 && joystickWarpper.Instance != null)
                    {
                        float leftTime = ((float)Mathf.Ceil(skill.CurEnergy) - skill.CurEnergy) * skill.EnergyInterval / 1000f; // 同时处理了点击刚好满的情况了
                        if (leftTime == 0 && skill.CurEnergy != skill.EnergyMax) // 点击刚好满的情况,和满了的情况一样
                        {
                            leftTime = skill.EnergyInterval / 1000f;
                        }
                        if (joystickWarpper.Instance != null)
                        {
                            joystickWarpper.Instance.SetSkillCoolTime(i, leftTime);
                        }
                    }
                }
            }

            // escape_time is applied except in boss, chaos and Samsara scenes. If a countdown
            // frame exists, the timer starts paused and the countdown length moves from remaining
            // time to used time, e.g. 300 remaining, 20 used and countdownneedtime 5 give 295 and
            // 25. Otherwise the timer runs and is shown at once.
            if (SysUtil.HasValue(message.escape_time))
            {
                if (!(App.game.sceneMgr.State is BossSceneState) && !(App.game.sceneMgr.State is ChaosSceneState) && !(App.game.sceneMgr.State is SamsaraSceneState))
                {
                    BattleTimeFrame.Register(false);
                    BattleTime.Instance.BattleTimer = message.escape_time;
                    BattleTime.Instance.usedTime = message.spend_time;
                    float countTime = float.Parse(SysDef.GetConfig("countdownneedtime"));
                    if (CountDownFrame.Instance != null)
                    {
                        BattleTime.Instance.Pause = true;
                        BattleTime.Instance.BattleTimer -= countTime;
                        BattleTime.Instance.usedTime += countTime;
                    }
                    else
                    {
                        BattleTime.Instance.Pause = false;
                        App.game.guiMgr.ShowFrame("BattleTime");
                    }

                    // 同时也要更新华丽登场的计时器
                    if (MultiFightUIFrame.Instance != null)
                    {
                        MultiFightUIFrame.Instance.fcurTime -= countTime;
                    }
                }
            }
            else
            {
                Debuger.Log("Don't contain Escape Time");
            }

            App.game.guideMgr.EnterScene();

            // AI is held paused in wanted, pass, guild-battle and chaos scenes and resumed in
            // every other scene, including the multiplayer PVE scenes where initialization had
            // paused it.
            foreach (var item in ObjectContainer.playerObjects.Values)
            {
                if (item.aiMgr != null)
                {
                    if (App.game.sceneMgr.State is WantedSceneState || App.game.sceneMgr.State is PassSceneState || App.game.sceneMgr.State is GuildBattleSceneState || App.game.sceneMgr.State is ChaosSceneState)
                    {
                        item.aiMgr.Pause(true);
                    }
                    else
                    {
                        item.aiMgr.Pause(false);
                    }
                }
            }
        }

        /// <summary>
        /// Moves a robot to a new master. Its AI is replaced only when the message carries one, and
        /// then the master is set. An unknown robot id is only logged.
        /// </summary>
        public static void ResponseChangeRobotMaster(NetMsg msg)
        {
            ChangeRobotMaster message = SysUtil.DeserializeProtobuf<ChangeRobotMaster>(msg.Value);
            PlayerObject player = ObjectContainer.GetPlayerObject(message.robot_id);
            if (player != null)
            {
                if (SysUtil.HasValue(message.robot_ai))
                {
                    player.OffLineAI(message.robot_ai);
                }

                player.OffLineAISetMaster(message.master_id);
            }
            Debuger.Log("ResponseChangeRobotMaster : " + message.robot_id + " , " + message.robot_ai + " , " + message.master_id);
        }
    }
}
