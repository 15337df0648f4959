/*
 * Drives a shared guild battle countdown panel in two modes. Type 0, set by ShowPerpareTime,
 * closes the panel when time runs out; type 1, set by ShowRestTime, switches to the ready title
 * and enables the Ensure button. Both static entry points create and show the frame when no
 * instance exists, then set the time through setters that also show or hide the timer. Update
 * ticks the countdown and a separate tip timer, and paused time is subtracted with a clamp that
 * still ends the countdown through Update.
 */
using UnityEngine;

namespace Seed
{
    class GuildOnlineCountdownFrame : GUIFrame
    {
        public static GuildOnlineCountdownFrame Instance = null;

        /// <summary>
        /// Seconds a ShowTip message stays before Update clears it.
        /// </summary>
        private const float TipCircleB = 5;
        private float TipCircle;

        private int type;
        private float countdown;
        private float countdown_max;
        private string TipMessage = string.Empty;

        /// <summary>
        /// Write-only. A value at or below zero hides the timer by scaling it to zero, and a
        /// positive value shows it.
        /// </summary>
        public float CountDown
        {
            set
            {
                countdown = value;

                if (countdown <= 0)
                {
                    GuildOnlineCountdown.Instance.Trans_Countdown.localScale = Vector3.zero;
                }
                else
                {
                    GuildOnlineCountdown.Instance.Trans_Countdown.localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// Used as the fill denominator, so 30 seconds left of 60 fills half.
        /// </summary>
        public float CountDownMax
        {
            set
            {
                countdown_max = value;
            }
        }

        public static void ShowPerpareTime(float time, float timeMax)
        {
            // The lines after this dereference Instance, which RegisterEvents assigns.
            if (Instance == null)
            {
                App.game.guiMgr.RegisterFrame<GuildOnlineCountdownFrame>("GuildOnlineCountdown");
                App.game.guiMgr.ShowFrame("GuildOnlineCountdown", false);
            }

            Instance.type = 0;
            Instance.CountDown = time;
            Instance.CountDownMax = timeMax;

            GuildOnlineCountdown.Instance.Label_Title.text = App.game.multiLangMgr.GetText(700512);
            GuildOnlineCountdown.Instance.Label_Title.gradientBottom = Color.black;
            GuildOnlineCountdown.Instance.Label_Title.gradientTop = Color.red;
            // In preparation mode the Ensure button is hidden.
            GuildOnlineCountdown.Instance.Button_Ensure.transform.localScale = Vector3.zero;
        }

        public static void ShowRestTime(float time, float timeMax)
        {
            if (Instance == null)
            {
                App.game.guiMgr.RegisterFrame<GuildOnlineCountdownFrame>("GuildOnlineCountdown");
                App.game.guiMgr.ShowFrame("GuildOnlineCountdown", false);
            }

            Instance.type = 1;
            Instance.CountDown = time;
            Instance.CountDownMax = timeMax;

            // With time left the button is shown but disabled. With none it is enabled at once,
            // with the same title and colours Update applies when a type 1 countdown ends.
            if (time > 0)
            {
                GuildOnlineCountdown.Instance.Label_Title.text = App.game.multiLangMgr.GetText(700628);
                GuildOnlineCountdown.Instance.Label_Title.gradientBottom = Color.blue;
                GuildOnlineCountdown.Instance.Label_Title.gradientTop = new Color(100F / 255, 221F / 255, 251F / 255);
                GuildOnlineCountdown.Instance.Button_Ensure.ButtonEnable = false;
            }
            else
            {
                GuildOnlineCountdown.Instance.Label_Title.text = App.game.multiLangMgr.GetText(700629);
                GuildOnlineCountdown.Instance.Label_Title.gradientBottom = new Color(50F / 255, 50F / 255, 50F / 255);
                GuildOnlineCountdown.Instance.Label_Title.gradientTop = Color.green;
                GuildOnlineCountdown.Instance.Button_Ensure.ButtonEnable = true;
            }
            GuildOnlineCountdown.Instance.Button_Ensure.transform.localScale = Vector3.one;
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GuildOnlineCountdown_Ensure", GuildOnlineCountdown_Ensure);

            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GuildOnlineCountdown_Ensure");

            App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();

            if (countdown > 0)
            {
                countdown -= Time.deltaTime;

                if (countdown <= 0)
                {
                    GuildOnlineCountdown.Instance.Trans_Countdown.localScale = Vector3.zero;

                    // Any other type value only stops and hides the timer.
                    if (type == 0)
                    {
                        App.game.guiMgr.UnRegisterFrame("GuildOnlineCountdown", false);
                    }else if(type == 1)
                    {
                        GuildOnlineCountdown.Instance.Label_Title.text = App.game.multiLangMgr.GetText(700629);
                        GuildOnlineCountdown.Instance.Label_Title.gradientBottom = new Color(50F / 255, 50F / 255, 50F / 255);
                        GuildOnlineCountdown.Instance.Label_Title.gradientTop = Color.green;
                        GuildOnlineCountdown.Instance.Button_Ensure.ButtonEnable = true;
                    }
                }
                else
                {
                    // Drawn only while time remains; the cast truncates, so 4.9 shows as 4.
                    GuildOnlineCountdown.Instance.Label_Countdown.text = CommonTools.FormatTime((int)countdown);
                    GuildOnlineCountdown.Instance.Sprite_Countdown.fillAmount = countdown / countdown_max;
                }
            }

            if(TipCircle > 0)
            {
                TipCircle -= Time.deltaTime;

                if(TipCircle <= 0)
                {
                    GuildOnlineCountdown.Instance.Label_Info.text = string.Empty;
                }
            }
        }

        public void ShowTip(string msg)
        {
            // Each call restarts the full five seconds and replaces any tip already shown.
            TipCircle = TipCircleB;
            GuildOnlineCountdown.Instance.Label_Info.text = msg;
        }

        void GuildOnlineCountdown_Ensure(string msg)
        {
            // Sends -1 where the call-to-battle frame sends its map id.
            MsgGuildBattle.SendBattleAccept(-1);
        }

        void TimePausedEvent(System.TimeSpan pausedTime)
        {
            long pausedSeconds = TimeMgr.TransTimeSpanToSeconds(pausedTime);

            if (countdown > 0)
            {
                countdown -= pausedSeconds;

                if (countdown <= 0)
                {
                    // Clamped to 0.01 so the next Update reaches the end-of-countdown branch and
                    // its type handling instead of skipping it.
                    countdown = 0.01f;
                }
            }
        }
    }
}
