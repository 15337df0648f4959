/*
 * Detects a client clock running ahead of the server. Once BeginToCheck is called, Update counts
 * down a 5-second cycle and requests the server time. CheckSpeed receives the reply in
 * milliseconds and compares it with the client's own time. The checking flag is set when a request
 * goes out and cleared only in CheckSpeed, so no new request is sent while one is pending. A gap
 * larger than judgeValue seconds shows a disconnect message and stops further checks.
 */
using System;
using UnityEngine;

namespace Seed
{
    internal class DeviceSpeed
    {
        private float checkCircleB = 5f;
        private int judgeValue = 60;

        public int JudgeValue
        {
            set { judgeValue = value; }
        }



        public DeviceSpeed()
        {
        }


        public void Start()
        {

        }

        private bool checking;
        private bool allowCheck;
        /// <summary>
        /// Starts at 0, so the first Update after BeginToCheck sends a request at once; after that
        /// it resets to checkCircleB (5 s).
        /// </summary>
        private float checkCircle;
        private int curServerTime = 0;
        private int curClientStamp = 0;
        public void Update()
        {
            if (allowCheck && !checking)
            {
                checkCircle -= Time.deltaTime;
                if (checkCircle <= 0)
                {
                    checkCircle = checkCircleB;
                    CheckRequest();
                }
            }
        }

        public void Shutdown()
        {
        }

        public void BeginToCheck()
        {
            allowCheck = true;
        }

        public void EndToCheck()
        {
            allowCheck = false;
        }


        public void CheckRequest()
        {
            if (!checking)
            {
                checking = true;
                MsgShared.SendServerTime();
            }
        }

        public void CheckSpeed(long serverTime)
        {
            checking = false;
            TimeSpan ts3 = App.game.timeMgr.DtResult.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);

            curServerTime = (int)(serverTime / 1000);
            curClientStamp = (int)App.game.timeMgr.GetTimeStamp().TotalSeconds;

            long curTime = Convert.ToInt64(ts3.TotalSeconds);

            TimeSpan ts2 = TimeMgr.FormatStamp(serverTime).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            serverTime = Convert.ToInt64(ts2.TotalSeconds);
            // Client minus server in seconds. For example, client 1000100 and server 1000030 give
            // 70, which is above the default 60, so the check fails. A client running behind gives
            // a negative gap and never triggers.
            long dValue = curTime - serverTime;

            if (dValue > judgeValue)
            {
				DisconnectFrame.ShowMessage(App.game.multiLangMgr.GetText(700597), true);
                EndToCheck();
            }
            Debuger.Log("DeviceSpeed Check : " + curTime + " , " + serverTime + " , " + dValue);
        }

        /// <summary>
        /// Seconds the client stamp has advanced since the last CheckSpeed call; 0 is measured from
        /// startup if CheckSpeed has not run yet.
        /// </summary>
        public int getOffsetClientTime()
        {
            return (int)App.game.timeMgr.GetTimeStamp().TotalSeconds - curClientStamp;
        }

        public int getLastServerTime()
        {
            return curServerTime;
        }



    }
}
