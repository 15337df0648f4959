/*
 * Drives the team revive screen's two countdowns from Update, each counting whole seconds by
 * adding up Time.deltaTime. The revive timer is started by SetTime and updates the view's time
 * label and fill bar each second; when it runs out in the samsara scene it sends a leave request.
 * The return timer is loaded from the samsara_return_time config in Start and started by
 * ShowReturenTips. The leave and diamond revive buttons send their requests only while the scene
 * state is SamsaraSceneState.
 */
using gift;
using Seed;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// 组队复活界面
    /// </summary>
    internal class TeamReviveFrame : Seed.GUIFrame
    {
        /// <summary>
        /// Fraction of a second built up since the last revive tick.
        /// </summary>
        private float currentTime;
        private float remainTime;
        private float totalTime;
        private bool reviveCountDown = false;
        private bool returnCountDown = false;
        /// <summary>
        /// returnTime is the seconds left before an automatic leave; returnTimer is its sub-second
        /// accumulator.
        /// </summary>
        private float returnTime = 0;
        private float returnTimer = 0;

        public TeamReviveFrame()
        {
        }

        public static TeamReviveFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<TeamReviveFrame>("TeamRevive");
            App.game.guiMgr.ShowFrame("TeamRevive", false);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("TeamRevive", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("TeamRevive_leave", TeamRevive_leave);
            App.game.guiMgr.RegisterEvent("TeamRevive_diamondRevive", TeamRevive_diamondRevive);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("TeamRevive_leave");
            App.game.guiMgr.UnRegisterEvent("TeamRevive_diamondRevive");
            Instance = null;
        }

        public override void Start()
        {
            base.Start();
            returnTime = int.Parse(SysDef.GetConfig("samsara_return_time"));
        }


        public override void Update()
        {
            base.Update();

            if (reviveCountDown == true)
            {
                currentTime += Time.deltaTime;
                // Subtracting one instead of zeroing keeps the overshoot: with SetTime(10), 1.3 s
                // in total leaves currentTime at 0.3 and remainTime at 9, so the bar shows 9/10 =
                // 0.9. Only one second is taken per frame even if deltaTime is larger.
                if (currentTime >= 1.0f)
                {
                    currentTime--;
                    remainTime--;
                    if (remainTime > 0)
                    {
                        TeamRevive.Instance.SetReviveTime(CommonTools.FormatTime((int)remainTime));
                        TeamRevive.Instance.SetReviveTimeBar(remainTime / totalTime);
                    }
                    else
                    {
                        // At zero the label is forced to "00:00" and the countdown stops; the
                        // leave request here passes false, unlike the leave button, which passes
                        // true.
                        remainTime = 0;
                        totalTime = 0;
                        TeamRevive.Instance.SetReviveTime("00:00");
                        TeamRevive.Instance.SetReviveTimeBar(remainTime / totalTime);
                        reviveCountDown = false;
                        if (App.game.sceneMgr.State is SamsaraSceneState)
                        {
                            MsgSamsara.SendLeaveRoom(false);
                        }						
                    }
                }
            }

            if (returnCountDown == true)
            {
                returnTimer += Time.deltaTime;
                if (returnTimer >= 1.0f)
                {
                    returnTimer--;
                    returnTime--;
                    // Once the configured return seconds have elapsed, the client requests to
                    // leave the room with false.
                    if (returnTime <= 0)
                    {
                        MsgSamsara.SendLeaveRoom(false);
                    }
                }
            }
        }

        private void TeamRevive_leave(string msg)
        {
            if (App.game.sceneMgr.State is SamsaraSceneState)
            {
                MsgSamsara.SendLeaveRoom(true);
            }
        }

        private void TeamRevive_diamondRevive(string msg)
        {
            if (App.game.sceneMgr.State is SamsaraSceneState)
            {
                MsgPlayer.SendPlayerRevive();
            }
        }

        public void SetTime(int time)
        {
            // Resets the accumulator so the first tick comes a full second after the call, and
            // fills the bar to remainTime / totalTime = 1.
            currentTime = 0;
            remainTime = time;
            totalTime = time;
            TeamRevive.Instance.SetReviveTime(CommonTools.FormatTime(time));
            TeamRevive.Instance.SetReviveTimeBar(remainTime / totalTime);
            reviveCountDown = true;
        }

        public void ShowReturenTips()
        {
            // Hides the revive view, shows a tip and swaps countdowns: the revive timer stops and
            // the return timer begins.
            TeamRevive.Instance.ShowFrame(false);
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000417));
            returnCountDown = true;
            reviveCountDown = false;
        }
    }
}
