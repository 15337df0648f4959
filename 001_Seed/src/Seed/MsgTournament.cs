/*
 * Sends the tournament protobuf requests, each tagged with the CONTEST module id and an action id,
 * and handles their replies plus the server-pushed match start and finish messages. Request
 * methods start the connecting state and send through App.game.netMgr; most reply handlers end it
 * and hand the deserialized data to TournamentMgr or the tournament frames. The start handler
 * records the last match time and moves from an NPC scene into a tournament scene, the finish
 * handler records contestWin and opens the result frame reading that time, and the leave reply
 * returns to the village.
 */
using System.Collections.Generic;
using pvp;

namespace Seed
{
    /// <summary>
    /// 锦标赛
    /// </summary>
    class MsgTournament
    {
        #region MacthingFrame
        /// <summary>
        /// 请求
        /// </summary>
        public static void SendContestShow()
        {
            ConnectingFrame.StartConnect(string.Empty);

            // The show request carries no fields.
            ContestShow value = new ContestShow();

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.CONTEST, (int)MsgModType.CONTEST_SHOW), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("SendContestShow");
        }
        /// <summary>
        /// 响应 
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseContestShow(NetMsg msg)
        {
            ContestShowResponse value = SysUtil.DeserializeProtobuf<ContestShowResponse>(msg.Value);

            // The whole reply goes to TournamentMgr.Init; this handler updates no frame directly.
            TournamentMgr.Instance.Init(value);


            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseContestShow");
        }
        #endregion

        #region RankingFrame
        /// <summary>
        /// 请求
        /// </summary>
        public static void SendContestRanking(int groupId)
        {
            ConnectingFrame.StartConnect(string.Empty);

            ContestRanking value = new ContestRanking();
            // groupId is sent unchanged; the ranking reply goes whole to TournamentMgr.SwitchRank.
            value.groupId = groupId;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.CONTEST, (int)MsgModType.CONTEST_RANKING), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("SendContestRanking");
        }
        /// <summary>
        /// 响应 
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseContestRanking(NetMsg msg)
        {
            ContestRankingResponse value = SysUtil.DeserializeProtobuf<ContestRankingResponse>(msg.Value);


            TournamentMgr.Instance.SwitchRank(value);

           

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseContestRanking");
        }
        #endregion

        #region TournamentFrame
        /// <summary>
        /// 请求匹配
        /// </summary>
        /// <param name="matching"></param>
        public static void SendContestMatch(bool matching)
        {
            ConnectingFrame.StartConnect(string.Empty);

            ContestMatch value = new ContestMatch();
            // The flag is sent as the match field of the request.
            value.match = matching;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.CONTEST, (int)MsgModType.CONTEST_MATCH), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("SendContestMatch");
        }
        /// <summary>
        /// 响应匹配
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseContestMatch(NetMsg msg)
        {
            ContestMatchResponse value = SysUtil.DeserializeProtobuf<ContestMatchResponse>(msg.Value);
            if (TournamentFrame.Instance != null)
            {
                // A non-zero second marks the frame as matching and zero marks it idle, e.g.
                // second 30 sets isMatching true; the same value then goes to SetMatchingState.
                if (value.second != 0)
                {
                    TournamentFrame.Instance.isMatching = true;
                }
                else
                {
                    TournamentFrame.Instance.isMatching = false;
                }
                TournamentFrame.Instance.SetMatchingState(value.second);
            }

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseContestMatch");
        }

        /// <summary>
        /// 请求 领取奖励
        /// </summary>
        public static void SendContestReward(int index)
        {
            ConnectingFrame.StartConnect(string.Empty);

            ContestReward value = new ContestReward();
            value.index = index;

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.CONTEST, (int)MsgModType.CONTEST_REAWARD), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("SendContestReward");
        }
        /// <summary>
        /// 响应 领取奖励
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseContestReward(NetMsg msg)
        {
            ContestRewardResponse value = SysUtil.DeserializeProtobuf<ContestRewardResponse>(msg.Value);

            // The reply fields are not read; the open frame's GetDayReward updates the reward
            // state.
            TournamentFrame.Instance.GetDayReward();

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseContestReward");
        }
        #endregion

        #region 匹配成功到开始战斗
        /// <summary>
        /// 响应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseContestStart(NetMsg msg)
        {
            // EndConnect runs first, before the reply is parsed.
            ConnectingFrame.EndConnect();
            ContestStartResponse value = SysUtil.DeserializeProtobuf<ContestStartResponse>(msg.Value);
            if (TournamentFrame.Instance != null)
            {
                // The last match time is copied from the open frame so the finish handler can
                // report it later.
                TournamentMgr.Instance.LastMatchTime = TournamentFrame.Instance.matchTime;
            }

            // The scene switch happens only from an NpcSceneState; the NPC map id is saved on
            // sceneMgr, and value.scene_id picks both the scene list entry and MapID.
            if(App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState npcScene = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = npcScene.MapId;
                SceneState sceneState = new TournamentSceneState(s_scene_list.GetDataById(value.scene_id).scene, App.game.sceneMgr);
                (sceneState as TournamentSceneState).MapID = value.scene_id;
                App.game.sceneMgr.enterScene(sceneState);
            }

            Debuger.Log("ResponseContestStart");
        }
        #endregion

        #region 战斗结算
        /// <summary>
        /// Starts true and holds the win flag of the latest finish message.
        /// </summary>
        public static bool contestWin=true;
        /// <summary>
        /// 响应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseContestFinish(NetMsg msg)
        {
            ContestFinish value = SysUtil.DeserializeProtobuf<ContestFinish>(msg.Value);
            // The result is recorded before the results frame opens, the joystick is disabled and
            // any revive frame is unregistered.
            contestWin = value.win;

            TournamentAccountsFrame.Register(true);
            TournamentAccountsFrame.Instance.ShowFrame(value);

            JoyStickFrame.Instance.Enable = false;
            if (PVPReviveFrame.Instance != null)
            {
                PVPReviveFrame.UnRegister();
            }

            // On a win, an event goes through PlatformHelper with the group id as item id, the
            // challenge count as value1 and the last match time, truncated to long, as value2.
            int count = TournamentMgr.Instance.ChallengeCount;
            if (value.win)//玩家胜利通知TongJi
            {
                string gameId = "YOUR_GAME_ID";
                string eventType = "Play";
                string eventId = "clear";
                int match = 0;
                match = TournamentMgr.Instance.MyGroupId;
                
                string itemId = match.ToString();
                Dictionary<string, long> parameters = new Dictionary<string, long>();
                parameters.Add("value1", count);
                parameters.Add("value2", (long)TournamentMgr.Instance.LastMatchTime);
                PlatformHelper.SendTapjoyEvent(gameId, eventType, eventId, itemId, parameters);
            }

            Debuger.Log("ResponseContestFinish");
        }
        #endregion

        #region 离开场景
        /// <summary>
        /// 请求
        /// </summary>
        public static void SendContestLeave()
        {
            ConnectingFrame.StartConnect(string.Empty);

            ContestLeave value = new ContestLeave();

            byte[] data = SysUtil.GetByteFromProtoBuf(value);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)MsgModType.CONTEST, (int)MsgModType.CONTEST_LEAVE), data);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("SendContestLeave");
        }
        /// <summary>
        /// 响应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseContestLeave(NetMsg msg)
        {
            // Ends the connecting state first, then returns to the village whatever the reply
            // holds.
            ConnectingFrame.EndConnect();

            ContestLeaveResponse value = SysUtil.DeserializeProtobuf<ContestLeaveResponse>(msg.Value);

            CommonTools.ReturnToVillage(9);

            Debuger.Log("ResponseContestLeave");
        }
        #endregion

        public MsgTournament()
        {

        }
    }
}
