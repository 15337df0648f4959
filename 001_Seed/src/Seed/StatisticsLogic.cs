/*
 * Counts clicks on configured GUI events and sends them in batches. Start creates one zeroed
 * counter per s_statistics_info row, keyed "button_event,button_message", and subscribes to GUI
 * and time-pause events. GUIEvent only increments existing keys. Update runs a 60-second
 * countdown. Once it has run out while the scene state is NpcSceneState, Update sends all nonzero
 * counters as one PageView message and resets them.
 */
namespace Seed
{
    using shared;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class StatisticsLogic : LogicModel
    {
        private Dictionary<string, int> statisticsDic = new Dictionary<string, int>();
        private const float sendMsgCircleB = 60;
        private float sendMsgCircle;

        private static StatisticsLogic instance = null;
        public StatisticsLogic()
            : base("Statistics")
        {
        }

        public static StatisticsLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StatisticsLogic();
                }
                return instance;
            }
        }

        public void Load()
        {

        } 

        public override void Start()
        {
            base.Start();
            s_statistics_info.LoadAllData();
            foreach (s_statistics_info.s_statistics_info_data data in s_statistics_info.getInstance().dataMap.Values)
            {
                string key = data.button_event + "," + data.button_message;
                if (!statisticsDic.ContainsKey(key))
                {
                    statisticsDic.Add(key, 0);
                }
            }
            sendMsgCircle = sendMsgCircleB;
            App.game.guiMgr.RegisterReceiver(new GUIMgr.ReceiveEvent(GUIEvent));
            App.game.timeMgr.RegisterTimePausedEvent(new TimeMgr.TimePausedEvent(TimePausedEvent));
        }

        public override void Update()
        {
            base.Update();
            sendMsgCircle -= Time.deltaTime;
            if (sendMsgCircle <= 0)
            {
                // Outside NpcSceneState the timer is not reset and keeps falling, so the batch
                // goes out on the first frame that scene is active.
                if (App.game.sceneMgr.State != null && App.game.sceneMgr.State is NpcSceneState)//只有在该场景下统计
                {
                    sendMsgCircle = sendMsgCircleB;

                    PageView pageView = new PageView();
                    List<string> removeList = new List<string>();

                    foreach (string key in statisticsDic.Keys)
                    {
                        if (statisticsDic[key] > 0)
                        {
                            PageView.PageInfo info = new PageView.PageInfo();
                            info.name = key;
                            info.number = statisticsDic[key];
                            pageView.info.Add(info);
                            removeList.Add(key);
                        }
                    }
                    // Counters are zeroed after the loop, because writing dictionary values while
                    // enumerating Keys invalidates the enumerator.
                    for (int i = 0, max = removeList.Count; i < max; i++)
                    {
                        statisticsDic[removeList[i]] = 0;
                    }
                    // No message is sent when no counter changed.
                    if (pageView.info.Count > 0)
                    {
                        byte[] buffer = SysUtil.GetByteFromProtoBuf<PageView>(pageView);
                        NetMsg CoMsg = new NetMsg(SysUtil.MsgIdSplice(0, 13), buffer);
                        App.game.netMgr.SendMsg(CoMsg);
                        Debuger.Log("SendPageView - " + pageView.info.Count);
                    }
                }
            }
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        private void GUIEvent(string eventName, string message)
        {
            string key = eventName + "," + message;
            // Events without a configured row are ignored.
            if (statisticsDic.ContainsKey(key))
            {
                statisticsDic[key]++;
            }
        }

        private void TimePausedEvent(TimeSpan pausedTime)
        {
            // Paused time counts against the timer, so after a pause of 60 seconds or more the
            // batch is due on the next Update.
            long pausedSeconds = TimeMgr.TransTimeSpanToSeconds(pausedTime);
            sendMsgCircle -= pausedSeconds;
        }
    }
}
