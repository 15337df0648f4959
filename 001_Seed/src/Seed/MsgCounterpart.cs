/*
 * Handles the client side of dungeon matchmaking, team rooms, clear rewards and in-world room
 * portals by sending protobuf requests and applying the server's responses to UI frames and
 * managers. Most request methods start a connecting indicator, serialize a message, send it under
 * an id built by SysUtil.MsgIdSplice, and leave the matching Response method to end the indicator
 * once the reply is handled. Responses usually register and show a frame only if its Instance is
 * null, then fill it from the decoded data. Static fields carry state between calls: isSingle is
 * set when creating, joining or being invited to a room and decides which reward frame is used,
 * while ResponseFinish stores the win flag and map data that FinishDead reads later, either
 * directly or after a death-camera roam.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Seed;
using pve;
using raid;
using role;
using guild;
using pet;
using battle;
using contact;
using equip;
using profile;

namespace Seed
{
	/// <summary>
	/// All members are static, so the class serves only as a shared group of message senders and
	/// handlers plus the match state they pass to each other.
	/// </summary>
	internal class MsgCounterpart
	{
        /// <summary>
        /// Shared single/team mode flag. CreateRoom, ResponseJoinRoom and ResponseInviteJoinRoom
        /// write it; ResponseRequestThroughReward and ResponseRequestGetThroughReward read it to
        /// choose between the single and team reward frames, so it must be set before the reward
        /// flow starts.
        /// </summary>
        public static bool isSingle = true;

        /// <summary>
        /// Sends an empty title-page request. The connecting indicator started here stays up until
        /// ResponseTitlePage, or its null-data path, calls EndConnect.
        /// </summary>
        public static void RequestTitlePage()
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            PveMatchPage data = new PveMatchPage();
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );
            
            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 112), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("RequestTitlePage");
        }
        /// <summary>
        /// Fills the dungeon entry frame with chapters and their maps, then shows the titles and
        /// the remaining-times count from the reply.
        /// </summary>
        public static void ResponseTitlePage(NetMsg msg)
        {
            PveMatchPageResponse data = SysUtil.DeserializeProtobuf<PveMatchPageResponse>(msg.Value);
            
            // A payload that fails to decode still ends the connecting indicator, so the UI is not
            // left blocked.
            if (data == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }
            // The frame is registered and shown only when no instance exists, so a repeated reply
            // reuses the open frame and adds to it.
            if (CounterpartEnterFrame.Instance == null)
            {
                CounterpartEnterFrame.Register();
                App.game.guiMgr.ShowFrame("CounterpartEnter");
            }
            // Each chapter is added before its own maps, so maps follow the chapter they belong
            // to; for two chapters with three maps each, the calls run title, three customs,
            // title, three customs.
            foreach (PveMatchPageResponse.ChapterInfo info in data.chapters)
            {
                CounterpartEnterFrame.Instance.addTitle(info.chapter_id, info.pass, info.reward);
                foreach (PveMatchPageResponse.MapInfo info1 in info.maps)
                {
                    CounterpartEnterFrame.Instance.addCustom(info1.map_id, info1.pass, info1.reward);
                }
            }
            CounterpartEnterFrame.Instance.showTitle();            
            // The remaining-times value goes to CounterpartEnter.Instance, which is a different
            // object from the CounterpartEnterFrame instance filled above.
            CounterpartEnter.Instance.SetRemainTimes(data.number);

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseTitlePage");
        }

        /// <summary>
        /// Asks for the room list, passing the single/team choice so the server can filter by mode.
        /// </summary>
        public static void RequestRoomList(bool single = true)
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            MatchRoomList data = new MatchRoomList();
            data.is_single = single;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 114), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("RequestRoomList");
        }
        /// <summary>
        /// Replaces the room data stored in CounterpartMgr with the rooms in the reply, then asks
        /// the room list frame to draw them.
        /// </summary>
        public static void ResponseRoomList(NetMsg msg)
        {
            MatchRoomListResponse data = SysUtil.DeserializeProtobuf<MatchRoomListResponse>(msg.Value);

            if (data == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }
            // Clearing first makes each reply a full replacement; without it rooms from earlier
            // replies would stay listed.
            CounterpartMgr.Instance.clearRoomInfo();
            foreach (MatchRoomListResponse.Info info in data.list)
            {
                // The third constructor argument is passed as 0 for every room.
                roomInfo roomInfo = new roomInfo(info.label, info.map_id,0);
                int totalRoleCount = info.roles.Count;
                // Each role's position in the room's list becomes its slot index, so the first
                // role is slot 0, the second slot 1, and so on.
                for (int i = 0; i < totalRoleCount; i++)
                {
                    // The head icon sprite name comes from the role's career through CommonTools;
                    // the level is shown as text.
                    string spriteName = CommonTools.GetHeadIcon(info.roles[i].career);
                    string levelText = info.roles[i].level.ToString();
                    int vipLevel = info.roles[i].vip;
                    bool isMaster = info.roles[i].master;

                    roleInfo roleInfo = new roleInfo(i, spriteName, levelText, vipLevel, isMaster);
                    roleInfo.name = info.roles[i].nickname;
                    roleInfo.combat = info.roles[i].combat_power;

                    roomInfo.roles.Add(roleInfo);
                }
                CounterpartMgr.Instance.addRoomInfo(roomInfo);
            }

            // The frame is only registered and shown when absent; addRooms then reads the rooms
            // stored in CounterpartMgr above, so the store must be filled first.
            if (TeamRoomListFrame.Instance == null)
            {
                TeamRoomListFrame.Register();
                App.game.guiMgr.ShowFrame("TeamRoomList");
            }
            TeamRoomListFrame.Instance.addRooms();

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRoomList");
        }

        /// <summary>
        /// Asks the server to start matching for one map. The reply handler only ends the
        /// connecting indicator.
        /// </summary>
        public static void StartSingleMatch(int mapID,bool single = true)
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            StartMatch data = new StartMatch();
            data.map_id = mapID;
            data.is_single = single;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 88), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("StartSingleMatch");
        }
        public static void ResponseStartSingleMatch(NetMsg msg)
        {
            StartMatchResponse data = SysUtil.DeserializeProtobuf<StartMatchResponse>(msg.Value);

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseStartSingleMatch");
        }

        /// <summary>
        /// Creates a room on one map. hideRoom is inverted into is_view, so hideRoom = true sends
        /// is_view = false. The single flag is also kept in isSingle for the later reward handlers.
        /// </summary>
        public static void CreateRoom(int mapID, bool hideRoom, bool single = true)
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            pve.CreateRoom data = new pve.CreateRoom();
            data.map_id = mapID;
            data.is_view = !hideRoom;
            data.is_single = single;
            isSingle = single;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 7), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("CreateRoom");
        }
        /// <summary>
        /// Opens the team room frame for a room the local player has just created and lists the
        /// creator as its only member.
        /// </summary>
        public static void ResponseCreateRoom(NetMsg msg)
        {
            pve.CreateRoomResponse data = SysUtil.DeserializeProtobuf<pve.CreateRoomResponse>(msg.Value);

            if (data == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }
            if (TeamRoomFrame.Instance == null)
            {
                TeamRoomFrame.Register();
                App.game.guiMgr.ShowFrame("TeamRoom");
            }
            // The room list frame is closed because the player has moved from browsing rooms into
            // a room.
            if (TeamRoomListFrame.Instance != null)
            {
                TeamRoomListFrame.Instance.close();
            }
            // Roles are cleared before Init so a reused frame does not keep members from a
            // previous room.
            TeamRoomFrame.Instance.clearRoles();
            TeamRoomFrame.Instance.Init(0, data.label, data.map_id);

            string spriteName = CommonTools.GetHeadIcon(data.role_info.career);
            TeamRoomFrame.Instance.addRole(data.role_info.role_id, spriteName, data.role_info.nickname, data.role_info.level.ToString(), data.role_info.combat_power.ToString(), data.role_info.master, false);
            // The master flag is copied to the self state only when the listed role is the local
            // user.
            if (App.game.localUserData.IsLocalUser(data.role_info.role_id))
            {
                TeamRoomFrame.Instance.setSelfMaster(data.role_info.master);
            }

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseCreateRoom");
        }

        /// <summary>
        /// Requests to join a room by its label; the reply fills the room frame in
        /// ResponseJoinRoom.
        /// </summary>
        public static void JoinRoom(int roomID)
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            JoinMatchRoom data = new JoinMatchRoom();
            data.label = roomID;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 121), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("JoinRoom");
        }
        /// <summary>
        /// Enters a joined room: records room and map in TeamMgr, resets isSingle from the map, and
        /// redraws the room frame with every member in the reply.
        /// </summary>
        public static void ResponseJoinRoom(NetMsg msg)
        {
            // The room list closes before the reply is decoded, so it closes even when the payload
            // turns out to be null.
            if (TeamRoomListFrame.Instance != null)
            {
                TeamRoomListFrame.Instance.close();
            }

            JoinMatchRoomResponse data = SysUtil.DeserializeProtobuf<JoinMatchRoomResponse>(msg.Value);

            if (data == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }
            // Type is set to 0 and room_id is narrowed to int for storage in TeamMgr.
            TeamMgr.Instance.Type = 0;
            TeamMgr.Instance.RoomID = (int)data.room_id;
            TeamMgr.Instance.MapID = data.map_id;
            // The mode comes from CounterpartMgr's lookup for the map, not from the message, so
            // the reward flow later follows that map's mode.
            isSingle = CounterpartMgr.Instance.isTargetMapIsSingle(data.map_id);


            if (TeamRoomFrame.Instance == null)
            {
                TeamRoomFrame.Register();
                App.game.guiMgr.ShowFrame("TeamRoom");
            }
            CounterpartMgr.Instance.setMapID(data.map_id);
            TeamRoomFrame.Instance.clearRoles();
            TeamRoomFrame.Instance.Init(0, data.label, data.map_id);
            // All members in the reply are added after clearRoles; a member whose role_id is the
            // local user also sets the self master state.
            foreach (pve.RoleInfo role in data.list)
            {
                string spriteName = CommonTools.GetHeadIcon(role.career);
                TeamRoomFrame.Instance.addRole(role.role_id, spriteName, role.nickname, role.level.ToString(), role.combat_power.ToString(), role.master, false);
                if (App.game.localUserData.IsLocalUser(role.role_id))
                {
                    TeamRoomFrame.Instance.setSelfMaster(role.master);
                }

            }
            // checkRoleTips runs only after every member is added, so it sees the complete member
            // list.
            TeamRoomFrame.Instance.checkRoleTips();
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseJoinRoom");
        }

        /// <summary>
        /// Sends an invitation without starting the connecting indicator, and marks the friend as
        /// invited in the invite frame straight away, without waiting for a reply.
        /// </summary>
        public static void InviteJoinRoom(long roleID, int roomID)
        {
            InviteJoinMatchRoom data = new InviteJoinMatchRoom();
            data.role_id = roleID;
            data.label = roomID;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 110), bytes );
            App.game.netMgr.SendMsg( msg );
            if (TeamMemberInviteFrame.Instance != null)
            {
                TeamMemberInviteFrame.Instance.hasInviteFriend(roleID);
            }
            Debuger.Log("InviteJoinRoom");
        }
        /// <summary>
        /// Handles an incoming invitation: sets isSingle and CounterpartMgr's map id from the
        /// invited map before passing the inviter's details to InviteFriendLogic; the last argument
        /// is passed as 0.
        /// </summary>
        public static void ResponseInviteJoinRoom(NetMsg msg)
        {
            InviteJoinMatchRoomResponse data = SysUtil.DeserializeProtobuf<InviteJoinMatchRoomResponse>(msg.Value);
            isSingle = CounterpartMgr.Instance.isTargetMapIsSingle(data.map_id);
            CounterpartMgr.Instance.setMapID(data.map_id);
            InviteFriendLogic.Instance.ReceiveInvitation(data.role.role_id, data.label, data.role.career, data.role.level, data.role.nickname,data.map_id,data.role.vip,data.role.combat_power,0);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseInviteJoinRoom");
        }

        /// <summary>
        /// Leaves a room. The leaving role id is kept in CounterpartMgr.leaveID before the send, so
        /// it is in place when the reply arrives.
        /// </summary>
        public static void LeaveRoom(long roleID, int roomId)
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            LeaveMatchRoom data = new LeaveMatchRoom();
            data.role_id = roleID;
            data.label = roomId;
            CounterpartMgr.Instance.leaveID = roleID;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 119), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("LeaveRoom");
        }
        /// <summary>
        /// Closes the room and invite frames after a leave. When the reply says the master left, a
        /// localized tip is shown first.
        /// </summary>
        public static void ResponseLeaveRoom(NetMsg msg)
        {
            LeaveMatchRoomResponse data = SysUtil.DeserializeProtobuf<LeaveMatchRoomResponse>(msg.Value);
            //该房间已被队长解散
            if (data.master_leave)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000183, null));
            }
            if(TeamRoomFrame.Instance != null)
            {
                TeamRoomFrame.Instance.close();
            }
            if(TeamMemberInviteFrame.Instance != null)
            {
                TeamMemberInviteFrame.Instance.close();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseLeaveRoom");
        }

        /// <summary>
        /// Starts or stops team matching for a room; match becomes is_match and roomID becomes the
        /// label.
        /// </summary>
        public static void StartTeamMatch(bool match, int roomID,bool single = true)
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            StartTeamMatch data = new StartTeamMatch();
            data.is_match = match;
            data.is_single = single;
            data.label = roomID;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 123), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("StartTeamMatch");
        }
        /// <summary>
        /// Hides the room's start button once the reply arrives, if the room frame is open.
        /// </summary>
        public static void ResponseStartTeamMatch(NetMsg msg)
        {
            StartTeamMatchResponse data = SysUtil.DeserializeProtobuf<StartTeamMatchResponse>(msg.Value);
            if(TeamRoomFrame.Instance !=null)
            {
                TeamRoomFrame.Instance.setButtonStartActive(false);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseStartTeamMatch");
        }
        /// <summary>
        /// Asks for online friends at the PASS relation level. CounterpartMgr.friendRoles is
        /// emptied after the send.
        /// </summary>
        public static void RequestFriend()
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            FindRoleFriendsByLevel data = new FindRoleFriendsByLevel();
            data.relation_level = RelationLevel.PASS;
            data.on_line = true;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(14, 0), bytes );
            App.game.netMgr.SendMsg( msg );
            CounterpartMgr.Instance.friendRoles.Clear();
            Debuger.Log("RequestFriend");
        }

        /// <summary>
        /// Asks for the players on the current city map and empties CounterpartMgr.arroundRoles
        /// after the send.
        /// </summary>
        public static void RequestArround()
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            CityMapMembers data = new CityMapMembers();
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(1, 32), bytes );
            App.game.netMgr.SendMsg( msg );
            CounterpartMgr.Instance.arroundRoles.Clear();
            Debuger.Log("RequestArround");
        }
        /// <summary>
        /// Rebuilds the nearby-players tab of the invite frame. When that frame is not open, the
        /// reply is dropped and only the indicator ends.
        /// </summary>
        public static void ResponseRequestArround(NetMsg msg)
        {
            CityMapMembersResponse data = SysUtil.DeserializeProtobuf<CityMapMembersResponse>(msg.Value);
            if(TeamMemberInviteFrame.Instance!=null)
            {
                // Only the nearby tab is cleared, so the other tabs keep their entries.
                TeamMemberInviteFrame.Instance.clearRoles(TeamMemberInvite.roleType.arround);
                int totalRoleCount = data.roles.Count;
                for (int i = 0; i < totalRoleCount; i++)
                {
                    string spriteName = CommonTools.GetHeadIcon(data.roles[i].career);
                    bool isEnable = true;
                    // isTeam comes from index parity: even indices give false and odd indices give
                    // true, so i = 3 gives true.
                    bool isTeam = (i % 2) == 0 ? false : true;
                    TeamMemberInviteFrame.Instance.addRoleItem(i,data.roles[i].role_id, spriteName, data.roles[i].role_name, data.roles[i].level.ToString(), data.roles[i].combat.ToString(), isEnable, true, isTeam, TeamMemberInvite.roleType.arround);
                }
                // Sorting runs once after every nearby role has been added.
                TeamMemberInviteFrame.Instance.sortRoles();
            }
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseRequestArround");
        }

        /// <summary>
        /// Requests a first-clear reward by id; the reply handler finds the title through
        /// CounterpartRewardFrame.titleID.
        /// </summary>
        public static void RequestFirstReward(int id)
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            GetMatchReward data = new GetMatchReward();
            data.id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 125), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("RequestFirstReward");
        }
        /// <summary>
        /// Marks a title's first-clear reward as taken. The title is looked up by
        /// CounterpartRewardFrame.titleID, not by anything in the reply, so that id must still hold
        /// the requested title.
        /// </summary>
        public static void ResponseRequestFirstReward(NetMsg msg)
        {
            titleInfo info = CounterpartMgr.Instance.getTitleInfoById(CounterpartRewardFrame.titleID);
            // The flag is set on the titleInfo that CounterpartMgr returns, and that same object
            // is passed to the entry frame to redraw its state.
            info.reward = true;
            if(CounterpartEnterFrame.Instance != null)
            {
                CounterpartEnterFrame.Instance.changeTitleState(CounterpartRewardFrame.titleID, info);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRequestFirstReward");
        }

        /// <summary>
        /// Sends an empty request for the clear rewards. FinishDead calls this after a team win
        /// whose mapType is not 10.
        /// </summary>
        public static void RequestThroughReward()
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            MatchRequestReward data = new MatchRequestReward();
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 127), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("RequestThroughReward");
        }
        /// <summary>
        /// Shows the clear rewards: the single reward frame when isSingle is true, the team reward
        /// frame otherwise, where first-clear rewards are also stored for a later step.
        /// </summary>
        public static void ResponseRequestThroughReward(NetMsg msg)
        {
            // AI on every player object is paused before the reply is decoded, so it stays paused
            // even when decoding fails.
            foreach (PlayerObject obj in ObjectContainer.playerObjects.Values)
            {
                if (obj.aiMgr != null)
                {
                    obj.aiMgr.Pause(true);
                }
            }
            MatchRequestRewardResponse data = SysUtil.DeserializeProtobuf<MatchRequestRewardResponse>(msg.Value);
            if(data == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }
            if(isSingle == true)
            {
                if(SinglePVERewardFrame.Instance == null)
                {
                    SinglePVERewardFrame.Register();
                    App.game.guiMgr.ShowFrame("SinglePVEReward");
                }
                int totalRoleCount = data.roles.Count;
                int totalRewardsCount = data.current.Count;
                int totalFirstCount = data.first.Count;
                // role_id and damage are narrowed to int for the frame.
                for (int i = 0; i < totalRoleCount; i++)
                {
                    SinglePVERewardFrame.Instance.addRole(i, (int)data.roles[i].role_id, data.roles[i].nickname, data.roles[i].career, (int)data.roles[i].damage, data.roles[i].friend);   
                }
                // Current rewards are drawn with showRewards(false) and first-clear rewards with
                // showRewards(true); each list numbers its entries from 0, so two current rewards
                // and one first-clear reward give indices 0, 1 and 0.
                if(totalRewardsCount > 0)
                {
                    for (int j = 0; j < totalRewardsCount; j++)
                    {
                        dropInfo dropInfo = CounterpartMgr.Instance.getDropInfo(data.current[j]);
                        SinglePVERewardFrame.Instance.addRewardInfo(j, data.current[j], dropInfo.icon, dropInfo.num, dropInfo.name, dropInfo.chip, dropInfo.bg, dropInfo.rare, dropInfo.isEquip);
                    }
                    SinglePVERewardFrame.Instance.showRewards(false);
                }
                if( totalFirstCount > 0)
                {
                    for (int h = 0; h < totalFirstCount; h++)
                    {
                        dropInfo dropInfo = CounterpartMgr.Instance.getDropInfo(data.first[h]);
                        SinglePVERewardFrame.Instance.addRewardInfo(h, data.first[h],dropInfo.icon, dropInfo.num, dropInfo.name, dropInfo.chip, dropInfo.bg, dropInfo.rare, dropInfo.isEquip);
                    }
                    SinglePVERewardFrame.Instance.showRewards(true);
                }
            }
            else
            {
                if (CounterpartThroughRewardFrame.Instance == null)
                {
                    CounterpartThroughRewardFrame.Register();
                    App.game.guiMgr.ShowFrame("CounterpartThroughReward");
                }
                // The team path reads current[0], current[1] and current[2], so it expects at
                // least three current rewards in the reply.
                dropInfo info1 = CounterpartMgr.Instance.getDropInfo(data.current[0]);
                dropInfo info2 = CounterpartMgr.Instance.getDropInfo(data.current[1]);
                dropInfo info3 = CounterpartMgr.Instance.getDropInfo(data.current[2]);

                CounterpartThroughRewardFrame.Instance.addReward(info1.icon, info1.num.ToString(), info1.name, info1.chip, data.current[0], info1.bg, info1.rare, info1.isEquip, info2.icon, info2.num.ToString(), info2.name, info2.chip, data.current[1], info2.bg, info2.rare, info2.isEquip, info3.icon, info3.num.ToString(), info3.name, info3.chip, data.current[2], info3.bg, info3.rare, info3.isEquip);
                int totalRoleCount = data.roles.Count;
                for (int i = 0; i < totalRoleCount; i++)
                {
                    CounterpartThroughRewardFrame.Instance.addRole(i, (int)data.roles[i].role_id, data.roles[i].nickname, data.roles[i].career, (int)data.roles[i].damage, data.roles[i].friend);
                }
                if (data.first.Count > 0)
                {
                    // Records whether this clear gave a first-clear reward.
                    // ResponseRequestGetThroughReward reads the flag to choose between showing the
                    // stored rewards and leaving the room. The stored list is built from
                    // data.first.
                    CounterpartMgr.Instance.isFirstThrough = true;
                    CounterpartMgr.Instance.firstReward.Clear();
                    foreach (int firstId in data.first)
                    {
                        CounterpartMgr.Instance.firstReward.Add(CounterpartMgr.Instance.getDropInfo(firstId));
                    }
                }
                else
                {
                    // Cleared when there are no first-clear rewards, so a flag left from an
                    // earlier clear cannot send ResponseRequestGetThroughReward into the
                    // stored-reward path.
                    CounterpartMgr.Instance.isFirstThrough = false;
                }
            }

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRequestThroughReward");
        }

        /// <summary>
        /// Claims the clear reward. drop_id is written only when dropID is not 0; the default 0
        /// leaves the field unset in the message.
        /// </summary>
        public static void RequestGetThroughReward(int dropID = 0)
        {
            // 异步开始读条
            ConnectingFrame.StartConnect( string.Empty );

            GetMatchMapReward data = new GetMatchMapReward();
            if (dropID != 0)
            {
                data.drop_id = dropID;
            }
            byte[] bytes = SysUtil.GetByteFromProtoBuf( data );

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(4, 129), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("RequestGetThroughReward");
        }
        /// <summary>
        /// Finishes the reward step. In single mode it closes the single reward frame and leaves
        /// the map unless TaskMgr starts a map-exit talk; in team mode it shows the stored
        /// first-clear rewards or leaves the room.
        /// </summary>
        public static void ResponseRequestGetThroughReward(NetMsg msg)
        {
            if(isSingle == true)
            {
                SinglePVERewardFrame.Instance.close();
                // The current scene state is cast to PveSceneState for its DuplicateId and MapID;
                // LeaveMap runs only when CheckMapOutTalk returns false.
                if (!TaskMgr.Instance.CheckMapOutTalk((App.game.sceneMgr.State as PveSceneState).DuplicateId, (App.game.sceneMgr.State as PveSceneState).MapID, -10))
                    LeaveMap();
            }
            else
            {
                CounterpartThroughRewardFrame.Instance.close();
                if(CounterpartMgr.Instance.isFirstThrough == true)
                {
                    CounterpartMgr.Instance.setFirstRewardInfo();
                }
                else
                {
                    MsgPVE.SendLeaveRoom(false);
                }
            }
            
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRequestGetThroughReward");
        }

        /// <summary>
        /// Sends the single progress message first and then the leave-room message.
        /// </summary>
        public static void LeaveMap()
        {
            MsgPVE.SendSingleProcess();
            MsgPVE.SendLeaveRoom(false);
        }

        /// <summary>
        /// Moves from the town scene into the dungeon after the server starts a match: closes the
        /// team room, builds a PveSceneState from the map's PVE table entry, and enters it.
        /// </summary>
        public static void ResponseStart(NetMsg msg)
        {
            StartResponse data = SysUtil.DeserializeProtobuf<StartResponse>(msg.Value);
            int mapID = data.map_id;
            if (TeamRoomFrame.Instance != null)
            {
                App.game.guiMgr.CloseFrame("TeamRoom");
                TeamRoomFrame.UnRegister();
            }
            
            s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(mapID);
            NpcSceneState preNpcSceneState = App.game.sceneMgr.State as NpcSceneState;
            // The town map id is saved before leaving; the current state is cast to NpcSceneState,
            // so this path expects to start from a town scene.
            App.game.sceneMgr.SceneLastNpcMapId = preNpcSceneState.MapId;

            // The PVE entry's scene field is a comma-separated id list and only the first id is
            // used; for "1203,1204" the scene, and the MapID stored below, come from 1203.
            string[] IDs = pveData.scene.Split(',');
            SceneState newSceneState = new PveSceneState(s_scene_list.GetDataById(int.Parse(IDs[0])).scene, App.game.sceneMgr);
            (newSceneState as PveSceneState).MapID = int.Parse(IDs[0]);
            (newSceneState as PveSceneState).DuplicateId = pveData.id;
            
            // The indicator ends and the log is written before the scene change, so enterScene
            // runs with the indicator already closed.
            ConnectingFrame.EndConnect();
            
            Debuger.Log("ResponseStart : " + mapID);          

            App.game.sceneMgr.enterScene(newSceneState);
            PlatformStatistics.EnterMultiPve();
        }

        /// <summary>
        /// Win flag of the last finished dungeon, written by ResponseFinish and read by FinishDead,
        /// which may run later from the camera roam callback.
        /// </summary>
        public static bool g_MsgPveIsWin;
        /// <summary>
        /// Map type and id of the last finished dungeon, kept for FinishDead to pick the reward
        /// request in team mode.
        /// </summary>
        private static int mapType = 0;
        private static int mapID = 0;
        /// <summary>
        /// Handles the dungeon end: stores the result, sends analytics, starts the death camera on
        /// a win or calls FinishDead at once on a loss, then removes every living actor outside the
        /// local player's group and turns off auto attack.
        /// </summary>
        public static void ResponseFinish(NetMsg msg)
        {
            // Pending damage sends are cleared before anything else, so none of them go out after
            // the finish.
            MsgPlayer.ClearSendDamage();
            pve.FinishResponse data = SysUtil.DeserializeProtobuf<pve.FinishResponse>(msg.Value);

            PveSceneState pveSceneState = App.game.sceneMgr.State as PveSceneState; 

            // The result is stored both here and in MsgPVE.g_MsgPveIsWin, since both flags are
            // read.
            g_MsgPveIsWin = data.win;
            MsgPVE.g_MsgPveIsWin = data.win;

            mapType = data.map_type;
            mapID = data.map_id;

            //接受结束PVE消息
            if (data.win)
            {
                PlatformHelper.SendTJPlacement("Stage Complete");
            }
            else
            {
                PlatformHelper.SendTJPlacement("Stage Failed");

                //Cohort统计
                PlatformHelper.SetCohortVariable((int)COHORT_VARIABLE_INDEX.PVE_NUM, pveSceneState.DuplicateId.ToString());
            }

            // Single-mode analytics report the map id and the battle timer as value1 and are sent
            // only when BattleTime.Instance exists; mapLv above 1 selects the harder category, so
            // mapLv 2 is reported as harddungeon and mapLv 1 as dungeon.
            if (pveSceneState.isSingle)
            {
                if (data.win)
                {
                    if (BattleTime.Instance != null)
                    {
                        if (App.game.simulationMgr.singlePveData.mapLv > 1)
                        {
                            PlatformHelper.SendTapjoyEvent("harddungeon", "Scenario", "clear", App.game.simulationMgr.singlePveData.map_id.ToString(), new System.Collections.Generic.Dictionary<string, long>() { { "value1", (long)BattleTime.Instance.BattleTimer } });
                        }
                        else
                        {
                            PlatformHelper.SendTapjoyEvent("dungeon", "Scenario", "clear", App.game.simulationMgr.singlePveData.map_id.ToString(), new System.Collections.Generic.Dictionary<string, long>() { { "value1", (long)BattleTime.Instance.BattleTimer } });

                        }
                    }
                }
                else
                {
                    if (BattleTime.Instance != null)
                    {
                        if (App.game.simulationMgr.singlePveData.mapLv > 1)
                        {
                            PlatformHelper.SendTapjoyEvent("harddungeon", "Scenario", "failed", App.game.simulationMgr.singlePveData.map_id.ToString(), new System.Collections.Generic.Dictionary<string, long>() { { "value1", (long)BattleTime.Instance.BattleTimer } });
                        }
                        else
                        {
                            PlatformHelper.SendTapjoyEvent("dungeon", "Scenario", "failed", App.game.simulationMgr.singlePveData.map_id.ToString(), new System.Collections.Generic.Dictionary<string, long>() { { "value1", (long)BattleTime.Instance.BattleTimer } });
                        }

                        //Cohort统计
                        PlatformHelper.SetCohortVariable((int)COHORT_VARIABLE_INDEX.DUNGENON_NUM, App.game.simulationMgr.singlePveData.map_id.ToString());

                    }
                }
            }
            else
            {
                if (data.win)
                {
                    PlatformHelper.SendTapjoyEvent("partydungeon", "Play", "clear", pveSceneState.DuplicateId.ToString());
                }
                else
                {
                    PlatformHelper.SendTapjoyEvent("partydungeon", "Play", "failed", pveSceneState.DuplicateId.ToString());
                }
            }


            // pveLost is the inverse of the win flag.
            App.game.localUserData.pveLost = !data.win;

            Debuger.Log("ResponseFinish : " + g_MsgPveIsWin);

            //死亡表演
            if (g_MsgPveIsWin)
            {
                // On a win the camera follows the object found by the scene's clientDeadRoamNpcId
                // when one exists, otherwise the local player, and FinishDead is set as the
                // callback for when the roam ends.
                if (ObjectContainer.GetPlayerObjectByClientId(pveSceneState.clientDeadRoamNpcId) != null)
                {
                    App.game.sceneMgr.sceneCamera.DeadCamera(ObjectContainer.GetPlayerObjectByClientId(pveSceneState.clientDeadRoamNpcId).actorData.serverId);
                    App.game.sceneMgr.sceneCamera.roamFinishHandle = new SceneCamera.RoamFinish(FinishDead);
                }
                else
                {
                    App.game.sceneMgr.sceneCamera.DeadCamera(App.game.localUserData.actorData.serverId);
                    App.game.sceneMgr.sceneCamera.roamFinishHandle = new SceneCamera.RoamFinish(FinishDead);
                }
            }
            else
            {
                FinishDead();
            }

            //结束所有其他人的对战
            PlayerObject localPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            // Only actors of another group with HP above 0 are removed, and their health bars are
            // hidden first when shown; the local player's group is untouched.
            foreach (PlayerObject roleObj in ObjectContainer.playerObjects.Values)
            {
                if (roleObj.actorData.Group != localPlayer.actorData.Group && roleObj.actorData.HP > 0)
                {
                    if (ActorBloodFrame.Instance != null && roleObj.NeedShowBlood())
                        ActorBloodFrame.Instance.HideActorBlood(roleObj.actorData.serverId);

                    ObjectContainer.RemovePlayerObject(roleObj.actorData.serverId);
                }
            }

            //停止自动战斗
            if (JoyStickFrame.Instance != null)
            {
                JoyStickFrame.Instance.AutoAttack(false);
            }
        }
        /// <summary>
        /// Ends the battle on the client side: stops input, closes the battle frames, then in team
        /// mode asks for rewards on a win or shows the results frame on a loss; in single mode the
        /// results frame opens only on a loss.
        /// </summary>
        public static void FinishDead()
        {
            if (UIJoystick.Instance != null)
            {
                UIJoystick.Instance.Stop();
            }
            

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if(playerObject != null)
            {
                // The local player object, when found, gets a GameStopAction so it stops acting.
                GameStopAction action = new GameStopAction();
                playerObject.SetGameAction(action);
            }

            App.game.guiMgr.CloseFrame("joystick");
            App.game.guiMgr.CloseFrame("MainPlayerInfo");
            App.game.guiMgr.CloseFrame("BattleTime");

            // Called after the joystick frame has been closed, so this line expects
            // JoyStickFrame.Instance to still be set.
            JoyStickFrame.Instance.Enable = false;
            PveSceneState pveSceneState = App.game.sceneMgr.State as PveSceneState;
            if (!pveSceneState.isSingle)
            {
                if (g_MsgPveIsWin)
                {
                    // mapType 10 asks MsgTeam for the battle reward of the stored mapID; any other
                    // type goes through RequestThroughReward and the rewards in this class.
                    switch (mapType)
                    {
                        case 10: 
                            MsgTeam.RequestBattleReward(mapID);
                            break;

                        default:
                            RequestThroughReward();
                            break;
                    }
                    

                    if (App.game.sceneMgr.State is PveSceneState)
                    {
                        // HP is cast to float before dividing, so the ratio is fractional: HP 45
                        // of HPMAX 100 gives 0.45, which selects sound 11.
                        float hp = (float)App.game.localUserData.actorData.HP / App.game.localUserData.actorData.HPMAX;
                        int playerSoundId = 10;

                        // Ratios up to 0.3 give 10, up to 0.7 give 11, and up to 1 give 12; a
                        // ratio above 1 keeps the starting value 10.
                        if (hp <= 0.3f)
                        {
                            playerSoundId = 10;
                        }
                        else if (hp > 0.3f && hp <= 0.7f)
                        {
                            playerSoundId = 11;
                        }
                        else if (hp > 0.7f && hp <= 1f)
                        {
                            playerSoundId = 12;
                        }
                        s_menu_playersound_info.s_menu_playersound_info_data data = s_menu_playersound_info.GetDataById(playerSoundId);
                        string id = string.Empty;
                        // The sound id is taken from the field that matches the career number 1 to
                        // 4; any other career leaves id empty. PlaySoundbychance receives the
                        // row's jilv value with it.
                        switch (App.game.localUserData.Career)
                        {
                            case 1:
                                id = data.houzi;
                                break;
                            case 2:
                                id = data.yaohu;
                                break;
                            case 3:
                                id = data.yutu;
                                break;
                            case 4:
                                id = data.kuangniu;
                                break;
                        }
                        App.game.sceneMgr.soundManager.PlaySoundbychance(id, data.jilv);
                    }


                }
                else
                {
                    // Both loss flags are set again here before the results frame opens.
                    MsgPVE.g_MsgPveIsWin = false;
                    App.game.localUserData.pveLost = true;
                    BattleAccountsFrame.Register();
                    BattleAccountsFrame.Instance.ShowFrame();
                    if (App.game.sceneMgr.State is PveSceneState)
                    {

                        // A loss always uses sound row 13, whatever the HP ratio.
                        s_menu_playersound_info.s_menu_playersound_info_data data =  s_menu_playersound_info.GetDataById(13);
                        string id = string.Empty;
                        switch (App.game.localUserData.Career)
                        {
                            case 1:
                                id = data.houzi;
                                break;
                            case 2:
                                id = data.yaohu;
                                break;
                            case 3:
                                id = data.yutu;
                                break;
                            case 4:
                                id = data.kuangniu;
                                break;
                        }
                        App.game.sceneMgr.soundManager.PlaySoundbychance(id, data.jilv);
                    }
                }
            }
            else
            {
                // The results frame is registered in both single outcomes, but shown, with the
                // fail sound, only on a loss.
                BattleAccountsFrame.Register();
                if (!g_MsgPveIsWin)
                {
                    App.game.guiMgr.PlayMenuSound("FightFail");
                    BattleAccountsFrame.Instance.ShowFrame();
                }
            }
            // The roam callback is cleared at the end, so the camera does not call FinishDead
            // again after it has run.
            App.game.sceneMgr.sceneCamera.roamFinishHandle = null;
        }

        #region CommonKeyValues

        /// <summary>
        /// Writes key/value config entries. Keys and values are copied in order into two parallel
        /// lists, so keys[i] pairs with values[i].
        /// </summary>
        public static void SetConfig(List<string> keys, List<string> values)
        {
            SetConfig data = new SetConfig();
            foreach (string key in keys)
            {
                data.keys.Add(key);
            }
            foreach (string value in values)
            {
                data.values.Add(value);
            }
            byte[] bytes = SysUtil.GetByteFromProtoBuf(data);

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(10, 25), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("SetConfig");
        }

        /// <summary>
        /// The reply is only logged.
        /// </summary>
        public static void ResponseSetConfig(NetMsg msg)
        {
            Debuger.Log("ResponseSetConfig");
        }

        /// <summary>
        /// Requests config values for the given keys; the reply hands them to the entry frame.
        /// </summary>
        public static void GetConfig(List<string> keys)
        {
            GetConfig data = new GetConfig();
            foreach (string key in keys)
            {
                data.keys.Add(key);
            }
            
            byte[] bytes = SysUtil.GetByteFromProtoBuf(data);

            NetMsg msg = new NetMsg( SysUtil.MsgIdSplice(10, 23), bytes );
            App.game.netMgr.SendMsg( msg );

            Debuger.Log("GetConfig");
        }

        /// <summary>
        /// Values are passed on only when the entry frame is open; otherwise the reply is dropped.
        /// </summary>
        public static void ResponseGetConfig(NetMsg msg)
        {
            GetConfigResponse data = SysUtil.DeserializeProtobuf<GetConfigResponse>(msg.Value);
            if(CounterpartEnterFrame.Instance !=null)
            {
                CounterpartEnterFrame.Instance.ReceiveConfig(data.values);
            }
            Debuger.Log("ResponseGetConfig");
        }


        #endregion



        /// <summary>
        /// Asks for the rooms currently open in the world so portal doors can be placed for them.
        /// </summary>
        public static void GetCurrentRoomList()
        {
            pve.CurrentRoomList data = new CurrentRoomList();

            byte[] bytes = SysUtil.GetByteFromProtoBuf(data);

            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 135), bytes);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("GetCurrentRoomList");
        }

        /// <summary>
        /// 获取当前房间列表
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseGetCurrentRoomList(NetMsg msg)
        {
            // Rebuilds all portal doors: the stored doors are cleared, one door is built per
            // listed room, and createDoor runs once after the loop.
            PortalMgr.Instance.clearDoors();
            pve.CurrentRoomListResponse data = SysUtil.DeserializeProtobuf<CurrentRoomListResponse>(msg.Value);
            foreach(CurrentRoomListResponse.Info info in data.list)
            {
                // Server positions are divided by 100 to get scene units, so x = 1250 becomes
                // 12.5.
                Vector3 position = new Vector3((float)info.position.x/100f, (float)info.position.y/100f, (float)info.position.z/100f);

                PortalDoorInfo doorInfo = new PortalDoorInfo();
                // The room's first role is used as the door's master, so each listed room must
                // have at least one role; the id is narrowed to int.
                doorInfo.masterID = (int)info.roles[0].role_id;
                doorInfo.masterName = info.roles[0].nickname;
                doorInfo.masterLevel = info.roles[0].level;
                doorInfo.memberCount = info.roles.Count;
                doorInfo.roomID = info.label;
                doorInfo.mapID = info.map_id;
                doorInfo.position = position;
                doorInfo.type = info.type;
                // The door is fully built before the type check, but rooms of type 21 are skipped
                // and never added.
                if (doorInfo.type == 21)//21为组队副本
                {
                    continue;
                }
                PortalMgr.Instance.doors.Add(doorInfo);
            }
            PortalMgr.Instance.createDoor();
            Debuger.Log("ResponseGetCurrentRoomList");
        }
        /// <summary>
        /// 收到房间刷新
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseRefreshDoor(NetMsg msg)
        {
            Debuger.Log("receive refresh msg");
            pve.MatchRoomInfoResponse data = SysUtil.DeserializeProtobuf<MatchRoomInfoResponse>(msg.Value);
            if (data.type == 21)//组队副本donotneedshow
            {
                return;
            }
            if (data.roles.Count<=0)
            {
                PortalMgr.Instance.clearTargetDoor((int)data.master);
                //移除对应门
            }
            else if(PortalMgr.Instance.ifContainTargetDoor((int)data.master))
            {
                PortalMgr.Instance.refreshDoorUIInfo((int)data.master,data.roles.Count);
            }
            else
            {
                // The local user's own room does not get a door.
                if (data.roles[0].role_id == App.game.localUserData.UserID)
                {
                    return;
                }
                Vector3 position = new Vector3((float)data.position.x / 100f, (float)data.position.y / 100f, (float)data.position.z / 100f);
                PortalDoorInfo doorInfo = new PortalDoorInfo();
                doorInfo.masterID = (int)data.roles[0].role_id;
                doorInfo.masterName = data.roles[0].nickname;
                doorInfo.masterLevel = data.roles[0].level;
                doorInfo.memberCount = data.roles.Count;
                doorInfo.roomID = data.label;
                doorInfo.mapID = data.map_id;
                doorInfo.position = position;
                doorInfo.type = data.type;
                // The new door is added to the stored list and its view is built; the master's
                // role object is then hidden, and the health frame resets when it shows that
                // master.
                PortalMgr.Instance.doors.Add(doorInfo);
                PortalMgr.Instance.createDoorInfo(doorInfo);
                PortalMgr.Instance.showRoleObject(false, data.roles[0].role_id);
                if(ActorBloodFrame.currentID == data.roles[0].role_id)
                {
                    ActorBloodFrame.Instance.ResetInformation();
                }
            }
            Debuger.Log("ResponseRefreshDoor");
        }

        /// <summary>
        /// Changes whether a room is listed; hideRoom is inverted into is_view, so hideRoom = false
        /// sends is_view = true.
        /// </summary>
        public static void setRoomShow(int roomID,bool hideRoom)
        {
            pve.MatchRoomView data = new MatchRoomView();
            data.label = roomID;
            data.is_view = !hideRoom;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(data);

            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 138), bytes);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("setRoomShow");
        }
        /// <summary>
        /// The reply is only logged.
        /// </summary>
        public static void ResponsesetRoomShow(NetMsg msg)
        {
            Debuger.Log("ResponsesetRoomShow");
        }
    }
}
