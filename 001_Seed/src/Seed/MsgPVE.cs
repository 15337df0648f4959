/*
 * Handles the client side of the PVE message category. Each Send method builds a protobuf request
 * and serializes it with SysUtil. It then wraps the bytes in a NetMsg whose id is spliced from
 * MsgCategory.PVE and a MsgPVEType byte, and hands that to App.game.netMgr. Each Response method
 * deserializes a server reply and writes it into App.game.localUserData, GUI frames or the scene
 * manager. Most requests call ConnectingFrame.StartConnect and leave EndConnect to the matching
 * reply, while in single-player dungeons several senders route to
 * App.game.simulationMgr.SinglePveDataIns instead of the network. A battle ends through
 * ResponseFinish, then FinishDead, then a reward request whose reply calls SendSingleProcess
 * again, with the static g_MsgPveIsWin carrying the outcome across those steps.
 */
using lib;
using System;
using System.Collections.Generic;
using pve;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Holds only static methods; g_MsgPveIsWin is its single field, shared by the battle-end
    /// handlers.
    /// </summary>
    class MsgPVE
    {
        /// <summary>
        /// Outcome of the last ResponseFinish. FinishDead reads it, possibly later from the camera
        /// roam callback, to choose between the multi-player lottery request, the single-player
        /// reward request and the plain result frame.
        /// </summary>
        public static bool g_MsgPveIsWin = false;
        #region 进入游戏时获取PVE信息
        /// <summary>
        /// Requests the full single-player progress with an empty message, answered by
        /// ResponseSingleProcess. It does not call ConnectingFrame.StartConnect, and the reply
        /// handler does not call EndConnect either.
        /// </summary>
        public static void SendSingleProcess()
        {
            SingleProcess sendInfo = new SingleProcess();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.SingleProcess), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendSingleProcess");
        }

        /// <summary>
        /// Rebuilds local single-player progress from the server's list of chapters, each chapter
        /// carrying the maps the player has records for.
        /// </summary>
        public static void ResponseSingleProcess(NetMsg msg)
        {
            Debuger.Log("---->ResponseSingleProcess");
            SingleProcessResponse responseInfo = SysUtil.DeserializeProtobuf<SingleProcessResponse>(msg.Value);
            // SinglePveData is initialized before the loop writes anything. The SingleMapInfo and
            // ordinary_maplist lookups below need every chapter id and map id the server sends to
            // already be present there.
            App.game.localUserData.SinglePveData.Init();
            // Candidate current chapter. It starts at 1, gains one for each chapter the server
            // reports with as many maps as the local chapter holds, and is then clamped to the
            // chapter count. Example: local chapters of 5 maps each, the reply lists chapter 1
            // with 5 maps and chapter 2 with 2 maps; temp goes 1 to 2 and stays 2.
            int temp = 1;
            for (int i = 0, imax = responseInfo.list.Count; i < imax; i++)
            {
                // Star total for the chapter, reset for each chapter and summed over its maps'
                // three star flags.
                int newStarCount = 0;
                for (int j = 0, jmax = responseInfo.list[i].ordinary_map_list.Count; j < jmax; j++)
                {
                    // Copies the per-map record (play count, star value, challenge level and the
                    // three separate star flags), each addressed by chapter id and then map id.
                    App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].ordinary_maplist[responseInfo.list[i].ordinary_map_list[j].map_id].playTimes = responseInfo.list[i].ordinary_map_list[j].play_times;
                    App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].ordinary_maplist[responseInfo.list[i].ordinary_map_list[j].map_id].stars = responseInfo.list[i].ordinary_map_list[j].star;
                    App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].ordinary_maplist[responseInfo.list[i].ordinary_map_list[j].map_id].challegeLevel = responseInfo.list[i].ordinary_map_list[j].challenge;
                    App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].ordinary_maplist[responseInfo.list[i].ordinary_map_list[j].map_id].star1 = responseInfo.list[i].ordinary_map_list[j].star1;
                    App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].ordinary_maplist[responseInfo.list[i].ordinary_map_list[j].map_id].star2 = responseInfo.list[i].ordinary_map_list[j].star2;
                    App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].ordinary_maplist[responseInfo.list[i].ordinary_map_list[j].map_id].star3 = responseInfo.list[i].ordinary_map_list[j].star3;
                    // Each true flag adds one, so a single map adds 0 to 3 to the chapter total.
                    if (responseInfo.list[i].ordinary_map_list[j].star1)
                    {
                        newStarCount++;
                    }
                    if (responseInfo.list[i].ordinary_map_list[j].star2)
                    {
                        newStarCount++;
                    }
                    if (responseInfo.list[i].ordinary_map_list[j].star3)
                    {
                        newStarCount++;
                    }
                    CounterpartMgr.Instance.setSingleCustomStarsByMapID(responseInfo.list[i].ordinary_map_list[j].map_id, newStarCount);
                }
                // A chapter counts toward temp only when the reply lists every local map of it; a
                // partial list leaves temp unchanged.
                if (responseInfo.list[i].ordinary_map_list.Count == App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].ordinary_maplist.Count)
                {
                    temp++;
                }
                // Keeps temp a valid chapter number. With 3 chapters all complete temp would reach
                // 4 and is cut back to 3.
                if(temp > App.game.localUserData.SinglePveData.SingleMapInfo.Count)
                {
                    temp = App.game.localUserData.SinglePveData.SingleMapInfo.Count;
                }
                // totoal_stars gets the chapter's summed flags. drap_level takes the server's
                // drop_level, which ResponseReceiveStarGift later increments locally.
                App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].totoal_stars = newStarCount;
                App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.list[i].id].drap_level = responseInfo.list[i].drop_level;
            }
            // The free sweep count is a single value for all chapters, not a per-chapter one.
            App.game.localUserData.SinglePveData.sweep_freetimes = responseInfo.sweep_free_times;
            //初始化当前关卡界面的信息
            if (App.game.localUserData.SinglePveData.curMapId == -1)
            {
                // Only the sentinel -1 is replaced, so a chapter already selected survives later
                // refreshes, such as the one ResponseRequestReward triggers after each battle.
                App.game.localUserData.SinglePveData.curMapId = temp;
            }
        }
        #endregion

        #region 创建单人副本
        /// <summary>
        /// Asks the server to create a single-player dungeon for mapId, forwarding level as given.
        /// The connecting indicator opened here is closed at the end of ResponseCreateSingleMap.
        /// </summary>
        public static void SendCreateSingleMap(int mapId,bool level = false)
        {
            ConnectingFrame.StartConnect(string.Empty);
            CreateSingle createInfo = new CreateSingle();
            createInfo.map_id = mapId;
            createInfo.level = level;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(createInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.CreateSingle), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendCreateSingleMap : " + mapId);
        }

        /// <summary>
        /// Turns a create reply into a running single-player dungeon. It closes the map selection
        /// frames, loads the player's battle loadout, builds a PveSceneState for the dungeon's
        /// first scene and enters it.
        /// </summary>
        public static void ResponseCreateSingleMap(NetMsg msg)
        {
            CreateSingleResponse responseInfo = SysUtil.DeserializeProtobuf<CreateSingleResponse>(msg.Value);
            int mapId = responseInfo.map_id;
            Debuger.Log("ResponseCreateSingleMap : " + mapId);
            App.game.guiMgr.CloseFrame("SinglePveMap");
            SinglePveMapFrame.UnRegister();
            
            App.game.guiMgr.CloseFrame("SinglePveMapInfo");
            SinglePveMapInfoFrame.UnRegister();
            
            // Static table row for the dungeon; its scene field is a comma-separated list of scene
            // ids.
            var dataInfo = s_pve_info.GetDataById(mapId);
            
            // SceneLastNpcMapId is updated only when leaving an NPC scene; any other current state
            // leaves it as it was.
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState npcState = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = npcState.MapId;
            }

            // Example: scene "101,102" yields [101, 102], and every piece must parse as an int or
            // int.Parse throws. The whole array goes to SinglePveDataIns, but only the first id is
            // entered below.
            string[] chapterScenes = dataInfo.scene.Split(',');
            int[] secenIDList = new int[chapterScenes.Length];
            for (int i = 0; i < chapterScenes.Length; i++ )
            {
                secenIDList[i] = int.Parse(chapterScenes[i]);
            }
            App.game.simulationMgr.SinglePveDataIns.Init(mapId, secenIDList);

            // Pet levels, pet attributes and the actor's pet list are emptied before refilling.
            // actorData is created first when absent, because its petInfo is cleared and filled
            // here.
            App.game.localUserData.PetLevel.Clear();
            App.game.localUserData.petAttributeInfo.Clear();
            if (App.game.localUserData.actorData == null)
            {
                App.game.localUserData.actorData = new ActorData();
            }
            App.game.localUserData.actorData.petInfo.Clear();
            // The scene named obsidian_xinshouyindao gets a fixed loadout looked up by Career
            // instead of the server's pets, equipment and attributes.
            if (s_scene_list.GetDataById(int.Parse(chapterScenes[0])).scene == "obsidian_xinshouyindao")
            {
                // Queries rows whose profession equals the current Career and takes the first one;
                // an empty result makes the [0] access throw.
                List<s_equip_xinshou_info.s_equip_xinshou_info_data> equipData = s_equip_xinshou_info.GetDataByQuery(new string[] { "profession" }, new string[] { '='.ToString() }, new string[] { App.game.localUserData.Career.ToString() });
                s_equip_xinshou_info.s_equip_xinshou_info_data data = equipData[0];
                App.game.localUserData.weapon = data.weapon;
                App.game.localUserData.ring = data.ring;
                App.game.localUserData.head = data.head;
                App.game.localUserData.chest = data.chest;
                App.game.localUserData.shoes = data.shoes;
                App.game.localUserData.necklace = data.necklace;
                // Fixed stats go into specific attributeInfo slots, the same array the else branch
                // fills by server-sent index.
                App.game.localUserData.attributeInfo[6] = data.damage;
                App.game.localUserData.attributeInfo[7] = data.armor;
                App.game.localUserData.attributeInfo[4] = data.hp;
                App.game.localUserData.attributeInfo[5] = data.mp;
                App.game.localUserData.attributeInfo[17] = data.manaRegen;
                App.game.localUserData.attributeInfo[12] = data.hit;
                App.game.localUserData.attributeInfo[13] = data.dodge;
                App.game.localUserData.attributeInfo[14] = data.criticalStrike;
                App.game.localUserData.attributeInfo[15] = data.resilience;
                App.game.localUserData.attributeInfo[16] = data.criticalStrikeHurt;
                App.game.localUserData.wingLv = data.wing;
            }
            else
            {
                // Server loadout path: pets first, then equipment, then role attributes.
                if (SysUtil.HasValue(responseInfo.pet_infos))
                {
                    for (int i = 0, imax = responseInfo.pet_infos.Count; i < imax; i++)
                    {
                        // Pets are keyed by pet_id in PetLevel and petAttributeInfo, but by list
                        // position i in actorData.petInfo.
                        App.game.localUserData.PetLevel.Add(responseInfo.pet_infos[i].pet_id, responseInfo.pet_infos[i].pet_level);
                        App.game.localUserData.actorData.petInfo.Add(i, new PetInfo(i, responseInfo.pet_infos[i].pet_id, responseInfo.pet_infos[i].pet_rank, 1, 1));
                        // 31 slots indexed by the server's attribute index; an index outside 0..30
                        // throws IndexOutOfRangeException.
                        int[] petAttributeInfo = new int[31];
                        for (int j = 0, jmax = responseInfo.pet_infos[i].pet_att.Count; j < jmax; j++)
                        {
                            petAttributeInfo[responseInfo.pet_infos[i].pet_att[j].index] = responseInfo.pet_infos[i].pet_att[j].value;
                        }
                        App.game.localUserData.petAttributeInfo.Add(responseInfo.pet_infos[i].pet_id, petAttributeInfo);
                    }
                }

                // When the reply carries no equip, the equipment fields keep their earlier values.
                if (SysUtil.HasValue(responseInfo.equip))
                {
                    App.game.localUserData.weapon = responseInfo.equip.weapon;
                    App.game.localUserData.head = responseInfo.equip.head;
                    App.game.localUserData.necklace = responseInfo.equip.necklace;
                    App.game.localUserData.chest = responseInfo.equip.chest;
                    App.game.localUserData.ring = responseInfo.equip.ring;
                    App.game.localUserData.shoes = responseInfo.equip.shoes;
                }

                // Only the indexes the server sends are overwritten; every other attributeInfo
                // entry keeps its earlier value.
                for (int j = 0; j < responseInfo.role_att.Count; j++)
                {
                    App.game.localUserData.attributeInfo[responseInfo.role_att[j].index] = responseInfo.role_att[j].value;
                }
            }

            // The state is configured before enterScene. MapID is the first scene id, isSingle
            // switches the collision, monster, scene switch and leave senders to the simulation
            // route, and DuplicateId is the dungeon id.
            SceneState state = new PveSceneState(s_scene_list.GetDataById(int.Parse(chapterScenes[0])).scene, App.game.sceneMgr);
            ((PveSceneState)state).MapID = int.Parse(chapterScenes[0]);
            ((PveSceneState)state).isSingle = true;
            ((PveSceneState)state).DuplicateId = mapId;
            App.game.sceneMgr.enterScene(state);
            App.game.localUserData.ResetEnterLevel();

            // InitGoal runs only if the scene manager's state is a single-player PveSceneState by
            // this point.
            if (App.game.sceneMgr.State is PveSceneState)
            {
                PveSceneState mps = App.game.sceneMgr.State as PveSceneState;
                if(mps.isSingle)
                {
                    mps.InitGoal(responseInfo.map_id);
                }
            }

            // Closes the indicator opened by SendCreateSingleMap.
            ConnectingFrame.EndConnect();
        }
        #endregion

        #region 生成扫荡单人副本  SendSweep(int mapId, int times)
        /// <summary>
        /// Requests a sweep of mapId repeated times times; ResponseSweep applies the cost and
        /// closes the indicator.
        /// </summary>
        public static void SendSweep(int mapId, int times)
        {
            ConnectingFrame.StartConnect(string.Empty);
            CreateSweepInfo sendInfo = new CreateSweepInfo();
            sendInfo.map_id = mapId;
            sendInfo.sweep_num = times;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.SweepPve), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendSweep : " + mapId+" , "+times);
        }


        /// <summary>
        /// Deducts the sweep cost from the stored play count of SinglePveMapMgr.PassId, not from a
        /// map id in the reply, so PassId must still name the swept map when the reply arrives.
        /// </summary>
        public static void ResponseSweep(NetMsg msg)
        {
            CreateSweepInfoResponse responseInfo = SysUtil.DeserializeProtobuf<CreateSweepInfoResponse>(msg.Value);
            // Dec_Maplist maps a map id to its chapter entry, whose HeadMapId is the key into
            // SingleMapInfo.
            SinglePVEUserData.MapIndex mi = App.game.localUserData.SinglePveData.Dec_Maplist[SinglePveMapMgr.PassId];
            // Example: playTimes 5 and cost_number 3 leave 2.
            App.game.localUserData.SinglePveData.SingleMapInfo[mi.HeadMapId].ordinary_maplist[SinglePveMapMgr.PassId].playTimes -= responseInfo.cost_number;

            if (SinglePveMapInfo.Instance != null)
            {
                SinglePveMapMgr.Instance.UpdateInfoUIValue();
            }

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSweep");
        }
        #endregion

        #region MapLimitAdd  单人回合挑战时，当充值门票
        /// <summary>
        /// Sends map_id in a MapLimitAdd request and opens the indicator, which ResponseMapLimitAdd
        /// closes.
        /// </summary>
        public static void SendMapLimitAdd(int mapId,int number)
        {
            ConnectingFrame.StartConnect(string.Empty);
            MapLimitAdd sendInfo = new MapLimitAdd();
            sendInfo.map_id = mapId;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.MapLimitAdd), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendMapLimitAdd : " + number);
        }

        /// <summary>
        /// Closes and unregisters the purchase dialog if it is open, then closes the indicator. No
        /// local play count changes here.
        /// </summary>
        public static void ResponseMapLimitAdd(NetMsg msg)
        {
            MapLimitAddResponse responseInfo = SysUtil.DeserializeProtobuf<MapLimitAddResponse>(msg.Value);
            
            Debuger.Log("ResponseMapLimitAdd : " + responseInfo.map_id);
            var dataInfo = s_pve_info.GetDataById(responseInfo.map_id);

            if (PurchaseDialogFrame.Instance != null)
            {
                App.game.guiMgr.CloseFrame("PurchaseDialog");
                App.game.guiMgr.UnRegisterFrame("PurchaseDialog", false);
            }

            ConnectingFrame.EndConnect();
        }
        #endregion

        #region  ReceiveStarGift  单人副本领取3星奖励
        /// <summary>
        /// Claims the star reward box of mapId; the reply advances drap_level.
        /// </summary>
        public static void SendReceiveStarGift(int mapId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            ReceiveStarGift sendInfo = new ReceiveStarGift();
            sendInfo.map_id = mapId;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.ReceiveStarGift), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendReceiveStarGift : " + mapId);
        }

        /// <summary>
        /// Mirrors the claim locally by incrementing the chapter's drap_level. It then has
        /// SinglePveMapMgr show the popup for selectedLevel + 1 (level 0 shows popup 1) and redraw
        /// the box for that chapter.
        /// </summary>
        public static void ResponseReceiveStarGift(NetMsg msg)
        {
           ReceiveStarGiftResponse responseInfo = SysUtil.DeserializeProtobuf<ReceiveStarGiftResponse>(msg.Value);
           App.game.localUserData.SinglePveData.SingleMapInfo[responseInfo.map_id].drap_level++;
           SinglePveMapMgr.Instance.ShowStarGiftPop(SinglePveMapMgr.Instance.selectedLevel + 1);
           SinglePveMapMgr.Instance.UpdateStarBox(responseInfo.map_id);
           ConnectingFrame.EndConnect();
           Debuger.Log("ResponseReceiveStarGift : " + responseInfo.map_id);
        }
        #endregion

        #region 获取多人Challenge信息
        /// <summary>
        /// Fetches multi-player challenge counts; the reply opens the CreateRoom frame and closes
        /// the indicator.
        /// </summary>
        public static void SendGetChallengeInfo()
        {
            ConnectingFrame.StartConnect(string.Empty);
            GetChallengeInfo sendInfo = new GetChallengeInfo();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.GetChallengeInfo), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendGetChallengeInfo");
        }

        /// <summary>
        /// MultiPveData is reinitialized before parsing, then each reported map's challenge count
        /// is stored by map_id, which must already exist in mapList.
        /// </summary>
        public static void ResponseGetChallengeInfo(NetMsg msg)
        {
            App.game.localUserData.MultiPveData.Init();
            GetChallengeInfoResponse responseInfo = SysUtil.DeserializeProtobuf<GetChallengeInfoResponse>(msg.Value);
            for (int i = 0, imax = responseInfo.list.Count; i < imax; i++)
            {
                App.game.localUserData.MultiPveData.mapList[responseInfo.list[i].map_id].challenge = responseInfo.list[i].challenge;
            }
            // The CreateRoom frame is registered and shown only after the counts are stored.
            CreateRoomFrame.Register();
            App.game.guiMgr.ShowFrame("CreateRoom");
            Debuger.Log("ResponseGetChalfolengeInfo");

            ConnectingFrame.EndConnect();
        }
        #endregion

        #region 请求房间列表
        /// <summary>
        /// Requests one page of rooms. page is 1-based at the call and 0-based on the wire, so page
        /// 1 sends page_num 0.
        /// </summary>
        public static void SendRoomList(uint page, uint pagesize)
        {
            // While ConnectingFrame.islock is set the request is dropped entirely, so no second
            // room list request leaves during that time.
            if (ConnectingFrame.islock)
            {
                return;
            }

            ConnectingFrame.StartConnect(string.Empty);
            pve.RoomList sendInfo = new pve.RoomList();
            sendInfo.page_num = page - 1;
            sendInfo.page_size = pagesize;

            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.RoomList), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendRoomList , page" + (page - 1) + " , " + pagesize);
        }

        /// <summary>
        /// Appends the returned rooms to RoomListFrame and advances its paging.
        /// </summary>
        public static void ResponseRoomList(NetMsg msg)
        {
            RoomListResponse responseInfo = SysUtil.DeserializeProtobuf<RoomListResponse>(msg.Value);

            int count = responseInfo.list.Count;
            Debuger.Log("ResponseRoomList Count : " + count);

            // A page of 24 or more rooms increments Page so the next call fetches the following
            // page; a shorter page sets MoveToTheEnd instead. Example: 24 rooms move Page from 1
            // to 2, while 10 rooms leave Page at 1.
            if (count >= 24)
            {
                RoomListFrame.Instance.Page++;
            }
            else
            {
                RoomListFrame.Instance.MoveToTheEnd = true;
            }

            for (int i = 0; i < count; i++)
            {
                RoomListResponse.Info temp = responseInfo.list[i];

                Debuger.Log("ResponseRoomList : " + temp.room_id + " , " + temp.map_id + " , " + temp.player_num);
                var dataInfo = s_pve_info.GetDataById(temp.map_id);
                // Each room shows its localized map name and the table's numlimit as capacity; the
                // remaining arguments are fixed values.
                RoomListFrame.Instance.AddRoom(temp.room_id.ToString(), App.game.multiLangMgr.GetText(dataInfo.mapName), temp.player_num, dataInfo.numlimit, string.Empty, new int[] { 6 }, temp.label, 0);
            }
            ConnectingFrame.EndConnect();
        }
        #endregion

        #region 创建房间
        /// <summary>
        /// Asks the server to create a multi-player room for mapId; ResponseCreateRoom closes the
        /// indicator.
        /// </summary>
        public static void SendCreateRoom(int mapId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            pve.CreateRoom createInfo = new pve.CreateRoom();
            createInfo.map_id = mapId;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(createInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.CreateRoom), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendCreateRoom : " + mapId);
        }

        /// <summary>
        /// Switches from the CreateRoom frame to RoomInside for the new room and adds the local
        /// player as its first member.
        /// </summary>
        public static void ResponseCreateRoom(NetMsg msg)
        {
            CreateRoomResponse responseInfo = SysUtil.DeserializeProtobuf<CreateRoomResponse>(msg.Value);
            int mapId = responseInfo.map_id;
            string roomId = responseInfo.room_id.ToString();
            Debuger.Log("ResponseCreateRoom : " + mapId);

            App.game.guiMgr.CloseFrame("CreateRoom");
            CreateRoomFrame.UnRegister();
            RoomInsideFrame.Register();
            RoomInsideFrame.roomInsideType = RoomInsideType.PVE;
            RoomInsideFrame.Instance.MapId = mapId;
            RoomInsideFrame.Instance.roomId = responseInfo.room_id;
            // The room id label is written only when RoomID exists.
            if (RoomInside.Instance.RoomID != null)
            {
                RoomInside.Instance.RoomID.text = roomId;
            }
            App.game.guiMgr.ShowFrame("RoomInside");
            // The local user goes in at position 0 with status 1 and notice flag true. Name, level
            // and career come from local data; vip, combat power and server name come from the
            // reply's role_info.
            RoomInsideFrame.Instance.AddUser_PVE(0, App.game.localUserData.UserID, CommonTools.GetHeadIcon(App.game.localUserData.Career),
                App.game.localUserData.Nickname, App.game.localUserData.Level.ToString(), 1, true, responseInfo.role_info.vip, responseInfo.role_info.combat_power, responseInfo.role_info.server_name);

            ConnectingFrame.EndConnect();
        }
        #endregion

        #region 加入房间
        /// <summary>
        /// Joins a room by its label string. The replies to quick join and room search also chain
        /// into this method.
        /// </summary>
        public static void SendJoinRoom(string roomId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            JoinRoom sendInfo = new JoinRoom();
            sendInfo.label = roomId;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.JoinRoom), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendJoinRoom : " + roomId);
        }

        /// <summary>
        /// Does the same frame switch as ResponseCreateRoom, then adds every member the server
        /// lists at position -1.
        /// </summary>
        public static void ResponseJoinRoom(NetMsg msg)
        {
            JoinRoomResponse responseInfo = SysUtil.DeserializeProtobuf<JoinRoomResponse>(msg.Value);
            string roomId = responseInfo.room_id.ToString();

            int mapId = responseInfo.map_id;

            App.game.guiMgr.CloseFrame("CreateRoom");
            CreateRoomFrame.UnRegister();

            RoomInsideFrame.Register();
            RoomInsideFrame.roomInsideType = RoomInsideType.PVE;
            RoomInsideFrame.Instance.MapId = mapId;
            RoomInsideFrame.Instance.roomId = responseInfo.room_id;
            if (RoomInside.Instance.RoomID != null)
            {
                RoomInside.Instance.RoomID.text = roomId;
            }
            App.game.guiMgr.ShowFrame("RoomInside");

            for (int i = 0, imax = responseInfo.list.Count; i < imax; i++)
            {
                RoleInfo roleInfo = responseInfo.list[i];
                Debuger.Log("ResponseJoinRoom : " + roleInfo.role_id + " , " + roleInfo.nickname + " , " + roleInfo.level + " , " + roleInfo.status);

                long userid = roleInfo.role_id;
                string career = CommonTools.GetHeadIcon(roleInfo.career);
                string nickname = roleInfo.nickname;
                int level = roleInfo.level;
                // RoomWaitingStatus values below 3 become state 1 and all others 0;
                // ResponsePrepare later flips this 0/1 value.
                int status = (int)roleInfo.status < 3 ? 1 : 0;
                // Only the Prepare status suppresses the notice for that member.
                bool isNotNotice = roleInfo.status == RoomWaitingStatus.Prepare;
                int vip = roleInfo.vip;
                int power = roleInfo.combat_power;
                string server = roleInfo.server_name;
                RoomInsideFrame.Instance.AddUser_PVE(-1, userid, CommonTools.GetHeadIcon(roleInfo.career), nickname, level.ToString(), status, isNotNotice, vip, power, server);
            }

            ConnectingFrame.EndConnect();
        }

        /// <summary>
        /// Adds a newcomer to an open RoomInside frame using the same status mapping as
        /// ResponseJoinRoom. When the frame is closed the notice is dropped.
        /// </summary>
        public static void ResponseMemberJoin(NetMsg msg)
        {
            MemberJoin responseInfo = SysUtil.DeserializeProtobuf<MemberJoin>(msg.Value);
            Debuger.Log("ResponseMemberJoin : " + responseInfo.role_info.role_id);

            long userid = responseInfo.role_info.role_id;
            string career = CommonTools.GetHeadIcon(responseInfo.role_info.career);
            string nickname = responseInfo.role_info.nickname;
            int level = responseInfo.role_info.level;
            int status = (int)responseInfo.role_info.status < 3 ? 1 : 0;


            if (RoomInsideFrame.Instance != null)
            {
                RoomInsideFrame.Instance.AddUser_PVE(-1, userid, career, nickname, level.ToString(), status,
                    responseInfo.role_info.status == RoomWaitingStatus.Prepare, responseInfo.role_info.vip, responseInfo.role_info.combat_power, responseInfo.role_info.server_name);
            }
        }
        #endregion

        #region 快速加入
        /// <summary>
        /// Asks for a room to join without opening the indicator; ResponseQuickJoin continues from
        /// there.
        /// </summary>
        public static void SendQuickJoin()
        {
            QuickJoin sendInfo = new QuickJoin();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.QuickJoin), buffer);
            App.game.netMgr.SendMsg(sendmsg); 
            Debuger.Log("SendQuickJoin");
        }

        /// <summary>
        /// A non-empty label chains into SendJoinRoom, which calls StartConnect and leaves closing
        /// to ResponseJoinRoom. A null or empty label just calls EndConnect.
        /// </summary>
        public static void ResponseQuickJoin(NetMsg msg)
        {
            QuickJoinResponse responseInfo = SysUtil.DeserializeProtobuf<QuickJoinResponse>(msg.Value);
            if (!string.IsNullOrEmpty(responseInfo.label))
            {
                SendJoinRoom(responseInfo.label);
            }
            else
            {
                ConnectingFrame.EndConnect();
            }

            Debuger.Log("ResponseQuickJoin : " + responseInfo.label);
        }
        #endregion

        #region 踢人
        /// <summary>
        /// Asks the server to remove role_id from the room; ResponseKick closes the indicator.
        /// </summary>
        public static void SendKick(long role_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Kick sendInfo = new Kick();
            sendInfo.role_id = role_id;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.Kick), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendKick : " + role_id);
        }

        /// <summary>
        /// Unregisters the member info frame only when it is showing the kicked role.
        /// </summary>
        public static void ResponseKick(NetMsg msg)
        {
            KickResponse responseInfo = SysUtil.DeserializeProtobuf<KickResponse>(msg.Value);
            if (MemberInfoFrame.Instance != null && MemberInfoFrame.Instance.UserId == responseInfo.role_id)
            {
                MemberInfoFrame.UnRegister();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseKick : " + responseInfo.role_id);
        }
        #endregion

        #region 离开房间
        /// <summary>
        /// Leaves the room or dungeon. In a single-player dungeon with isUI true, the simulation
        /// handles leaving through SendLevelRoom and nothing is sent. Without isUI the simulation
        /// closes its map and the LeaveRoom message still goes out; multi-player only sends the
        /// message.
        /// </summary>
        public static void SendLeaveRoom(bool isUI = false)
        {
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle && isUI == true)
            {
                App.game.simulationMgr.SinglePveDataIns.SendLevelRoom();
                return;
            }

            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                App.game.simulationMgr.SinglePveDataIns.CloseMap();
            }
            LeaveRoom sendInfo = new LeaveRoom();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.LeaveRoom), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendLeaveRoom");
        }

        /// <summary>
        /// Handles any member leaving the room or dungeon, including the local player.
        /// </summary>
        public static void ResponseLeaveRoom(NetMsg msg)
        {
            LeaveRoomResponse responseInfo = SysUtil.DeserializeProtobuf<LeaveRoomResponse>(msg.Value);
            Debuger.Log("ResponseLeaveRoom : " + responseInfo.role_id + " , " + App.game.localUserData.UserID);

            // In an NPC scene another member is removed from RoomInside, while the local player
            // unregisters RoomInside itself. With RoomInside closed, TeamMembersFrame drops the
            // member instead.
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                if (RoomInsideFrame.Instance != null)
                {
                    if (responseInfo.role_id != App.game.localUserData.UserID)
                    {
                        RoomInsideFrame.Instance.RemoveUser(responseInfo.role_id);
                    }
                    else
                    {
                        RoomInsideFrame.UnRegister();
                    }
                }
                else if (TeamMembersFrame.Instance != null)
                {
                    TeamMembersFrame.Instance.RemoveMember(responseInfo.role_id);
                }
            }
            else if (App.game.sceneMgr.State is PveSceneState)
            {
                // Inside a dungeon, every leave notice returns to the village opening the
                // single-player map frame. In multi-player a local HP at or below 0 also sets
                // pveLost.
                PveSceneState mps = App.game.sceneMgr.State as PveSceneState;
                if (mps.isSingle)
                {
                    CommonTools.ReturnToVillage(enOpenFrame.SINGLEPVEMAP);
                }
                else
                {
                    CommonTools.ReturnToVillage(enOpenFrame.SINGLEPVEMAP);

                    //多人PVE中，自己死亡后选择离开
                    if (App.game.localUserData.actorData.HP <= 0)
                    {
                        App.game.localUserData.pveLost = true;
                    }
                }
                // The camera goes back to AutoFollow after the dungeon is left.
                App.game.sceneMgr.sceneCamera.CameraState = SceneCamera.State.AutoFollow;
            }
        }
        #endregion

        #region 房主权限变更
        /// <summary>
        /// Marks role_id as the new room owner and sets its state to 1, only when RoomInside is
        /// open.
        /// </summary>
        public static void MasterChange(NetMsg msg)
        {
            MasterChange responseInfo = SysUtil.DeserializeProtobuf<MasterChange>(msg.Value);
            Debuger.Log("MasterChange : " + responseInfo.role_id);

            if (RoomInsideFrame.Instance != null)
            {
                RoomInsideFrame.Instance.ChangeMaster(responseInfo.role_id, true);

                RoomInsideFrame.Instance.SetState(responseInfo.role_id, 1);
            }
        }
        #endregion

        #region 准备
        /// <summary>
        /// Toggles the local player's ready state on the server without opening the indicator.
        /// </summary>
        public static void SendPrepare()
        {
            Prepare sendInfo = new Prepare();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.Prepare), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendPrepare");
        }

        /// <summary>
        /// Flips the member's 0/1 state: 0 becomes 1 and 1 becomes 0.
        /// </summary>
        public static void ResponsePrepare(NetMsg msg)
        {
            PrepareResponse responseInfo = SysUtil.DeserializeProtobuf<PrepareResponse>(msg.Value);

            if (RoomInsideFrame.Instance != null)
            {
                RoomInsideFrame.Instance.SetState(responseInfo.role_id, 1 - RoomInsideFrame.Instance.GetState(responseInfo.role_id));
            }

            Debuger.Log("ResponsePrepare : " + responseInfo.role_id);
        }
        #endregion

        #region 开始
        /// <summary>
        /// Asks the server to start the room's dungeon; ResponseStart closes the indicator.
        /// </summary>
        public static void SendStart()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Start sendInfo = new Start();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.Start), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("PVE SendStart");
        }

        /// <summary>
        /// Starts a multi-player dungeon: closes the room frames, records the NPC map being left
        /// and enters the dungeon's first scene.
        /// </summary>
        public static void ResponseStart(NetMsg msg)
        {
            
            StartResponse responseInfo = SysUtil.DeserializeProtobuf<StartResponse>(msg.Value);
            int mapId = responseInfo.map_id;
            Debuger.Log("ResponseStart : " + mapId);
            App.game.guiMgr.CloseFrame("RoomInside");
            RoomInsideFrame.UnRegister();
            App.game.guiMgr.CloseFrame("RoomList");
            RoomListFrame.UnRegister();

            var dataInfo = s_pve_info.GetDataById(mapId);
            // Start is expected to arrive while in an NPC scene; that scene's MapId goes to
            // SceneLastNpcMapId.
            NpcSceneState npcState = App.game.sceneMgr.State as NpcSceneState;
            App.game.sceneMgr.SceneLastNpcMapId = npcState.MapId;
            string[] chapterScenes = dataInfo.scene.Split(',');
            // Unlike ResponseCreateSingleMap, isSingle is not set here, and DuplicateId comes from
            // the table row rather than the reply.
            SceneState state = new PveSceneState(s_scene_list.GetDataById(int.Parse(chapterScenes[0])).scene, App.game.sceneMgr);
            ((PveSceneState)state).MapID = int.Parse(chapterScenes[0]);
            ((PveSceneState)state).DuplicateId = dataInfo.id;
            // Here EndConnect comes before enterScene, the reverse of the single-player path.
            ConnectingFrame.EndConnect();
            App.game.sceneMgr.enterScene(state);
            PlatformStatistics.EnterMultiPve();
        }

        //当前正在匹配房间，暂时无法加入
        public static void ResponseStartWaiting(NetMsg msg)
        {
            // Calls StartConnect with no EndConnect here; a later handler such as ResponseStart
            // closes the indicator.
            ConnectingFrame.StartConnect(string.Empty);
        }
        #endregion

        #region 搜索房间
        /// <summary>
        /// Looks up a room by its numeric id; a hit joins the room through its label.
        /// </summary>
        public static void SendSearchRoom(long roomId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Search sendInfo = new Search();
            sendInfo.room_id = roomId;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.Search), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendSearchRoom : " + roomId);
        }

        /// <summary>
        /// When result is present, the indicator stays open across the chained SendJoinRoom.
        /// Otherwise it is closed and the localized text room_message2 is shown.
        /// </summary>
        public static void ResponseSearchRoom(NetMsg msg)
        {
            SearchResponse responseInfo = SysUtil.DeserializeProtobuf<SearchResponse>(msg.Value);
            if (SysUtil.HasValue(responseInfo.result))
            {
                SendJoinRoom(responseInfo.result.label);
            }
            else
            {
                ConnectingFrame.EndConnect();
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("room_message2", null), string.Empty, null);
            }
        }
        #endregion

        #region 碰触事件
        /// <summary>
        /// In a single-player dungeon the simulation resolves the trigger and nothing is sent.
        /// </summary>
        public static void SendCollisionTrigger(int triggerId)
        {
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                App.game.simulationMgr.SinglePveDataIns.CollisionTrigger(triggerId);
                return;
            }
            CollisionTrigger sendInfo = new CollisionTrigger();
            sendInfo.trigger_id = triggerId;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.CollisionTrigger), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("PVE SendCollisionTrigger : " + triggerId);
        }

        /// <summary>
        /// Removes a trigger the server confirms: destroys its target object, drops it from
        /// npcTriggerDic and sets MapGuide's scale to zero. Unknown trigger ids are ignored.
        /// </summary>
        public static void ResponseCollisionTrigger(NetMsg msg)
        {
            CollisionTrigger responseInfo = SysUtil.DeserializeProtobuf<CollisionTrigger>(msg.Value);

            BattleSceneState state = App.game.sceneMgr.State as BattleSceneState;
            if (state.npcTriggerDic.ContainsKey(responseInfo.trigger_id))
            {
                GameObject.Destroy(state.npcTriggerDic[responseInfo.trigger_id].target);
                state.npcTriggerDic.Remove(responseInfo.trigger_id);
                if (ActorBloodFrame.Instance != null)
                {
                    ActorBloodFrame.Instance.MapGuide.transform.localScale = Vector3.zero;
                }
            }
        }
        #endregion

        #region 怪物触发事件 仇恨
        /// <summary>
        /// Reports a monster taking targetId as its target. Single-player goes to the simulation.
        /// In multi-player target_id is set only for other players, so the local user as target
        /// leaves the field unset.
        /// </summary>
        public static void SendMonsterTrigger(long monsterId, long targetId)
        {
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                App.game.simulationMgr.SinglePveDataIns.MonsterTrigger(monsterId, targetId);
                return;
            }
            MonsterTrigger sendInfo = new MonsterTrigger();
            sendInfo.monster_id = monsterId;
            if (targetId != App.game.localUserData.UserID)
            {
                sendInfo.target_id = targetId;
            }
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.MonsterTrigger), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("SendMonsterTrigger : " + monsterId + " , " + targetId);
        }

        /// <summary>
        /// Applies the new target at once when the monster object and its AI exist. Otherwise, in a
        /// battle scene, the pair is stored with SetCacheTarget.
        /// </summary>
        public static void ResponseChangeTarget(NetMsg msg)
        {
            ChangeTarget responseInfo = SysUtil.DeserializeProtobuf<ChangeTarget>(msg.Value);
            Debuger.Log("ResponseChangeTarget : " + responseInfo.monster_id + " , " + responseInfo.target_role_id);
            long monsterId = responseInfo.monster_id;
            long targetId = responseInfo.target_role_id;

            PlayerObject po = ObjectContainer.GetPlayerObject(monsterId);
            if (po != null && po.aiMgr != null)
            {
                po.aiMgr.FinishChangeTarget(targetId);
            }
            else if (App.game.sceneMgr.State is BattleSceneState)
            {
                BattleSceneState state = App.game.sceneMgr.State as BattleSceneState;
                state.SetCacheTarget(monsterId, targetId);
            }
        }
        #endregion

        #region group通关
        /// <summary>
        /// Hands the cleared group id to the current PveSceneState; the cast requires the player to
        /// be in a PVE scene.
        /// </summary>
        public static void ResponseGroupClear(NetMsg msg)
        {
            GroupClear responseInfo = SysUtil.DeserializeProtobuf<GroupClear>(msg.Value);
            PveSceneState state = App.game.sceneMgr.State as PveSceneState;
            Debuger.Log("ResponseGroupClear : " + responseInfo.group_id);

            state.GroupClear(responseInfo.group_id);
        }
        #endregion

        #region 切换场景
        /// <summary>
        /// Single-player scene changes are run by the simulation; multi-player sends a SceneSwitch
        /// message.
        /// </summary>
        public static void SendSceneSwitch()
        {
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                App.game.simulationMgr.SinglePveDataIns.SceneSwitch();
                return;
            }
            SceneSwitch sendInfo = new SceneSwitch();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.SceneSwitch), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("PVE SendSceneSwitch");
        }

        /// <summary>
        /// Builds the next scene state, copying isSingle and DuplicateId from the current state.
        /// Both are read before enterScene replaces State.
        /// </summary>
        public static void ResponseSceneSwitch(NetMsg msg)
        {
            SceneSwitchResponse responseInfo = SysUtil.DeserializeProtobuf<SceneSwitchResponse>(msg.Value);
            Debuger.Log("ResponseSceneSwitch : " + responseInfo.new_scene_id);
            SceneState state = new PveSceneState(s_scene_list.GetDataById(responseInfo.new_scene_id).scene, App.game.sceneMgr);
            ((PveSceneState)state).MapID = responseInfo.new_scene_id;
            ((PveSceneState)state).isSingle = ((PveSceneState)App.game.sceneMgr.State).isSingle;
            ((PveSceneState)state).DuplicateId = ((PveSceneState)App.game.sceneMgr.State).DuplicateId;
            App.game.sceneMgr.enterScene(state);

            if (App.game.sceneMgr.State is PveSceneState)
            {
                PveSceneState mps = App.game.sceneMgr.State as PveSceneState;
                if(mps.isSingle)
                {
                    // SwitchGoal runs only for single-player states.
                    mps.SwitchGoal();
                }
            }
        }
        #endregion

        #region Finish  死亡,胜利
        /// <summary>
        /// Ends a battle on the server's verdict: stores the result, sends analytics events, runs
        /// or defers FinishDead and removes living enemies.
        /// </summary>
        public static void ResponseFinish(NetMsg msg)
        {
            Seed.MsgPlayer.ClearSendDamage();
            FinishResponse responseInfo = SysUtil.DeserializeProtobuf<FinishResponse>(msg.Value);
            PveSceneState state = App.game.sceneMgr.State as PveSceneState;
            // Kept in the static field because FinishDead may run later from the camera callback.
            g_MsgPveIsWin = responseInfo.win;

            // Sends the Stage Complete or Stage Failed placement; a loss also sets cohort variable
            // 2 to the dungeon id.
            if (responseInfo.win)
            {
                PlatformHelper.SendTJPlacement("Stage Complete");
            }
            else
            {
                PlatformHelper.SendTJPlacement("Stage Failed");
                PlatformHelper.SetCohortVariable(2, state.DuplicateId.ToString());
            }



            // Single-player events fire only when BattleTime exists. The name is harddungeon when
            // mapLv > 1 and dungeon otherwise, and the sub type is clear or failed. The context is
            // the map id, and value1 is the battle timer cast to long; a loss also sets cohort
            // variable 3 to the map id.
            if (state.isSingle)
            {
                if (responseInfo.win)
                {
                    if (BattleTime.Instance != null)
                    {
                        if (App.game.simulationMgr.singlePveData.mapLv > 1)
                        {
                            string event_name = "harddungeon";
                            string event_type = "Scenario";
                            string event_sub_type = "clear";
                            string event_context = App.game.simulationMgr.singlePveData.map_id.ToString();
                            Dictionary<string, long> event_properties = new Dictionary<string, long>();
                            event_properties.Add("value1", (long)BattleTime.Instance.BattleTimer);
                            PlatformHelper.SendTapjoyEvent(event_name, event_type, event_sub_type, event_context, event_properties);
                        }
                        else
                        {
                            string event_name = "dungeon";
                            string event_type = "Scenario";
                            string event_sub_type = "clear";
                            string event_context = App.game.simulationMgr.singlePveData.map_id.ToString();
                            Dictionary<string, long> event_properties = new Dictionary<string, long>();
                            event_properties.Add("value1", (long)BattleTime.Instance.BattleTimer);
                            PlatformHelper.SendTapjoyEvent(event_name, event_type, event_sub_type, event_context, event_properties);
                        }
                    }
                }
                else
                {
                    if (BattleTime.Instance != null)
                    {
                        if (App.game.simulationMgr.singlePveData.mapLv > 1)
                        {
                            string event_name = "harddungeon";
                            string event_type = "Scenario";
                            string event_sub_type = "failed";
                            string event_context = App.game.simulationMgr.singlePveData.map_id.ToString();
                            Dictionary<string, long> event_properties = new Dictionary<string, long>();
                            event_properties.Add("value1", (long)BattleTime.Instance.BattleTimer);
                            PlatformHelper.SendTapjoyEvent(event_name, event_type, event_sub_type, event_context, event_properties);
                        }
                        else
                        {
                            string event_name = "dungeon";
                            string event_type = "Scenario";
                            string event_sub_type = "failed";
                            string event_context = App.game.simulationMgr.singlePveData.map_id.ToString();
                            Dictionary<string, long> event_properties = new Dictionary<string, long>();
                            event_properties.Add("value1", (long)BattleTime.Instance.BattleTimer);
                            PlatformHelper.SendTapjoyEvent(event_name, event_type, event_sub_type, event_context, event_properties);
                        }
                        PlatformHelper.SetCohortVariable(3, App.game.simulationMgr.singlePveData.map_id.ToString());
                    }
                }
            }
            else
            {
                // Multi-player sends partydungeon with the dungeon id and no timer.
                if (responseInfo.win)
                {
                    PlatformHelper.SendTapjoyEvent("partydungeon", "Play", "clear", state.DuplicateId.ToString());
                }
                else
                {
                    PlatformHelper.SendTapjoyEvent("partydungeon", "Play", "failed", state.DuplicateId.ToString());
                }
            }

            // pveLost is the inverse of win in every mode.
            App.game.localUserData.pveLost = !responseInfo.win;
            Debuger.Log("ResponseFinish : " + g_MsgPveIsWin);
            // A single-player win defers FinishDead until the camera roam calls roamFinishHandle;
            // every other outcome runs it now.
            if (state.isSingle && g_MsgPveIsWin)
            {
                App.game.sceneMgr.sceneCamera.roamFinishHandle = FinishDead;
            }
            else
            {
                FinishDead();
            }

            // Every living player object in a different Group from the local player has its blood
            // bar hidden and is removed. Allies and objects with HP at or below 0 stay.
            PlayerObject selfObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            foreach (PlayerObject po in ObjectContainer.playerObjects.Values)
            {
                if (po.actorData.Group != selfObject.actorData.Group && po.actorData.HP > 0)
                {
                    if (ActorBloodFrame.Instance != null && po.NeedShowBlood())
                    {
                        ActorBloodFrame.Instance.HideActorBlood(po.actorData.serverId);
                    }
                    ObjectContainer.RemovePlayerObject(po.actorData.serverId);
                }
            }

            // Auto attack is switched off last.
            if (JoyStickFrame.Instance != null)
            {
                JoyStickFrame.Instance.AutoAttack(false);
            }
        }

        /// <summary>
        /// Stops input and the player's action, closes the battle HUD frames, then branches on mode
        /// and g_MsgPveIsWin to request rewards or show the result frame.
        /// </summary>
        public static void FinishDead()
        {
            if (UIJoystick.Instance != null)
                UIJoystick.Instance.Stop();

            PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (player != null)
            {
				// A GameStopAction built with a null argument replaces the player's current
				// action.
				GameStopAction gameStop = new GameStopAction(null);
                player.SetGameAction(gameStop);
            }
            App.game.guiMgr.CloseFrame("joystick");
            App.game.guiMgr.CloseFrame("MainPlayerInfo");
            App.game.guiMgr.CloseFrame("BattleTime");
            JoyStickFrame.Instance.Enable = false;

            PveSceneState state = App.game.sceneMgr.State as PveSceneState;
            // A multi-player win asks for the lottery through SendMultiRequest. A loss sets
            // pveLost and shows the result frame directly.
            if (!state.isSingle)
            {
                // 多人副本就直接请求奖励
                if (g_MsgPveIsWin)
                {
                    SendMultiRequest();
                }
                else
                {
                    g_MsgPveIsWin = false;

                    App.game.localUserData.pveLost = true;

                    BattleAccountsFrame.Register();
                    BattleAccountsFrame.Instance.ShowFrame();
                }
              
            }
            else
            {
                // BattleAccountsFrame is registered before the request because
                // ResponseRequestReward fills it through Instance.InitFrameInfo.
                BattleAccountsFrame.Register();
                if(g_MsgPveIsWin)
                {
                    if(!App.game.guideMgr.isProcessing)//非新手引导状态
                    {
                        // A win sends star 1 with the three flags held in PveSceneState's
                        // contentstar values, or all three true while the guide runs. A loss sends
                        // star 0 and no flags.
                        SendRequestReward(1, PveSceneState.contentstar_value1, PveSceneState.contentstar_value2, PveSceneState.contentstar_value3);  
                    }
                    else
                    {
                        SendRequestReward(1, true, true, true); 
                    }
                    
                }
                else
                {
                    SendRequestReward(0, false, false, false);
                }
                // Only a loss plays the fail sound and shows the result frame here; on a win
                // ResponseRequestReward decides whether to show it.
                if(!g_MsgPveIsWin)
                {
                	 App.game.guiMgr.PlayMenuSound("FightFail");
                    BattleAccountsFrame.Instance.ShowFrame();
                }
               
            }

            // Cleared at the end, so the roam callback set by ResponseFinish does not stay
            // attached to the camera.
            App.game.sceneMgr.sceneCamera.roamFinishHandle = null;
        }

        /// <summary>
        /// Builds the single-player reward request: star result, three flags, remaining HP percent,
        /// combo and the filtered damage stream.
        /// </summary>
        public static void SendRequestReward(int star, bool star1, bool star2, bool star3)
        {
            RequestReward sendInfo = new RequestReward();
            //设置奖励
            if (App.game.simulationMgr.singlePveData.map_type == 6 || App.game.simulationMgr.singlePveData.map_type == 7)  
            {
                // Only for map_type 6 or 7 is the simulation's drop_num sent as target_number;
                // other types leave it at its default.
                sendInfo.target_number = App.game.simulationMgr.singlePveData.drop_num;
            }
			
            sendInfo.star = star;
            sendInfo.star1 = star1;
            sendInfo.star2 = star2;
            sendInfo.star3 = star3;
            // Percent of max HP left, truncated: 450 of 1000 gives 45.
            sendInfo.hp_retio = (int)(App.game.localUserData.actorData.HP * 100 / App.game.localUserData.actorData.HPMAX);
			sendInfo.combo = App.game.simulationMgr.SinglePveDataIns.Combo;
			
            // FilterDamage runs before the count is read, so only the filtered entries are copied.
            // The list is cleared afterwards even in obsidian_xinshouyindao, where nothing is
            // copied.
            App.game.simulationMgr.SinglePveDataIns.simuActorData.FilterDamage();
            int curr_except_index = App.game.simulationMgr.SinglePveDataIns.simuActorData.damageInfoL.Count;
            if (App.game.sceneMgr.State.GetSceneName() != "obsidian_xinshouyindao")
            {
                for (int i = 0; i < curr_except_index; i++)
                {
                    RequestReward.AttackStream attackStream = new RequestReward.AttackStream();
                    attackStream.pet_id = App.game.simulationMgr.SinglePveDataIns.simuActorData.damageInfoL[i].id;
                    attackStream.attacker_attack = App.game.simulationMgr.SinglePveDataIns.simuActorData.damageInfoL[i].attacker_attack;
                    attackStream.monster_id = App.game.simulationMgr.SinglePveDataIns.simuActorData.damageInfoL[i].monster_id;
                    attackStream.defenser_defense = App.game.simulationMgr.SinglePveDataIns.simuActorData.damageInfoL[i].defenser_defense;
                    attackStream.damage = App.game.simulationMgr.SinglePveDataIns.simuActorData.damageInfoL[i].damage;
                    sendInfo.stream.Add(attackStream);
                }
            }
            App.game.simulationMgr.SinglePveDataIns.simuActorData.damageInfoL.Clear();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.RequestReward), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("PVE SendRequestReward : " + sendInfo.target_number);
        }

        /// <summary>
        /// Shows the battle result and then reloads progress. Its closing SendSingleProcess call
        /// feeds the new stars back into SinglePveData through ResponseSingleProcess.
        /// </summary>
        public static void ResponseRequestReward(NetMsg msg)
        {
            RequestRewardResponse responseInfo = SysUtil.DeserializeProtobuf<RequestRewardResponse>(msg.Value);
            // Zeroing star changes only this local reply object before the frame reads it.
            // Example: challenge 2, or map_type 6, 7 or 8, shows no stars.
            if (responseInfo.challenge > 1)
            {
                responseInfo.star = 0;
            }
            else if(App.game.simulationMgr.singlePveData.map_type >= 6 && App.game.simulationMgr.singlePveData.map_type <= 8)
            {
                responseInfo.star = 0;   //地精王国副本不评星，同时不显示
            }

            BattleAccountsFrame.Instance.InitFrameInfo(responseInfo);

            if (ReviveFrame.Instance != null)
            {
                App.game.guiMgr.CloseFrame("Revive");
                ReviveFrame.UnRegister();
            }

            // When a task dialogue is tied to this dungeon id, the task stage moves to
            // EndDuplicate and the joystick frame is removed instead of the result frame being
            // shown.
            bool istalk = TaskMgr.Instance.CheckPVETalk(((PveSceneState)App.game.sceneMgr.State).DuplicateId);
            if (istalk)
            {
                TaskMgr.Instance.duplicateStage = TaskMgr.TaskDuplicateStage.EndDuplicate;
                App.game.guiMgr.CloseFrame("joystick");
                App.game.guiMgr.UnRegisterFrame("joystick", false);
            }
            else
            {
                BattleAccountsFrame.Instance.ShowFrame();
            }

            // Monster control and the guide's battle end run in both branches.
            ActorAction.ControlAllMonstersImmediately(true);
            App.game.guideMgr.FinishBattle();
            SendSingleProcess();
        }

        /// <summary>
        /// Requests the multi-player lottery result with an empty message.
        /// </summary>
        public static void SendMultiRequest()
        {
            MuiltRequestReward sendInfo = new MuiltRequestReward();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.MuiltRequestReward), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("PVE SendMultiRequest");
        }

        /// <summary>
        /// Fills the lottery frame, first with every prize card, then per player with their pick,
        /// name, damage and gold and blue diamond amounts.
        /// </summary>
        public static void ResponseMultiRequest(NetMsg msg)
        {
            MuiltRequestRewardResponse responseInfo = SysUtil.DeserializeProtobuf<MuiltRequestRewardResponse>(msg.Value);
            LotteryFrame.Register();
            App.game.guiMgr.ShowFrame("Lottery");
            for (int i = 0, imax = responseInfo.lottery_list.Count; i < imax; i++)
            {
                lib.Item temp = responseInfo.lottery_list[i];

                string icon = CommonTools.GetPackageResIconName((int)temp.type, temp.item_id);
                string num = CommonTools.NumberFormat(temp.num);
                string quality = CommonTools.GetPackageQualityBg(temp.item_id, 5);
                bool chip = false;
                // Goods whose item table bigtype is 3 are flagged as chips.
                if (temp.type == ItemType.Goods)
                {
                    s_item_info.s_item_info_data info = s_item_info.GetDataById(temp.item_id);
                    if (info.bigtype == 3)
                    {
                        chip = true;
                    }
                }
                Lottery.Instance.AddLottery(icon, num, responseInfo.lottery_list[i].item_id.ToString(), ((int)responseInfo.lottery_list[i].type).ToString(), quality, chip);
            }
            Lottery.Instance.CleanLottery();
            for (int i = 0, imax = responseInfo.list.Count; i < imax; i++)
            {
                string coin = string.Empty;
                string diamond = string.Empty;
                // The local player's lottery_index becomes SelectGoal and the owner name; other
                // players are placed through AddOtherLottery.
                if (responseInfo.list[i].role_id == App.game.localUserData.UserID)
                {
                    Lottery.Instance.SelectGoal = responseInfo.list[i].lottery_index;
                    Lottery.Instance.LotteryOwner = responseInfo.list[i].nickname;
                }
                else
                {
                    Lottery.Instance.AddOtherLottery(responseInfo.list[i].lottery_index, responseInfo.list[i].nickname);
                }
                // coin and diamond start empty for each player, and a later item of the same type
                // overwrites an earlier one.
                for (int j = 0, jmax = responseInfo.list[i].list.Count; j < jmax; j++)
                {
                    if (responseInfo.list[i].list[j].type == ItemType.Gold)
                    {
                        coin = CommonTools.NumberFormat(responseInfo.list[i].list[j].num);
                    }
                    else if (responseInfo.list[i].list[j].type == ItemType.BlueDiamond)
                    {
                        diamond = CommonTools.NumberFormat(responseInfo.list[i].list[j].num);
                    }
                }
                Lottery.Instance.AddPlayer(responseInfo.list[i].nickname, CommonTools.GetHeadIcon(responseInfo.list[i].career),
                    CommonTools.NumberFormat(responseInfo.list[i].damage), coin, diamond, responseInfo.list[i].role_id == App.game.localUserData.UserID);
            }
            Debuger.Log("ResponseMultiRequest");
        }
        #endregion

        #region 踢出准备
        /// <summary>
        /// Updates the room countdown only while RoomInside is open. A positive time also plays the
        /// PVEReady sound, while zero just sets CountDown to 0.
        /// </summary>
        public static void ResponseKickPrepare(NetMsg msg)
        {
            KickPrepareResponse responseInfo = SysUtil.DeserializeProtobuf<KickPrepareResponse>(msg.Value);

            if (RoomInside.Instance != null)
            {
                if (responseInfo.time > 0)
                {
                    App.game.guiMgr.PlayMenuSound("PVEReady");
                }
                RoomInside.Instance.CountDown = responseInfo.time * 1f;
            }

            Debuger.Log("ResponseKickPrepare : " + responseInfo.time);
        }
        #endregion

        #region 获取资源副本数据
        /// <summary>
        /// Requests resource dungeon challenge counts and the item total.
        /// </summary>
        public static void SendResourceChallenge()
        {
            ConnectingFrame.StartConnect(string.Empty);
            ResourceChallenge sendInfo = new ResourceChallenge();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.ResourceChallenge), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("PVE SendResourceChallenge");
        }

        /// <summary>
        /// Rebuilds the resource dungeon list. It stores counts and the item number, then adds one
        /// UI entry per map with count, cost text and entry state.
        /// </summary>
        public static void ResponseResourceChallenge(NetMsg msg)
        {
            ResourceChallengeResponse responseInfo = SysUtil.DeserializeProtobuf<ResourceChallengeResponse>(msg.Value);

            Debuger.Log("PVE ResponseResourceChallenge");
            App.game.localUserData.ResourcePveDate.Init();
            ResourcePVEFrame.Register(true);

            for (int i = 0, imax = responseInfo.list.Count; i < imax; i++)
            {
                App.game.localUserData.ResourcePveDate.mapList[responseInfo.list[i].map_id].challenge = responseInfo.list[i].now_challenge_num;
            }
            App.game.localUserData.ResourcePveDate.Item_num = responseInfo.item_num;

            // Loops over every local map, not just the maps in the reply.
            foreach (ResourcePVEUserData.MapInfo mapinfo in App.game.localUserData.ResourcePveDate.mapList.Values)
            {
                var dataInfo = s_pve_info.GetDataById(mapinfo.mapId);
                string[] itemList = dataInfo.costItemNum.Split(',');
                // Total entries are the free entries plus one per paid cost. Example: freeTimes 2
                // and costItemNum "1,2,3" give 5.
                int challengeCount = dataInfo.freeTimes + itemList.Length;
                string count = App.game.multiLangMgr.GetText("resource_enter", mapinfo.challenge.ToString(), challengeCount.ToString());
                string freeCount = string.Empty;

                // Below freeTimes the text shows free entries left (2 - 1 = 1 after one run).
                // Between freeTimes and the total, index picks the paid cost: challenge 3 uses
                // itemList[1] = 2, wrapped in a color tag when item_num is below it. Past that the
                // text shows full.
                if (mapinfo.challenge < dataInfo.freeTimes)
                {
                    freeCount = App.game.multiLangMgr.GetText("resource_leftfree", (dataInfo.freeTimes - mapinfo.challenge).ToString());
                }
                else if (mapinfo.challenge < challengeCount)
                {
                    int index = mapinfo.challenge - dataInfo.freeTimes;
                    if (int.Parse(itemList[index]) <= responseInfo.item_num)
                    {
                        freeCount = App.game.multiLangMgr.GetText("resource_item", itemList[index], responseInfo.item_num.ToString());
                    }
                    else
                    {
                        freeCount = App.game.multiLangMgr.GetText("resource_item", "[ff0000]" + itemList[index] + "[-]", responseInfo.item_num.ToString());
                    }
                }
                else
                {
                    freeCount = App.game.multiLangMgr.GetText("resource_full");
                }

                string btnTitle = string.Empty;
                bool enterEnable = true;
                // The level requirement is checked before the full state; an entry that fails
                // neither keeps the button enabled with an empty title.
                if (App.game.localUserData.Level < dataInfo.requiredLevel)
                {
                    enterEnable = false;
                    btnTitle = App.game.multiLangMgr.GetText("resource_level", dataInfo.requiredLevel.ToString());
                }
                else if (mapinfo.challenge == challengeCount)
                {
                    enterEnable = false;
                    btnTitle = App.game.multiLangMgr.GetText("resource_full");
                }
                ResourcePVE.Instance.AddItem(dataInfo.id, App.game.multiLangMgr.GetText(dataInfo.mapName), App.game.multiLangMgr.GetText(dataInfo.mapDescribe), dataInfo.mapIcon, count,
                    freeCount, App.game.multiLangMgr.GetText("Cost") + ":        " + dataInfo.costStamina.ToString(), btnTitle, enterEnable);
            }

            // Closes the indicator, then raises ResourcePVE_FinishList once all items are added.
            ConnectingFrame.EndConnect();
            App.game.guiMgr.sendEvnet("ResourcePVE_FinishList", string.Empty);
        }
        #endregion

        #region 匹配
        /// <summary>
        /// Toggles matching for mapId. showConnect decides whether the indicator opens, while the
        /// reply always calls EndConnect.
        /// </summary>
        public static void SendStartMatch(int mapId, bool showConnect)
        {
            if (showConnect)
            {
                ConnectingFrame.StartConnect(string.Empty);
            }
            StartMatch sendInfo = new StartMatch();
            sendInfo.map_id = mapId;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sendInfo);
            NetMsg sendmsg = new NetMsg(SysUtil.MsgIdSplice((byte)MsgCategory.PVE, (byte)MsgPVEType.StartMatch), buffer);
            App.game.netMgr.SendMsg(sendmsg);
            Debuger.Log("PVE SendStartMatch : " + mapId);
        }

        /// <summary>
        /// match true puts CreateRoom into matching mode: shows the match panel, hides the selected
        /// map's details, shows the average time, disables invite, locks movement and resets
        /// matchtime. false reverses the panel, details, title, invite, matching and lock, but not
        /// the button sprite.
        /// </summary>
        public static void ResponseStartMatch(NetMsg msg)
        {
            StartMatchResponse responseInfo = SysUtil.DeserializeProtobuf<StartMatchResponse>(msg.Value);

            if (CreateRoomFrame.Instance != null)
            {
                if (responseInfo.match)
                {
                    CreateRoom.Instance.MatchObject.SetActive(true);
                    CreateRoom.Instance.mapList[CreateRoom.Instance.mapIndex].trans.FindChild("details").gameObject.SetActive(false);
                    CreateRoom.Instance.MatchAverageTime.text = CommonTools.FormatTime(responseInfo.average_match_time);

                    CreateRoom.Instance.MatchButton.transform.FindChild("Title").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText(700479);
                    CreateRoom.Instance.buttonbg.spriteName = "red_btn";
                    CreateRoom.Instance.InviteButton.ButtonEnable = false;
                    CreateRoomFrame.Instance.matchtime = 0f;
                    CreateRoomFrame.Instance.matching = true;
                    CreateRoom.Instance.LockMoving = true;
                }
                else
                {
                    CreateRoom.Instance.MatchObject.SetActive(false);
                    CreateRoom.Instance.mapList[CreateRoom.Instance.mapIndex].trans.FindChild("details").gameObject.SetActive(true);
                    CreateRoom.Instance.MatchButton.transform.FindChild("Title").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText(700478);
                    CreateRoom.Instance.InviteButton.ButtonEnable = true;
                    CreateRoomFrame.Instance.matching = false;
                    CreateRoom.Instance.LockMoving = false;
                }
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("PVE ResponseStartMatch");
        }

        //匹配成功，停止计时
        public static void ResponseMatchGameSuccess(NetMsg msg)
        {
            // Marks matching done on an open CreateRoom and opens the indicator, which stays until
            // a later handler such as ResponseStart closes it.
            MatchGameSuccess responseInfo = SysUtil.DeserializeProtobuf<MatchGameSuccess>(msg.Value);
            if (CreateRoomFrame.Instance != null)
            {
                CreateRoom.Instance.MatchTitle.text = App.game.multiLangMgr.GetText("PVP_finishmatch");
                CreateRoomFrame.Instance.matching = false;
            }
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("PVE ResponseMatchGameSuccess");
        }
        #endregion
    }
}
