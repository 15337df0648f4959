/*
 * Drives a team-room list window. Init records the activity type and map in TeamMgr, reads the
 * page size and room capacity from config, and asks the server for rooms. addRooms then fills the
 * grid from the source that matches the type: Default activities use MsgCounterpart and
 * CounterpartMgr.selectRooms, and every other type uses MsgTeam and the static teamRoomInfos list.
 * The static currentPageNo holds the paging state; addRooms resets it to 1, and the arrow handler
 * moves it in step with the view's own page. GUI buttons reach the frame as named events that
 * RegisterEvents adds and UnRegisteEvents removes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class TeamRoomListFrame : GUIFrame
    {
        /// <summary>
        /// Set when the frame registers its events and set back to null when it unregisters them,
        /// so it is null whenever the frame's events are not registered.
        /// </summary>
        public static TeamRoomListFrame Instance;
        /// <summary>
        /// Defaults to 4 until Init finds a "boss_room_size_&lt;type&gt;" config row. A room is
        /// marked joinable only while its player count is below this value.
        /// </summary>
        public static int roomMemberMaxCount = 4;
        /// <summary>
        /// Rooms per page, and also the number of grid slots built or refilled on each pass. Init
        /// overwrites it from the "pve_room_list_num" config row when that row exists.
        /// </summary>
        public static int roomPageCount = 20;
        /// <summary>
        /// One-based number of the page on screen. It is static, so it outlives a frame instance,
        /// but addRooms resets it to 1 every time the list is rebuilt.
        /// </summary>
        public static int currentPageNo = 1;
        /// <summary>
        /// Source list for the room grid when the activity type is anything other than Default.
        /// Indexes into it run from 0 to Count-1 in page order.
        /// </summary>
        public static List<teamRoomInfo> teamRoomInfos = new List<teamRoomInfo>();
        /// <summary>
        /// Flipped by the hide button and passed to both CreateRoom calls, so a room created while
        /// it is true is requested as hidden.
        /// </summary>
        public bool hideRoom = false;
        /// <summary>
        /// Stamina cost stored by SetStaminaNum. It stays 0 until that call, and while it is 0 the
        /// stamina check in createRoom always passes.
        /// </summary>
        private int costStanima;

        /// <summary>
        /// Registering and showing are two separate manager calls, and both use the frame name
        /// "TeamRoomList" that UnRegister and close also rely on.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<TeamRoomListFrame>("TeamRoomList");
            App.game.guiMgr.ShowFrame("TeamRoomList");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("TeamRoomList", false);
        }

        public override void RegisterEvents()
        {
            // Instance is assigned before any handler is registered, so other code can reach the
            // frame as soon as its events are live.
            Instance = this;
            App.game.guiMgr.RegisterEvent("TeamRoomList_createRoom", TeamRoomList_createRoom);
            App.game.guiMgr.RegisterEvent("TeamRoomList_enterRoom", TeamRoomList_enterRoom);
            App.game.guiMgr.RegisterEvent("TeamRoomList_refreshRoom", TeamRoomList_refreshRoom);
            App.game.guiMgr.RegisterEvent("TeamRoomList_hideRoom", TeamRoomList_hideRoom);
            App.game.guiMgr.RegisterEvent("TeamRoomList_arrow", TeamRoomList_arrow);
            App.game.guiMgr.RegisterEvent("TeamRoomList_attendHelp", TeamRoomList_attendHelp);
            App.game.guiMgr.RegisterEvent("TeamRoomList_showHelp", TeamRoomList_showHelp);
            App.game.guiMgr.RegisterEvent("TeamRoomList_input", TeamRoomList_input);
            App.game.guiMgr.RegisterEvent("TeamRoomList_close", TeamRoomList_close);
            App.game.guiMgr.RegisterEvent("TeamRoomList_Tips", TeamRoomList_Tips);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_createRoom");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_enterRoom");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_refreshRoom");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_hideRoom");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_arrow");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_attendHelp");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_showHelp");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_input");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_close");
            App.game.guiMgr.UnRegisterEvent("TeamRoomList_Tips");
            Instance = null;
        }

        /// <summary>
        /// Picks the create path from TeamMgr.Instance.Type, which Init must already have set.
        /// </summary>
        private void TeamRoomList_createRoom(string msg)
        {
            var type = (gift.ActivityType)TeamMgr.Instance.Type;
            switch (type)
            {
                case gift.ActivityType.Default:
                    bool isTargetSingle = CounterpartMgr.Instance.isTargetMapIsSingle(TeamMgr.Instance.MapID);
                    // Only Default-type maps that CounterpartMgr reports as single-target are
                    // gated by stamina. Example: with cost 10 and stamina 6, the stamina-purchase
                    // prompt opens and no room is created; with stamina 10 the room is created.
                    if (isTargetSingle && App.game.localUserData.Stamina < costStanima)
                    {
                        //创建房间失败，体力不足
                        MsgProfile.SendFindStaminaBuy(false);
                        return;
                    }
                    MsgCounterpart.CreateRoom(TeamMgr.Instance.MapID, hideRoom, isTargetSingle);
                    break;
                default:
                    // For non-Default activities no stamina check is made on this side; the type,
                    // the hide flag and the map go straight to MsgTeam.
                    MsgTeam.CreateRoom((gift.ActivityType)TeamMgr.Instance.Type, hideRoom, TeamMgr.Instance.MapID);
                    break;

            }
        }

        private void TeamRoomList_enterRoom(string msg)
        {
            // The button message carries the room id as decimal text. An empty message only shows
            // a tip, and any other text that is not a number makes int.Parse throw.
            if (string.IsNullOrEmpty(msg))
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000015));//msg为空
                return;
            }
            int roomID = int.Parse(msg);
            var type = (gift.ActivityType)TeamMgr.Instance.Type;
            switch (type)
            {
                case gift.ActivityType.Default:
                    MsgCounterpart.JoinRoom(roomID);
                    break;
                default:
                    bool isOpen = false;
                    int openLv = 0;
                    // The join is gated by level. It goes ahead only when the activity's config
                    // JSON exists and the player's level is at least its open_level; with no JSON,
                    // isOpen stays false and the tip shows level 0. Example: open_level 30 and
                    // level 25 shows the tip with "30".
                    string jsonStr = MsgActivities.getJasonAryByType(TeamMgr.Instance.Type, 0);
                    if (!string.IsNullOrEmpty(jsonStr))
                    {
                        var jsonObj = Boomlagoon.JSON.JSONObject.Parse(jsonStr);
                        openLv = (int)jsonObj.GetNumberOrStr("open_level");
                        isOpen = App.game.localUserData.Level >= openLv;
                    }
                    if (isOpen)
                        MsgTeam.JoinRoom(roomID, (gift.ActivityType)TeamMgr.Instance.Type, TeamMgr.Instance.MapID);
                    else
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000372, openLv.ToString()));//等级不满足进入条件
                    break;
                    
            }
        }
        private void TeamRoomList_refreshRoom(string msg)
        {
            // Clears the grid before the new request, so the list shows as empty until addRooms
            // runs again on the server's reply.
            clearRooms();
            requestRooms();
        }

        private void TeamRoomList_hideRoom(string msg)
        {
            // Flips the flag and shows the view's check mark to match it; only the next createRoom
            // call uses the new value.
            hideRoom = !hideRoom;
            TeamRoomList.Instance.setChooseEffectActive(hideRoom);
        }

        private void TeamRoomList_close(string msg)
        {
            close();
        }

        private void TeamRoomList_arrow(string msg)
        {
            // The view's page counter moves first and then this frame refills the slots. Only
            // "right" and "left" are handled; any other message does nothing.
            if (msg == "right")
            {
                TeamRoomList.Instance.pageNext();
                pageNext();
            }

            if (msg == "left")
            {
                TeamRoomList.Instance.pageFront();
                pageFront();
            }
        }

        private void TeamRoomList_attendHelp(string msg)
        {
            // The message format is "type,roomId,mapId", the same string addHelp builds. Fewer
            // than three numeric fields makes the parse throw.
            string[] s = msg.Split(',');
            int activityType = int.Parse(s[0]);
            int roomId = int.Parse(s[1]);
            int mapId = int.Parse(s[2]);
            // Unlike enterRoom, this uses the activity type and map id from the message rather
            // than the values in TeamMgr, so a help request can join a room of another activity.
            var type = (gift.ActivityType)activityType;
            switch (type)
            {
                case gift.ActivityType.Default:
                    MsgCounterpart.JoinRoom(roomId);
                    break;
                default:
                    bool isOpen = false;
                    int openLv = 0;
                    string jsonStr = MsgActivities.getJasonAryByType(activityType, 0);
                    if (!string.IsNullOrEmpty(jsonStr))
                    {
                        var jsonObj = Boomlagoon.JSON.JSONObject.Parse(jsonStr);
                        openLv = (int)jsonObj.GetNumberOrStr("open_level");
                        isOpen = App.game.localUserData.Level >= openLv;
                    }
                    if (isOpen)
                        MsgTeam.JoinRoom(roomId, (gift.ActivityType)activityType, mapId);
                    else
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000372, openLv.ToString()));//等级不满足进入条件
                    break;
            }
            
        }

        private void TeamRoomList_showHelp(string msg)
        {
            HelpMgr.Instance.checkHelpList();
        }

        private void TeamRoomList_input(string msg)
        {
            TeamNumberInputFrame.Register();
        }

        public void close()
        {
            // Clears the single-PVE map's move flag, when that map exists, before closing and
            // unregistering the frame.
            if (SinglePveMap.Instance != null) SinglePveMap.Instance.moveFlag = false;
            App.game.guiMgr.CloseFrame ("TeamRoomList");
            TeamRoomListFrame.UnRegister();
        }

        public void Init(int type, int mapID = 0)
        {
            // TeamMgr is written first because requestRooms, addRooms, paging and the room buttons
            // all read the type and map from it.
            TeamMgr.Instance.Type = type;
            TeamMgr.Instance.MapID = mapID;
            string title = CommonTools.getTitleByTypeAndMapID(type,mapID);
            string tips = CommonTools.getTipsByTypeAndMapID(type,mapID);
            TeamRoomList.Instance.setTitle(title);
            TeamRoomList.Instance.setTips(tips);

            //room page count
            var datas = s_config_info.GetDataByQuery(new string[1] { "name" }, new string[1] { "==" }, new string[1] { "pve_room_list_num" });//pve_room_list_num
            // Both config values stay in static fields, so when a row is missing the value from an
            // earlier open (or the default) is kept.
            if (datas.Count>0)
                roomPageCount = int.Parse(datas[0].number);

            //room  player max count
            var maxDatas = s_config_info.GetDataByQuery(new string[1] { "name" }, new string[1] { "==" }, new string[1] { "boss_room_size_" + type });//boss_room_size_
            if (maxDatas.Count>0)
                roomMemberMaxCount = int.Parse(maxDatas[0].number);

            // Only sends the request. The grid is filled later by addRooms, and the help list by
            // the following call.
            requestRooms();  //send msg to serve
            HelpMgr.Instance.showDicHelp();
        }

        public void SetStaminaNum(int cost, int current)
        {
            // Stores the cost for the check in createRoom, then shows the cost and current stamina
            // in the view.
            costStanima = cost;
            TeamRoomList.Instance.setStaminaNum(cost,current);
        }

        public void SetHasStamina(int current)
        {
            // Refreshes the current stamina on screen and keeps the cost that SetStaminaNum
            // stored.
            TeamRoomList.Instance.setStaminaNum(costStanima, current);
        }

        public void requestRooms()
        {
            var type = (gift.ActivityType)TeamMgr.Instance.Type;
            switch (type)
            {
                case gift.ActivityType.Default:
                    //进入关卡pve时，如果是已开启孤岛则使用此Api
                    bool isTargetSingle = CounterpartMgr.Instance.isTargetMapIsSingle(TeamMgr.Instance.MapID);
                    MsgCounterpart.RequestRoomList(isTargetSingle);
                    break;
                default:
                    MsgTeam.RequestTeamRoomList((gift.ActivityType)TeamMgr.Instance.Type, 0);
                    break;

            }
        }

        public void addRooms() 
        {
            //server returns
            int teamNum = 0;
            bool isPveOpen = false;
            var type = (gift.ActivityType)TeamMgr.Instance.Type;
            switch (type)
            {
                case gift.ActivityType.Default:
                    // For Default activities selectRoom filters the counterpart rooms down to the
                    // current map first, and the page methods then reuse that filtered
                    // selectRooms.
                    CounterpartMgr.Instance.selectRoom(TeamMgr.Instance.MapID);
                    teamNum = CounterpartMgr.Instance.selectRooms.Count;
                    isPveOpen = true;
                    break;
                default:
                    teamNum = teamRoomInfos.Count;
                    break;

            }
            // Page count is the room count divided by page size, rounded up, with a minimum of 1.
            // Example: 45 rooms at 20 per page gives ceil(2.25) = 3; 0 rooms still gives 1.
            int pageNum = Mathf.CeilToInt(teamNum * 1.0f / roomPageCount);
            if (pageNum < 1)
                pageNum = 1;
            // The frame's page number and the view's static page are both reset, so paging starts
            // at the first page after every rebuild.
            currentPageNo = 1;
            TeamRoomList.currentPage = 1;
            TeamRoomList.Instance.setRoomNum(pageNum);

            //wp_chooseTeamRoom grid content
            for (int i = 0; i < roomPageCount; i++)
            {
                long roomId = 0;
                string roomIcon = string.Empty;
                string roomCareer = string.Empty;
                int roomLv = 0;
                int roomPower = 0;
                int currentPlayerCount = 0;
                bool canOpen = false;
                bool roomOpen = false;
                if (i < teamNum)
                {
                    if (isPveOpen)
                    {
                        roomId = CounterpartMgr.Instance.selectRooms[i].roomID;
                        // Owner details come from roles[0], so every counterpart room is expected
                        // to have at least one role. Its level arrives as text and is parsed here.
                        roomIcon = CounterpartMgr.Instance.selectRooms[i].roles[0].icon;
                        roomCareer = CounterpartMgr.Instance.selectRooms[i].roles[0].name;
                        roomLv = int.Parse(CounterpartMgr.Instance.selectRooms[i].roles[0].level);
                        roomPower = CounterpartMgr.Instance.selectRooms[i].roles[0].combat;
                        currentPlayerCount = CounterpartMgr.Instance.selectRooms[i].roles.Count;
                    }
                    else
                    {
                        roomId = teamRoomInfos[i].room_id;
                        roomIcon = teamRoomInfos[i].icon;
                        roomCareer = teamRoomInfos[i].nick_name;
                        roomLv = teamRoomInfos[i].level;
                        roomPower = teamRoomInfos[i].combat;
                        currentPlayerCount = teamRoomInfos[i].player_num;
                    }
                    // A slot is joinable only while it has fewer players than roomMemberMaxCount.
                    // Example: 3 players with a maximum of 4 can be joined; 4 cannot.
                    canOpen = currentPlayerCount < roomMemberMaxCount ? true : false;
                    roomOpen = true;
                }

                TeamRoomList.Instance.addRoomItem(roomId, roomIcon, roomCareer, roomLv, roomPower, currentPlayerCount, roomMemberMaxCount, canOpen, roomOpen);
            }

            // The empty-list tip shows only when there are no rooms at all.
            TeamRoomList.Instance.ShowRoomListTips(teamNum <= 0);
        }

        //后一页
        public void pageNext()
        {
            //server returns
            int teamNum = 0;
            // Recounts from the same source as addRooms but does not call selectRoom again, so it
            // pages through the list built by the last addRooms.
            bool isPveOpen = false;
            var type = (gift.ActivityType)TeamMgr.Instance.Type;
            switch (type)
            {
                case gift.ActivityType.Default:
                    teamNum = CounterpartMgr.Instance.selectRooms.Count;
                    isPveOpen = true;
                    break;
                default:
                    teamNum = teamRoomInfos.Count;
                    break;

            }

            for (int i = 0; i < roomPageCount; i++)
            {
                long roomId = 0;
                string roomIcon = string.Empty;
                string roomCareer = string.Empty;
                int roomLv = 0;
                int roomPower = 0;
                int currentPlayerCount = 0;
                bool canOpen = false;
                bool roomOpen = false;
                // currentPageNo still holds the old page when this runs, so the offset is pageSize
                // × currentPageNo. Example: from page 1 at 20 per page, slots show indices 20–39,
                // and then the page number becomes 2.
                if ((i + roomPageCount * currentPageNo) < teamNum)
                {
                    if (isPveOpen)
                    {
                        roomId = CounterpartMgr.Instance.selectRooms[i + roomPageCount * currentPageNo].roomID;
                        roomIcon = CounterpartMgr.Instance.selectRooms[i + roomPageCount * currentPageNo].roles[0].icon;
                        roomCareer = CounterpartMgr.Instance.selectRooms[i + roomPageCount * currentPageNo].roles[0].name;
                        roomLv = int.Parse(CounterpartMgr.Instance.selectRooms[i + roomPageCount * currentPageNo].roles[0].level);
                        roomPower = CounterpartMgr.Instance.selectRooms[i + roomPageCount * currentPageNo].roles[0].combat;
                        currentPlayerCount = CounterpartMgr.Instance.selectRooms[i + roomPageCount * currentPageNo].roles.Count;
                    }
                    else
                    {
                        roomId = teamRoomInfos[i + roomPageCount * currentPageNo].room_id;
                        roomIcon = teamRoomInfos[i + roomPageCount * currentPageNo].icon;
                        roomCareer = teamRoomInfos[i + roomPageCount * currentPageNo].nick_name;
                        roomLv = teamRoomInfos[i + roomPageCount * currentPageNo].level;
                        roomPower = teamRoomInfos[i + roomPageCount * currentPageNo].combat;
                        currentPlayerCount = teamRoomInfos[i + roomPageCount * currentPageNo].player_num;
                    }
                    canOpen = currentPlayerCount < roomMemberMaxCount ? true : false;
                    roomOpen = true;
                }
                // Refills an existing slot by index instead of adding one, so the grid keeps
                // roomPageCount items.
                TeamRoomList.Instance.resetRoomItem(i, roomId, roomIcon, roomCareer, roomLv, roomPower, currentPlayerCount, roomMemberMaxCount, canOpen, roomOpen);
            }
            // The increment happens after the refill, and the offset above relies on that order.
            currentPageNo++;
        }

        //前一页
        public void pageFront()
        {
            //server returns
            int teamNum = 0;
            bool isPveOpen = false;
            var type = (gift.ActivityType)TeamMgr.Instance.Type;
            switch (type)
            {
                case gift.ActivityType.Default:
                    teamNum = CounterpartMgr.Instance.selectRooms.Count;
                    isPveOpen = true;
                    break;
                default:
                    teamNum = teamRoomInfos.Count;
                    break;

            }

            //wp_chooseTeamRoom grid content
            for (int i = 0; i < roomPageCount; i++)
            {
                long roomId = 0;
                string roomIcon = string.Empty;
                string roomCareer = string.Empty;
                int roomLv = 0;
                int roomPower = 0;
                int currentPlayerCount = 0;
                bool canOpen = false;
                bool roomOpen = false;
                // The offset uses currentPageNo − 2 because the page number has not been
                // decremented yet. Example: from page 3 at 20 per page, indices 20–39 (page 2) are
                // shown, and then the page number becomes 2.
                if ((i + roomPageCount * (currentPageNo - 2)) < teamNum)
                {
                    if (isPveOpen)
                    {
                        roomId = CounterpartMgr.Instance.selectRooms[i + roomPageCount * (currentPageNo - 2)].roomID;
                        roomIcon = CounterpartMgr.Instance.selectRooms[i + roomPageCount * (currentPageNo - 2)].roles[0].icon;
                        roomCareer = CounterpartMgr.Instance.selectRooms[i + roomPageCount * (currentPageNo - 2)].roles[0].name;
                        roomLv = int.Parse(CounterpartMgr.Instance.selectRooms[i + roomPageCount * (currentPageNo - 2)].roles[0].level);
                        roomPower = CounterpartMgr.Instance.selectRooms[i + roomPageCount * (currentPageNo - 2)].roles[0].combat;
                        currentPlayerCount = CounterpartMgr.Instance.selectRooms[i + roomPageCount * (currentPageNo - 2)].roles.Count;
                    }
                    else
                    {
                        roomId = teamRoomInfos[i + roomPageCount * (currentPageNo - 2)].room_id;
                        roomIcon = teamRoomInfos[i + roomPageCount * (currentPageNo - 2)].icon;
                        roomCareer = teamRoomInfos[i + roomPageCount * (currentPageNo - 2)].nick_name;
                        roomLv = teamRoomInfos[i + roomPageCount * (currentPageNo - 2)].level;
                        roomPower = teamRoomInfos[i + roomPageCount * (currentPageNo - 2)].combat;
                        currentPlayerCount = teamRoomInfos[i + roomPageCount * (currentPageNo - 2)].player_num;
                    }
                    canOpen = currentPlayerCount < roomMemberMaxCount ? true : false;
                    roomOpen = true;
                }
                TeamRoomList.Instance.resetRoomItem(i,roomId, roomIcon, roomCareer, roomLv, roomPower, currentPlayerCount, roomMemberMaxCount, canOpen, roomOpen);
            }
            currentPageNo--;
        }

        public void clearRooms()
        {
            // Empties the view's grid and shows the empty-list tip until rooms are added again.
            TeamRoomList.Instance.clearRooms();
            TeamRoomList.Instance.ShowRoomListTips(true);
        }

        public void addHelp(string roleName,int type,int roomID,int mapID, bool init, int index=0)
        {
            string title = CommonTools.getTitleByTypeAndMapID(type, mapID, true);
            // Packs type, room id and map id into the "type,roomId,mapId" string that attendHelp
            // later splits, and hides the empty help-list tip.
            TeamRoomList.Instance.addHelp(roleName,title,type+","+roomID+","+mapID, init,index);
            TeamRoomList.Instance.ShowHelpListTips(false);
        }

        private void TeamRoomList_Tips(string msg)
        {
            ShowTips(msg);
        }

        private void ShowTips(string tag)
        {
            // Shows the same fixed localized message with an empty second text for every tag it is
            // given.
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000325), string.Empty);
        }
    }
}
