/*
 * Runs the entry screen for the chaos multi-fight. InitGui fills the view's ranking list, battle
 * log and reward labels from a server page response and starts the activity countdown from
 * escape_time. After that, Update ticks two timers every frame: the remaining activity time, which
 * counts down, and the matchmaking wait, which counts up while match is true. GUI events request
 * rewards, start or cancel matching through MsgPVP, and close the frame. The handlers share the
 * match, isOver and fcurTime flags. Instance is valid only between RegisterEvents and
 * UnRegisteEvents.
 */
using System;
using UnityEngine;

namespace Seed
{
    class MultiFightEnterFrame : GUIFrame
    {
        static public MultiFightEnterFrame Instance = null;
        /// <summary>
        /// Seconds spent waiting in the match queue; Update drives it up while match is true and
        /// holds it at 0 otherwise.
        /// </summary>
        float startTime = 0;
        /// <summary>
        /// Seconds left in the activity. It starts at -1, so an Update before InitGui takes the
        /// expired branch, clamps it to 0 and shows text 700461.
        /// </summary>
        float fcurTime = -1;
        /// <summary>
        /// True from a start-match request until a cancel, the end-of-time tip or a close; it
        /// drives both the wait timer and the cancel sent on close.
        /// </summary>
        bool match = false;
        /// <summary>
        /// Counts the ranking rows that belong to the local user; when it is still zero after the
        /// loop, InitGui builds the user's own row from the response totals instead.
        /// </summary>
        int inRank = 0;
        /// <summary>
        /// Set once the countdown is exhausted; it stops StartMatch from entering the matching
        /// state and keeps Update from sending the tip event more than once.
        /// </summary>
        bool isOver = false;

        static public void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<MultiFightEnterFrame>("MultiFightEnter");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("MultiFightEnter");
            }
        }

        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MultiFightEnter");
        }

        /// <summary>
        /// Publishes Instance so other code can reach the live frame, and hooks the paused-time
        /// callback so a pause still consumes the countdown.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("MultiFight_rewardScore", MultiFight_RewardScore);
            App.game.guiMgr.RegisterEvent("MultiFight_rewardFight", MultiFight_RewardFight);
            App.game.guiMgr.RegisterEvent("MultiFight_startMatch", MultiFight_StartMatch);
            App.game.guiMgr.RegisterEvent("MultiFight_cancleMatch", MultiFight_CancleMatch);
            App.game.guiMgr.RegisterEvent("MultiFightEnter_Close", MultiFightEnter_Close);      
            App.game.guiMgr.RegisterEvent("MultiFightEnter_Tips", MultiFightEnter_Tips);
            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("MultiFight_rewardScore");
            App.game.guiMgr.UnRegisterEvent("MultiFight_rewardFight");
            App.game.guiMgr.UnRegisterEvent("MultiFight_startMatch");
            App.game.guiMgr.UnRegisterEvent("MultiFight_cancleMatch");
            App.game.guiMgr.UnRegisterEvent("MultiFightEnter_Close");
            App.game.guiMgr.UnRegisterEvent("MultiFightEnter_Tips");
            App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
        }

        /// <summary>
        /// Example: with fcurTime at 65.4 the label shows the formatted 65 seconds; below 1 it is
        /// forced to "00:00"; at 0 or less it is clamped to 0 and shows text 700461. If the player
        /// is still matching at that point, the tip event fires once and cancels the match.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (fcurTime > 0)
            {
                fcurTime -= Time.deltaTime;
                MultiFightEnter.Instance.setActivityRemainTime(App.game.multiLangMgr.GetText(10000151, CommonTools.FormatTime((int)fcurTime)));
                if (fcurTime < 1)
                {
                    MultiFightEnter.Instance.setActivityRemainTime(App.game.multiLangMgr.GetText(10000151, "00:00"));
                }
            }
            else
            {
                fcurTime = 0;
                MultiFightEnter.Instance.setActivityRemainTime(App.game.multiLangMgr.GetText(700461));
                if (match && !isOver)
                {
                    isOver = true;
                    App.game.guiMgr.sendEvnet("MultiFightEnter_Tips", string.Empty);
                }
                    
            }

            // The match label's scale is reset to one on every frame because InitGui shrinks it to
            // zero; this makes it visible from the first Update onward.
            if (match)
            {
                startTime += Time.deltaTime;
                MultiFightEnter.Instance.setMatchTime(CommonTools.FormatTime((int)startTime));
                if (startTime < 1)
                {
                    MultiFightEnter.Instance.setMatchTime("00:00");
                }
                MultiFightEnter.Instance.matchTimeLabel.transform.localScale = Vector3.one;
            }
            else
            {
                startTime = 0;
                MultiFightEnter.Instance.setMatchTime(CommonTools.FormatTime((int)startTime));
                MultiFightEnter.Instance.matchTimeLabel.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Request code 1 pairs with reward_1, which InitGui shows as the score reward.
        /// </summary>
        void MultiFight_RewardScore(string msg)
        {
            MsgPVP.SendChaosReward(1);
        }

        /// <summary>
        /// Request code 2 pairs with reward_2, the fight reward.
        /// </summary>
        void MultiFight_RewardFight(string msg)
        {
            MsgPVP.SendChaosReward(2);
        }

        /// <summary>
        /// The match request goes out even after the activity has ended, but the button and the
        /// match flag change only while isOver is false.
        /// </summary>
        void MultiFight_StartMatch(string msg)
        {
            MsgPVP.SendChaosMacth(true);
            if (!isOver)
            {
                MultiFightEnter.Instance.setButtonMatch(false);
                match = true;
            }
        }


        /// <summary>
        /// Reached from Update when time runs out during matching: it restores the match button,
        /// cancels on the server, clears match and shows tip 21000495.
        /// </summary>
        void MultiFightEnter_Tips(string msg)
        {
            MultiFightEnter.Instance.setButtonMatch(true);
            MsgPVP.SendChaosMacth(false);
            match = false;
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000495));      
        }

        void MultiFight_CancleMatch(string msg)
        {
            MultiFightEnter.Instance.setButtonMatch(true);
            MsgPVP.SendChaosMacth(false);
            match = false;
        }
        /// <summary>
        /// The server is told to cancel only if the player is queued; after that the frame is
        /// closed and unregistered.
        /// </summary>
        void MultiFightEnter_Close(string msg)
        {
            if (match)
            {
                MsgPVP.SendChaosMacth(false);
            }
            App.game.guiMgr.CloseFrame("MultiFightEnter");
            UnRegister();
        }

        /// <summary>
        /// With no rankings, the player's own panel gets placeholder rank 999 and zero score and
        /// kills. Otherwise each row is added, and the local user's row is passed true and also
        /// fills the own-rank panel. If the user is absent, the panel gets rank 999 with the
        /// response's score and kills.
        /// </summary>
        public void InitGui(pvp.ChaosPageResponse dataMsg)
        {
            MultiFightEnter.Instance.setRoleDiamond(App.game.localUserData.Diaminds_Blue);
            MultiFightEnter.Instance.rankController.clearItems();
            if (dataMsg.rankings.Count == 0)
            {
                MultiFightEnter.Instance.SetMyRank(999, App.game.localUserData.Nickname, 0, 0);
            }
            else
            {
                for (int i = 0; i < dataMsg.rankings.Count; i++)
                {
                    if (dataMsg.rankings[i].role_id == App.game.localUserData.UserID)
                    {
                        Debuger.LogError(dataMsg.rankings[i].ranking);
                        MultiFightEnter.Instance.addRankItem(dataMsg.rankings[i].ranking, dataMsg.rankings[i].nickname, dataMsg.rankings[i].score, dataMsg.rankings[i].kills, true);
                        // 排行榜里，有自己头像的标示特殊
                        inRank++;
                        MultiFightEnter.Instance.SetMyRank((int)dataMsg.rankings[i].ranking, dataMsg.rankings[i].nickname, dataMsg.rankings[i].score, dataMsg.rankings[i].kills);


                    }
                    else
                    {
                        MultiFightEnter.Instance.addRankItem(dataMsg.rankings[i].ranking, dataMsg.rankings[i].nickname, dataMsg.rankings[i].score, dataMsg.rankings[i].kills);
                    }

                }
                if(inRank == 0){

                    MultiFightEnter.Instance.SetMyRank(999, App.game.localUserData.Nickname , dataMsg.score, dataMsg.kills);
                }





            }

            string text = string.Empty;
            MultiFightEnter.Instance.newsController.clearItems();
            for (int i = 0; i < dataMsg.logs.Count; i++)
            {
                
                // Each log entry becomes one news line, built from text 10000148 with its number,
                // kills, dead and score in that order.
                text = App.game.multiLangMgr.GetText(10000148, new string[]{dataMsg.logs[i].number.ToString(), dataMsg.logs[i].kills.ToString(),
                    dataMsg.logs[i].dead.ToString(), dataMsg.logs[i].score.ToString()});
                MultiFightEnter.Instance.addNewsItem(text);
            }

            MultiFightEnter.Instance.setRewardScore(dataMsg.reward_1);
            MultiFightEnter.Instance.setRewardFight(dataMsg.reward_2);
            MultiFightEnter.Instance.setButtonMatch(true);
            MultiFightEnter.Instance.matchTimeLabel.transform.localScale = Vector3.zero;

            // An escape_time of zero or less marks the activity as over right away, so a later
            // start-match request will not enter the matching state.
            fcurTime = dataMsg.escape_time;

            if (fcurTime <= 0)
            {
                isOver = true;
            }

        }

        /// <summary>
        /// Pause time is taken off in whole seconds: for example, 100 seconds left and a 90-second
        /// pause leaves 10, and the next Update shows that value.
        /// </summary>
        private void TimePausedEvent(TimeSpan pausedTime)
        {
            long totalSeconds = TimeMgr.TransTimeSpanToSeconds(pausedTime);
            fcurTime -= totalSeconds;
        }
    }
}
