/*
 * Sends the client's requests for Crysis rooms and handles the server's replies, moving the player
 * through room list, room lobby and the Crysis scene. Each Send method fills a protobuf request,
 * serializes it with SysUtil.GetByteFromProtoBuf, wraps it in a NetMsg whose id comes from
 * SysUtil.MsgIdSplice(4, n), and passes it to App.game.netMgr. Each Response method deserializes
 * msg.Value into the matching response type and updates static frame singletons such as
 * RoomListFrame, RoomInsideFrame and ConnectingFrame. Most Send methods open ConnectingFrame, and
 * the Response that completes the exchange closes it. Quick join and room search do not close it
 * themselves; they chain into SendJoinRoom, and ResponseJoinRoom closes it.
 */
using pve;
using System;
namespace Seed
{
    internal class MsgCrysis
    {
        public MsgCrysis()
        {
        }
        /// <summary>
        /// Callers pass a 1-based page number and the request carries it 0-based, so page 1 goes
        /// out as page_num 0. Nothing is sent while ConnectingFrame.islock is set, so a click
        /// during a pending request is dropped rather than queued.
        /// </summary>
        public static void SendRoomList(uint page, uint pagesize)
        {
            if (!ConnectingFrame.islock)
            {
                ConnectingFrame.StartConnect(string.Empty);
                CrysisRoomList crysisRoomList = new CrysisRoomList();
                crysisRoomList.page_num = page - 1u;
                crysisRoomList.page_size = pagesize;
                byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(crysisRoomList);
                NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(4, 49), byteFromProtoBuf);
                App.game.netMgr.SendMsg(netMsg);
                Debuger.Log("Crysis SendRoomList , page" + (page - 1u) + " , " + pagesize);
            }
        }
        /// <summary>
        /// Adds each room in the reply to RoomListFrame and decides whether another page may exist.
        /// A full page of 24 or more rooms advances Page for the next request. A shorter page,
        /// including an empty one, sets MoveToTheEnd instead: 24 rooms gives Page+1, while 10 rooms
        /// marks the end.
        /// </summary>
        public static void ResponseRoomList(NetMsg msg)
        {
            CrysisRoomListResponse crysisRoomListResponse = new CrysisRoomListResponse();
            crysisRoomListResponse = SysUtil.DeserializeProtobuf<CrysisRoomListResponse>(msg.Value);
            if (crysisRoomListResponse.list.Count >= 24)
            {
                RoomListFrame.Instance.Page++;
            }
            else
            {
                RoomListFrame.Instance.MoveToTheEnd = true;
            }
            for (int i = 0; i < crysisRoomListResponse.list.Count; i++)
            {
                CrysisRoomListResponse.Info info = crysisRoomListResponse.list[i];
                Debuger.Log(string.Concat(new object[]
				{
					"Crysis ResponseRoomList : ",
					info.room_id,
					" , ",
					info.floor_max,
					" , ",
					info.player_num
				}));
                // The member limit is read from config and parsed on every row, so a non-numeric
                // config value throws here. The highest floor is shown through the localized
                // "crysis_tallest" text rather than as a bare number.
                RoomListFrame.Instance.AddRoom(info.room_id.ToString(), info.name, info.player_num, int.Parse(SysDef.GetConfig("pve_crysis_room_member_limit")), App.game.multiLangMgr.GetText("crysis_tallest", new string[]
				{
					info.floor_max.ToString()
				}), new int[0], info.label, 0);
            }
            // Closes the frame opened by SendRoomList once all rows are added.
            ConnectingFrame.EndConnect();
            Debuger.Log("Crysis ResponseRoomList Count : " + crysisRoomListResponse.list.Count);
        }
        /// <summary>
        /// The request has no fields set; the reply is handled by ResponseCreateRoom.
        /// </summary>
        public static void SendCreateRoom()
        {
            ConnectingFrame.StartConnect(string.Empty);
            CrysisCreateRoom crysisCreateRoom = new CrysisCreateRoom();
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(crysisCreateRoom);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(4, 51), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("Crysis SendCreateRoom");
        }
        /// <summary>
        /// Swaps the create-room UI for the room lobby. RoomInsideFrame is registered before its
        /// Instance gets the room type and id. RoomInside.Instance.RoomID is written only when that
        /// label exists. ResponseJoinRoom repeats this same sequence.
        /// </summary>
        public static void ResponseCreateRoom(NetMsg msg)
        {
            CrysisCreateRoomResponse crysisCreateRoomResponse = new CrysisCreateRoomResponse();
            crysisCreateRoomResponse = SysUtil.DeserializeProtobuf<CrysisCreateRoomResponse>(msg.Value);
            string text = crysisCreateRoomResponse.room_id.ToString();
            App.game.guiMgr.CloseFrame("CreateRoom");
            CreateRoomFrame.UnRegister();
            RoomInsideFrame.Register();
            RoomInsideFrame.roomInsideType = RoomInsideType.TheEndBattle;
            RoomInsideFrame.Instance.roomId = crysisCreateRoomResponse.room_id;
            if (RoomInside.Instance.RoomID != null)
            {
                RoomInside.Instance.RoomID.text = text;
            }
            // The frame is shown only after roomId and the label text are set.
            App.game.guiMgr.ShowFrame("RoomInside", false);
            ConnectingFrame.EndConnect();
            Debuger.Log("Crysis ResponseCreateRoom : " + text);
        }
        /// <summary>
        /// The room's label string goes in the request's label field. This method does not open
        /// ConnectingFrame. When reached from ResponseQuickJoin or ResponseSearchRoom, the frame
        /// opened by those requests stays up until ResponseJoinRoom closes it.
        /// </summary>
        public static void SendJoinRoom(string roomId)
        {
            CrysisJoinRoom crysisJoinRoom = new CrysisJoinRoom();
            crysisJoinRoom.label = roomId;
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(crysisJoinRoom);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(4, 53), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("Crysis SendJoinRoom : " + roomId);
        }
        /// <summary>
        /// Enters the room lobby in the same order as ResponseCreateRoom, then logs each member
        /// listed in the reply. The members are only logged and are not added to the frame here.
        /// </summary>
        public static void ResponseJoinRoom(NetMsg msg)
        {
            CrysisJoinRoomResponse crysisJoinRoomResponse = new CrysisJoinRoomResponse();
            crysisJoinRoomResponse = SysUtil.DeserializeProtobuf<CrysisJoinRoomResponse>(msg.Value);
            string text = crysisJoinRoomResponse.room_id.ToString();
            App.game.guiMgr.CloseFrame("CreateRoom");
            CreateRoomFrame.UnRegister();
            RoomInsideFrame.Register();
            RoomInsideFrame.roomInsideType = RoomInsideType.TheEndBattle;
            RoomInsideFrame.Instance.roomId = crysisJoinRoomResponse.room_id;
            if (RoomInside.Instance.RoomID != null)
            {
                RoomInside.Instance.RoomID.text = text;
            }
            App.game.guiMgr.ShowFrame("RoomInside", false);
            for (int i = 0; i < crysisJoinRoomResponse.list.Count; i++)
            {
                RoleInfo roleInfo = crysisJoinRoomResponse.list[i];
                Debuger.Log(string.Concat(new object[]
				{
					"Crysis ResponseJoinRoom : ",
					roleInfo.role_id,
					" , ",
					roleInfo.nickname,
					" , ",
					roleInfo.level,
					" , ",
					roleInfo.status
				}));
            }
            ConnectingFrame.EndConnect();
        }
        /// <summary>
        /// Only logs the joining role's id; no frame is changed.
        /// </summary>
        public static void ResponseMemberJoin(NetMsg msg)
        {
            CrysisMemberJoin crysisMemberJoin = new CrysisMemberJoin();
            crysisMemberJoin = SysUtil.DeserializeProtobuf<CrysisMemberJoin>(msg.Value);
            Debuger.Log("Crysis ResponseMemberJoin : " + crysisMemberJoin.role_info.role_id);
        }
        /// <summary>
        /// The request has no fields. Whether the local player or another member left is decided
        /// later, in ResponseLeaveRoom.
        /// </summary>
        public static void SendLeaveRoom()
        {
            CrysisLeaveRoom crysisLeaveRoom = new CrysisLeaveRoom();
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(crysisLeaveRoom);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(4, 56), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("Crysis SendLeaveRoom");
        }
        /// <summary>
        /// Compares the leaving role with the local user. If another member left, that member is
        /// removed from whichever of RoomInsideFrame or TeamMembersFrame is open, checked in that
        /// order. If the local user left, ReturnToVillage gets 3 for a single-player PveSceneState,
        /// 1 for any other PveSceneState, and 4 for CrysisSceneState. In any other scene nothing
        /// happens.
        /// </summary>
        public static void ResponseLeaveRoom(NetMsg msg)
        {
            CrysisLeaveRoomResponse crysisLeaveRoomResponse = new CrysisLeaveRoomResponse();
            crysisLeaveRoomResponse = SysUtil.DeserializeProtobuf<CrysisLeaveRoomResponse>(msg.Value);
            Debuger.Log(string.Concat(new object[]
			{
				"Crysis ResponseLeaveRoom : ",
				crysisLeaveRoomResponse.role_id,
				" , ",
				App.game.localUserData.UserID
			}));
            if (crysisLeaveRoomResponse.role_id != App.game.localUserData.UserID)
            {
                if (RoomInsideFrame.Instance != null)
                {
                    RoomInsideFrame.Instance.RemoveUser(crysisLeaveRoomResponse.role_id);
                }
                else
                {
                    if (TeamMembersFrame.Instance != null)
                    {
                        TeamMembersFrame.Instance.RemoveMember(crysisLeaveRoomResponse.role_id);
                    }
                }
            }
            else
            {
                if (App.game.sceneMgr.State is PveSceneState)
                {
                    PveSceneState pveSceneState = App.game.sceneMgr.State as PveSceneState;
                    if (pveSceneState.isSingle)
                    {
                        CommonTools.ReturnToVillage(3);
                    }
                    else
                    {
                        CommonTools.ReturnToVillage(1);
                    }
                }
                else
                {
                    if (App.game.sceneMgr.State is CrysisSceneState)
                    {
                        CommonTools.ReturnToVillage(4);
                    }
                }
            }
        }
        /// <summary>
        /// Marks the new master in the lobby and sets that role's state to 1. This is skipped when
        /// no RoomInsideFrame is open.
        /// </summary>
        public static void MasterChange(NetMsg msg)
        {
            CrysisMasterChange crysisMasterChange = new CrysisMasterChange();
            crysisMasterChange = SysUtil.DeserializeProtobuf<CrysisMasterChange>(msg.Value);
            Debuger.Log("Crysis MasterChange : " + crysisMasterChange.role_id);
            if (RoomInsideFrame.Instance != null)
            {
                RoomInsideFrame.Instance.ChangeMaster(crysisMasterChange.role_id, true);
                RoomInsideFrame.Instance.SetState(crysisMasterChange.role_id, 1);
            }
        }
        /// <summary>
        /// The request has no fields and does not open ConnectingFrame.
        /// </summary>
        public static void SendPrepare()
        {
            CrysisPrepare crysisPrepare = new CrysisPrepare();
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(crysisPrepare);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(4, 59), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("Crysis SendPrepare");
        }
        /// <summary>
        /// Flips the ready state of the named role by computing 1 minus its current state, so 0
        /// becomes 1 and 1 becomes 0. This assumes states are only 0 or 1.
        /// </summary>
        public static void ResponsePrepare(NetMsg msg)
        {
            CrysisPrepareResponse crysisPrepareResponse = new CrysisPrepareResponse();
            crysisPrepareResponse = SysUtil.DeserializeProtobuf<CrysisPrepareResponse>(msg.Value);
            if (RoomInsideFrame.Instance != null)
            {
                RoomInsideFrame.Instance.SetState(crysisPrepareResponse.role_id, 1 - RoomInsideFrame.Instance.GetState(crysisPrepareResponse.role_id));
            }
            Debuger.Log("Crysis ResponsePrepare : " + crysisPrepareResponse.role_id);
        }
        /// <summary>
        /// Opens ConnectingFrame. ResponseStart closes it before entering the scene.
        /// </summary>
        public static void SendStart()
        {
            ConnectingFrame.StartConnect(string.Empty);
            CrysisStart crysisStart = new CrysisStart();
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(crysisStart);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(4, 61), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("Crysis SendStart");
        }
        /// <summary>
        /// Closes and unregisters the lobby and room list frames, then moves to the Crysis scene.
        /// If the player is leaving an NPC scene, its MapId is stored in SceneLastNpcMapId before
        /// the switch. ConnectingFrame is closed before enterScene runs.
        /// </summary>
        public static void ResponseStart(NetMsg msg)
        {
            CrysisStartResponse crysisStartResponse = new CrysisStartResponse();
            crysisStartResponse = SysUtil.DeserializeProtobuf<CrysisStartResponse>(msg.Value);
            App.game.guiMgr.CloseFrame("RoomInside");
            RoomInsideFrame.UnRegister();
            App.game.guiMgr.CloseFrame("RoomList");
            RoomListFrame.UnRegister();
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState npcSceneState = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = npcSceneState.MapId;
            }
            // The scene name is fixed, so every Crysis start loads the same map.
            CrysisSceneState stat = new CrysisSceneState("obsidian_shamo01", App.game.sceneMgr);
            ConnectingFrame.EndConnect();
            Debuger.Log("Crysis ResponseStart");
            App.game.sceneMgr.enterScene(stat);
        }
        /// <summary>
        /// Only shows ConnectingFrame. No EndConnect is paired with it in this handler.
        /// </summary>
        public static void ResponseStartWaiting(NetMsg msg)
        {
            ConnectingFrame.StartConnect(string.Empty);
        }
        /// <summary>
        /// Opens ConnectingFrame, which stays open through the join chain started by
        /// ResponseQuickJoin.
        /// </summary>
        public static void SendQuickJoin()
        {
            ConnectingFrame.StartConnect(string.Empty);
            CrysisQuickJoin crysisQuickJoin = new CrysisQuickJoin();
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(crysisQuickJoin);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(4, 65), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("Crysis SendQuickJoin");
        }
        /// <summary>
        /// If the server returns a room label, this chains straight into SendJoinRoom and leaves
        /// ConnectingFrame open for ResponseJoinRoom to close. With no label, the frame is closed
        /// and no message is shown.
        /// </summary>
        public static void ResponseQuickJoin(NetMsg msg)
        {
            CrysisQuickJoinResponse crysisQuickJoinResponse = new CrysisQuickJoinResponse();
            crysisQuickJoinResponse = SysUtil.DeserializeProtobuf<CrysisQuickJoinResponse>(msg.Value);
            if (SysUtil.HasValue(crysisQuickJoinResponse.label))
            {
                MsgCrysis.SendJoinRoom(crysisQuickJoinResponse.label);
                Debuger.Log("Crysis ResponseQuickJoin : " + crysisQuickJoinResponse.label);
            }
            else
            {
                ConnectingFrame.EndConnect();
            }
        }
        /// <summary>
        /// Searches by numeric room id, while joining later uses the label from the search result.
        /// </summary>
        public static void SendSearchRoom(long roomId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            CrysisSearch crysisSearch = new CrysisSearch();
            crysisSearch.room_id = roomId;
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(crysisSearch);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(4, 69), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("Crysis SendSearchRoom : " + roomId);
        }
        /// <summary>
        /// A found room is joined by its label, and ConnectingFrame stays open. Otherwise the frame
        /// is closed and the localized "room_message2" text is shown in a dialog.
        /// </summary>
        public static void ResponseSearchRoom(NetMsg msg)
        {
            CrysisSearchResponse crysisSearchResponse = new CrysisSearchResponse();
            crysisSearchResponse = SysUtil.DeserializeProtobuf<CrysisSearchResponse>(msg.Value);
            if (SysUtil.HasValue(crysisSearchResponse.result))
            {
                MsgCrysis.SendJoinRoom(crysisSearchResponse.result.label);
            }
            else
            {
                ConnectingFrame.EndConnect();
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("room_message2", null), string.Empty, null, false);
            }
        }
        /// <summary>
        /// Spawns each monster in the reply into the current scene, then sets up the battle HUD for
        /// the new floor.
        /// </summary>
        public static void ResponseMonsterRefresh(NetMsg msg)
        {
            CrysisMonsterRefresh crysisMonsterRefresh = new CrysisMonsterRefresh();
            crysisMonsterRefresh = SysUtil.DeserializeProtobuf<CrysisMonsterRefresh>(msg.Value);
            for (int i = 0; i < crysisMonsterRefresh.list.Count; i++)
            {
                CrysisMonsterRefresh.MonsterInfo monsterInfo = crysisMonsterRefresh.list[i];
                Debuger.Log(string.Concat(new object[]
				{
					"ResponseMonsterRefresh Monster info : ",
					monsterInfo.id,
					" , ",
					monsterInfo.monster_id,
					" , ",
					MsgPlayer.TransToVictor3(monsterInfo.position)
				}));
                // The scene state is cast directly, so this reply must only arrive while in a
                // CrysisSceneState; any other state throws. With an empty list the cast is never
                // reached.
                CrysisSceneState crysisSceneState = (CrysisSceneState)App.game.sceneMgr.State;
                crysisSceneState.CreateMonster(monsterInfo.id, monsterInfo.monster_id, MsgPlayer.TransToVictor3(monsterInfo.position), monsterInfo.group);
            }
            // BattleNameFrame is registered if needed before BattleName.Instance is written to
            // below.
            if (BattleNameFrame.Instance == null)
            {
                BattleNameFrame.Register(true);
            }
            BattleName.Instance.Name.text = App.game.multiLangMgr.GetText("samsara_floor", new string[]
			{
				crysisMonsterRefresh.now_floor.ToString()
			});
            // Any open SamsaraReport frame is closed so that the next floor's HUD and joystick
            // show.
            if (SamsaraReportFrame.Instance != null)
            {
                App.game.guiMgr.CloseFrame("SamsaraReport");
                SamsaraReportFrame.UnRegister();
            }
            App.game.guiMgr.ShowFrame("joystick", false);
            Debuger.Log("Crysis ResponseMonsterRefresh");
        }
        public static void ResponseClearReward(NetMsg msg)
        {
        }
    }
}
