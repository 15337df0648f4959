/*
 * Sends guild-battle requests to the server and handles the replies it pushes back, turning each
 * reply into UI updates or scene changes. Every Send method shows the connecting overlay,
 * serializes an empty or lightly filled protobuf request, and sends it as a NetMsg whose id
 * MsgIdSplice builds from 35 and a per-request second number. The matching Response method
 * deserializes the payload, fills frames (registering and showing them first where needed) or
 * enters a new scene, and usually closes the overlay with ConnectingFrame.EndConnect. Several
 * handlers that enter a scene first save the current NPC map id into the scene manager when the
 * player is in an NpcSceneState. The only state shared between calls is battle_report_self, which
 * SendBattleReport sets so that ResponseBattleReport knows which side the reply describes.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;


namespace Seed
{
    /// <summary>
    /// 消息处理
    /// </summary>
    class MsgGuildBattle
    {
        /// <summary>
        /// Set by SendBattleReport and read by ResponseBattleReport, because the reply is routed by
        /// this flag rather than by anything in its payload. If several report requests are in
        /// flight, each reply is routed by whichever value was sent last.
        /// </summary>
        static private bool battle_report_self = false;

        #region 挑战

        /// <summary>
        /// Asks the server to join the challenge; the reply arrives in ResponseChallengeJoin, which
        /// closes the overlay opened here.
        /// </summary>
        static public void SendChallengeJoin()
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.ChallengeJoin pb = new guild.ChallengeJoin();
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            // The message id comes from MsgIdSplice(35, 0); each request in this class differs
            // only in the second argument, and the request id and its response handler must agree
            // on it.
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 0), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);
            
            Debuger.Log("SendChallengeJoin");
        }
        /// <summary>
        /// Builds the challenge board from the join reply when it carries info; otherwise it shows
        /// a message whose confirm callback sends the reward request.
        /// </summary>
        static public void ResponseChallengeJoin(NetMsg msg)
        {
            guild.ChallengeJoinResponse recvPB = SysUtil.DeserializeProtobuf<guild.ChallengeJoinResponse>(msg.Value);
            // HasValue decides between the two outcomes; everything from closing MyGuildFrame to
            // setting the escape time runs only when info is present.
            if (SysUtil.HasValue(recvPB.info))
            {
                // Closes the guild dialog only if that frame currently exists, so the join works
                // from screens where it was never opened.
                if (MyGuildFrame.Instance != null)
                {
                    MyGuildFrame.Instance.CloseDialog();
                }

                App.game.guiMgr.RegisterFrame<GuildBattleFrame>("GuildBattle");
                App.game.guiMgr.ShowFrame("GuildBattle", false);
                // Adds the opposing members first, passing true as the first AddItem argument to
                // mark the target side, with 1-based slot positions from GetPosition(i + 1).
                for (int i = 0, imax = recvPB.info.member_target.Count; i < imax; ++i)
                {
                    // A target with three or more stars shows the "skeleton" icon instead of its
                    // career head icon; for example, star 3 or 4 gives "skeleton" and star 2 gives
                    // GetHeadIcon(career). The level label is the text "Lv." followed by the
                    // number, e.g. "Lv.45".
                    GuildBattle.Instance.AddItem(true,
                                                 recvPB.info.member_target[i].role_id, 
                                                 recvPB.info.member_target[i].nickname,
                                                 (recvPB.info.member_target[i].star>=3) ? "skeleton" : CommonTools.GetHeadIcon(recvPB.info.member_target[i].career),
                                                "Lv." + recvPB.info.member_target[i].level,
                                                 recvPB.info.member_target[i].star,
                                                 GuildBattleFrame.GetPosition(i + 1));
                }
                // Adds the player's own side with false as the first argument, using the same
                // 1-based slot numbering as the targets, so slot i+1 is reused on each side.
                for (int i = 0, imax = recvPB.info.member_self.Count; i < imax; ++i)
                {
                    GuildBattle.Instance.AddItem(false,
                                                 recvPB.info.member_self[i].role_id,
                                                 recvPB.info.member_self[i].nickname,
                                                 CommonTools.GetHeadIcon(recvPB.info.member_self[i].career),
                                                 "Lv." + recvPB.info.member_self[i].level,
                                                 recvPB.info.member_self[i].star,
                                                 GuildBattleFrame.GetPosition(i + 1));
                    // Only own-side members get a team-info row on the frame, carrying their
                    // score, times and nickname.
                    GuildBattleFrame.Instance.AddTeamInfo(recvPB.info.member_self[i].role_id, recvPB.info.member_self[i].score, recvPB.info.member_self[i].times, recvPB.info.member_self[i].nickname);
                }
                // group_left fills the team panel and group_right fills the rival panel, so the
                // server's left/right order decides which guild appears as ours.
                GuildBattle.Instance.SetTeamInfo(recvPB.info.group_left.name, recvPB.info.group_left.score, recvPB.info.group_left.challenge_number, recvPB.info.group_left.all_member);
                GuildBattle.Instance.SetRivalInfo(recvPB.info.group_right.name, recvPB.info.group_right.score, recvPB.info.group_right.challenge_number, recvPB.info.group_right.all_member);
                // The challenge label text comes from a localized template with challenge_time
                // inserted as its only argument.
                GuildBattle.Instance.Label_Challenge.text = App.game.multiLangMgr.GetText(7400436, new string[] { recvPB.info.challenge_time.ToString() });
                // The escape time is handed to the frame instance, which must already exist
                // because ShowFrame was called above.
                GuildBattleFrame.Instance.Escape_time = recvPB.info.escape_time;
            }
            else
            {
                // Without info the player is only told via a dialog; RewardBye runs as its
                // callback and sends the reward request.
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(7400437), string.Empty, RewardBye);
            }
            // Runs on both branches, closing the overlay opened by SendChallengeJoin.
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseChallengeJoin");
        }
        /// <summary>
        /// Parameterless wrapper so SendRewardBye can be passed as the dialog callback above.
        /// </summary>
        static private void RewardBye()
        {
            SendRewardBye();
        }
        #endregion
        #region 公会奖励购买
        static public void SendRewardBye()
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.RewardBye pb = new guild.RewardBye();
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 7), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendRewardBye");
        }
        /// <summary>
        /// The reply carries nothing that is read here; it only closes the overlay opened by
        /// SendRewardBye.
        /// </summary>
        static public void ResponseRewardBye(NetMsg msg)
        {
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseRewardBye");
        }


        #endregion
        #region 发起挑战

        /// <summary>
        /// Sends the chosen target's role id and star count; the reply moves the player into the
        /// battle scene in ResponseChallenge.
        /// </summary>
        static public void SendChallenge(long role_id, int role_star)
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.Challenge pb = new guild.Challenge();
            pb.role_id = role_id;
            pb.star = role_star;
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 2), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendChallenge : " + role_id + " , " + role_star);
        }
        /// <summary>
        /// Enters the battle scene for the map id returned by the server.
        /// </summary>
        static public void ResponseChallenge(NetMsg msg)
        {
            guild.ChallengeResponse recvPB = SysUtil.DeserializeProtobuf<guild.ChallengeResponse>(msg.Value);
            // Before leaving an NPC scene, its map id is saved as SceneLastNpcMapId on the scene
            // manager; other scene types leave that value unchanged.
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState sceneState = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = sceneState.MapId;
            }
            // The scene name is looked up from the scene table by map_id, so the returned id must
            // exist in s_scene_list.
            SceneState state = new GuildBattleSceneState(s_scene_list.GetDataById(recvPB.map_id).scene, App.game.sceneMgr);
            (state as GuildBattleSceneState).MapID = recvPB.map_id;
            App.game.sceneMgr.enterScene(state);
            Debuger.Log("ResponseChallenge : " + recvPB.map_id);
        }

        #endregion
        #region 离开公会战
        static public void SendLeave()
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.Leave pb = new guild.Leave();
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 5), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendLeave");
        }
        /// <summary>
        /// Reacts to the leave reply by calling ReturnToVillage with the argument 8; the reply
        /// fields are not read.
        /// </summary>
        static public void ResponseLeave(NetMsg msg)
        {
            guild.LeaveResponse recvPB = SysUtil.DeserializeProtobuf<guild.LeaveResponse>(msg.Value);

            CommonTools.ReturnToVillage(8);

            Debuger.Log("ResponseLeave");
        }
        #endregion

        #region 联盟战(一期旧的)战场内发出的通知结束公会战联盟战
        /// <summary>
        /// Shows the result screen of the first-phase battle: the win or lose marker, then one
        /// entry per reward item.
        /// </summary>
        static public void ResponseFinish(NetMsg msg)
        {
            guild.FinishResponse recvPB = SysUtil.DeserializeProtobuf<guild.FinishResponse>(msg.Value);

            App.game.guiMgr.RegisterFrame<GuildBattleReportFrame>("GuildBattleReport");
            App.game.guiMgr.ShowFrame("GuildBattleReport", false);
            //show reward
            if (recvPB.win) { GuildBattleReport.Instance.Trans_Win.SetActive(true); }
            else { GuildBattleReport.Instance.Trans_Lose.SetActive(true); }
            // Each reward item is converted to display strings before being added, and its index i
            // is passed along as its slot.
            for (int i = 0, imax = recvPB.reward.Count; i < imax; ++i)
            {
                lib.Item it = recvPB.reward[i];
                string iconName = CommonTools.GetPackageResIconName((int)it.type, it.item_id);
                string itemNum = CommonTools.NumberFormat(it.num);
                // The quality background always uses 5 as its second argument, regardless of item
                // type.
                string qualityBg = CommonTools.GetPackageQualityBg(it.item_id, 5);
                string name = string.Empty;
                string icon_rare = string.Empty;
                bool is_equip = false;
                // Only Goods items are looked up in the item table; for other types, name and
                // icon_rare stay empty and is_equip stays false.
                if (it.type == lib.ItemType.Goods)
                {
                    s_item_info.s_item_info_data data = s_item_info.GetDataById(it.item_id);
                    name = App.game.multiLangMgr.GetText(data.name);
                    // bigtype 3 is the case this code treats as equipment for the is_equip flag.
                    if (data.bigtype == 3)
                    {
                        is_equip = true;
                    }

                    // Qualities above 1 get a rarity icon built from the quality number, e.g.
                    // quality 3 gives "icon_rare3"; quality 0 or 1 leaves it empty.
                    if (data.quality > 1)
                    {
                        icon_rare = "icon_rare" + data.quality;
                    }
                }
                GuildBattleReport.Instance.AddItem(it.item_id, (int)it.type, name, itemNum, iconName, qualityBg, is_equip, i, icon_rare);
            }
            // Called after all items are added, so the report can tidy its item list once the
            // rewards are in place.
            GuildBattleReport.Instance.CleanItem();
            Debuger.Log("ResponseFinish : " + recvPB.win);
        }
        #endregion

        #region 战斗统计(公会赛 详情界面)战场内查看战绩界面
        /// <summary>
        /// Requests the in-battlefield record list; ResponseViewBattleRecord sorts it and fills the
        /// status view.
        /// </summary>
        static public void SendViewBattleRecord()
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.ViewBattleRecord pb = new guild.ViewBattleRecord();
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 10), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendViewBattleRecord");
        }
        /// <summary>
        /// Orders the records with the local player first and the rest ranked, then turns each
        /// record into a row for GuildStatusView.
        /// </summary>
        static public void ResponseViewBattleRecord(NetMsg msg)
        {
            guild.ViewBattleRecordResponse recvPB = SysUtil.DeserializeProtobuf<guild.ViewBattleRecordResponse>(msg.Value);

            GuildStatusFrame.Register(true);
            List<GuildStatusView.StatusInfo>  infos = new List<GuildStatusView.StatusInfo>();
            bool isSwap = false;
            // An in-place exchange sort: for each slot i, every later record j is compared and
            // swapped in when it should come first. Example: A(score 5), B(local player, score 1),
            // C(score 9). At i=0, B is swapped to the front; at i=1, C beats A on score, giving B,
            // C, A.
            for (int i = 0, imax = recvPB.record.Count - 1; i < imax; ++i)
            {
                for (int j = i + 1, jmax = recvPB.record.Count; j < jmax; ++j)
                {
                    isSwap = false;
                    // A later record belonging to the local player always wins the comparison,
                    // which is what pulls the player to the top.
                    if (recvPB.record[j].role_id == App.game.localUserData.UserID)
                    {
                        isSwap = true;
                    }
                    else if(recvPB.record[i].role_id != App.game.localUserData.UserID)
                    {
                        // Once the current slot holds the local player, nothing is swapped into
                        // it. Otherwise the ranking is by higher score, then higher level, then
                        // more attack_times, then more defense_times; full ties keep their current
                        // order.
                        if (recvPB.record[j].score > recvPB.record[i].score)
                        {
                            isSwap = true;
                        }
                        else if (recvPB.record[j].score == recvPB.record[i].score)
                        {
                            if (recvPB.record[j].level > recvPB.record[i].level)
                            {
                                isSwap = true;
                            }
                            else if (recvPB.record[j].level == recvPB.record[i].level)
                            {
                                if (recvPB.record[j].attack_times > recvPB.record[i].attack_times)
                                {
                                    isSwap = true;
                                }
                                else if (recvPB.record[j].attack_times == recvPB.record[i].attack_times)
                                {
                                    if (recvPB.record[j].defense_times > recvPB.record[i].defense_times)
                                    {
                                        isSwap = true;
                                    }
                                }
                            }
                        }
                    }
                    // The swap is applied directly on the deserialized list, so the later loop
                    // reads records in sorted order.
                    if(isSwap)
                    {
                        guild.ViewBattleRecordResponse.Record temp = recvPB.record[j];
                        recvPB.record[j] = recvPB.record[i];
                        recvPB.record[i] = temp;
                    }
                }
            }
            // Builds one row per sorted record; isMine is what lets the view tell the local
            // player's row apart.
            for (int i = 0, imax = recvPB.record.Count; i < imax; ++i)
            {
                GuildStatusView.StatusInfo info = new GuildStatusView.StatusInfo();
                info.isMine = (recvPB.record[i].role_id == App.game.localUserData.UserID);
                info.name = recvPB.record[i].nickname;
                info.level = recvPB.record[i].level.ToString();
                info.score = recvPB.record[i].score.ToString();
                // Progress is attack times over the configured limit, e.g. 2 attacks with a config
                // value of 5 shows "2/5".
                info.progress = recvPB.record[i].attack_times.ToString() + "/" + SysDef.GetConfig("league_game_num_of_time");
                info.defenseTime = recvPB.record[i].defense_times.ToString();

                infos.Add(info);
            }
            // The view is updated only after the whole list is built, and the overlay closes
            // afterwards.
            GuildStatusView.Instance.UpdateView(infos);
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseViewBattleRecord : " + recvPB.record.Count);
        }

        #endregion

        #region 联盟战(二期)进入准备场景

        /// <summary>
        /// Asks to enter the second-phase preparation scene; the reply is handled in
        /// ResponseBattleEnter.
        /// </summary>
        static public void SendBattleEnter()
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.BattleEnter pb = new guild.BattleEnter();
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 18), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendBattleEnter");
        }
        /// <summary>
        /// Enters the preparation scene named by the scene-table entry for the returned map id.
        /// </summary>
        static public void ResponseBattleEnter(NetMsg msg)
        {
            guild.BattleEnterResponse recvPB = SysUtil.DeserializeProtobuf<guild.BattleEnterResponse>(msg.Value);
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState sceneState = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = sceneState.MapId;
            }
            s_scene_list.s_scene_list_data sceneData = s_scene_list.GetDataById(recvPB.map_id);

            // Uses GOPrepareSceneState, unlike the first-phase challenge, which uses
            // GuildBattleSceneState.
            SceneState state = new GOPrepareSceneState(sceneData.scene, App.game.sceneMgr);
            App.game.sceneMgr.enterScene(state);

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleEnter ");
        }
        #endregion

        #region 联盟战(二期) 离开战场
        static public void SendBattleLeave()
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.BattleLeave pb = new guild.BattleLeave();
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 21), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendBattleLeave");
        }
        /// <summary>
        /// Either returns the player to the village or moves them back into a preparation scene,
        /// depending on the city flag in the reply.
        /// </summary>
        static public void ResponseBattleLeave(NetMsg msg)
        {
            guild.BattleLeaveResponse recvPB = SysUtil.DeserializeProtobuf<guild.BattleLeaveResponse>(msg.Value);

            // city true calls ReturnToVillage with 0; otherwise the reply's map_id picks the
            // preparation scene, saving the NPC map id first as the other scene entries do.
            if (recvPB.city)
            {
                CommonTools.ReturnToVillage(0);
            }
            else
            {
                if (App.game.sceneMgr.State is NpcSceneState)
                {
                    NpcSceneState sceneState = App.game.sceneMgr.State as NpcSceneState;
                    App.game.sceneMgr.SceneLastNpcMapId = sceneState.MapId;
                }
                s_scene_list.s_scene_list_data sceneData = s_scene_list.GetDataById(recvPB.map_id);

                SceneState state = new GOPrepareSceneState(sceneData.scene, App.game.sceneMgr);
                App.game.sceneMgr.enterScene(state);
            }
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleLeave : " + recvPB.city);
        }
        #endregion

        #region 联盟战(二期) 进入战场地图
        static public void SendBattlePrepareSummary()
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.BattlePrepareSummary pb = new guild.BattlePrepareSummary();
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 23), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendBattlePrepareSummary");
        }
        /// <summary>
        /// Opens the preparation frame and fills the player's rank, kills, score and behaviour
        /// points and both guilds' names and scores from the summary.
        /// </summary>
        static public void ResponseBattlePrepareSummary(NetMsg msg)
        {
            guild.BattlePrepareSummaryResponse recvPB = SysUtil.DeserializeProtobuf<guild.BattlePrepareSummaryResponse>(msg.Value);

            App.game.guiMgr.RegisterFrame<GuildOnlinePerpareFrame>("GuildOnlinePerpare");
            App.game.guiMgr.ShowFrame("GuildOnlinePerpare", false);
            GuildOnlinePerpare.Instance.Label_MyRank.text = recvPB.ranking.ToString();
            GuildOnlinePerpare.Instance.Label_MyKill.text = recvPB.killed.ToString();
            GuildOnlinePerpare.Instance.Label_MyScore.text = recvPB.score.ToString();
            GuildOnlinePerpare.Instance.Label_MyPower.text = recvPB.behavior.ToString();
            GuildOnlinePerpare.Instance.Label_TeamName.text = recvPB.self_name;
            GuildOnlinePerpare.Instance.Label_TeamScore.text = recvPB.self_score.ToString();
            GuildOnlinePerpare.Instance.Label_RivalName.text = recvPB.emery_name;
            GuildOnlinePerpare.Instance.Label_RivalScore.text = recvPB.emery_score.ToString();
            // The escape time becomes the frame's countdown value.
            GuildOnlinePerpareFrame.Instance.Countdown = recvPB.escape_time;
            // A positive escape_start_time takes precedence and shows the preparation countdown;
            // only when it is not positive is a positive escape_rest_time shown as the rest
            // countdown; if both are 0, neither countdown frame is shown.
            if (recvPB.escape_start_time > 0)
            {
                GuildOnlineCountdownFrame.ShowPerpareTime(recvPB.escape_start_time, recvPB.escape_start_time_max);
            }
            else if(recvPB.escape_rest_time > 0)
            {
                GuildOnlineCountdownFrame.ShowRestTime(recvPB.escape_rest_time, recvPB.escape_rest_time_max);
            }

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattlePrepareSummary");
        }
        #endregion

        #region 联盟战-进入战场界面后-同步战场积分
        static public void SendBattleFightSummary()
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.BattleFightSummary pb = new guild.BattleFightSummary();
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 25), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendBattleFightSummary");
        }
        /// <summary>
        /// Refreshes the preparation frame's scores, rank and notices from a fight summary,
        /// registering and showing the frame first so its instances exist.
        /// </summary>
        static public void ResponseBattleFightSummary(NetMsg msg)
        {
            guild.BattleFightSummaryResponse recvPB = SysUtil.DeserializeProtobuf<guild.BattleFightSummaryResponse>(msg.Value);

            App.game.guiMgr.RegisterFrame<GuildOnlinePerpareFrame>("GuildOnlinePerpare");
            App.game.guiMgr.ShowFrame("GuildOnlinePerpare", false);

            GuildOnlinePerpare.Instance.Label_TeamScore.text = recvPB.self_score.ToString();
            GuildOnlinePerpare.Instance.Label_RivalScore.text = recvPB.emery_score.ToString();
            GuildOnlinePerpare.Instance.Label_MyRank.text = recvPB.ranking.ToString();
            // Personal score and kills go through the frame's Sync methods instead of being
            // written to labels directly like the team scores.
            GuildOnlinePerpareFrame.Instance.SyncScore(recvPB.score);
            GuildOnlinePerpareFrame.Instance.SyncKill(recvPB.killed);
            // The notice shows our count and the enemy count through a localized template, with
            // the two numbers as its arguments.
            GuildOnlinePerpare.Instance.Label_TopLine2_2Notice.text = App.game.multiLangMgr.GetText(700652, new string[] { recvPB.self_number.ToString(), recvPB.emery_number.ToString() });
            // When both counts are 0, the notice row is hidden by scaling it to zero; nothing here
            // sets it back to visible for non-zero counts.
            if (recvPB.self_number == 0 && recvPB.emery_number == 0)
            {
                GuildOnlinePerpare.Instance.Trans_TopLine2_2.localScale = Vector3.zero;
            }
            // The bottom notice inserts the raw config value for the scoring interval into its
            // localized template.
            GuildOnlinePerpare.Instance.Label_BottomNotice.text = App.game.multiLangMgr.GetText(700651, new string[] { SysDef.GetConfig("league_100_war_jifen_time") });
            GuildOnlinePerpareFrame.Instance.Countdown = recvPB.escape_time;

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleFightSummary");
        }
        #endregion

        #region 联盟战-战场地图点击应战
        /// <summary>
        /// Accepts a fight; the default -1 means no map is chosen and map_id is left unset in the
        /// request.
        /// </summary>
        static public void SendBattleAccept(int map_id = -1)
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.BattleAccept pb = new guild.BattleAccept();
            // Only a real map id is copied, so callers that pass nothing send the request without
            // a map.
            if (map_id != -1)
            {
                pb.map_id = map_id;
            }
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 27), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("SendBattleAccept");
        }
        /// <summary>
        /// Enters the battle scene for the returned map, using GOBattleSceneState, after saving the
        /// NPC map id as the other handlers do.
        /// </summary>
        static public void ResponseBattleAccept(NetMsg msg)
        {
            guild.BattleAccpetResponse recvPB = SysUtil.DeserializeProtobuf<guild.BattleAccpetResponse>(msg.Value);
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState sceneState = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = sceneState.MapId;
            }

            s_scene_list.s_scene_list_data sceneData = s_scene_list.GetDataById(recvPB.map_id);

            SceneState state = new GOBattleSceneState(sceneData.scene, App.game.sceneMgr);

            App.game.sceneMgr.enterScene(state);

            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleFightSummary : " + recvPB.map_id);
        }
        #endregion

        #region 联盟战-战场地图走到传送点收到该消息自动开战
        /// <summary>
        /// Server-pushed notice that starts a fight automatically; it shows the connecting overlay
        /// itself, since no request from this class precedes it.
        /// </summary>
        static public void ResponseBattleNoticeEnterFight(NetMsg msg)
        {
            ConnectingFrame.StartConnect(string.Empty);

            guild.BattleNoticeEnterFight recvPB = SysUtil.DeserializeProtobuf<guild.BattleNoticeEnterFight>(msg.Value);
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState sceneState = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = sceneState.MapId;
            }
            // The same scene lookup and GOBattleSceneState entry as ResponseBattleAccept, driven
            // by the pushed map id.
            s_scene_list.s_scene_list_data sceneData = s_scene_list.GetDataById(recvPB.map_id);

            SceneState state = new GOBattleSceneState(sceneData.scene, App.game.sceneMgr);
            App.game.sceneMgr.enterScene(state);

            Debuger.Log("ResponseBattleNoticeEnterFight : " + recvPB.map_id);
        }
        #endregion

        #region 联盟战-战场内收到召唤信息后点击确定开始战斗
        /// <summary>
        /// Shows the summon dialog with the summoner's name and target map; the player's
        /// confirmation is handled by GuildOnlineCallingFrame.
        /// </summary>
        static public void ResponseBattleSummon(NetMsg msg)
        {
            guild.BattleSummon recvPB = SysUtil.DeserializeProtobuf<guild.BattleSummon>(msg.Value);

            App.game.guiMgr.RegisterFrame<GuildOnlineCallingFrame>("GuildOnlineCalling");
            App.game.guiMgr.ShowFrame("GuildOnlineCalling", false);
            // map_id is cast to int before being passed to the dialog.
            GuildOnlineCallingFrame.Instance.Show(recvPB.name, (int)recvPB.map_id);
            Debuger.Log("ResponseBattleSummon : " + recvPB.map_id + " , " + recvPB.name);
        }
        #endregion

        #region 联盟战-结束时通知玩家展示本次结算信息
        /// <summary>
        /// Shows the end-of-battle reward screen, first removing the countdown frame if one is
        /// open.
        /// </summary>
        static public void ResponseBattleFinish(NetMsg msg)
        {
            guild.BattleFinish recvPB = SysUtil.DeserializeProtobuf<guild.BattleFinish>(msg.Value);

            // The countdown frame is closed and unregistered only when an instance exists, so a
            // battle that ended without a countdown skips this step.
            if (GuildOnlineCountdownFrame.Instance != null)
            {
                App.game.guiMgr.CloseFrame("GuildOnlineCountdown");
                App.game.guiMgr.UnRegisterFrame("GuildOnlineCountdown", false);
            }


            App.game.guiMgr.RegisterFrame<GuildOnlineRewardFrame>("GuildOnlineReward");
            App.game.guiMgr.ShowFrame("GuildOnlineReward", false);
            GuildOnlineReward.Instance.IsWin = recvPB.win;
            for(int i = 0, imax = recvPB.list.Count; i < imax; ++i)
            {
                lib.Item it = recvPB.list[i];
                string iconName = CommonTools.GetPackageResIconName((int)it.type, it.item_id);
                string itemNum = CommonTools.NumberFormat(it.num);
                string qualityBg = CommonTools.GetPackageQualityBg(it.item_id, 5);
                string name = string.Empty;
                bool is_equip = false;
                // As in ResponseFinish, only Goods items get a localized name and an equipment
                // check, with bigtype 3 marking equipment.
                if (it.type == lib.ItemType.Goods)
                {
                    s_item_info.s_item_info_data data = s_item_info.GetDataById(it.item_id);
                    name = App.game.multiLangMgr.GetText(data.name);
                    if(data.bigtype == 3)
                    {
                        is_equip = true;
                    }
                }
                // The item id is passed as a string; the first reward gets one localized label and
                // every later reward gets another.
                GuildOnlineReward.Instance.AddItem(it.item_id.ToString(), name,
                    i == 0 ? App.game.multiLangMgr.GetText(700647) : App.game.multiLangMgr.GetText(700649), itemNum, iconName, qualityBg, is_equip);
            }
            // Called after all rewards are added, mirroring the CleanItem step in ResponseFinish.
            GuildOnlineReward.Instance.CleanItems();
            // The score line is a localized prefix with the raw score number appended.
            GuildOnlineReward.Instance.Label_Score.text = App.game.multiLangMgr.GetText(700633) + recvPB.score;
            Debuger.Log("ResponseBattleFinish : " + recvPB.win + " , " + recvPB.score + " , " + recvPB.list.Count);
        }
        #endregion

        #region 联盟战-战报界面
        /// <summary> 联盟战-战况界面查看敌方/己方战况  self =(true:己方/false:敌方)</summary>
        static public void SendBattleReport(bool self)
        {
            // Opens the overlay that ResponseBattleReport closes.
            ConnectingFrame.StartConnect(string.Empty);

            // Stored before sending, so the reply handler can route the result to our side or the
            // enemy side.
            battle_report_self = self;
            guild.BattleReport pb = new guild.BattleReport();
            pb.self = self;
            byte[] byteMsg = SysUtil.GetByteFromProtoBuf(pb);
            NetMsg sendMsg = new NetMsg(SysUtil.MsgIdSplice(35, 29), byteMsg);
            App.game.netMgr.SendMsg(sendMsg);

            Debuger.Log("GuildBattleReport : " + self);
        }
        /// <summary> 战报结果</summary>
        static public void ResponseBattleReport(NetMsg msg)
        {
            // Builds the player list for the totem view, but only while GuildTotemFrame is open;
            // otherwise the reply is dropped and only the overlay is closed.
            guild.BattleReportReponse recvPB = SysUtil.DeserializeProtobuf<guild.BattleReportReponse>(msg.Value);

            if (GuildTotemFrame.Instance != null)
            {
                GuildTotemView.TotemInfo info = new GuildTotemView.TotemInfo();
                info.playInfos = new List<GuildTotemView.PlayInfo>();
                // Each entry becomes a row of strings: name, deaths, kills, rank and score.
                for (int i = 0, imax = recvPB.list.Count; i < imax; ++i)
                {
                    GuildTotemView.PlayInfo play = new GuildTotemView.PlayInfo();
                    play.name = recvPB.list[i].name;
                    play.death = recvPB.list[i].dead.ToString();
                    play.kill = recvPB.list[i].kill.ToString();
                    play.rank = recvPB.list[i].ranking.ToString();
                    play.score = recvPB.list[i].score.ToString();

                    info.playInfos.Add(play);
                }

                // Uses the flag saved by SendBattleReport: true fills our side and marks team info
                // as fetched, false fills the opposite side and marks rival info as fetched.
                if (battle_report_self)
                {
                    GuildTotemFrame.Instance.HasFetchedTeamInfo = true;
                    GuildTotemView.Instance.UpdateOurSide(info);
                }
                else
                {
                    GuildTotemFrame.Instance.HasFetchedRivalInfo = true;
                    GuildTotemView.Instance.UpdateOppositeSide(info);
                }
            }
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleReport : " + recvPB.list.Count);
        }
        #endregion

        #region 联盟战-行为点变化/模型摆放变化时服务端会推送该消息
        /// <summary> 行为点变化/模型摆放变化时服务端会推送该消息 </summary>
        static public void ResponseBattleSync(NetMsg msg)
        {
            // Passes pushed behaviour-point or model-placement updates to the preparation frame
            // when it exists; otherwise the update is discarded.
            guild.BattleSync recvPB = SysUtil.DeserializeProtobuf<guild.BattleSync>(msg.Value);

            if (GuildOnlinePerpareFrame.Instance != null)
            {
                GuildOnlinePerpareFrame.Instance.BattleSync(recvPB);
            }

            // Closes the connecting overlay even though no request from this class is paired with
            // this push.
            ConnectingFrame.EndConnect();

            Debuger.Log("ResponseBattleSync");
        }
        #endregion
    }
}
