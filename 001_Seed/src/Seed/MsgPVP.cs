/*
 * Client-side PVP messaging: each Send method builds a protobuf request, tags it with the PVP
 * server type and a message id, and hands it to the network manager. Each Response method decodes
 * the server's reply and updates room, match, report or scene UI. Most requests open the
 * connecting overlay and the matching response closes it, so the overlay stays up for the whole
 * round trip. Two static fields carry state between calls: the league flag of the last room-list
 * request, and the count of remaining rewards, which the room list sets and reward results count
 * down. Room, match, battle, result and free-for-all flows each have their own group of handlers.
 */
using System;
using lib;

namespace Seed
{
    class MsgPVP
    {
        /// <summary>
        /// Remaining reward count taken from the last league room list and decremented by
        /// ResponseRewardRequest; it decides whether the "pvp" menu badge stays lit.
        /// </summary>
        private static int remaining_rewards = 0;

        public MsgPVP() { }

        #region 从pvp大厅获取房间列表
        /// <summary>
        /// Set by SendRoomList so that ResponseRoomList, which gets no flag back in the reply,
        /// knows whether to refresh the league panel, player total and reward count.
        /// </summary>
        private static bool RoomList_league = false;

        /// <summary>
        /// Page is 1-based for callers and sent 0-based, e.g. page 1 goes out as page_num 0; the
        /// friendly and league fields are only assigned when true, otherwise they keep their
        /// protobuf defaults.
        /// </summary>
        public static void SendRoomList(uint page, uint pagesize, bool isfriendrace, bool league = false)
        {
            // Opens the connecting overlay; ResponseRoomList closes it after the list is drawn.
            ConnectingFrame.StartConnect(string.Empty);
            pvp.RoomList t = new pvp.RoomList();
            t.page_num = page - 1;
            t.page_size = pagesize;
            if(isfriendrace) t.friendly = isfriendrace;
            if (league) t.league = league;
            // Stored before sending so the response handler reads the mode of this request.
            RoomList_league = league;
            byte[] data = SysUtil.GetByteFromProtoBuf(t);
            // MsgIdSplice combines the PVP server type with the ROOM_LIST id into the single id
            // the network layer sends; every request in this class is built the same way.
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.ROOM_LIST), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendRoomList , page" + (page - 1) + " , " + pagesize + "," + isfriendrace + "," + league);
        }

        /// <summary>
        /// Decodes a room page and appends each room to the list frame, then, for league requests
        /// only, updates the player total, remaining rewards, league levels and the menu badge
        /// before closing the overlay.
        /// </summary>
        public static void ResponseRoomList(NetMsg msg)
        {
            pvp.RoomListResponse roomListResponse = SysUtil.DeserializeProtobuf<pvp.RoomListResponse>(msg.Value);
            int count = roomListResponse.list.Count;
            Debuger.Log("PVP ResponseRoomList Count : " + roomListResponse.all_player_num);
            // A page holding 24 or more rooms advances the frame's page counter so more can be
            // fetched; a shorter page marks the list as ended, e.g. 10 rooms sets MoveToTheEnd
            // instead of moving to the next page.
            if (count >= 24)
                PVPRoomListFrame.Instance.Page++;
            else
                PVPRoomListFrame.Instance.MoveToTheEnd = true;
            for (int i = 0; i < count; i++)
            {
                pvp.RoomListResponse.RoomInfo info = roomListResponse.list[i];
                Debuger.Log("PVP ResponseRoomList : " + info.room_id + " , " + info.player_num);
                // Friendly rooms are added without an icon; other rooms look up their league row
                // in s_league_info and show that row's icon.
                if (PVPRoomListFrame.Instance.isFriendRace == true)
                {
                    PVPRoomListFrame.Instance.AddRoom(info.room_id.ToString(), info.master_name, info.player_num, 4, string.Empty, info.label);
                }
                else
                {
                    s_league_info.s_league_info_data info_data = s_league_info.GetDataById(info.league);
                    PVPRoomListFrame.Instance.AddRoom(info.room_id.ToString(), info.master_name, info.player_num, 4, info_data.icon, info.label);
                }

            }

            // Only league requests, remembered in RoomList_league, refresh these parts of the UI.
            if (RoomList_league == true)
            {
                PVPRoom.Instance.RoomPlayer.text = App.game.multiLangMgr.GetText("Room_totalnum") +
                    roomListResponse.all_player_num.ToString();

                // The reward text gets the remaining count and "10" as its two format arguments.
                PVPRoom.Instance.RewardTimes.text = App.game.multiLangMgr.GetText("Room_rewardtimes",
                    roomListResponse.remaining_rewards.ToString(), "10");

                PVPRoomListFrame.Instance.league_single = roomListResponse.league_single;
                PVPRoomListFrame.Instance.league_team = roomListResponse.league_team;
                PVPRoomListFrame.Instance.UpdateLeagueInfo();
                // Cached so reward results can count it down without another room-list request.
                remaining_rewards = roomListResponse.remaining_rewards;
                // The menu badge is 1 while any rewards remain and 0 otherwise.
                App.game.localUserData.menuMgr.SetMenuInfoNum("pvp", roomListResponse.remaining_rewards > 0 ? 1 : 0);
            }
            ConnectingFrame.EndConnect();
        }

        #endregion

        #region 创建房间
        /// <summary>
        /// Asks the server for a new room; friendly is only set when true. ResponseCreateRoom
        /// closes the overlay opened here.
        /// </summary>
        public static void SendCreateRoom(bool isFriendly)
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.CreateRoom t = new pvp.CreateRoom();
            if (isFriendly)
            {
                t.friendly = isFriendly;
            }
            byte[] data = SysUtil.GetByteFromProtoBuf(t);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.CREATE_ROOM), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendCreateRoom : " + isFriendly);
        }

        /// <summary>
        /// Registers the room frame for PVP, records room id and league level, shows it, and adds
        /// the creator as the first member.
        /// </summary>
        public static void ResponseCreateRoom(NetMsg msg)
        {
            pvp.CreateRoomResponse createRoomRsp = SysUtil.DeserializeProtobuf<pvp.CreateRoomResponse>(msg.Value);
            string roomId = createRoomRsp.room_id.ToString();

            Debuger.Log("PVP ResponseCreateRoom : " + roomId);
            
            // The room type is set before Register so the frame is built for PVP.
            RoomInsideFrame.roomInsideType = RoomInsideType.PVP;
            RoomInsideFrame.Register();
            RoomInsideFrame.Instance.roomId = createRoomRsp.room_id;
            RoomInsideFrame.Instance.league = createRoomRsp.league_level;
            // The room-id label is written only if that widget exists.
            if (RoomInside.Instance.RoomID != null) RoomInside.Instance.RoomID.text = roomId;

            App.game.guiMgr.ShowFrame("RoomInside");

            // Any status below Waiting is shown as Ready, and everything else as Unready.
            // The same rule is used for joined members and new members.
            int state = createRoomRsp.role_info.status < lib.RoomWaitingStatus.Waiting
                ? (int)RoomUserStatus.Ready : (int)RoomUserStatus.Unready;
            // The creator is added at index 0, while joiners in ResponseJoinRoom and
            // ResponseMemberJoin pass -1; the playing flag is true only for PLAYING status.
            if (RoomInsideFrame.Instance != null)
                RoomInsideFrame.Instance.AddUser_PVP(0, createRoomRsp.role_info.role_id, CommonTools.GetHeadIcon(createRoomRsp.role_info.career),
                    createRoomRsp.role_info.nickname, createRoomRsp.role_info.level.ToString(), state, createRoomRsp.role_info.status == lib.RoomWaitingStatus.PLAYING,
                    createRoomRsp.role_info.vip, createRoomRsp.role_info.combat_power, createRoomRsp.role_info.server_name);

            ConnectingFrame.EndConnect();
        }
        #endregion

        #region 搜索房间
        /// <summary>
        /// Looks up a room by numeric id; the overlay stays open through the join that may follow.
        /// </summary>
        public static void SendSearchRoom(long roomId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.Search search = new pvp.Search();
            search.room_id = roomId;
            byte[] data = SysUtil.GetByteFromProtoBuf(search);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.SEARCH), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendSearchRoom : " + roomId);
        }

        /// <summary>
        /// A found room comes back with a label, which is sent straight on as a join request,
        /// leaving the overlay for ResponseJoinRoom to close; with no label the overlay is closed
        /// and a not-found message is shown.
        /// </summary>
        public static void ResponseSearchRoom(NetMsg msg)
        {
            pvp.SearchResponse searchRsp = SysUtil.DeserializeProtobuf<pvp.SearchResponse>(msg.Value);

            if (SysUtil.HasValue(searchRsp.label))
            {
                SendJoinRoom(searchRsp.label);

            }
            else
            {
                ConnectingFrame.EndConnect();
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("room_message2"), string.Empty, null, false);
            }
        }
        #endregion

        #region 快速加入房间
        /// <summary>
        /// Asks the server to pick a room; friendly is only sent when true.
        /// </summary>
        public static void SendQuickJoin(bool isFriendly = false)
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.QuickJoin quickJoin = new pvp.QuickJoin();
            if(isFriendly) quickJoin.friendly = true;
            byte[] data = SysUtil.GetByteFromProtoBuf(quickJoin);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.QUICK_JOIN), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendQuickJoin : " + isFriendly);
        }

        /// <summary>
        /// As with search, a label means a room was found and a join follows; otherwise the overlay
        /// just closes with no message.
        /// </summary>
        public static void ResponseQuickJoin(NetMsg msg)
        {
            pvp.QuickJoinResponse quickJoinRsp = SysUtil.DeserializeProtobuf<pvp.QuickJoinResponse>(msg.Value);
            if (SysUtil.HasValue(quickJoinRsp.label))
            {
                SendJoinRoom(quickJoinRsp.label);
                Debuger.Log("PVP ResponseQuickJoin : " + quickJoinRsp.label);
            }
            else
            {
                ConnectingFrame.EndConnect();
            }
        }
        #endregion

        #region 加入房间
        /// <summary>
        /// Joins by room label rather than numeric id; it does not open the overlay itself, so when
        /// reached from search or quick join the overlay opened there stays up until
        /// ResponseJoinRoom.
        /// </summary>
        public static void SendJoinRoom(string roomId)
        {
            pvp.JoinRoom joinRoom = new pvp.JoinRoom();
            joinRoom.label = roomId;
            byte[] data = SysUtil.GetByteFromProtoBuf(joinRoom);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.JOIN_ROOM), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendJoinRoom : " + roomId);
        }

        /// <summary>
        /// Same room setup as ResponseCreateRoom, then adds every member listed in the reply, which
        /// may include the joining player, and closes the overlay.
        /// </summary>
        public static void ResponseJoinRoom(NetMsg msg)
        {
            pvp.JoinRoomResponse joinRoomRsp = SysUtil.DeserializeProtobuf<pvp.JoinRoomResponse>(msg.Value);
            string roomId = joinRoomRsp.room_id.ToString();

            RoomInsideFrame.roomInsideType = RoomInsideType.PVP;
            RoomInsideFrame.Register();
            RoomInsideFrame.Instance.roomId = joinRoomRsp.room_id;
            RoomInsideFrame.Instance.league = joinRoomRsp.league_level;
            if (RoomInside.Instance.RoomID != null) RoomInside.Instance.RoomID.text = roomId;

            App.game.guiMgr.ShowFrame("RoomInside");

            // Each member's status maps to Ready or Unready by the rule noted in
            // ResponseCreateRoom.
            int count = joinRoomRsp.list.Count;
            for (int i = 0; i < count; i++)
            {
                pvp.RoleInfo info = joinRoomRsp.list[i];
                Debuger.Log("PVP ResponseJoinRoom : " + info.role_id + " , " + info.nickname + " , " + info.level + " , " + info.status);

                long userId = info.role_id;
                string headIcon = CommonTools.GetHeadIcon(info.career);
                string userName = info.nickname;
                int level = info.level;
                int state = info.status < lib.RoomWaitingStatus.Waiting
                    ? (int)RoomUserStatus.Ready : (int)RoomUserStatus.Unready;

                // Members are added only if the room frame still exists.
                if (RoomInsideFrame.Instance != null) RoomInsideFrame.Instance.AddUser_PVP(-1, userId, headIcon, userName, level.ToString(), state,
                    info.status == lib.RoomWaitingStatus.PLAYING, info.vip, info.combat_power, info.server_name);

            }
            ConnectingFrame.EndConnect();
        }
        #endregion

        #region 成员加入房间
        /// <summary>
        /// Pushed by the server when someone else enters the room the client is in; the member is
        /// added only while the room frame is open.
        /// </summary>
        public static void ResponseMemberJoin(NetMsg msg)
        {
            pvp.MemberJoin memberJoin = SysUtil.DeserializeProtobuf<pvp.MemberJoin>(msg.Value);
            Debuger.Log("PVP ResponseMemberJoin : " + memberJoin.role_info.role_id);
            
            long userId = memberJoin.role_info.role_id;
            string headIcon = CommonTools.GetHeadIcon(memberJoin.role_info.career);
            string userName = memberJoin.role_info.nickname;
            int level = memberJoin.role_info.level;
            int state = memberJoin.role_info.status < lib.RoomWaitingStatus.Waiting
                ? (int)RoomUserStatus.Ready : (int)RoomUserStatus.Unready;

            if (RoomInsideFrame.Instance != null)
            {
                s_pvp_info.s_pvp_info_data pvpInfo = s_pvp_info.GetDataById(RoomInsideFrame.Instance.MapId);
                if (RoomInsideFrame.Instance != null) RoomInsideFrame.Instance.AddUser_PVP(-1, userId, headIcon, userName, level.ToString(), state,
                    memberJoin.role_info.status == lib.RoomWaitingStatus.PLAYING, memberJoin.role_info.vip, memberJoin.role_info.combat_power,
                    memberJoin.role_info.server_name);
            }
        }
        #endregion

        #region 离开房间
        /// <summary>
        /// Sent without the overlay; the reply comes back through ResponseLeaveRoom.
        /// </summary>
        public static void SendLeaveRoom()
        {
            pvp.LeaveRoom leaveRoom = new pvp.LeaveRoom();
            byte[] data = SysUtil.GetByteFromProtoBuf(leaveRoom);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.LEAVE_ROOM), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendLeaveRoom");
        }

        /// <summary>
        /// The same message covers other players and the local player: another player's id removes
        /// them from the room frame, or from the team member frame if no room frame is open; the
        /// local player's id returns to the village only while a PvpSceneState is active.
        /// </summary>
        public static void ResponseLeaveRoom(NetMsg msg)
        {
            pvp.LeaveRoomResponse leaveRoom = SysUtil.DeserializeProtobuf<pvp.LeaveRoomResponse>(msg.Value);
            Debuger.Log("PVP ResponseLeaveRoom : " + leaveRoom.role_id + " , " + App.game.localUserData.UserID);
            // Compares against the local user id to tell whose departure this is.
            if (leaveRoom.role_id != App.game.localUserData.UserID)
            {
                if (RoomInsideFrame.Instance != null)
                    RoomInsideFrame.Instance.RemoveUser(leaveRoom.role_id);
                else if (TeamMembersFrame.Instance != null)
                    TeamMembersFrame.Instance.RemoveMember(leaveRoom.role_id);
            }
            else
            {
                if (App.game.sceneMgr.State is PvpSceneState)
                {
                    PveSceneState npc = App.game.sceneMgr.State as PveSceneState;
                    CommonTools.ReturnToVillage(2);
                }
            }
        }
        #endregion

        #region 房主转换
        /// <summary>
        /// Marks the new master in the room frame and forces their state to Ready.
        /// </summary>
        public static void MasterChange(NetMsg msg)
        {
            pvp.MasterChange masterChange = SysUtil.DeserializeProtobuf<pvp.MasterChange>(msg.Value);
            Debuger.Log("PVP MasterChange : " + masterChange.role_id);

            if (RoomInsideFrame.Instance != null)
            {
                RoomInsideFrame.Instance.ChangeMaster(masterChange.role_id, true);
                RoomInsideFrame.Instance.SetState(masterChange.role_id, (int)RoomUserStatus.Ready);
            }
        }
        #endregion

        #region 用户准备
        /// <summary>
        /// Toggles the local player's ready state on the server; ResponsePrepare closes the
        /// overlay.
        /// </summary>
        public static void SendPrepare()
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.Prepare prepare = new pvp.Prepare();
            byte[] data = SysUtil.GetByteFromProtoBuf(prepare);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.PREPARE), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendPrepare");
        }

        /// <summary>
        /// Flips the role's state by subtracting it from 1, so it relies on the two states being 0
        /// and 1, e.g. 0 becomes 1 and 1 becomes 0.
        /// </summary>
        public static void ResponsePrepare(NetMsg msg)
        {
            pvp.PrepareResponse prepare = SysUtil.DeserializeProtobuf<pvp.PrepareResponse>(msg.Value);
            if (RoomInsideFrame.Instance != null)
                RoomInsideFrame.Instance.SetState(prepare.role_id, 1 - RoomInsideFrame.Instance.GetState(prepare.role_id));
            ConnectingFrame.EndConnect();
            Debuger.Log("PVP ResponsePrepare : " + prepare.role_id);
        }
        #endregion

        #region 开始匹配
        /// <summary>
        /// Starts or cancels room matching; ResponseStartMatch tells which and closes the overlay.
        /// </summary>
        public static void SendStartMatch()
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.StartMatch startMatch = new pvp.StartMatch();
            byte[] data = SysUtil.GetByteFromProtoBuf(startMatch);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.START_MATCH), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendStartMatch");
        }

        /// <summary>
        /// Shows the average match time, then sets the wait timer and, for the room master only,
        /// the button label.
        /// </summary>
        public static void ResponseStartMatch(NetMsg msg)
        {
            pvp.StartMatchResponse startMatch = SysUtil.DeserializeProtobuf<pvp.StartMatchResponse>(msg.Value);
            RoomInside.Instance.InformationPVP.FindChild("Title3/Name").GetComponent<UILabel>().
                text = CommonTools.FormatTime(startMatch.average_match_time);

            // While matching, the timer restarts from 0 and the master's button reads "cancel";
            // when not matching, the timer is set to -1 and the button reads "start".
            if (startMatch.matching)
            {
                RoomInside.Instance.WaitTime = 0;
                if (RoomInsideFrame.Instance.Owner.IsMaster)
                    RoomInside.Instance.ReadyTitle.text = App.game.multiLangMgr.GetText("cancel");
            }
            else
            {
                RoomInside.Instance.WaitTime = -1;
                if (RoomInsideFrame.Instance.Owner.IsMaster)
                    RoomInside.Instance.ReadyTitle.text = App.game.multiLangMgr.GetText("start");
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseStartMatch : " + startMatch.average_match_time);
        }

        /// <summary>
        /// Opens the overlay, which stays up until ResponseStart closes it, and shows the
        /// match-found text in the room view or else in the single-match view.
        /// </summary>
        public static void ResponseMatchGameSuccess(NetMsg msg)
        {
            pvp.MatchGameSuccess match = SysUtil.DeserializeProtobuf<pvp.MatchGameSuccess>(msg.Value);
            ConnectingFrame.StartConnect(string.Empty);
            if (RoomInside.Instance != null)
            {
                RoomInside.Instance.MatchSuccess = App.game.multiLangMgr.GetText("PVP_finishmatch");
            }
            else if (SingleMatch.Instance != null)
            {
                SingleMatch.Instance.MatchTitle.text = App.game.multiLangMgr.GetText("PVP_finishmatch");
                // The single-match frame leaves its matching state once a match is found.
                SingleMatchFrame.Instance.matching = false;
            }
            Debuger.Log("ResponseMatchGameSuccess");
        }

        /// <summary>
        /// Only opens the overlay; a later response closes it.
        /// </summary>
        public static void ResponseStartWaiting(NetMsg msg)
        {
            ConnectingFrame.StartConnect(string.Empty);
        }

        /// <summary>
        /// Closes and unregisters the room view, only if the room frame is open.
        /// </summary>
        public static void ResponseRoomDestory(NetMsg msg)
        {
            if (RoomInsideFrame.Instance != null)
            {
                App.game.guiMgr.CloseFrame("RoomInside");
                RoomInsideFrame.UnRegister();
            }
        }
        #endregion

        #region 坠落悬崖
        /// <summary>
        /// Reports that the local player fell off a cliff; the server answers through
        /// ResponseFallingOffCliff.
        /// </summary>
        public static void SendFallingOffCliff()
        {
            pvp.FallingOffCliff fallingOffCliff = new pvp.FallingOffCliff();
            byte[] data = SysUtil.GetByteFromProtoBuf(fallingOffCliff);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.FALLING_OFF_CLIFF), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendFallingOffCliff");
        }

        /// <summary>
        /// If the local player fell, the revive frame is shown only in a PVP scene whose
        /// battleModel is 1; for any other player the falling action is played on that role.
        /// </summary>
        public static void ResponseFallingOffCliff(NetMsg msg)
        {
            pvp.FallingOffCliffResponse fallingOffCliffRsp = SysUtil.DeserializeProtobuf<pvp.FallingOffCliffResponse>(msg.Value);
            Debuger.Log("PVP ResponseFallingOffCliff : " + fallingOffCliffRsp.role_id + " , " + App.game.localUserData.UserID);
            if (fallingOffCliffRsp.role_id == App.game.localUserData.UserID)
            {
                if (App.game.sceneMgr.State is PvpSceneState)
                {
                    PvpSceneState pvp = App.game.sceneMgr.State as PvpSceneState;
                    // battleModel is 1 for every mode except COMMAND_MODE, as set in
                    // ResponseStart.
                    if (pvp.battleModel == 1)
                    {
                        PVPReviveFrame.Register();
                        // The revive wait comes from the PvpReviveWaitTime config entry and is
                        // parsed as an int.
                        PVPReviveFrame.ReviveWaitingTime = int.Parse(SysDef.GetConfig("PvpReviveWaitTime"));
                        App.game.guiMgr.ShowFrame("PvPRevive",false);
                    }
                }
            }
            else
            {
                ActorAction.Falling(fallingOffCliffRsp.role_id);
            }
        }
        #endregion

        #region 完成pvp
        /// <summary>
        /// On match end, disables the joystick, requests rewards, and removes the revive frame if
        /// it is open; the result screens are built later in ResponseRewardRequest.
        /// </summary>
        public static void ResponseFinish(NetMsg msg)
        {
            JoyStickFrame.Instance.Enable = false;

            SendRewardRequest();
            ActorAction.ControlAllMonstersImmediately(true);
            if (PVPReviveFrame.Instance != null)
                PVPReviveFrame.UnRegister();
            Debuger.Log("PVP ResponseFinish");
        }
        #endregion

        #region 请求pvp奖励
        /// <summary>
        /// Sent without the overlay; the result screen is built from the reply in
        /// ResponseRewardRequest.
        /// </summary>
        public static void SendRewardRequest()
        {
            pvp.RequestReward t = new pvp.RequestReward();
            byte[] data = SysUtil.GetByteFromProtoBuf(t);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.REQUEST_REWARD), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendRewardRequest");
        }

        /// <summary>
        /// Closes the battle HUD frames and then builds one of two reports: a team scoreboard when
        /// is_single is false, or a trophy report for the local player when it is true. It then
        /// plays a win or loss sound and updates the reward count.
        /// </summary>
        public static void ResponseRewardRequest(NetMsg msg)
        {
            pvp.RequestRewardResponse finish = SysUtil.DeserializeProtobuf<pvp.RequestRewardResponse>(msg.Value);

            Debuger.Log("PVP ResponseRewardRequest");

            App.game.guiMgr.CloseFrame("joystick");
            App.game.guiMgr.CloseFrame("MainPlayerInfo");
            App.game.guiMgr.CloseFrame("BattleTime");
            // isWin stays false unless the local player is found in the list and is in win_group.
            bool isWin = false;
            // In team mode this turns false as soon as any role has a denounce value above 0; in
            // single mode the list is not checked, so it stays true.
            bool denounceEmpty = true;
            if (!finish.is_single)
            {
                // m and n count the rows given so far to groups 1 and 2, giving each player a
                // 1-based slot inside their group.
                int m = 0, n = 0;
                PVPReportFrame.Register();
                int count = finish.list.Count;
                for (int i = 0; i < count; i++)
                {
                    pvp.RequestRewardResponse.RoleDetail info = finish.list[i];
                    if (info.denounce > 0) denounceEmpty = false;

                    if (info.role_id == App.game.localUserData.UserID)
                    {
                        isWin = info.group == finish.win_group;
                        if (SysUtil.HasValue(info.denounce))
                            PVPReport.Instance.PrivateReward = App.game.multiLangMgr.GetText("PVP_reward", info.denounce.ToString());
                        else
                            PVPReport.Instance.PrivateReward = string.Empty;
                    }
                    // For groups 1, 2, 1 in list order the slots are 1, 1, 2; a group other than 1
                    // or 2 gets slot 0.
                    int size = 0;
                    if (info.group == 1)
                        size = ++m;
                    else if (info.group == 2)
                        size = ++n;

                    // 添加游戏结束的界面
                    PVPReportFrame.Instance.AddUser(info.group - 1, size, info.nickname, info.kill, info.dead,
                        info.score, info.trophy, info.role_id == App.game.localUserData.UserID, info.role_id == App.game.localUserData.UserID);
                }
                // Groups are 1-based in the reply and 0-based in the report frame, hence win_group
                // - 1.
                PVPReportFrame.Instance.IsWin(finish.win_group - 1, isWin);
                App.game.guiMgr.ShowFrame("PVPReport");
            }
            else
            {
                // Single mode fills the trophy report from the local player's entry only and stops
                // at it.
                PVPCupsReportFrame.Register();
                int count = finish.list.Count;
                for (int i = 0; i < count; i++)
                {
                    pvp.RequestRewardResponse.RoleDetail info = finish.list[i];
                    if (info.role_id == App.game.localUserData.UserID)
                    {
                        // Trophies before the match are the new score minus the change, e.g. score
                        // 120 with trophy 20 gives 100, and score 10 with trophy -15 gives 25.
                        PVPCupsReportFrame.Instance.currentcups = info.score - info.trophy;
                        // A zero change leaves the label empty; otherwise it shows the size of the
                        // change without a sign.
                        if (info.trophy == 0)
                            PVPCupsReport.Instance.SignLabel.text = string.Empty;
                        else
                            PVPCupsReport.Instance.SignLabel.text = System.Math.Abs(info.trophy).ToString();

                        isWin = info.group == finish.win_group;
                        Debuger.Log("-------->ResponseRewardRequest : " + info.score + " , " + info.trophy);
                        // A positive change gets one label color and zero or less gets the other.
                        if (info.trophy > 0)
                        {
                            PVPCupsReport.Instance.SignLabel.color = new UnityEngine.Color(0f, 1f, 0.294117659f, 1f);
                        }
                        else
                        {
                            PVPCupsReport.Instance.SignLabel.color = new UnityEngine.Color(1f, 0f, 0f, 1f);
                        }

                        // Clamps to 0, e.g. score 5 with trophy 10 would give -5 and is shown as
                        // 0.
                        if (PVPCupsReportFrame.Instance.currentcups < 0)
                            PVPCupsReportFrame.Instance.currentcups = 0;
                        PVPCupsReportFrame.Instance.rewardcups = info.trophy;
                        PVPCupsReportFrame.Instance.SetTotalCups(info.score);
                        PVPCupsReportFrame.Instance.SetRewardDenounce(info.denounce);
                        break;
                    }
                }
                App.game.guiMgr.ShowFrame("PVPCupsReport");

                // A win hides the lose title; a loss hides the win title and either hides the sign
                // for no change or shows it flipped vertically by a -1 Y scale.
                if (isWin)
                {
                    PVPCupsReport.Instance.Title_Lose.localScale = UnityEngine.Vector3.zero;
                }
                else
                {
                    PVPCupsReport.Instance.Title_Win.localScale = UnityEngine.Vector3.zero;
                    if (PVPCupsReportFrame.Instance.rewardcups == 0)
                    {
                        PVPCupsReport.Instance.Sign.localScale = UnityEngine.Vector3.zero;
                    }
                    else
                    {
                        PVPCupsReport.Instance.Sign.localScale = new UnityEngine.Vector3(1, -1, 1);
                    }
                   
                }
            }
            // The sound follows isWin, which stays false if the local player was not in the list.
            if (isWin)
            {
                App.game.guiMgr.PlayMenuSound("FightWin");
            }
            else
            {
                App.game.guiMgr.PlayMenuSound("FightFail");
            }
            ActorAction.ControlAllMonstersImmediately(true);
            // The cached reward count drops by one and the menu badge clears once it reaches 0 or
            // less.
            if (!denounceEmpty)
            {
                remaining_rewards--;
                if (remaining_rewards <= 0)
                {
                    App.game.localUserData.menuMgr.SetMenuInfoNum("pvp",0);
                }
            }
        }
        #endregion

        #region 踢人
        /// <summary>
        /// Asks the server to remove a role from the room.
        /// </summary>
        public static void SendKick(long roleId)
        {
            pvp.Kick kick = new pvp.Kick();
            kick.role_id = roleId;
            byte[] data = SysUtil.GetByteFromProtoBuf(kick);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.KICK), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendKick " + roleId);
        }

        /// <summary>
        /// Closes the member info frame only if it is showing the kicked role.
        /// </summary>
        public static void ResponseKick(NetMsg msg)
        {
            pvp.KickResponse kick = SysUtil.DeserializeProtobuf<pvp.KickResponse>(msg.Value);
            if (MemberInfoFrame.Instance != null && MemberInfoFrame.Instance.UserId == kick.role_id)
                MemberInfoFrame.UnRegister();
            Debuger.Log("PVP ResponseKick");
        }
        #endregion

        #region 开始pvp
        /// <summary>
        /// Runs only while an NpcSceneState is active: it saves that map as the return point,
        /// builds a PvpSceneState for the given scene, sets battleModel to 0 for COMMAND_MODE and 1
        /// otherwise, and enters it.
        /// </summary>
        public static void ResponseStart(NetMsg msg)
        {
            pvp.StartResponse start = SysUtil.DeserializeProtobuf<pvp.StartResponse>(msg.Value);
            Debuger.Log("PVP ResponseStart " + start.mode);
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState npc = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = npc.MapId;
                SceneState sceneState = new PvpSceneState(s_scene_list.GetDataById(start.scene_id).scene, App.game.sceneMgr);
                (sceneState as PvpSceneState).MapID = start.scene_id;
                if (start.mode == pvp.Mode.COMMAND_MODE)
                    (sceneState as PvpSceneState).battleModel = 0;
                else
                    (sceneState as PvpSceneState).battleModel = 1;
                // The overlay, left open by ResponseMatchGameSuccess, is closed before entering
                // the scene.
                ConnectingFrame.EndConnect();
                App.game.sceneMgr.enterScene(sceneState);
            }
            ConnectingFrame.EndConnect();
        }
        #endregion

        #region pvp单排
        /// <summary>
        /// Starts or stops single-player matching according to match; friendly is only sent when
        /// true.
        /// </summary>
        public static void SendSingleStartMatch(bool match, bool isfriendly = false)
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.SingleStartMatch singlestartMatch = new pvp.SingleStartMatch();
            singlestartMatch.match = match;
            if (isfriendly) singlestartMatch.friendly = isfriendly;
            byte[] data = SysUtil.GetByteFromProtoBuf(singlestartMatch);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.SINGLE_START_MATCH), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("PVP SendSingleStartMatch " + isfriendly + " , " + match);
        }

        /// <summary>
        /// Opens the match frame only when matching started, and passes it the average match time;
        /// the overlay is closed either way.
        /// </summary>
        public static void ResponseSingleStartMatch(NetMsg msg)
        {
            pvp.SingleStartMatchResponse singlestartMatchRes = SysUtil.DeserializeProtobuf<pvp.SingleStartMatchResponse>(msg.Value);
            if (singlestartMatchRes.match)
            {
                SinglePvpMatchFrame.Register(true);
                SinglePvpMatchFrame.Instance.Init(singlestartMatchRes.average_match_time);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSingleStartMatch " + singlestartMatchRes.match);
        }

        /// <summary>
        /// Sends an empty LeagueInfo body under the SINGLE_JOIN id; the reply arrives in
        /// ResponseLeagueInfo.
        /// </summary>
        public static void SendSinglePvp()
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.LeagueInfo leagueInfo = new pvp.LeagueInfo();
            byte[] data = SysUtil.GetByteFromProtoBuf(leagueInfo);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.SINGLE_JOIN), data);
            App.game.netMgr.SendMsg(msg);
        }

        /// <summary>
        /// Builds the single PVP frame from the player's league and the ranking list, then closes
        /// the overlay.
        /// </summary>
        public static void ResponseLeagueInfo(NetMsg msg)
        {
            pvp.LeagueInfoResponse leagueInfoRsp = SysUtil.DeserializeProtobuf<pvp.LeagueInfoResponse>(msg.Value);
            SinglePvpFrame.Register(true);
            SinglePvpFrame.Instance.Init(leagueInfoRsp.league, leagueInfoRsp.ranking_list);
            ConnectingFrame.EndConnect();
        }

        //将联赛排行榜信息同步并更新到排行榜
        public static void SendSwitchLeagueRanking(int leagueRank)
        {
            // Requests the ranking list for one league level; the overlay stays open until
            // ResponseSwitchLeagueRanking.
            ConnectingFrame.StartConnect(string.Empty);
            pvp.SwitchLeagueRanking req = new pvp.SwitchLeagueRanking();
            req.league_level = leagueRank;
            byte[] data = SysUtil.GetByteFromProtoBuf(req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.SWITCH_LEAGUE_RANKING), data);

            App.game.netMgr.SendMsg(msg);
        }

        /// <summary>
        /// Passes the level and list from the reply to the already open single PVP frame.
        /// </summary>
        public static void ResponseSwitchLeagueRanking(NetMsg msg)
        {
            pvp.SwitchLeagueRankingResponse req = SysUtil.DeserializeProtobuf<pvp.SwitchLeagueRankingResponse>(msg.Value);
            SinglePvpFrame.Instance.ResponseSwitchLeagueRanking(req.league_level, req.ranking_list);
            ConnectingFrame.EndConnect();
        }
        #endregion

        #region 同步积分
        /// <summary>
        /// Shows a group's score under "ours" when it matches the local player's group and under
        /// "theirs" otherwise, and only while the score widget exists.
        /// </summary>
        public static void ResponseSyncScore(NetMsg msg)
        {
            pvp.SyncScore syncscore = SysUtil.DeserializeProtobuf<pvp.SyncScore>(msg.Value);
            PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (player.actorData.Group == syncscore.group)
            {
                // 我方
                if (Battle_PVP_Score.Instance != null)
                    Battle_PVP_Score.Instance.OursScore.text = syncscore.score.ToString();
            }
            else
            {
                // 敌方
                if (Battle_PVP_Score.Instance != null)
                    Battle_PVP_Score.Instance.TheirsScore.text = syncscore.score.ToString();
            }
            Debuger.Log("ResponseSyncScore  " + syncscore.score + " , " + syncscore.group);
        }
        #endregion

        #region 大乱斗
        /// <summary>
        /// Asks for the free-for-all entry page; ResponseChaosPage shows it and closes the overlay.
        /// </summary>
        public static void SendChaosPage()
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.ChaosPage req = new pvp.ChaosPage();
            byte[] data = SysUtil.GetByteFromProtoBuf(req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.CHAOS_PAGE), data);
            App.game.netMgr.SendMsg(msg);
        }

        /// <summary>
        /// The frame is registered and shown before InitGui fills it from the reply.
        /// </summary>
        public static void ResponseChaosPage(NetMsg msg)
        {
            pvp.ChaosPageResponse chaosRes = SysUtil.DeserializeProtobuf<pvp.ChaosPageResponse>(msg.Value);
            MultiFightEnterFrame.Register(false);
            App.game.guiMgr.ShowFrame("MultiFightEnter");
            MultiFightEnterFrame.Instance.InitGui(chaosRes);
            ConnectingFrame.EndConnect();
        }

        /// <summary>
        /// Starts or stops free-for-all matching; the reply is decoded and nothing else is done
        /// with it.
        /// </summary>
        public static void SendChaosMacth(bool match)
        {
            pvp.ChaosMatch req = new pvp.ChaosMatch();
            req.match = match;
            byte[] data = SysUtil.GetByteFromProtoBuf(req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.CHAOS_MATCH), data);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseChaosMatch(NetMsg msg)
        {
            pvp.ChaosMatchResponse matchRes = SysUtil.DeserializeProtobuf<pvp.ChaosMatchResponse>(msg.Value);
        }
        /// <summary>
        /// Claims a reward by type; ResponseChaosReward updates the entry page for types 1 and 2
        /// only.
        /// </summary>
        public static void SendChaosReward(int type)
        {
            pvp.ChaosReward req = new pvp.ChaosReward();
            req.type = type;
            byte[] data = SysUtil.GetByteFromProtoBuf(req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.CHAOS_REWARD), data);
            App.game.netMgr.SendMsg(msg);
        }
        /// <summary>
        /// Type 1 updates the score reward and type 2 the fight reward, each passing 2; any other
        /// type changes nothing.
        /// </summary>
        public static void ResponseChaosReward(NetMsg msg)
        {
            pvp.ChaosRewardResponse rewardRes = SysUtil.DeserializeProtobuf<pvp.ChaosRewardResponse>(msg.Value);
            if (rewardRes.type == 1)
            {
                MultiFightEnter.Instance.setRewardScore(2);
            }
            else if (rewardRes.type == 2)
            {
                MultiFightEnter.Instance.setRewardFight(2);
            }
        }
        /// <summary>
        /// Leaves the free-for-all; ResponseChaosLeave closes the overlay.
        /// </summary>
        public static void SendChaosLeave()
        {
            ConnectingFrame.StartConnect(string.Empty);
            pvp.ChaosLeave req = new pvp.ChaosLeave();
            byte[] data = SysUtil.GetByteFromProtoBuf(req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)msgServerType.PVP, (int)pvp.Id.CHAOS_LEAVE), data);
            App.game.netMgr.SendMsg(msg);
        }
        /// <summary>
        /// Closes the overlay, removes the joystick frame entirely, and returns to the village with
        /// 10.
        /// </summary>
        public static void ResponseChaosLeave(NetMsg msg)
        {
            ConnectingFrame.EndConnect();
            App.game.guiMgr.CloseFrame("joystick");
            App.game.guiMgr.UnRegisterFrame("joystick");
            pvp.ChaosLeaveResponse leaveRes = SysUtil.DeserializeProtobuf<pvp.ChaosLeaveResponse>(msg.Value);
            CommonTools.ReturnToVillage(10);
        }
        /// <summary>
        /// Announces kill streaks of 3, 5, 7, 9 or 10 with a text chosen by streak length; other
        /// counts show no notice. If the streak belongs to the local player, its kill count is also
        /// played on the fight UI for any number.
        /// </summary>
        public static void ResponseChaosContinuousKill(NetMsg msg)
        {
            pvp.ChaosContinuousKill killRes = SysUtil.DeserializeProtobuf<pvp.ChaosContinuousKill>(msg.Value);
            string message = string.Empty;
            if (killRes.number == 3)
            {
                message = App.game.multiLangMgr.GetText(10000155, killRes.nickname);
                NoticeFrame.AddNotice(message);
            }
            else if (killRes.number == 5)
            {
                message = App.game.multiLangMgr.GetText(10000156, killRes.nickname);
                NoticeFrame.AddNotice(message);
            }
            else if (killRes.number == 7)
            {
                message = App.game.multiLangMgr.GetText(10000157, killRes.nickname);
                NoticeFrame.AddNotice(message);
            }
            else if (killRes.number == 9)
            {
                message = App.game.multiLangMgr.GetText(10000158, killRes.nickname);
                NoticeFrame.AddNotice(message);
            }
            else if (killRes.number == 10)
            {
                message = App.game.multiLangMgr.GetText(10000159, killRes.nickname);
                NoticeFrame.AddNotice(message);
            }

            if (killRes.role_id == App.game.localUserData.UserID)
            {
                MultiFightUI.Instance.killNum.Play(killRes.number);
            }
        }
        /// <summary>
        /// Acts only while a ChaosSceneState is active: any open death screen is closed and
        /// unregistered first, then the final report frame is built from the reply.
        /// </summary>
        public static void ResponseChaosFinalReport(NetMsg msg)
        {
            pvp.ChaosFinalReport reportRes = SysUtil.DeserializeProtobuf<pvp.ChaosFinalReport>(msg.Value);
            if (App.game.sceneMgr.State is ChaosSceneState)
            {
                // close MultifightDead
                if (MultifightDeadFrame.Instance != null)
                {
                    App.game.guiMgr.CloseFrame("MultifightDead");
                    MultifightDeadFrame.UnRegister();
                }
                MultiFightFinishFrame.Register(true);
                MultiFightFinishFrame.Instance.InitGUI(reportRes);
            }
        }
        /// <summary>
        /// Passes the reported score to the free-for-all HUD.
        /// </summary>
        public static void ResponseChaosScore(NetMsg msg)
        {
            pvp.ChaosScore scoreRes = SysUtil.DeserializeProtobuf<pvp.ChaosScore>(msg.Value);
            MultiFightUIFrame.Instance.SetScore(scoreRes.score);
        }
        /// <summary>
        /// Saves the current NPC map as the return point only when coming from an NPC scene, then
        /// enters the free-for-all scene whose id comes from the pvp_daluandou_scene config entry.
        /// </summary>
        public static void ResponseChaosStart(NetMsg msg)
        {
            pvp.ChaosStart startRes = SysUtil.DeserializeProtobuf<pvp.ChaosStart>(msg.Value);
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState npc = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = npc.MapId;
            }
            // The scene name is stored in the static SceneName before the scene object is built
            // from it.
            ChaosSceneState.SceneName = s_scene_list.GetDataById(int.Parse(SysDef.GetConfig("pvp_daluandou_scene"))).scene;
            ChaosSceneState scene = new ChaosSceneState(ChaosSceneState.SceneName, App.game.sceneMgr);
            App.game.sceneMgr.enterScene(scene);
        }
        /// <summary>
        /// Announces a streak being ended, naming both players, for streaks of 5, 7, 9 or 10; any
        /// other number leaves the message empty and nothing is shown.
        /// </summary>
        public static void ResponseChaosStopKill(NetMsg msg)
        {
            pvp.ChaosStopKill stopRes = SysUtil.DeserializeProtobuf<pvp.ChaosStopKill>(msg.Value);
            string message = string.Empty;
            if (stopRes.number == 5)
            {
                message = App.game.multiLangMgr.GetText(10000160, stopRes.nickname, stopRes.target_nickname);
            }
            else if (stopRes.number == 7)
            {
                message = App.game.multiLangMgr.GetText(10000161, stopRes.nickname, stopRes.target_nickname);
            }
            else if (stopRes.number == 9)
            {
                message = App.game.multiLangMgr.GetText(10000162, stopRes.nickname, stopRes.target_nickname);
            }
            else if (stopRes.number == 10)
            {
                message = App.game.multiLangMgr.GetText(10000163, stopRes.nickname, stopRes.target_nickname);
            }
            if (!string.IsNullOrEmpty(message))
            {
                NoticeFrame.AddNotice(message);
            }
        }
        /// <summary>
        /// Passes the ranking list to the free-for-all HUD only while a ChaosSceneState is active.
        /// </summary>
        public static void ResponseChaosSyncList(NetMsg msg)
        {
            pvp.ChaosSyncList listRes = SysUtil.DeserializeProtobuf<pvp.ChaosSyncList>(msg.Value);
            if (App.game.sceneMgr.State is ChaosSceneState)
            {
                MultiFightUIFrame.Instance.ResetRank(listRes);
            }
        }
        #endregion
    }
}
