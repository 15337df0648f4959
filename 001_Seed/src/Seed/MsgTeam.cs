/*
 * Builds and sends the team-room protobuf requests for activities and handles the server replies
 * that drive the team UI frames. Each request method fills a battle message, serializes it with
 * SysUtil.GetByteFromProtoBuf, tags it with an id spliced from the STC_TEAM module and an action
 * id, and sends it through App.game.netMgr, usually after ConnectingFrame.StartConnect. The
 * matching response handler deserializes the reply, updates TeamMgr state or whichever frames are
 * open, and most handlers call ConnectingFrame.EndConnect, so the connecting state shown by a
 * request waits for its reply to end it. Two static fields carry state from a request to its
 * reply: roomSize, set while requesting the room list and read while building it, and
 * inviteRoleId, set by InviteRole and read by ResponseInviteRole.
 */
using System;
using System.Collections.Generic;
using battle;
using gift;

namespace Seed
{
    /// <summary>
    /// All members are static, so every caller shares the two fields declared at the end of the
    /// class.
    /// </summary>
    class MsgTeam

    {

        #region 请求房间列表

        /// <summary>
        /// Sends a room-list request for the activity; mapID is 0 when the caller gives none.
        /// </summary>
        public static void RequestTeamRoomList(ActivityType type,int mapID=0)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.RoomList value = new battle.RoomList();
            value.type = type;
            value.map_id = mapID;

            // Looks up the config row named boss_room_size_ followed by the numeric activity type,
            // e.g. type 3 gives boss_room_size_3. When a row is found its number becomes roomSize;
            // otherwise roomSize keeps whatever it held before, which is 8 until first set.
            // int.Parse throws if the text is not an integer.
            List<s_config_info.s_config_info_data> datas = s_config_info.GetDataByQuery(new string[] { "name" }, new string[] { "==" }, new string[] { "boss_room_size_" + ((int)type).ToString() });
            if (datas.Count > 0)
            {
                roomSize = int.Parse(datas[0].number);
            }

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            // MsgIdSplice joins the STC_TEAM module with the MTS_GET_ROOM_LIST action; every
            // request in this class follows the same pattern with its own action id.
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_GET_ROOM_LIST),data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("RequestTeamRoomList");
        }
        #endregion

        #region 响应房间列表

        public static void ResponseTeamRoomList(NetMsg msg)
        {
            // The list and both page counters are reset before parsing, so even a reply that fails
            // to deserialize leaves an empty list on page 1 rather than stale rooms.
            TeamRoomListFrame.teamRoomInfos.Clear();
            TeamRoomListFrame.currentPageNo = 1;
            TeamRoomList.currentPage = 1;

            RoomListResponse room = SysUtil.DeserializeProtobuf<RoomListResponse>(msg.Value);
            if (room == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

            // Rooms are only collected while the list frame exists; if it is closed, the reply is
            // dropped apart from the reset above.
            if (TeamRoomListFrame.Instance != null)
            {
                foreach (RoomListResponse.RoomInfo info in room.rooms)
                {
                    string headIcon = CommonTools.GetHeadIcon(info.master.career);

                    //如果队伍的人数已满，那么可否邀请设false
                    bool isCanInvite = info.player_num < roomSize ? true : false;

                    // Each entry uses the roomSize read when the list was requested, so with
                    // roomSize 8 a room with 8 players gets isCanInvite false and one with 7 gets
                    // true.
                    TeamRoomListFrame.teamRoomInfos.Add(new teamRoomInfo(info.room_id, headIcon, info.master.nick_name, info.master.level, info.master.combat, info.player_num, roomSize, isCanInvite));
                }
                // addRooms is called once, after the whole list is built.
                TeamRoomListFrame.Instance.addRooms();
            }

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseTeamRoomList");

        }
        #endregion

        #region 创建房间

        /// <summary>
        /// hideRoom is sent as the intimate field of the request; mapID is 0 when not given.
        /// </summary>
        public static void CreateRoom(ActivityType type,bool hideRoom,int mapID=0)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.CreateRoom value = new battle.CreateRoom();
            value.type = type;
            value.intimate = hideRoom;
            value.map_id = mapID;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_CREATE_ROOM), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("CreateRoom");
        }

        #endregion

        #region 响应创建房间

        /// <summary>
        /// Does not read the reply body: it closes the room list if open and opens the team frame
        /// chosen from TeamMgr.Instance.Type.
        /// </summary>
        public static void CreateRoomResponse(NetMsg msg)
        {
            if(TeamRoomListFrame.Instance!=null)
            {
                TeamRoomListFrame.Instance.close();
            }

            // openTeamFrame reads TeamMgr.Instance.Type, so that type must already be set for the
            // right frame to open.
            openTeamFrame();


            ConnectingFrame.EndConnect();

            Debuger.Log("CreateRoomResponse");
        }
        #endregion

        #region 加入房间

        public static void JoinRoom(long roomID, ActivityType type, int mapID = 0)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.JoinRoom value = new JoinRoom();
            value.room_id = roomID;
            value.type = type;
            value.map_id = mapID;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_JOIN_ROOM), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("JoinRoom");
        }

        #endregion

        #region 响应加入房间

        /// <summary>
        /// Handled the same way as a created room: the list closes and the frame for the current
        /// TeamMgr type opens.
        /// </summary>
        public static void JoinRoomResponse(NetMsg msg)
        {
            if (TeamRoomListFrame.Instance != null)
            {
                TeamRoomListFrame.Instance.close();
            }

            openTeamFrame();

            ConnectingFrame.EndConnect();

            Debuger.Log("JoinRoomResponse");
        }
        #endregion

        /// <summary>
        /// World boss rooms use TeamMultiRoomFrame and every other activity type uses
        /// TeamRoomFrame; a frame is registered only when no instance exists, so an already open
        /// frame is left as it is.
        /// </summary>
        static void openTeamFrame()
        {
            ActivityType type = (ActivityType)(TeamMgr.Instance.Type);
            switch (type)
            {
                case ActivityType.WorldBoss://世界BOSS
                    if (TeamMultiRoomFrame.Instance == null)
                    {
                        TeamMultiRoomFrame.Register();
                    }
                    break;

                default:
                    if (TeamRoomFrame.Instance == null)
                    {
                        TeamRoomFrame.Register();
                    }
                    break;
            }
        }

        
        #region 邀请玩家

        public static void InviteRole(long roleID, ActivityType type)
        {
            ConnectingFrame.StartConnect(string.Empty);

            // Remembered so ResponseInviteRole can mark this role as invited; a second invite sent
            // before the first reply overwrites it.
            inviteRoleId = roleID;

            battle.InviteRole value = new InviteRole();
            value.role_id = roleID;
            value.type = type;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_INVITE), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("InviteRole");
        }
        #endregion

        #region 响应邀请玩家

        /// <summary>
        /// Takes the role id from inviteRoleId instead of the reply body, and updates the invite
        /// frame only if it is open.
        /// </summary>
        public static void ResponseInviteRole(NetMsg msg)
        {
            if (TeamMemberInviteFrame.Instance != null)
            {
                TeamMemberInviteFrame.Instance.hasInviteFriend(inviteRoleId);
            }

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseInviteRole");
        }


        /// <summary>
        /// 被邀请响应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseRoleBeInvited(NetMsg msg)
        {
            // Handles an invitation pushed to this player; it never touches ConnectingFrame, and a
            // reply that fails to deserialize is ignored.
            RoomInviteResponse value = SysUtil.DeserializeProtobuf<RoomInviteResponse>(msg.Value);
            if (value == null)
            {
                return;
            }

            //同时保存地图id
            TeamMgr.Instance.MapID = value.map_id;

            // The map id is stored on TeamMgr first; room_id and type are narrowed to int for
            // ReceiveInvitation.
            InviteFriendLogic.Instance.ReceiveInvitation(value.role.role_id, (int)value.room_id, value.role.career, value.role.level, value.role.nick_name,
                                                        value.map_id,value.role.vip,value.combat,(int)value.type);

            Debuger.Log("ResponseInviteRole");
        }
        #endregion

        #region 移除玩家

        public static void KickRole(long roleID, ActivityType type)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.KickRole value = new KickRole();
            value.role_id = roleID;
            value.type = type;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            // The action id here is STS_KICK_ROLE, while the other requests in this class use MTS_
            // ids.
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.STS_KICK_ROLE), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("KickRole");
        }
        #endregion

        #region 响应移除玩家

        /// <summary>
        /// Only the multi-room frame reacts: its tips close, and the whole frame closes when the
        /// kicked role_id equals the local user id; TeamRoomFrame is not touched.
        /// </summary>
        public static void ResponseKickRole(NetMsg msg)
        {
            KickRoleResponse value = SysUtil.DeserializeProtobuf<KickRoleResponse>(msg.Value);
            if (value == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

            if (TeamMultiRoomFrame.Instance != null)
            {
                TeamMultiRoomFrame.Instance.closeTips();

                if (value.role_id == App.game.localUserData.UserID)//自己被请出车
                {
                    TeamMultiRoomFrame.Instance.close();
                }
            }

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseKickRole");
        }
        #endregion

        #region 玩家是否存在

        /// <summary>
        /// Sends an ExistRoom request for the activity type; its reply closes all the team frames.
        /// </summary>
        public static void ExistRoom(ActivityType type)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.ExistRoom value = new ExistRoom();
            value.type = type;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_EXIST_ROOM), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("ExistRoom");
        }
        #endregion

        #region 响应玩家是否存在

        /// <summary>
        /// When master_leave is set a localized tip is shown first; then the multi-room, room and
        /// invite frames are each closed if open.
        /// </summary>
        public static void ResponseExistRoom(NetMsg msg)
        {
            ExistRoomResponse value = SysUtil.DeserializeProtobuf<ExistRoomResponse>(msg.Value);
            if (value == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

            if (value.master_leave)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000183, null));
            }

            if (TeamMultiRoomFrame.Instance != null)
            {
                TeamMultiRoomFrame.Instance.close();
            }

            if (TeamRoomFrame.Instance != null)
            {
                TeamRoomFrame.Instance.close();
            }

            if(TeamMemberInviteFrame.Instance!=null)
            {
                TeamMemberInviteFrame.Instance.close();
            }

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseExistRoom");
        }
        #endregion

        #region 战斗房间，用于非我的队伍请求
        //此方法为其他玩家点击了邀请链接，进入组队界面
        public static void BattleRoomResponse(NetMsg msg)
        {
            // Rebuilds the room view from a full room snapshot sent by the server.
            BattleRoomReponse value = SysUtil.DeserializeProtobuf<BattleRoomReponse>(msg.Value);

            if (value == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

            // Type, room id and map id are stored on TeamMgr first, because the switch below and
            // TeamRoomFrame.Init read them back; room_id is narrowed to int there while the frames
            // get the full long value.
            TeamMgr.Instance.Type = value.type;
            TeamMgr.Instance.RoomID =(int) value.room_id;
            TeamMgr.Instance.MapID = value.map_id;

            ActivityType type = (ActivityType)TeamMgr.Instance.Type;
            switch (type)
            {
                case ActivityType.WorldBoss://世界BOSS
                    //刷新按钮状态
                    if (WorldBossFrame.Instance != null)
                    {
                        // Lets the world boss frame refresh its button state before the room frame
                        // is rebuilt.
                        WorldBossFrame.Instance.resetActivityState();
                    }

                    if (TeamMultiRoomFrame.Instance == null)
                    {
                        TeamMultiRoomFrame.Register();
                    }

                    // The roster is cleared and memberAllReady is set true before the loop; any
                    // non-local member found not ready turns it false.
                    TeamMultiRoomFrame.Instance.clearRoles();
                    TeamMultiRoomFrame.Instance.memberAllReady = true;

                    foreach (battle.RoleInfo info in value.roles)
                    {
                        string headIcon = CommonTools.GetHeadIcon(info.career);

                        // A member counts as ready only when its status is Preparing_at, and the
                        // master never counts as ready, e.g. a master with Preparing_at still gets
                        // false.
                        bool ready = (info.status == PveMatchStatus.Preparing_at) ? true : false;
                        if (info.master)
                        {
                            ready = false;
                        }

                        TeamMultiRoomFrame.Instance.addRole((long)info.role_id, headIcon, info.nick_name, info.level.ToString(), info.master, ready);

                        // The local player's entry sets the room id and whether this client is
                        // master, and its own ready state never affects memberAllReady. If another
                        // player is master, that master's forced false makes memberAllReady false.
                        if (info.role_id == App.game.localUserData.UserID)
                        {
                            TeamMultiRoomFrame.Instance.setRoomID(value.room_id);
                            TeamMultiRoomFrame.Instance.setSelfMaster(info.master);
                        }
                        else
                        {
                            if (!ready)
                            {
                                TeamMultiRoomFrame.Instance.memberAllReady = false;
                            }
                        }
                    }

                    // Tips are checked only after the full roster and flags are in place.
                    TeamMultiRoomFrame.Instance.checkRoleTips();
                    break;

                default:
                    if(TeamRoomFrame.Instance==null)
                    {
                        TeamRoomFrame.Register();
                    }

                    TeamRoomFrame.Instance.clearRoles();

                    foreach (battle.RoleInfo info in value.roles)
                    {
                        string headIcon = CommonTools.GetHeadIcon(info.career);
                        // In the single-room frame every role is added with ready false, whatever
                        // its status.
                        bool ready = false;

                        TeamRoomFrame.Instance.addRole((long)info.role_id, headIcon, info.nick_name, info.level.ToString(), info.combat.ToString()
                            , info.master, ready);

                        if (info.role_id == App.game.localUserData.UserID)
                        {
                            // Init gets the type and map id just stored on TeamMgr, and only from
                            // the local player's entry; if the local player is not among roles,
                            // Init and setSelfMaster are not called.
                            TeamRoomFrame.Instance.Init(TeamMgr.Instance.Type, value.room_id, TeamMgr.Instance.MapID);
                            TeamRoomFrame.Instance.setSelfMaster(info.master);
                        }
                    }

                    TeamRoomFrame.Instance.checkRoleTips();
                    break;
            }




            ConnectingFrame.EndConnect();

            Debuger.Log("BattleRoomResponse");
        }
        #endregion

        #region 准备战斗
        public static void BattleRoomPrepare(ActivityType type, long roomID)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.BattleRoomPrepare value = new BattleRoomPrepare();
            value.type = type;
            value.room_id = roomID;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_BATTLE_ROOM_PREPARE), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("BattleRoomPrepare");
        }

        /// <summary>
        /// Hides the ready button of the multi-room frame only; the reply body is not read.
        /// </summary>
        public static void BattleRoomPrepareResponse(NetMsg msg)
        {
            if (TeamMultiRoomFrame.Instance != null)
            {
                TeamMultiRoomFrame.Instance.setButtonReadyActive(false);
            }



            ConnectingFrame.EndConnect();

            Debuger.Log("BattleRoomPrepareResponse");
        }
        #endregion

        #region 匹配队伍

        public static void MatchRoom(ActivityType type, int mapID = 0)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.MatchRoom value = new MatchRoom();
            value.type = type;
            value.map_id = mapID;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_MATCH_ROOM), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("MatchRoom");
        }
        #endregion

        #region 响应匹配队伍

        /// <summary>
        /// value.match true puts the world boss frame into matching and false cancels it; nothing
        /// changes if that frame is closed.
        /// </summary>
        public static void ResponseMatchRoom(NetMsg msg)
        {
            MatchRoomResponse value = SysUtil.DeserializeProtobuf<MatchRoomResponse>(msg.Value);
            if (value == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

            if (WorldBossFrame.Instance != null)
            {
                if (value.match)
                {
                    WorldBossFrame.Instance.enterMatch();
                }
                else
                {
                    WorldBossFrame.Instance.cancelMatch();
                }
            }


            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseMatchRoom");
        }
        #endregion

        #region 战斗开始


        public static void BattleRoomStart(ActivityType type, long roomID)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.BattleRoomStart value = new BattleRoomStart();
            value.type = type;
            value.room_id = roomID;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_BATTLE_ROOM_START), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("BattleRoomStart");
        }

        /// <summary>
        /// Disables the start button in both kinds of room frame, whichever are open; the reply
        /// body is not read.
        /// </summary>
        public static void ResponseBattleRoomStart(NetMsg msg)
        {
            if (TeamMultiRoomFrame.Instance != null)
            {
                TeamMultiRoomFrame.Instance.setButtonStartActive(false);
            }
            if (TeamRoomFrame.Instance != null)
            {
                TeamRoomFrame.Instance.setButtonStartActive(false);
            }


            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleRoomStart");
        }
        #endregion

        #region 交出车长

        public static void MoveRoomMaster(ActivityType type,long roleID)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.MoveRoomMaster value = new MoveRoomMaster();
            value.type = type;
            // The chosen role id is sent as target_id.
            value.target_id = roleID;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_MOVE_MASTER), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("MoveRoomMaster");
        }

        /// <summary>
        /// Only closes the multi-room frame's tips; the new master arrives through other messages,
        /// not this reply.
        /// </summary>
        public static void ResponseMoveRoomMaster(NetMsg msg)
        {
            if (TeamMultiRoomFrame.Instance != null)
            {
                TeamMultiRoomFrame.Instance.closeTips();
            }


            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseMoveRoomMaster");
        }
        #endregion

        #region 购买体力

        /// <summary>
        /// Sends a WorldBossResourceBuy for the activity type; its reply handler only ends the
        /// connecting state.
        /// </summary>
        public static void BuyStrength(ActivityType type)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.WorldBossResourceBuy value = new WorldBossResourceBuy();
            value.type = type;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_PVE_BOSS_RESOURCE_BUY), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("BuyStrength");
        }

        public static void ResponseBuyStrength(NetMsg msg)
        {
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBuyStrength");
        }
        #endregion

        #region 发送协议进入队伍挑战列表
        public static void RequestBattleResource(ActivityType type)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.FindBattleResource value = new FindBattleResource();
            value.type = type;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_FIND_BATTLE_RESOURCE), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("RequestBattleResource");
        }

        /// <summary>
        /// Registers and shows the TeamCustomList frame only when none exists, then always
        /// re-initializes it with value.value and calls its enter handler, so an open list is
        /// refreshed in place.
        /// </summary>
        public static void ResponseBattleResource(NetMsg msg)
        {
            FindBattleResourceResponse value = SysUtil.DeserializeProtobuf<FindBattleResourceResponse>(msg.Value);
            if (value == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

            if (TeamCustomListFrame.Instance == null)
            {
                TeamCustomListFrame.Register();
                App.game.guiMgr.ShowFrame("TeamCustomList", false);
            }

            TeamCustomListFrame.Instance.Init(value.value);

            TeamCustomListFrame.Instance.TeamCustomList_Enter(string.Empty);

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleResource");
        }
        #endregion


        #region 发送开始挑战请求
        /// <summary>
        /// Switches to the PVE scene for TeamMgr.Instance.MapID, so that id must already be set,
        /// e.g. by BattleRoomResponse or an invitation, when this reply arrives.
        /// </summary>
        public static void ResponseStart(NetMsg msg)
        {
            PveMapEnterResponse value = SysUtil.DeserializeProtobuf<PveMapEnterResponse>(msg.Value);
            if (value == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }
            Debuger.LogError("start  " + TeamMgr.Instance.MapID);

            s_pve_info.s_pve_info_data info = s_pve_info.GetDataById(TeamMgr.Instance.MapID);

            Debuger.LogError("info " + info);

            NpcSceneState npcScene = App.game.sceneMgr.State as NpcSceneState;
            // The current NPC map id is saved on sceneMgr before leaving; this requires the
            // current scene state to be an NpcSceneState.
            App.game.sceneMgr.SceneLastNpcMapId = npcScene.MapId;

            // info.scene is a comma-separated list and only its first entry is used, e.g. "12,15"
            // makes scene list id 12 both the scene to load and MapID.
            string[] strs = info.scene.Split(',');

            SceneState sceneState = new PveSceneState(s_scene_list.GetDataById(int.Parse(strs[0])).scene, App.game.sceneMgr);
            (sceneState as PveSceneState).MapID = int.Parse(strs[0]);
            (sceneState as PveSceneState).DuplicateId = info.id;

            // EndConnect runs before enterScene, so the connecting state is cleared before the
            // scene switch starts.
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseStart");
            App.game.sceneMgr.enterScene(sceneState);
        }
        #endregion

        #region 发送开始领取请求
        public static void RequestBattleReward(int mapID)
        {
            ConnectingFrame.StartConnect(string.Empty);

            battle.PveRequestReward value = new PveRequestReward();
            value.map_id = mapID;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_PVE_GET_REWARD), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("RequestBattleReward");
        }

        /// <summary>
        /// BattleAccountsFrame is registered every time and filled with the whole reward reply.
        /// </summary>
        public static void ResponseBattleReward(NetMsg msg)
        {
            PveRequestRewardResponse value = SysUtil.DeserializeProtobuf<PveRequestRewardResponse>(msg.Value);
            if (value == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

            BattleAccountsFrame.Register();
            BattleAccountsFrame.Instance.InitFrame(value);



            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleResource");
        }
        #endregion


        #region 检测队伍列表
        /// <summary>
        /// 请求
        /// </summary>
        /// <param name="list"></param>
        public static void CheckRoomList(List<PveMatchRoomList.RoomData> list)
        {
            // Copies every RoomData from the caller's list into a new PveMatchRoomList; an empty
            // list still sends a request with no entries.
            ConnectingFrame.StartConnect(string.Empty);

            battle.PveMatchRoomList value = new PveMatchRoomList();

            foreach (var roomData in list)
            {
                value.list.Add(roomData);
            }

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.MTS_PVE_CHECK_ROOM_LIST), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("CheckRoomList");
        }
        /// <summary>
        /// 响应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseCheckRoomList(NetMsg msg)
        {
            // The same reply can feed both the invite logic and the help manager; each acts only
            // when its own check flag is set.
            battle.PveMatchRoomList value = SysUtil.DeserializeProtobuf<PveMatchRoomList>(msg.Value);

            if (InviteFriendLogic.Instance.check)
            {
                InviteFriendLogic.Instance.ShowInvitation(value.list);
            }

            if (HelpMgr.Instance.check)
            {
                HelpMgr.Instance.showCheckHelp(value.list);
            }


            ConnectingFrame.EndConnect();




            Debuger.Log("ResponseCheckRoomList");
        }
        #endregion

        #region 发送请求
        /// <summary>
        /// Unlike the other requests, this starts no connecting state, and ResponseSendHelp ends
        /// none; type is a plain int here.
        /// </summary>
        public static void SendHelp(int type, int roomID, int mapID = 0)
        {
            battle.SendHelp value = new SendHelp();

            value.type = type;
            value.room_id = roomID;
            value.map_id = mapID;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.STC_TEAM, (int)MsgModType.HELPER_SEND_HELP), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("SendHelp");
        }
        #endregion

        #region 响应请求
        public static void ResponseSendHelp(NetMsg msg)
        {
            // A reply that fails to deserialize is ignored; otherwise the master and room details
            // are added to HelpMgr.
            battle.SendHelpResponse value = SysUtil.DeserializeProtobuf<SendHelpResponse>(msg.Value);
            if (value != null)
            {
                HelpMgr.Instance.addHelpInfo(
                    value.master_id
                    , value.type
                    , value.room_id
                    , value.master_name
                    , value.master_career
                    , value.master_level
                    , value.map_id
                    );
            }


            Debuger.Log("ResponseSendHelp");
        }
        #endregion

            //队伍人数
        static int roomSize=8;
        /// <summary>
        /// Zero until InviteRole first runs; only InviteRole writes it.
        /// </summary>
        static long inviteRoleId;
    }
}
