/*
 * Client handlers for the wanted ranking mode: list info, rival refresh, challenge, buying a
 * challenge, cooldown reset, leaving, and the server-pushed finish and history reward messages.
 * Each Send method serializes a protobuf request into a NetMsg whose MsgIdSplice id starts with
 * 23, and it opens the ConnectingFrame overlay, which its reply closes. ResponseWantedListInfo
 * registers WantedListFrame and fills WantedList's labels and the frame's counters, while the
 * refresh, purchase and reset handlers write to WantedList.Instance without registering it, so
 * they rely on that screen already being open. ResponseHistoryRankingReward stores the history
 * rank and diamonds that a later ResponseWantedListInfo reads to show the ranking frame, and
 * ResponseChallenge moves the game into a WantedSceneState.
 */
using System;
using System.Collections.Generic;
using wanted;
using potion;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Static send and response handlers for the wanted mode, with no instance state.
    /// </summary>
    class MsgWanted
    {

        public MsgWanted()
        {
        }


        /// <summary>
        /// Request WantedListInfo 
        /// </summary>
        public static void SendWantedListInfo()
        {
            // The overlay opened here is closed at the end of ResponseWantedListInfo.
            ConnectingFrame.StartConnect(string.Empty);
            WantedListInfo info = new WantedListInfo();

            Byte[] value = SysUtil.GetByteFromProtoBuf(info);

            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(23, 0), value);
            App.game.netMgr.SendMsg(netMsg);

            Debuger.Log("WantedListInfo");
        }

        public static void ResponseWantedListInfo(NetMsg msg)
        {
            WantedListInfoResponse response = SysUtil.DeserializeProtobuf<WantedListInfoResponse>(msg.Value);
            // The frame is registered before WantedList.Instance is used, so the labels below have
            // a screen to write into.
            WantedListFrame.Register(true);
            WantedList.Instance.Information_nickname.text = App.game.localUserData.Nickname;
            string z = string.Empty;
            // Career values 1, 2, 4 and 3 pick the keys career_1, career_2, career_3 and career_4
            // in that order; any other value leaves z empty, so the career label ends at the
            // colon.
            if (App.game.localUserData.Career == 1)
            {
                z = App.game.multiLangMgr.GetText("career_1");
            }
            else if (App.game.localUserData.Career == 2)
            {
                z = App.game.multiLangMgr.GetText("career_2");
            }
            else if (App.game.localUserData.Career == 4)
            {
                z = App.game.multiLangMgr.GetText("career_3");
            }
            else if (App.game.localUserData.Career == 3)
            {
                z = App.game.multiLangMgr.GetText("career_4");
            }

            // j stays 0, so the records are added in reverse of their order in the reply: for
            // three records the indices run 2, 1, 0.
            for (int i = response.records.Count - 1, j = 0; i >= j; i--)
            {
                string re = string.Empty;
                // A non-empty attacked name picks texts wanted_record1 to 4 with that name, and an
                // empty one picks wanted_record5 to 8 with the attack name.
                if (SysUtil.HasValue(response.records[i].attacked))
                {
                    if (response.records[i].is_win)
                    {
                        // The rank number dropping counts as a gain: origin_rank 10 and rank 7
                        // give up = 3, so text 1 shows the new rank 7, while an unchanged rank
                        // gives 0 and text 2.
                        int up = response.records[i].origin_rank - response.records[i].rank;
                        if (up > 0)
                        {
                            re = App.game.multiLangMgr.GetText("wanted_record1", new string[] { response.records[i].attacked, response.records[i].rank.ToString() });
                        }
                        else
                        {
                            re = App.game.multiLangMgr.GetText("wanted_record2", new string[] { response.records[i].attacked });
                        }
                    }
                    else
                    {
                        // On a loss a negative difference means the rank number grew: origin_rank
                        // 7 and rank 10 give -3 and text 3 with rank 10; zero or a positive
                        // difference gives text 4.
                        int down = response.records[i].origin_rank - response.records[i].rank;
                        if (down < 0)
                        {
                            re = App.game.multiLangMgr.GetText("wanted_record3", new string[] { response.records[i].attacked, response.records[i].rank.ToString() });
                        }
                        else
                        {
                            re = App.game.multiLangMgr.GetText("wanted_record4", new string[] { response.records[i].attacked.ToString() });
                        }
                    }
                }
                else
                {
                    if (response.records[i].is_win)
                    {
                        int up = response.records[i].origin_rank - response.records[i].rank;
                        if (up > 0)
                        {
                            re = App.game.multiLangMgr.GetText("wanted_record5", new string[] { response.records[i].attack, response.records[i].rank.ToString() });
                        }
                        else
                        {
                            re = App.game.multiLangMgr.GetText("wanted_record6", new string[] { response.records[i].attack });
                        }
                    }
                    else
                    {
                        int down = response.records[i].origin_rank - response.records[i].rank;
                        if (down < 0)
                        {
                            re = App.game.multiLangMgr.GetText("wanted_record7", new string[] { response.records[i].attack, response.records[i].rank.ToString() });
                        }
                        else
                        {
                            re = App.game.multiLangMgr.GetText("wanted_record8", new string[] { response.records[i].attack });
                        }
                    }
                }
                WantedList.Instance.AddRecord(re);
            }

            WantedList.Instance.Information_career.text = App.game.multiLangMgr.GetText("career") + ":" + z;
            WantedList.Instance.Information_level.text = "Lv." + App.game.localUserData.Level;
            App.game.localUserData.WantedRank = response.role_info.rank;
            // A value other than -1, stored by ResponseHistoryRankingReward, opens the ranking
            // frame with the stored history rank, the new rank and the diamonds.
            if (App.game.localUserData.WantedDiamond != -1)
            {
                WantedRankingFrame.Register(true);
                WantedRankingFrame.Instance.SetRank(App.game.localUserData.HistroyRank, response.role_info.rank, App.game.localUserData.WantedDiamond);
            }
            WantedList.Instance.Statistics_rank.text = response.role_info.rank.ToString() + App.game.multiLangMgr.GetText(21000481);
            WantedList.Instance.Statistics_histroy.text = response.history_ranking.ToString() + App.game.multiLangMgr.GetText(21000481);
            WantedList.Instance.Statistics_win.text = App.game.multiLangMgr.GetText(700355, new string[] { response.role_info.win.ToString(), response.role_info.lose.ToString() });
            // With no fights left the count is wrapped in color markup and the purchase price is
            // filled from the wanted_challenge_price config; otherwise the plain count is shown.
            if (response.challenge == 0)
            {
                WantedList.Instance.Challenge.text = App.game.multiLangMgr.GetText("fight_times") + ":[ff0000]" + response.challenge.ToString() + "[-]";
                WantedList.Instance.Purchase_price.text = SysDef.GetConfig("wanted_challenge_price").ToString();
            }
            else
            {
                WantedList.Instance.Challenge.text = App.game.multiLangMgr.GetText("fight_times") + ":" + response.challenge.ToString();
            }

            // A positive escape_cooldown shows the purchase panel at full scale, and zero or below
            // hides it by scaling it to zero.
            if (response.escape_cooldown > 0)
            {
                WantedList.Instance.Trans_Purchase.localScale = Vector3.one;
            }
            else
            {
                WantedList.Instance.Trans_Purchase.localScale = Vector3.zero;
            }

            // These counters feed later handlers: ResponseChallenge decrements challenge and
            // ResponseResetCooldown zeroes cooltime.
            WantedListFrame.Instance.rank = response.role_info.rank;
            WantedListFrame.Instance.rewardTime = response.fetch_reward;
            WantedListFrame.Instance.rewardNum = CommonTools.GetWantedListRewardNum(response.role_info.rank);
            WantedListFrame.Instance.challenge = response.challenge;
            WantedListFrame.Instance.cooltime = response.escape_cooldown;
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseWantedListInfo");
        }

        public static void SendRefresh()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Refresh request = new Refresh();
            // msgId holds the serialized request body; the id itself comes from MsgIdSplice.
            byte[] msgId = SysUtil.GetByteFromProtoBuf(request);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(23, 2), msgId);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendRefresh");
        }

        public static void ResponseRefresh(NetMsg msg)
        {
            RefreshResponse response = SysUtil.DeserializeProtobuf<RefreshResponse>(msg.Value);
            // Rivals are cleared first, so each reply replaces the list and the item at index i is
            // the rival added in the same pass.
            WantedList.Instance.ClearRivals();
            for (int i = 0, j = response.list.Count; i < j; i++)
            {
                WantedList.Instance.AddRival(response.list[i].role_id, response.list[i].nickname
                    , CommonTools.GetHeadIcon(response.list[i].career), response.list[i].vip.ToString(), App.game.multiLangMgr.GetText("rank",
                    new string[] { response.list[i].rank.ToString() }), "lv." + response.list[i].level.ToString());
                WantedListVivalItem item = WantedList.Instance.GetItemByIndex(i);
                if (item != null)
                {
                    if (response.list[i].vip > 0)
                    {
                        item.VipTrans.localScale = Vector3.one;
                        // Passing true includes inactive children, so every UISprite under
                        // VipTrans gets the VIP sprite name.
                        UISprite[] sprites = item.VipTrans.gameObject.GetComponentsInChildren<UISprite>(true);
                        foreach (UISprite sp in sprites)
                        {
                            // Levels below 10 are zero-padded: vip 7 gives vip_07 and vip 12 gives
                            // vip_12.
                            if (response.list[i].vip < 10)
                            {
                                sp.spriteName = "vip_0" + response.list[i].vip.ToString();
                            }
                            else
                            {
                                sp.spriteName = "vip_" + response.list[i].vip.ToString();
                            }
                        }
                    }
                    else
                    {
                        item.VipTrans.localScale = Vector3.zero;
                    }
                }
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRefresh " + response.list.Count);

            // The event is sent only after every rival has been added and styled.
            App.game.guiMgr.sendEvnet("WantedList_FinishList", string.Empty);


        }

        public static void SendChallenge(long role_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Challenge request = new Challenge();
            request.role_id = role_id;
            byte[] msgId = SysUtil.GetByteFromProtoBuf(request);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(23, 6), msgId);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendChallenge " + role_id);
        }

        public static void ResponseChallenge(NetMsg msg)
        {
            // The overlay is closed and the challenge count decremented before the reply is even
            // deserialized, so every reply uses one fight.
            ConnectingFrame.EndConnect();
            WantedListFrame.Instance.challenge--;

            if (WantedListFrame.Instance.challenge == 0)
            {
                // At zero fights the wanted tip is removed; otherwise it is re-added with the
                // pvp_wanted_time_cd config parsed as an int, and int.Parse throws on a value that
                // is not an integer.
                BattleActivityLogic.Instance.RemoveTip("wanted");
            }
            else
            {
                BattleActivityLogic.Instance.AddTip("wanted", int.Parse(SysDef.GetConfig("pvp_wanted_time_cd"))
                    , true);
            }

            ChallengeResposne response = SysUtil.DeserializeProtobuf<ChallengeResposne>(msg.Value);

            NpcSceneState npcSceneState = (App.game.sceneMgr.State as NpcSceneState);
            // The current NPC map id is saved in SceneLastNpcMapId before the scene changes.
            App.game.sceneMgr.SceneLastNpcMapId = npcSceneState.MapId;
            // The scene name comes from s_scene_list for the reply's scene_id, and MapID is set
            // before enterScene is called.
            SceneState targetScene = new WantedSceneState(s_scene_list.GetDataById(response.scene_id).scene, App.game.sceneMgr);
            (targetScene as WantedSceneState).MapID = response.scene_id;
            App.game.sceneMgr.enterScene(targetScene);
            Debuger.Log("ResponseChallenge " + response.scene_id);
        }

        public static void SendPurchaseChallenge()
        {
            ConnectingFrame.StartConnect(string.Empty);
            PurchaseChallenge request = new PurchaseChallenge();
            byte[] msgId = SysUtil.GetByteFromProtoBuf(request);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(23, 4), msgId);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendPurchaseChallenge");
        }

        public static void ResponsePurchaseChallenge(NetMsg msg)
        {
            PurchaseCallengeResponse response = SysUtil.DeserializeProtobuf<PurchaseCallengeResponse>(msg.Value);
            // The purchase dialog is closed and unregistered before the list labels are updated.
            App.game.guiMgr.CloseFrame("PurchaseDialog");
            App.game.guiMgr.UnRegisterFrame("PurchaseDialog", false);
            // The label is set to one fight without reading a count from the reply, and the
            // purchase panel is hidden.
            WantedList.Instance.Challenge.text = App.game.multiLangMgr.GetText("fight_times") + ":1";
            WantedList.Instance.Trans_Purchase.localScale = Vector3.zero;
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponsePurchaseChallenge");
        }

        public static void SendLeave()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Leave request = new Leave();
            byte[] msgId = SysUtil.GetByteFromProtoBuf(request);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(23, 9), msgId);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendLeave");
        }

        public static void ResponseLeave(NetMsg msg)
        {
            // The overlay is closed first, then the reply is read and the game returns to the
            // village with argument 5.
            ConnectingFrame.EndConnect();

            LeaveResponse response = SysUtil.DeserializeProtobuf<LeaveResponse>(msg.Value);
            CommonTools.ReturnToVillage(5);
            Debuger.Log("ResponseLevel");
        }

        public static void ResponseFinish(NetMsg msg)
        {
            FinishResponse response = SysUtil.DeserializeProtobuf<FinishResponse>(msg.Value);
            Debuger.Log("ResponseFinish " + response.win);
            // The event differs only in its label, clear or failed, and both carry CombatPower as
            // value1.
            if (response.win)
            {
                string category1 = "arena";
                string action1 = "Play";
                string label1 = "clear";
                string value1 = string.Empty;
                Dictionary<string, long> parameters = new Dictionary<string, long>();
                parameters.Add("value1", App.game.localUserData.CombatPower);
                PlatformHelper.SendTapjoyEvent(category1, action1, label1, value1, parameters);
            }
            else
            {
                string category1 = "arena";
                string action1 = "Play";
                string label1 = "failed";
                string value1 = string.Empty;
                Dictionary<string, long> parameters = new Dictionary<string, long>();
                parameters.Add("value1", App.game.localUserData.CombatPower);
                PlatformHelper.SendTapjoyEvent(category1, action1, label1, value1, parameters);
            }

            // setAI(0) is applied to every player object that has an aiMgr, before the report
            // frame opens.
            foreach (PlayerObject po in ObjectContainer.playerObjects.Values)
            {
                if (po.aiMgr != null)
                {
                    po.aiMgr.setAI(0);
                }
            }

            // The report frame is registered and then filled with the win flag, old and new
            // ranking, gold, denounce reward and the opponent's career and name.
            WantedReportFrame.Register(true);
            WantedReportFrame.Instance.SetRank(response.win, response.old_ranking, response.new_ranking);
            WantedReportFrame.Instance.SetRewardCoin(response.reward_gold);
            WantedReportFrame.Instance.SetRewardDenouce(response.reward_denounce);
            WantedReportFrame.Instance.SetOtherHead(response.target_career);
            WantedReportFrame.Instance.SetOtherName(response.target_name);

            if (response.win)
            {
                App.game.guiMgr.PlayMenuSound("FightWin");
            }
            else
            {
                App.game.guiMgr.PlayMenuSound("FightFail");
            }

            // The main AudioSource is stopped after the win or fail sound is started.
            AudioSource mainAudio = GameObject.Find("main").GetComponent<AudioSource>();
            if (mainAudio != null)
            {
                mainAudio.Stop();
            }
        }

        public static void ResponseHistoryRankingReward(NetMsg msg)
        {
            HistoryRankingReward response = SysUtil.DeserializeProtobuf<HistoryRankingReward>(msg.Value);
            // Both values are only stored here; a later ResponseWantedListInfo reads them when
            // WantedDiamond is not -1.
            App.game.localUserData.HistroyRank = response.history_ranking;
            App.game.localUserData.WantedDiamond = response.diamond;
        }

        public static void SendResetCooldown()
        {
            ConnectingFrame.StartConnect(string.Empty);
            ResetCooldown request = new ResetCooldown();
            byte[] msgId = SysUtil.GetByteFromProtoBuf(request);
            // The reply is handled by ResponseResetCooldown, which closes the overlay opened here.
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(23, 13), msgId);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendResetCooldown");
        }

        public static void ResponseResetCooldown(NetMsg msg)
        {
            ResetCooldownResponse response = SysUtil.DeserializeProtobuf<ResetCooldownResponse>(msg.Value);
            App.game.guiMgr.CloseFrame("PurchaseDialog");
            App.game.guiMgr.UnRegisterFrame("PurchaseDialog", false);
            // cooltime drops to 0 locally and the purchase panel is hidden, matching the
            // escape_cooldown rule in ResponseWantedListInfo.
            WantedListFrame.Instance.cooltime = 0;
            WantedList.Instance.Trans_Purchase.localScale = Vector3.zero;
            ConnectingFrame.EndConnect();
            // The wanted tip is re-added with a delay of 0 once the cooldown is reset.
            BattleActivityLogic.Instance.AddTip("wanted", 0, true);
            Debuger.Log("ResponseResetCooldown");
        }

    }
}
