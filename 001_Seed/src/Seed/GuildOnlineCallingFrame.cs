/*
 * Shows a guild call-to-battle notice with a three-second countdown, and when it runs out sends a
 * battle accept for the map given to Show. Update counts down each frame, and TimePausedEvent
 * subtracts paused time. The paused path clamps to a small positive value so the expiry still
 * happens through Update.
 */
using UnityEngine;

namespace Seed
{
    class GuildOnlineCallingFrame : GUIFrame
    {
        public static GuildOnlineCallingFrame Instance = null;

        private float countdown;
        private float countdown_max;
        private int map_id;

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GuildOnlineCalling_TimeUp", GuildOnlineCalling_TimeUp);

            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GuildOnlineCalling_TimeUp");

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
                    // Returns so the label and fill are not drawn with a value at or below zero;
                    // the event is sent once.
                    App.game.guiMgr.sendEvnet("GuildOnlineCalling_TimeUp", string.Empty);
                    return;
                }

                GuildOnlineCalling.Instance.Label_Countdown.text = CommonTools.FormatTime((int)countdown);
                GuildOnlineCalling.Instance.Sprite_Countdown.fillAmount = countdown / countdown_max;
            }
        }

        public void Show(string message, int map_id)
        {
            this.map_id = map_id;
            // Both are set to 3, so the fill starts full and drops to 0.5 after 1.5 seconds.
            countdown_max = countdown = 3;
            GuildOnlineCalling.Instance.Label_Notice.text = App.game.multiLangMgr.GetText(700642, new string[] { message });
        }

        void GuildOnlineCalling_TimeUp(string msg)
        {
            MsgGuildBattle.SendBattleAccept(map_id);
        }

        void TimePausedEvent(System.TimeSpan pausedTime)
        {
            long pausedSeconds = TimeMgr.TransTimeSpanToSeconds(pausedTime);

            if (countdown > 0)
            {
                countdown -= pausedSeconds;

                if (countdown <= 0)
                {
                    // Clamping to 0.01 rather than zero keeps Update's check alive. For example,
                    // 2.5 seconds left and a 5-second pause give -2.5, which is clamped to 0.01,
                    // and the next frame sends TimeUp.
                    countdown = 0.01f;
                }
            }
        }
    }
}
