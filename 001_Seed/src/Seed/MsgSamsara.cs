/*
 * Sends requests to the server and handles its replies for the tower activity. Each Send method
 * shows the connecting indicator, serializes a protobuf body and sends it under a fixed message
 * id. The matching Response method deserializes the reply, writes static frame fields, singleton
 * frames or the current SamsaraSceneState, and usually ends the indicator. A run passes through
 * ResponseFight, then ResponseMonsterRefresh, then ResponseClearReward, then SendNextWave and
 * ResponseNextWave for each later floor, and ends in ResponseFinish or SendLeaveRoom. The static
 * limitTime and the scene's floorNew flag carry each floor's countdown from the fight or next-wave
 * reply to the monster refresh that follows it.
 */
using System;
using System.Collections.Generic;
using gift;
using lib;
using pve;

namespace Seed
{
    internal class MsgSamsara
    {
        public MsgSamsara()
        {
        }
        /// <summary>
        /// Countdown for the battle timer once a floor's monsters are up. ResponseFight and
        /// ResponseNextWave write it as a time value minus the floor's refresh delay, and only
        /// ResponseMonsterRefresh reads it.
        /// </summary>
        static int limitTime = 0;
        /// <summary>
        /// The indicator started here is ended in ResponseGetSamsara, and the int is cast straight
        /// to ActivityType with no range check.
        /// </summary>
        public static void SendGetSamsara(int type)
        {
            ConnectingFrame.StartConnect(string.Empty);
            GetSamsara body = new GetSamsara();
            body.type = (ActivityType)type;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 36), bytes);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendGetSamsara");
        }
        public static void ResponseGetSamsara(NetMsg msg)
        {
            GetSamsaraResponse response = new GetSamsaraResponse();
            response = SysUtil.DeserializeProtobuf<GetSamsaraResponse>(msg.Value);
			// Reads the enter frame's static type as it is when the reply arrives: 24 writes the
			// multi stamina slot, and any other value writes the single slot.
			if(SamsaraTowerEnterFrame.type == 24)
			{
				App.game.localUserData.multiSamsaraStamina = response.stamina;
			}
			else
			{
				App.game.localUserData.singleSamsaraStamina = response.stamina;
			}
            // Register comes before the Instance fields are written, and Init runs only after all
            // five values are set, so Init sees the reply's data.
            SamsaraTowerEnterFrame.Register();
            SamsaraTowerEnterFrame.Instance.nowFloor = response.now_floor;
            SamsaraTowerEnterFrame.Instance.maxFloor = response.max_floor;
            SamsaraTowerEnterFrame.Instance.challenge = response.challenge_times;
            SamsaraTowerEnterFrame.Instance.time = response.time;
            SamsaraTowerEnterFrame.Instance.intervalTime = response.interval_time;
            SamsaraTowerEnterFrame.Instance.Init();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseGetSamsara : " + response.now_floor + "," + response.max_floor);
        }
        
        #region 重置轮回塔
        public static void SendSamsaraReset()
        {
            ConnectingFrame.StartConnect(string.Empty);
            SamsaraReset body = new SamsaraReset();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 47), bytes);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendSamsaraReset");
        }
        /// <summary>
        /// The reply body is not read. The client sets the floor back to 1 and counts one more
        /// challenge itself.
        /// </summary>
        public static void ResponseSamsaraReset(NetMsg msg)
        {
            SamsaraTowerFrame.now_floor = 1;
            // ResponseFinish later compares this locally kept count against the VIP table's
            // entries.
            SamsaraTowerFrame.challenge++;
            SamsaraTower.Instance.ResetFloor();
            SamsaraTowerFrame.Instance.ResetButtons(false);
            // Only an open purchase dialog is closed and unregistered. With none open, the dialog
            // steps are skipped.
            if (PurchaseDialogFrame.Instance != null)
            {
                App.game.guiMgr.CloseFrame("PurchaseDialog");
                App.game.guiMgr.UnRegisterFrame("PurchaseDialog", false);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSamsaraReset");
            // Clears the menu's number for the "samsara" entry after the reset.
            App.game.localUserData.menuMgr.SetMenuInfoNum("samsara", 0);
        }
        #endregion
        #region 扫荡
        public static void SendAutoFight()
        {
            ConnectingFrame.StartConnect(string.Empty);
            SamsaraAutoFight body = new SamsaraAutoFight();
			
            byte[] bytes = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 38), bytes);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendAutoFight");
        }
        public static void ResponseAutoFight(NetMsg msg)
        {
            // ClearSamsara runs before the reply is read and before any record is added to the
            // frame's record list.
            SamsaraTower.Instance.ClearSamsara();
            SamsaraAutoFightResponse response = new SamsaraAutoFightResponse();
            response = SysUtil.DeserializeProtobuf<SamsaraAutoFightResponse>(msg.Value);
            for (int i = 0, count = response.reward_list.Count; i < count; i++)
            {
                SamsaraTowerFrame.SamsaraRecord info = new SamsaraTowerFrame.SamsaraRecord();
                info.floor = response.reward_list[i].floor;
                for (int j = 0, cnt = response.reward_list[i].list.Count; j < cnt; j++)
                {
                    info.reward_id = response.reward_list[i].list[j].item_id;
                    info.reward_num = response.reward_list[i].list[j].num;
                    info.reward_type = response.reward_list[i].list[j].type;
                }
                SamsaraTowerFrame.Instance.SamsaraRecordList.Add(info);
            }
            // Stores the floor after the one in the reply, so a now_floor of 14 leaves the frame
            // on 15.
            SamsaraTowerFrame.now_floor = response.now_floor + 1;
            // Passes true here, where the reset reply passes false.
            SamsaraTowerFrame.Instance.ResetButtons(true);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseAutoFight");
        }
        #endregion
        #region 进入轮回塔战斗
        public static void SendFight(int type, int floor)
        {
            ConnectingFrame.StartConnect(string.Empty);
            SamsaraFight body = new SamsaraFight();
            body.type = (ActivityType)type;
            body.floor = floor;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 40), bytes);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFight");
        }
        public static void ResponseFight(NetMsg msg)
        {
            // Keeps the NPC scene's map id before enterScene replaces the state. Any other state
            // leaves SceneLastNpcMapId unchanged.
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState state = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = state.MapId;
            }
            SamsaraFightResponse response = new SamsaraFightResponse();
            response = SysUtil.DeserializeProtobuf<SamsaraFightResponse>(msg.Value);
            // The scene id comes from the "pve_samsara_scene_id" config entry. floorCurrent is set
            // on the new state only after enterScene has been called with it.
            SamsaraSceneState scene = new SamsaraSceneState(SysDef.GetConfig("pve_samsara_scene_id"), App.game.sceneMgr);
            App.game.sceneMgr.enterScene(scene);
            scene.floorCurrent = response.now_floor;
            // The placement event fires only when the reply's floor is above the static max_floor,
            // for example 21 against 20.
            if (scene.floorCurrent > SamsaraTowerFrame.max_floor){ PlatformHelper.SendTJPlacement("User High Score"); }
            s_samsara_tower_floor.s_samsara_tower_floor_data floorData = s_samsara_tower_floor.GetDataById(scene.floorCurrent);
            
            BattleNameFrame.Register(true);
            BattleName.Instance.Name.text = App.game.multiLangMgr.GetText(700512);
            // The timer first counts the refresh delay. Taking timeLimit 300 and refreshDelay 10
            // as an example, it shows 10, and the monster refresh later switches it to limitTime,
            // which is 290.
            BattleNameFrame.Instance.BattleTime = floorData.refreshDelay;
            // The first floor's time left once its monsters spawn, as ResponseNextWave sets it for
            // the later floors.
            limitTime = floorData.timeLimit - floorData.refreshDelay;
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFight : " + response.now_floor + " , " + response.reward_floor);
        }
        #endregion
        #region 刷怪
        public static void ResponseMonsterRefresh(NetMsg msg)
        {
            SamsaraMonsterRefresh response = new SamsaraMonsterRefresh();
            response = SysUtil.DeserializeProtobuf<SamsaraMonsterRefresh>(msg.Value);
            // The direct cast requires the current state to be a SamsaraSceneState, and it throws
            // otherwise.
            SamsaraSceneState scene = (SamsaraSceneState)(App.game.sceneMgr.State);
            for (int i = 0; i < response.list.Count; i++)
            {
                SamsaraMonsterRefresh.MonsterInfo info = response.list[i];
                Debuger.Log("ResponseMonsterRefresh Monster info : " + info.id + " , " + info.monster_id + " , " + MsgPlayer.TransToVictor3(info.position));
                // Every monster in the reply is created, including those of later waves on the
                // same floor.
                scene.CreateMonster(info.id, info.monster_id, MsgPlayer.TransToVictor3(info.position), info.group, info.hp_max);
            }
            // floorNew is cleared on the first refresh of a floor. Further refreshes on that floor
            // leave the title and timer as they are.
            if (scene.floorNew)
            {
                scene.floorNew = false;
                s_samsara_tower_floor.s_samsara_tower_floor_data floorData = s_samsara_tower_floor.GetDataById(scene.floorCurrent);
                BattleName.Instance.Name.text = App.game.multiLangMgr.GetText("samsara_floor", scene.floorCurrent.ToString());
                BattleNameFrame.Instance.BattleTime = limitTime;
            }
            Debuger.Log("ResponseMonsterRefresh");
        }
        #endregion
        #region 奖励
        public static void ResponseClearReward(NetMsg msg)
        {
            SamsaraClearReward response = new SamsaraClearReward();
            response = SysUtil.DeserializeProtobuf<SamsaraClearReward>(msg.Value);
            int rewardCount = response.item_list.Count;
            // An empty item list skips every step below and only logs the count.
            if (rewardCount > 0)
            {
                if (SamsaraTowerTipsFrame.Instance != null){
                    SamsaraTowerTipsFrame.UnRegister();
                }
                // With the team revive frame open, its tip is shown and the method returns before
                // any reward panel is built.
                if (TeamReviveFrame.Instance != null)
                {
                    TeamReviveFrame.Instance.ShowReturenTips();
                    return;
                }
                SamsaraTowerRewardFrame.Register(true);
                // Each reward's index, type, id, count and resource names go to the reward panel,
                // and CreatItems builds the items only after all of them have been added.
                for (int i = 0; i < response.item_list.Count; i++)
                {
                    Item info = response.item_list[i];
                    int type = (int)info.type;
                    int id = info.item_id;
                    int num = info.num;
                    string resName = CommonTools.GetPackageResName(type, id);
                    string resIconName = CommonTools.GetPackageResIconName(type, id);
                    bool isSpecial = false;
                    string qBgName = CommonTools.GetPackageQualityBg(id, type);
                    string rBgName = CommonTools.GetPackageRareBg(id, type);
                    bool isEquipment = CommonTools.GetDropItemIsEquip(type, id);
                    SamsaraTowerReward.Instance.AddRewardInfo(i, type, id, resIconName, num, resName, isSpecial, qBgName, rBgName, isEquipment);
                }
                SamsaraTowerReward.Instance.CreatItems();
                SamsaraSceneState scene = (object)(App.game.sceneMgr.State) as SamsaraSceneState;
                // On the top floor the panel is marked as at the top and the next-wave button is
                // hidden. On any other floor the button shows only when the enter frame's type is
                // 23.
                if (scene.floorCurrent == SamsaraTowerEnterFrame.topFloor){
                    SamsaraTowerReward.Instance.SetArriveTopFloor(true);
                    SamsaraTowerReward.Instance.SetNextWaveButtonActive(false);
                }else{
                    SamsaraTowerReward.Instance.SetNextWaveButtonActive(SamsaraTowerEnterFrame.type == 23);
                }
                // Top-floor clears also mark the panel as at the max level and send a "clear"
                // event.
                if (SamsaraTowerEnterFrame.topFloor == scene.floorCurrent)
                {
                    SamsaraTowerRewardFrame.Instance.SetMaxLevel();
                    PlatformHelper.SendTapjoyEvent("yunhui", "Play", "clear", string.Empty);
                }
                SamsaraTowerRewardFrame.Instance.SetLevel(App.game.multiLangMgr.GetText("samsara_floor", scene.floorCurrent.ToString()));
                // Looks up the local player by user id. A null result skips both the HP record and
                // the description.
                PlayerObject player= ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                if (player != null)
                {
                    scene.floorLastHp = player.actorData.HP;
                    // Floors divisible by 10, such as 10, 20 and 30, record full HP. Other floors
                    // record the player's current HP.
                    if (scene.floorCurrent % 10 == 0)
                    {
                        scene.floorLastHp = player.actorData.HPMAX;
                    }
                }
                // HP percentage is truncated, so 37 of 120 shows 30.
                if (player != null)
                {
                    SamsaraTowerRewardFrame.Instance.SetDesc(App.game.multiLangMgr.GetText(700515,
                        ((int)(scene.floorLastHp * 100f / player.actorData.HPMAX)).ToString()));
                }
            }
            Debuger.Log("ResponseClearReward " + response.item_list.Count);
        }
        #endregion
        /// <summary>
        /// Reads the reply first: activity_finish takes the early return, and anything else takes
        /// the losing path.
        /// </summary>
        public static void ResponseFinish(NetMsg msg)
        {
            SamsaraFinish response = SysUtil.DeserializeProtobuf<SamsaraFinish>(msg.Value);

            // A finished activity ends the indicator, shows a tip and sends the "SamsaraTowerBack"
            // event, and no result screen is opened.
            if (response.activity_finish)
            {
                ConnectingFrame.EndConnect();
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000381));
                App.game.guiMgr.sendEvnet("SamsaraTowerBack", string.Empty);

                return;
            }
            // The losing path sets both loss flags before it opens the result screen.
            ActorAction.ControlAllMonstersImmediately(true);
            MsgPVE.g_MsgPveIsWin = false;
            App.game.localUserData.pveLost = true;
            BattleAccountsFrame.Register();
            BattleAccountsFrame.Instance.ShowFrame();
            SamsaraSceneState scene = (object)(App.game.sceneMgr.State) as SamsaraSceneState;
            s_vip_info.s_vip_info_data vipData = s_vip_info.GetDataById(App.game.localUserData.Vip);
            long value = 0;
            // The VIP row's samsara text is split on commas and each entry is parsed as an int, so
            // a non-numeric entry throws. value becomes 1 at the first positive entry whose index
            // is not above the challenge count. For example, "0,0,5" with a challenge count of 2
            // stops at index 2.
            if (!string.IsNullOrEmpty(vipData.samsara))
            {
                string[] arr = vipData.samsara.Split(',');
                for (int i = 0, count = arr.Length; i < count; i++)
                {
                    if (int.Parse(arr[i]) > 0)
                    {
                        if(SamsaraTowerFrame.challenge >= i){
                            value = 1;
                            break;
                        }
                    }
                }
            }
            // The failure event carries the current floor and the 0 or 1 value worked out above.
            PlatformHelper.SendTapjoyEvent("yunhui", "Play", "failed", scene.floorCurrent.ToString(), new Dictionary<string, long> { { "value1", value } });
            Debuger.Log("ResponseFinish");
        }
        #region 离开房间
        /// <summary>
        /// Passing false skips starting the indicator, but ResponseLeaveRoom still calls
        /// EndConnect.
        /// </summary>
        public static void SendLeaveRoom(bool showConnect = true)
        {
            if (showConnect) { ConnectingFrame.StartConnect(string.Empty); }
            SamsaraLeaveRoom body = new SamsaraLeaveRoom();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 45), bytes);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendLeaveRoom");
        }
        public static void ResponseLeaveRoom(NetMsg msg)
        {
            ConnectingFrame.EndConnect();
            CommonTools.ReturnToVillage(7);
            // Leaving with HP at 0 or below is also recorded as a loss.
            if (App.game.localUserData.actorData.HP <= 0) { App.game.localUserData.pveLost = true; }
            Debuger.Log("ResponseLeaveRoom");
        }
        #endregion
        #region 通关下一层
        public static void SendNextWave()
        {
            ConnectingFrame.StartConnect(string.Empty);
            SamsaraNextWave body = new SamsaraNextWave();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 93), bytes);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendNextWave");
        }
        /// <summary>
        /// Closes the reward frame, sets the new floor and sets floorNew to true, so that the next
        /// monster refresh switches the title and the timer.
        /// </summary>
        public static void ResponseNextWave(NetMsg msg)
        {
            SamsaraNextWaveResponse response = SysUtil.DeserializeProtobuf<SamsaraNextWaveResponse>(msg.Value);
            SamsaraTowerRewardFrame.UnRegister();
            SamsaraSceneState scene = (object)(App.game.sceneMgr.State) as SamsaraSceneState;
            scene.floorCurrent = response.now_floor;
            scene.floorNew = true;
            s_samsara_tower_floor.s_samsara_tower_floor_data floorData = s_samsara_tower_floor.GetDataById(scene.floorCurrent);
            BattleName.Instance.Name.text = App.game.multiLangMgr.GetText(700512);
            BattleNameFrame.Instance.BattleTime = floorData.refreshDelay;
            // Uses the server's escape_time in place of the table's timeLimit. For example, an
            // escape_time of 250 with a refreshDelay of 10 gives 240.
            limitTime = response.escape_time - floorData.refreshDelay;
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseNextWave");
        }
        #endregion
        #region 轮回塔排行
        public static void GetSamsaraRank(int type)
        {
            ConnectingFrame.StartConnect(string.Empty);
            GetSamsaraRank body = new GetSamsaraRank();
            body.type = (ActivityType)type;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 141), bytes);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("GetSamsaraRank");
        }
        public static void ResponseGetSamsaraRank(NetMsg msg)
        {
            GetSamsaraRankResponse response = SysUtil.DeserializeProtobuf<GetSamsaraRankResponse>(msg.Value);
            SamsaraTowerRankFrame.Register();
            // The title text depends on TeamMgr's type and not on the enter frame's type.
            int textid = TeamMgr.Instance.Type == 24 ? 21000388 : 21000387;
            SamsaraTowerRank.Instance.SetTitleLabel(App.game.multiLangMgr.GetText(textid));
            // Rank rows are added in the reply's order, and the player's own rank is set after all
            // of them.
            foreach (GetSamsaraRankResponse.SamsaraRanking s in response.total_ranks)
            {
                SamsaraTowerRank.Instance.AddRankItem((int)s.rank, s.nick_name, (int)s.floor, s.use_time.ToString());
            }
            SamsaraTowerRank.Instance.SetSelfRank((int)response.total_self.rank, response.total_self.nick_name, 
                (int)response.total_self.floor, response.total_self.use_time.ToString());
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseGetSamsaraRank");
        }
        #endregion
        #region 有人离开队伍
        /// <summary>
        /// Shows only a tip with the leaving role's name. No frame or scene state is changed.
        /// </summary>
        public static void ResponseSamsaraRoleLeave(NetMsg msg)
        {
            SamsaraRoleLeave response = SysUtil.DeserializeProtobuf<SamsaraRoleLeave>(msg.Value);
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000344, response.role_name));
            Debuger.Log("ResponseSamsaraRoleLeave");
        }
        #endregion
    }
}
