/*
 * Drives the tournament screen from two server replies. Init takes a ContestShowResponse and the
 * tournament activity config JSON and sets the activity time, up to five history lines, three
 * daily reward states and the matching button. While initFlag is unset, it also registers the
 * frame and requests the group's ranking. The ranking reply fills the rank list, the player's own
 * row and the rank reward. The first such reply sets initFlag and shows the "Tournament" frame, so
 * the frame opens only after both replies have arrived. myGroupId comes from Init, and
 * selectGroupId records which group's ranking was requested.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

using pvp;


namespace Seed {
    public class TournamentMgr {
        private static TournamentMgr instance = null;
        public static TournamentMgr Instance {
            get {
                if (instance == null) {
                    instance = new TournamentMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Drops the shared instance. The next Instance read starts over with initFlag false, so
        /// the following Init registers the frame and requests the ranking again.
        /// </summary>
        public static void DestoryTournamentMgr() {
            instance = null;
        }

        /// <summary>
        /// Set only when the first ranking reply has been handled; until then, each Init registers
        /// TournamentFrame and requests a ranking.
        /// </summary>
        private bool initFlag = false;
        private int myGroupId = 0;
        private int selectGroupId = 0;

        /// <summary>
        /// Overwritten with the player's total match count from each ranking reply.
        /// </summary>
        private int challenge_count = 0;

        private float last_match_time = 0;

        public int MyGroupId {
            get { return myGroupId; }
        }

        public int ChallengeCount {
            get { return challenge_count; }
            set { challenge_count = value; }
        }

        public float LastMatchTime {
            get { return last_match_time; }
            set { last_match_time = value; }
        }

        public void Init(ContestShowResponse dataMsg) {
            if (!initFlag) {
                TournamentFrame.Register();
            }

            // The activity config must contain a "pvp" object with a "win" array whose entries
            // pair a "times" string with a "reward" string.
            JSONObject jdata = JSONObject.Parse(MsgActivities.getJasonAryByType((int)ActType.TOURNAMENT));
            Debuger.LogError(jdata);
            JSONObject jpvp = jdata.GetObject("pvp");
            JSONArray jWinArray = jpvp.GetArray("win");

            myGroupId = dataMsg.groupId;
            TournamentFrame.Instance.SetActivityTime(dataMsg.escape_time, dataMsg.time);

            int historyNews = 0;
            List<string> newsList = new List<string>();
            // Stops at five counted lines. A won record whose combat count equals a "times" entry
            // first adds a reward line and counts it, then adds its win line; a loss adds one
            // line. Example: two rewarded wins give reward, win, reward, win, and the third
            // record's first line makes five and ends the loop.
            for (int i = 0;i < dataMsg.records.Count;i++) {
                string news = string.Empty;
                string reward = string.Empty;
                if (dataMsg.records[i].win) {
                    for (int j = 0; j < jWinArray.Length; j++) {
                        // Matching compares strings, so "times" must be written exactly as the
                        // combat count's ToString.
                        if (jWinArray[j].Obj.GetString("times").Equals(dataMsg.records[i].combat.ToString())) {
                            reward = jWinArray[j].Obj.GetString("reward");
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(reward)) {
                        news = App.game.multiLangMgr.GetText(7400525,dataMsg.records[i].combat.ToString(), reward);
                        newsList.Add(news);
                        historyNews += 1;
                        // Breaking here skips this record's win line, so the list never exceeds
                        // five lines.
                        if (historyNews >= 5)
                            break;
                    }
                    news = App.game.multiLangMgr.GetText(700690, dataMsg.records[i].screening.ToString(), dataMsg.records[i].name, dataMsg.records[i].score.ToString());
                    newsList.Add(news);
                }
                else {
                    news = App.game.multiLangMgr.GetText(700691, dataMsg.records[i].screening.ToString(), dataMsg.records[i].name);
                    newsList.Add(news);
                }
                historyNews += 1;
                if (historyNews >= 5)
                    break;
            }

            // Copies the list into an array of the same length for SetHistoryNews.
            string[] newsArray = new string[newsList.Count];
            for (int i = 0; i < newsArray.Length;++i) {
                newsArray[i] = newsList[i];
            }
            Tournament.Instance.SetHistoryNews(newsArray);

            // The three daily rewards map reward1, reward2 and reward3 in turn. NOT_COMPLETE
            // becomes cantGet, GOT becomes geted and CAN_GET becomes canGet; any other status
            // leaves the type at its default.
            TournamentUIInfo.DayReward[] dayReward = new TournamentUIInfo.DayReward[3];
            for (int i = 0; i < dayReward.Length; i++) {
                if (i == 0) {
                    dayReward[0] = new TournamentUIInfo.DayReward();
                    dayReward[0].name =  App.game.multiLangMgr.GetText(700692);
                    if (dataMsg.reward1 == (int)ContestShowResponse.RewardStat.NOT_COMPLETE) {
                        dayReward[0].type = TournamentUIInfo.DayReward.Type.cantGet;
                    }
                    else if (dataMsg.reward1 == (int)ContestShowResponse.RewardStat.GOT) {
                        dayReward[0].type = TournamentUIInfo.DayReward.Type.geted;
                    }
                    else if (dataMsg.reward1 == (int)ContestShowResponse.RewardStat.CAN_GET) {
                        dayReward[0].type = TournamentUIInfo.DayReward.Type.canGet;
                    }
                }
                else if (i == 1) {
                    dayReward[1] = new TournamentUIInfo.DayReward();
                    dayReward[1].name =  App.game.multiLangMgr.GetText(700693);
                    if (dataMsg.reward2 == (int)ContestShowResponse.RewardStat.NOT_COMPLETE) {
                        dayReward[1].type = TournamentUIInfo.DayReward.Type.cantGet;
                    }
                    else if (dataMsg.reward2 == (int)ContestShowResponse.RewardStat.GOT) {
                        dayReward[1].type = TournamentUIInfo.DayReward.Type.geted;
                    }
                    else if (dataMsg.reward2 == (int)ContestShowResponse.RewardStat.CAN_GET) {
                        dayReward[1].type = TournamentUIInfo.DayReward.Type.canGet;
                    }
                }
                else if (i == 2) {
                    dayReward[2] = new TournamentUIInfo.DayReward();
                    dayReward[2].name = App.game.multiLangMgr.GetText(700694, 5.ToString());
                    if (dataMsg.reward3 == (int)ContestShowResponse.RewardStat.NOT_COMPLETE) {
                        dayReward[2].type = TournamentUIInfo.DayReward.Type.cantGet;
                    }
                    else if (dataMsg.reward3 == (int)ContestShowResponse.RewardStat.GOT) {
                        dayReward[2].type = TournamentUIInfo.DayReward.Type.geted;
                    }
                    else if (dataMsg.reward3 == (int)ContestShowResponse.RewardStat.CAN_GET) {
                        dayReward[2].type = TournamentUIInfo.DayReward.Type.canGet;
                    }
                }
            }
            Tournament.Instance.SetDayReward(dayReward);
            // Every Init resets the matching button to off.
            Tournament.Instance.SetMatchingButton(false);

            // Later Init calls refresh the rest of the screen but keep the ranking already shown.
            if (!initFlag)
                SwitchRank(dataMsg.groupId);

        }

        /// <summary>
        /// Stores the group before sending, so the reply handler can look up the room name for the
        /// group that was requested.
        /// </summary>
        private void SwitchRank(int groupId) {
            selectGroupId = groupId;
            MsgTournament.SendContestRanking(selectGroupId);
        }

        public void SwitchRank(ContestRankingResponse dataMsg) {

            // The room name comes from the s_pvp_biwu_info row of selectGroupId, so the request
            // must have been sent through SwitchRank(int) first.
            string roomName = App.game.multiLangMgr.GetText(s_pvp_biwu_info.GetDataById(selectGroupId).multi_language);
            List<TournamentUIInfo.RankInfo> rankList = new List<TournamentUIInfo.RankInfo>();
            for (int i = 0;i < dataMsg.rankings.Count;i++) {
                TournamentUIInfo.RankInfo tmpInfo = new TournamentUIInfo.RankInfo();
                tmpInfo.rankIndex = dataMsg.rankings[i].ranking;
                tmpInfo.name = dataMsg.rankings[i].nickname;
                tmpInfo.integral = dataMsg.rankings[i].score;
                // Win rate is shown as wins over total matches; for example, 7 and 10 give "7/10".
                tmpInfo.winrate = dataMsg.rankings[i].win.ToString() + "/" + dataMsg.rankings[i].all.ToString();
                rankList.Add(tmpInfo);
            }
            TournamentUIInfo.RankInfo myRankInfo = new TournamentUIInfo.RankInfo();
            myRankInfo.rankIndex = dataMsg.self.ranking;
            myRankInfo.name = dataMsg.self.nickname;
            myRankInfo.integral = dataMsg.self.score;
            myRankInfo.winrate = dataMsg.self.win.ToString() + "/" + dataMsg.self.all.ToString();
            challenge_count = dataMsg.self.all;

            Tournament.Instance.SetRank(roomName, myRankInfo, rankList);

            // Rank rewards are looked up by the player's own group, myGroupId, whatever group the
            // list shows.
            SetMyRankReward(dataMsg.self.ranking);

            // The first reply completes initialization and shows the frame; later replies only
            // update its contents.
            if (!initFlag) {
                initFlag = true;
                App.game.guiMgr.ShowFrame("Tournament", false);
            }

        }

        /// <summary>
        /// Finds the player's rank range in the config's "packages" object under the group id key
        /// and fills reward1 from that range's packages. reward2 is passed unchanged, and geted is
        /// always false. With no group entry or no matching range, canGet stays false.
        /// </summary>
        private void SetMyRankReward(int ranking) {
            bool canGet = false;
            bool geted = false;

            TournamentUIInfo.RankReward reward1 = new TournamentUIInfo.RankReward();
            TournamentUIInfo.RankReward reward2 = new TournamentUIInfo.RankReward();

            JSONObject jdata = JSONObject.Parse(MsgActivities.getJasonAryByType((int)ActType.TOURNAMENT));
            JSONObject jpackage = jdata.GetObject("packages");
            JSONObject jgroup = jpackage.GetObject(myGroupId.ToString());
            if (jgroup != null) {
                JSONArray jrank = jgroup.GetArray("rank_map");
                // Every entry is checked, so when ranges overlap, the last match's packages stay
                // in reward1.
                for (int i = 0; i < jrank.Length; i++) {
                    JSONArray jrankMin = jrank[i].Obj.GetArray("rank");
                    JSONArray jpackageArray = jrank[i].Obj.GetArray("package");
                    // "rank" is an inclusive [min, max] pair of numeric strings. Example:
                    // ["4","10"] matches rankings 4 through 10.
                    if (ranking >= int.Parse(jrankMin[0].Str) && ranking <= int.Parse(jrankMin[1].Str)) {
                        canGet = true;
                        geted = false;
                        // Only the first two packages are used. Each is an array whose first two
                        // values go to CommonTools.GetPackageResIconName and whose third is the
                        // count.
                        for (int j = 0; j < jpackageArray.Length; j++) {
                            if (j == 0) {
                                reward1.r1Icon = CommonTools.GetPackageResIconName(int.Parse(jpackageArray[j].Array[0].Str),int.Parse(jpackageArray[j].Array[1].Str));
                                reward1.r1Numb = int.Parse(jpackageArray[j].Array[2].Str);
                            }
                            else if (j == 1) {
                                reward1.r2Icon = CommonTools.GetPackageResIconName(int.Parse(jpackageArray[j].Array[0].Str), int.Parse(jpackageArray[j].Array[1].Str));
                                reward1.r2Numb = int.Parse(jpackageArray[j].Array[2].Str);
                                break;
                            }
                        }
                    }
                }
            }

            Tournament.Instance.SetRankReward((canGet), reward1, geted, reward2);
        }
    }
}
