/*
 * Tracks countdowns for battle-related activities and drives the "battle" menu badge and the
 * main-city activity icons. Two index-aligned lists pair a function name with the seconds left
 * until it is ready. AddTip and RemoveTip keep those lists in step, and CountTip and IsTip derive
 * the badge from them and from siglePvpCanGetReward. A second list of IndependentInfo entries
 * moves through three countdowns (appear, begin, end) that add, retitle and remove icons through
 * MainCityFunc. Update ticks every counter once per second, while TimePausedEvent subtracts a
 * whole paused span at once and applies the same transitions.
 */
namespace Seed
{
    using System;
    using System.Collections.Generic;
    using System.Timers;
    using System.Xml.Serialization;
    using UnityEngine;

    /// <summary>
    /// Reached through Instance, which creates the object on first access; the constructor passes
    /// "BattleActivity" to the base model.
    /// </summary>
    public class BattleActivityLogic : LogicModel
    {
        // Private Fields
        private static BattleActivityLogic instance = null;
        /// <summary>
        /// Seconds left per entry, at the same index as its name in escapeFunction. Every write
        /// path clamps or rejects negatives, so 0 means ready.
        /// </summary>
        private List<int> escapeTime = new List<int>();
        /// <summary>
        /// Holds at most one entry per name, because AddTip removes any existing entry before
        /// adding.
        /// </summary>
        private List<string> escapeFunction = new List<string>();

        /// <summary>
        /// Counts down real seconds until the next one-second tick in Update.
        /// </summary>
        private float timeCircle = 0;

        public bool pvpJoin = false;
        /// <summary>
        /// When true, CountTip and IsTip keep the badge on whatever the timers say.
        /// </summary>
        public bool siglePvpCanGetReward = false;

        // Public Properties
        public static BattleActivityLogic Instance
        {
            get
            {
                if (instance == null)
                    instance = new BattleActivityLogic();

                return instance;
            }
        }

        // Constructors
        public BattleActivityLogic()
            : base("BattleActivity")
        {

        }

        // Public Methods
        public override void Start()
        {
            base.Start();
            // GUIEvent reacts only when the main city announces its battle icon.
            App.game.guiMgr.RegisterReceiver(GUIEvent);
            // Lets time spent paused be subtracted in one step instead of being lost.
            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void Update()
        {
            base.Update();
            // The tick only runs while a tip or an independent activity still has something to
            // count.
            if (escapeTime.Count > 0 || independentList.Count>0)
            {
                timeCircle -= Time.deltaTime;
                if (timeCircle <= 0)
                {
                    // Reset to exactly 1 rather than adding 1, so an overshoot such as -0.2 is
                    // dropped instead of carried into the next tick.
                    timeCircle = 1;
                    for (int i = 0, icount = escapeTime.Count;i<icount;i++)
                    {
                        // Entries already at 0 are skipped, so the badge is set only on the tick
                        // where a timer reaches zero.
                        if (escapeTime[i] > 0)
                        {
                            escapeTime[i]--;
                            if (escapeTime[i] <= 0)
                            {
                                escapeTime[i] = 0;
                                App.game.localUserData.menuMgr.SetMenuInfoNum("battle", 1);
                            }
                        }
                    }
                    for (int i = 0, count = independentList.Count; i < count; i++)
                    {
                        // Appear stage: once it expires and the player's level allows, the icon is
                        // added with a blank title and the seconds until begin.
                        if (independentList[i].escape_appear > 0)
                        {
                            independentList[i].escape_appear--;
                            if (independentList[i].escape_appear <= 0 && independentList[i].requireLevel<=App.game.localUserData.Level && MainCityFunc.Instance != null)
                            {
                                MainCityFunc.Instance.AddIndependentItem(independentList[i].function, independentList[i].icon, independentList[i].name, "", independentList[i].escape_begin);
                            }
                        }
                        // Begin stage: the icon is retitled with text 700613 and its timer
                        // switched to the seconds until end.
                        if (independentList[i].escape_begin > 0)
                        {
                            independentList[i].escape_begin--;
                            if (independentList[i].escape_begin <= 0 && independentList[i].requireLevel <= App.game.localUserData.Level && MainCityFunc.Instance != null)
                            {
                                MainCityFunc.Instance.SetIndependentTitle(independentList[i].function, App.game.multiLangMgr.GetText(700613));
                                MainCityFunc.Instance.SetIndependentTime(independentList[i].function, independentList[i].escape_end);
                            }
                        }
                        // End stage: the icon and the entry are removed. Decrementing i and count
                        // makes the next pass examine the element that slid into slot i.
                        if (independentList[i].escape_end > 0)
                        {
                            independentList[i].escape_end--;
                            if (independentList[i].escape_end <= 0 && independentList[i].requireLevel <= App.game.localUserData.Level)
                            {
                                if (MainCityFunc.Instance != null)
                                {
                                    MainCityFunc.Instance.RemoveIndependentItem(independentList[i].function);
                                }
                                independentList.RemoveAt(i);
                                i--;
                                count--;
                            }
                        }
                    }
                }
            }
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        public override void OnGUI()
        {
            base.OnGUI();
        }
        /// <summary>
        /// Empties both lists together so they stay aligned; the badge is left as it is.
        /// </summary>
        public void ClearTip()
        {
            escapeFunction.Clear();
            escapeTime.Clear();
        }
        /// <summary>
        /// Negative times are ignored. A repeated name replaces the old entry, so AddTip("x",30)
        /// then AddTip("x",10) leaves one entry of 10 at the end. The refresh flag recomputes the
        /// badge at once.
        /// </summary>
        public void AddTip(string function, int escape_time,bool refresh=false)
        {
            if(escape_time<0)
            {
                return;
            }
            if(escapeFunction.Contains(function))
            {
                RemoveTip(function);
            }
            escapeFunction.Add(function);
            escapeTime.Add(escape_time);
            if(refresh)
            {
                CountTip();
            }
        }
        /// <summary>
        /// Removes every match from both lists at the same index. The badge is cleared only when no
        /// ready timer and no pending PvP reward remain.
        /// </summary>
        public void RemoveTip(string function)
        {
            for(int i = 0, count = escapeFunction.Count; i< count;i++)
            {
                if(escapeFunction[i]==function)
                {
                    escapeFunction.RemoveAt(i);
                    escapeTime.RemoveAt(i);
                    i--;
                    count--;
                }
            }
            if(!IsTip())
            {
                App.game.localUserData.menuMgr.SetMenuInfoNum("battle", 0);
            }
        }
        /// <summary>
        /// Clears the badge, then turns it back on if any timer is already 0 or the PvP reward is
        /// pending, and restarts the one-second tick.
        /// </summary>
        public void CountTip()
        {
            App.game.timeMgr.UnRegisterAutoTimeTrigger(TimeTriggerEvent);
            App.game.localUserData.menuMgr.SetMenuInfoNum("battle", 0);
            if (escapeTime.Count > 0)
            {
                int index = -1;
                int minTime = -1;
                // Only positive timers are counted. With times [0, 40, 15], count is 2, which is
                // less than 3, so the badge is set.
                int count = 0;
                for (int i = 0, icount = escapeTime.Count; i < icount; i++)
                {
                    if (escapeTime[i] > 0)
                    {
                        if (index == -1 || minTime > escapeTime[i])
                        {
                            index = i;
                            minTime = escapeTime[i];
                        }
                        count++;
                    }
                }
                if (count < escapeTime.Count)//存在立即刷新  马上设tip
                {
                    App.game.localUserData.menuMgr.SetMenuInfoNum("battle", 1);
                }
                timeCircle = 1f;
            }
            if (siglePvpCanGetReward)
            {
                App.game.localUserData.menuMgr.SetMenuInfoNum("battle", 1);
            }
        }

        /// <summary>
        /// True when any timer has reached 0 or the PvP reward can be collected.
        /// </summary>
        private bool IsTip()
        {
            for (int i = 0, count = escapeTime.Count; i < count; i++)
            {
                if (escapeTime[i] == 0)
                {
                    return true;
                }
            }
            if (siglePvpCanGetReward)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Marks the first entry named by the message as ready. The badge is set even when no entry
        /// matches.
        /// </summary>
        private void TimeTriggerEvent(string message)
        {
            for (int i = 0, count = escapeFunction.Count; i< count;i++)
            {
                if(escapeFunction[i]==message)
                {
                    escapeTime[i] = 0;
                    break;
                }
            }
            App.game.localUserData.menuMgr.SetMenuInfoNum("battle", 1);
        }

        /// <summary>
        /// When the main city builds its battle icon, the badge is restored and the independent
        /// icons are rebuilt, since they live on that screen.
        /// </summary>
        private void GUIEvent(string eventName, string message)
        {
            if (eventName == "MainCityFunc_NewIcon" && message == "battle")
            {
                if (IsTip())
                {
                    App.game.localUserData.menuMgr.SetMenuInfoNum("battle", 1);
                }
                CountIndependentActivity();
            }
        }

        private void TimePausedEvent(TimeSpan pausedTime)
        {
            // The span is converted to whole seconds and cast to int for each subtraction.
            long hasPassTime = TimeMgr.TransTimeSpanToSeconds(pausedTime);

            for (int i = 0, count = escapeTime.Count; i < count; i++)
            {
                if (escapeTime[i] > 0)
                {
                    // Example: a timer at 30 after a 45-second pause becomes -15, is clamped to 0
                    // and lights the badge.
                    escapeTime[i] = escapeTime[i] - (int)hasPassTime;
                    if (escapeTime[i] <= 0)
                    {
                        escapeTime[i] = 0;
                        App.game.localUserData.menuMgr.SetMenuInfoNum("battle", 1);
                    }
                }
            }

            // The three stages are checked in order for each entry, so one long pause can add,
            // retitle and remove the same activity in a single call.
            for (int i = 0, count = independentList.Count; i < count; i++)
            {
                if (independentList[i].escape_appear > 0)
                {
                    independentList[i].escape_appear -= (int)hasPassTime;
                    if (independentList[i].escape_appear <= 0 && independentList[i].requireLevel <= App.game.localUserData.Level && MainCityFunc.Instance != null)
                    {
                        MainCityFunc.Instance.AddIndependentItem(independentList[i].function, independentList[i].icon, independentList[i].name, "", independentList[i].escape_begin);
                    }
                }
                if (independentList[i].escape_begin > 0)
                {
                    independentList[i].escape_begin -= (int)hasPassTime;
                    if (independentList[i].escape_begin <= 0 && independentList[i].requireLevel <= App.game.localUserData.Level && MainCityFunc.Instance != null)
                    {
                        MainCityFunc.Instance.SetIndependentTitle(independentList[i].function, App.game.multiLangMgr.GetText(700613));
                        MainCityFunc.Instance.SetIndependentTime(independentList[i].function, independentList[i].escape_end);
                    }
                }
                if (independentList[i].escape_end > 0)
                {
                    independentList[i].escape_end -= (int)hasPassTime;
                    if (independentList[i].escape_end <= 0 && independentList[i].requireLevel <= App.game.localUserData.Level)
                    {
                        if (MainCityFunc.Instance != null)
                        {
                            MainCityFunc.Instance.RemoveIndependentItem(independentList[i].function);
                        }
                        independentList.RemoveAt(i);
                        i--;
                        count--;
                    }
                }
            }
        }

        #region independentActivity
        /// <summary>
        /// Countdowns are in seconds. requireLevel defaults to 1 when not set.
        /// </summary>
        public class IndependentInfo
        {
            public string function;
            public string name;
            public string icon;
            public int requireLevel = 1;
            public int escape_appear;
            public int escape_begin;
            public int escape_end;
        }
        /// <summary>
        /// Seconds before the start at which the icon first appears. This class never changes it
        /// from 0, so escape_appear equals escape_begin.
        /// </summary>
        private int independentStartCountdonw = 0;
        public string pvpOpenTime = string.Empty;
        private List<IndependentInfo> independentList = new List<IndependentInfo>();

        /// <summary>
        /// True when the player's level is at least the activity's required level.
        /// </summary>
        private bool IndependentCanAttend(IndependentInfo info)
        {
            if(info.requireLevel<=App.game.localUserData.Level)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds the activity only while its end time (hour2:min2) is still ahead. Times become
        /// seconds from now. Example: a start 600 s away with an offset of 0 gives appear 600. A
        /// start already past goes negative and is clamped, with appear, to 0.
        /// </summary>
        public void AddIndependentActivity(string function, int level, string name, string icon, int hour1,int min1, int hour2, int min2)
        {
            if(App.game.timeMgr.NowEarlierThanIt(hour2.ToString(),min2.ToString()))
            {
                IndependentInfo info = new IndependentInfo();
                info.function = function;
                info.name = name;
                info.icon = icon;
                info.requireLevel = level;
                info.escape_end = App.game.timeMgr.CountSecondsToIts(hour2, min2);
                info.escape_begin = App.game.timeMgr.CountSecondsToIts(hour1, min1);
                info.escape_appear = info.escape_begin- independentStartCountdonw;
                if(info.escape_begin<0)
                {
                    info.escape_begin = 0;
                }
                if(info.escape_appear<0)
                {
                    info.escape_appear = 0;
                }
                independentList.Add(info);
            }
        }

        /// <summary>
        /// For each activity the player can join that has not ended, the icon is re-added. A
        /// started one shows text 700613 with the seconds until end. An upcoming one shows a blank
        /// title with the seconds until begin, but only once its appear countdown has run out.
        /// </summary>
        public void CountIndependentActivity()
        {
            for (int i = 0, count = independentList.Count; i< count;i++)
            {
                if (IndependentCanAttend(independentList[i]) && independentList[i].escape_end > 0)
                {
                    if (independentList[i].escape_begin <= 0)
                    {
                        if(MainCityFunc.Instance!=null)
                        {
                            MainCityFunc.Instance.AddIndependentItem(independentList[i].function, independentList[i].icon, independentList[i].name, App.game.multiLangMgr.GetText(700613), independentList[i].escape_end);
                        }
                    }
                    else
                    {
                        if (independentList[i].escape_appear <= 0 && MainCityFunc.Instance != null)
                        {
                            MainCityFunc.Instance.AddIndependentItem(independentList[i].function, independentList[i].icon, independentList[i].name, "", independentList[i].escape_begin);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
