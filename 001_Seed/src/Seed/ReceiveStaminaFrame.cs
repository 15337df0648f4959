/*
 * Daily stamina gift popup. Register shows it at once, and Show fills in the stamina amount from
 * config, then finds which configured time window contains the current time. objTime holds the end
 * of that window. Each frame, Update closes the popup and removes the gift menu entry once that
 * end has passed, and otherwise refreshes a countdown when requested. Receiving sends a request,
 * and ReceiveStamina_Receive_Success, called on the server's answer, removes the menu entry and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Seed;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Seed
{
    class ReceiveStaminaFrame : GUIFrame
    {
        public ReceiveStaminaFrame()
        {

        }

        public static ReceiveStaminaFrame Instance = null;

        /// <summary>
        /// End of the current gift window: today's date with the window's end hour and minute, set
        /// by GetTimeInfo.
        /// </summary>
        private DateTime objTime;

        /// <summary>
        /// Whether the countdown text is refreshed in UpdateTime; copied from Show's argument.
        /// </summary>
        public bool isTimeFlag;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ReceiveStaminaFrame>("ReceiveStamina");
            App.game.guiMgr.ShowFrame("ReceiveStamina");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ReceiveStamina");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ReceiveStamina_Receive", ReceiveStamina_Receive);
            App.game.guiMgr.RegisterEvent("ReceiveStamina_Close", ReceiveStamina_Close);
            App.game.guiMgr.RegisterEvent("ReceiveStamina_ClickBg", ReceiveStamina_ClickBg);

            App.game.guiMgr.RegisterCloseEvent("ReceiveStamina", ReceiveStamina_Close);
        }


        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ReceiveStamina_Receive");
            App.game.guiMgr.UnRegisterEvent("ReceiveStamina_Close");
            App.game.guiMgr.UnRegisterEvent("ReceiveStamina_ClickBg");

            App.game.guiMgr.UnRegisterCloseEvent("ReceiveStamina");
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("ReceiveStamina");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();

        }

        public override void Update()
        {
            base.Update();
            UpdateTime();
        }


        private void ReceiveStamina_Receive(string msg)
        {
            MsgActivities.SendDailyStamina();
        }
        /// <summary>
        /// Removes the "giftStamina" menu entry before closing so the gift is not offered again.
        /// </summary>
        public void ReceiveStamina_Receive_Success()
        {
            App.game.localUserData.menuMgr.RemoveMenuList("giftStamina");
            CloseDialog();
        }


        private void ReceiveStamina_ClickBg(string msg)
        {
            CloseDialog();
        }


        private void ReceiveStamina_Close(string msg)
        {
            CloseDialog();
        }

        public void Show(bool isObjectTime)
        {
            // The gift_stamina_value config is parsed with int.Parse. GetTimeInfo must run after
            // this so objTime and the period label are set for UpdateTime.
            ReceiveStamina.Instance.SetStaminaValue(int.Parse(SysDef.GetConfig("gift_stamina_value")), isObjectTime);

            isTimeFlag = isObjectTime;

            GetTimeInfo();
        }
        private void UpdateTime()
        {
            // objTime's hour and minute are passed as text to timeMgr.NowLaterThanIt; once it
            // reports the current time is later, the gift entry is removed and the popup closed.
            if (App.game.timeMgr.NowLaterThanIt(objTime.Hour.ToString(), objTime.Minute.ToString()))
            {
                App.game.localUserData.menuMgr.RemoveMenuList("giftStamina");
                CloseDialog();
                return;
            }

            if (isTimeFlag)
            {
                // The current time is before objTime, so the span is negative; each part is made
                // positive and joined without zero padding, so 1 h 5 min 3 s shows as "1:5:3".
                TimeSpan sp = App.game.timeMgr.DtResult.Subtract(objTime);
                string leftTime = Mathf.Abs(sp.Hours).ToString() + ":" + Mathf.Abs(sp.Minutes).ToString() + ":" + Mathf.Abs(sp.Seconds).ToString();
                ReceiveStamina.Instance.SetTime(leftTime);
            }
        }

        /// <summary>
        /// One gift window held as the four text pieces read from config.
        /// </summary>
        private class TimePeriod
        {
            public string beginHour;
            public string beginMin;
            public string endHour;
            public string endMin;
        }

        private void GetTimeInfo()
        {
            List<TimePeriod> infos = new List<TimePeriod>();
            string configStr = SysDef.GetConfig("gift_stamina_time");
            string[] infoStr = configStr.Split(',');
            // The config is read as groups of beginHour,beginMin,endHour,endMin, so
            // "12,0,14,0,18,0,20,0" gives two windows. A bad length is only logged, and the loop
            // below uses integer division, so 6 entries yield one window and the last two are
            // dropped.
            if ((infoStr.Length % 4 != 0) || (infoStr.Length < 4 && infoStr.Length != 0))
            {
                Debuger.Log("config gift_stamina_time is error");
            }

            int curIndex = 0;
            for (int i = 0; i < infoStr.Length / 4; ++i)
            {
                TimePeriod info = new TimePeriod();
                info.beginHour = infoStr[curIndex]; curIndex++;
                info.beginMin = infoStr[curIndex]; curIndex++;
                info.endHour = infoStr[curIndex]; curIndex++;
                info.endMin = infoStr[curIndex]; curIndex++;
                infos.Add(info);
            }
            // The first window that contains the current time is used; its label reads like "12:0
            // - 14:0".
            for (int i = 0; i < infos.Count; ++i)
            {
                if (App.game.timeMgr.NowInIt(infos[i].beginHour, infos[i].beginMin, infos[i].endHour, infos[i].endMin))
                {
                    //object time
                    string endTime = App.game.timeMgr.DtResult.Month + "/" + App.game.timeMgr.DtResult.Day + "/" + App.game.timeMgr.DtResult.Year
                        + " " + infos[i].endHour + ":" + infos[i].endMin + ":00";
                    // The end time is rebuilt from today's date as month/day/year text and parsed
                    // with the invariant culture's rules.
                    objTime = Convert.ToDateTime(endTime, CultureInfo.InvariantCulture);

                    string period = infos[i].beginHour + ":" + infos[i].beginMin + " - " + infos[i].endHour + ":" + infos[i].endMin;
                    ReceiveStamina.Instance.SetPeriod(period);
                    return;
                }
            }
            // When no window contains the current time, the failure is logged and the popup
            // closes.
            Debuger.Log("Show Gift Stamina Frame Error");
            CloseDialog();
        }

    }
}
