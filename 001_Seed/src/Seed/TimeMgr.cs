/*
 * Keeps a game clock, dtResult, that is set from a server timestamp and then advanced by Unity's
 * frame time, and answers whether now is before, after or inside a given time of day. Update adds
 * each frame's delta and, about once per second, runs the registered per-second callbacks and the
 * one-shot auto triggers, which fire at a clock time or after a count of ticks and are removed on
 * the following tick. Pause records real UTC time when the app pauses; on resume it adds the
 * elapsed time to the clock, notifies pause listeners and advances the countdowns. The
 * gift-stamina handlers read periods from config and show or hide a menu entry as the clock enters
 * and leaves them.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
    class TimeMgr
    {        
        //注册自动检查事件的结构体
        class AutoTrigger
        {
            public enum Type
            {
                HourAndMin = 0,
                Seconds,
            }
            public Type type;
            public int hour;
            public int min;
            /// <summary>
            /// For Seconds triggers this counts down by one per Update tick and by the whole paused
            /// seconds in Pause, and the trigger fires once it reaches zero or below.
            /// </summary>
            public int sec;
            public string message;
            public TimeAutoTriggerEvent delegateEvent;
        }
        /// <summary>
        /// Game clock: it holds the default DateTime until SetTimeStamp is called, and after that
        /// only Update and a Pause resume move it forward; it is never reread from the system.
        /// </summary>
        System.DateTime dtResult;

        //自动检查事件调用函数指针
        public delegate void TimeAutoTriggerEvent(string msg);
        /// <summary>
        /// Keyed by delegate, so each callback has at most one auto trigger; delegates built from
        /// the same method and target compare equal.
        /// </summary>
        private Dictionary<TimeAutoTriggerEvent, AutoTrigger> autoTriggerList = new Dictionary<TimeAutoTriggerEvent, AutoTrigger>();
        /// <summary>
        /// Removals wait for the next Update tick so autoTriggerList is never changed while Update
        /// enumerates it; triggers that fire are queued here too.
        /// </summary>
        private List<TimeAutoTriggerEvent> autoTriggerRemoveList = new List<TimeAutoTriggerEvent>();
        public System.DateTime DtResult
        {
            get
            {
                return dtResult;
            }
        }
        
        public void Start() 
        {
        }
        
        /// <summary>
        /// Fields are not zero-padded, so 9:05:00 on the clock is written as 9:5:0.
        /// </summary>
        public string GetTheCurrentTimeYMDHMS()
        { 
            return dtResult.Year.ToString() + "."
                + dtResult.Month.ToString() + "."
                + dtResult.Day.ToString() + " "
                + dtResult.Hour.ToString() + ":"
                + dtResult.Minute.ToString() + ":"
                + dtResult.Second.ToString();
        }

        public string GetTheCurrentTimeHMS()
        {
            return dtResult.Hour.ToString() + ":"
                + dtResult.Minute.ToString() + ":"
                + dtResult.Second.ToString();
        }

        /// <summary>
        /// For example, 3725 seconds gives 1 h, 2 min and 5 s, written 01:02:05 with ':' as the
        /// separator; hours are not capped, so 360000 seconds gives 100:00:00.
        /// </summary>
        public static string SecondToHHMMSS(int second, string separator)
        {
            int tempHour = second / 3600;
            second = second % 3600;
            int tempMin = second / 60;
            second = second % 60;
            string HH = tempHour.ToString();
            string MM = tempMin.ToString();
            string SS = second.ToString();
            if (tempHour < 10)
                HH = "0" + tempHour.ToString();
            if (tempMin < 10)
                MM = "0" + tempMin.ToString();
            if (second < 10)
                SS = "0" + second.ToString();
            return HH + separator + MM + separator + SS;
        }

        /// <summary>
        /// Minutes are not capped at 59, so 3725 seconds with ':' gives 62:05.
        /// </summary>
        public static string ConvertSecondsToMSFormat(int seconds, string seperator) {
            int minites = seconds / 60;
            seconds = seconds % 60;
            string s = seconds.ToString();
            string m = minites.ToString();
            if (seconds < 10)
                s = '0' + s;
            if (minites < 10)
                m = '0' + m;
            return m + seperator + s;
        }

        public static DateTime FormatStamp(int stamp)
        {
            return FormatStamp((long)(stamp));
        }
        /// <summary>
        /// Keeps only the first 10 digits, so a seconds value and the same instant in milliseconds
        /// (13 digits) give the same result; the stamp must have at least 10 digits or Substring
        /// throws. Appending seven zeros turns seconds into 100 ns ticks, which are added to the
        /// epoch converted to local time.
        /// </summary>
        public static DateTime FormatStamp(long stamp)
        {
            string timestamp = stamp.ToString();
            timestamp = timestamp.Substring(0, 10);
            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long ltime = long.Parse(timestamp + "0000000");
            TimeSpan toNow = new TimeSpan(ltime);
            DateTime targetDt = dt.Add(toNow);

            return targetDt;
        }

        public void SetTimeStamp(long stamp)
        {
            Debuger.Log("SetTimeStamp : " + stamp);
            dtResult = FormatStamp(stamp);
        }

        /// <summary>
        /// 返回现在是否早于该时间
        /// </summary>
        public bool NowEarlierThanIt(string hour, string min)
        {
            // Hour 24 is treated as 23:59 because DateTime has no hour 24; the string is parsed
            // with the invariant culture, which reads it month first.
            if (hour == "24")
            {
                hour = "23";
                min = "59";
            }
            string s = "";
            s = dtResult.Month + "/" + dtResult.Day + "/" + dtResult.Year + " " + hour + ":" + min + ":" + "00";
            System.DateTime beginTime = System.Convert.ToDateTime(s, System.Globalization.CultureInfo.InvariantCulture);
            // True when the target is equal to or after the clock. The clock's seconds count, so
            // at 10:00:30 a target of 10:00 has already passed.
            int result = beginTime.CompareTo(dtResult);

            if (result == -1)
                return false;

            return true;
        }

        public bool NowEarlierThanIt(DateTime t)
        {
			
            // Same rule as the string overload, but the full date of t is compared.
            int result = t.CompareTo(dtResult);
            if (result == -1)
                return false;
			
            return true;
        }

        /// <summary>
        /// 现在离那个时间还有多少秒
        /// </summary>
        public float CountSecondsToIt(int hour, int min)
        {
            // Takes the difference within the same day, so a target that has passed gives a
            // negative value. For example, at 10:15:20 a target of 11:00 is 45 minutes away, and
            // 2700 − 20 gives 2680 seconds.
            int tempHour = dtResult.Hour;
            int tempMin = dtResult.Minute;
            int tempSec = dtResult.Second;
            int tempMinSum = (hour - tempHour) * 60 + min - tempMin;
            float tempSecSum = tempMinSum * 60 - tempSec;
            return tempSecSum;
        }
		
        /// <summary>
        /// 现在离那个时间还有多少秒
        /// </summary>
        public int CountSecondsToIts(int hour, int min)
        {
            // Integer version of CountSecondsToIt with the same arithmetic.
            int tempHour = dtResult.Hour;
            int tempMin = dtResult.Minute;
            int tempSec = dtResult.Second;
            int tempMinSum = (hour - tempHour) * 60 + min - tempMin;
            int tempSecSum = tempMinSum * 60 - tempSec;
            return tempSecSum;
        }

        /// <summary>
        /// True only when the first time is strictly later than the second; equal times give false.
        /// </summary>
        public static bool CompareTime(int hour1, int min1, int hour2, int min2)
        {
            if(hour1 > hour2)
            {
                return true;
            }
            if(hour1 == hour2 && min1 > min2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 返回现在是否晚于该时间
        /// </summary>
        public bool NowLaterThanIt(string hour, string min)
        {
            // True only when the target is strictly before the clock, which is the exact opposite
            // of NowEarlierThanIt, including the equal case.
            if (hour == "24")
            {
                hour = "23";
                min = "59";
            }
            string s = "";
            s = dtResult.Month + "/" + dtResult.Day + "/" + dtResult.Year + " " + hour + ":" + min + ":" + "00";
            System.DateTime beginTime = System.Convert.ToDateTime(s, System.Globalization.CultureInfo.InvariantCulture);
            int result = beginTime.CompareTo(dtResult);

            if (result == -1)
                return true;

            return false;
        }

        /// <summary>
        /// 判断现在是否在该时间段内
        /// </summary>
        public bool NowInIt(string beginHour, string beginMin, string endHour, string endMin, string beginSec = "00", string endSec = "00")
        {
            // When begin and end share the hour, minutes are compared, and seconds only when they
            // share the minute too; otherwise seconds are ignored and both bounds are inclusive to
            // the minute. A period whose end is earlier in the day than its begin never matches,
            // and non-numeric strings make int.Parse throw. For example, 12:00 to 12:00 with
            // seconds 1 to 4 is true from 12:00:01 through 12:00:04.
            int tempHour = dtResult.Hour;
            int tempMin = dtResult.Minute;
            int tempSec = dtResult.Second;
            int tempBeginHour = int.Parse(beginHour);
            int tempBeginMin = int.Parse(beginMin);
            int tempBeginSec = int.Parse(beginSec);
            int tempEndHour = int.Parse(endHour);
            int tempEndMin = int.Parse(endMin);
            int tempEndSec = int.Parse(endSec);

            if (tempBeginHour == tempEndHour)
            {
                if (tempHour == tempBeginHour)
                {
                    if(tempBeginMin == tempEndMin)
                    {
                        if(tempMin == tempBeginMin && tempSec >= tempBeginSec && tempSec <= tempEndSec)
                        {
                            return true;
                        }
                    }
                    else if (tempMin >= tempBeginMin && tempMin <= tempEndMin)
                    {
                        return true;
                    }
                }
            }
            
            else
            {
                if ((tempHour > tempBeginHour || (tempHour == tempBeginHour && tempMin >= tempBeginMin)) && (tempHour < tempEndHour || (tempHour == tempEndHour && tempMin <= tempEndMin)))
                {
                    return true;
                }
            }

            return false;
        }

        // 将时间间隔转化为秒数
        public static long TransTimeSpanToSeconds(TimeSpan timeSpan)
        {
            // Milliseconds are dropped, so a span of 1.9 seconds counts as 1.
            long seconds = 0;
            seconds = timeSpan.Days * 3600 * 24 + timeSpan.Hours * 3600 + timeSpan.Minutes * 60 + timeSpan.Seconds;
            return seconds;
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        public TimeSpan GetTimeStamp()
        {
            // Real UTC time since the Unix epoch, independent of dtResult; Pause uses it to
            // measure how long the app was paused.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return ts;
        }

        /// <summary>
        /// Counts down the given number of Update ticks, not seconds of clock time, then fires
        /// once. If timeEvent is waiting for removal, the removal is cancelled; if it is already
        /// registered, the new arguments are ignored and the existing entry stays.
        /// </summary>
        public void RegisterAutoTimeTrigger(int seconds, TimeAutoTriggerEvent timeEvent, string message = "")
        {
            if (autoTriggerRemoveList.Contains(timeEvent))
            {
                autoTriggerRemoveList.Remove(timeEvent);
            }

            if (autoTriggerList.ContainsKey(timeEvent)) return;

            AutoTrigger trigger = new AutoTrigger();
            trigger.type = AutoTrigger.Type.Seconds;
            trigger.sec = seconds;
            trigger.delegateEvent = timeEvent;
            trigger.message = message;
            autoTriggerList.Add(timeEvent, trigger);
        }

        //注册时间触发事件
        public void RegisterAutoTimeTrigger(int hour, int min, TimeAutoTriggerEvent timeEvent, string message = "")
        {
            // Fires on the first Update tick at which the clock is strictly later than hour:min on
            // the clock's current day, then is removed; the rules for cancelled removals and
            // duplicates match the seconds overload.
            if (autoTriggerRemoveList.Contains(timeEvent))
            {
                autoTriggerRemoveList.Remove(timeEvent);
            }

            if (autoTriggerList.ContainsKey(timeEvent)) return;

            AutoTrigger trigger = new AutoTrigger();
            trigger.type = AutoTrigger.Type.HourAndMin;
            trigger.hour = hour;
            trigger.min = min;
            trigger.message = message;
            trigger.delegateEvent = timeEvent;
            autoTriggerList.Add(timeEvent, trigger);
        }

        /// <summary>
        /// Takes effect at the start of the next Update tick; a Pause resume before then can still
        /// fire the trigger.
        /// </summary>
        public void UnRegisterAutoTimeTrigger(TimeAutoTriggerEvent timeEvent)
        {
            autoTriggerRemoveList.Add(timeEvent);
        }

		#region time trigger event
		public delegate void TimeTriggerEvent();
		public delegate void TimePausedEvent(TimeSpan pausedTime);
		
		/// <summary>
		/// Every entry is called once per Update tick, about once per second.
		/// </summary>
		private List<TimeTriggerEvent> timeEventTriggerList = new List<TimeTriggerEvent>();
		private List<TimePausedEvent> timeEventPausedList = new List<TimePausedEvent>();
		
		/// <summary>
		/// UTC stamp captured by Pause(true); Pause(false) expects it to have been set.
		/// </summary>
		private TimeSpan pausedStamp;
		
		/// <summary>
		/// One edge of a gift-stamina period. NowInIt matches its minute with seconds beginSec to
		/// endSec, isShow tells whether to add or remove the menu entry, and isTriggered keeps it
		/// from firing twice in one window.
		/// </summary>
		public class TriggerTimePeriod
		{
			public string hour;
			public string min;		
			public string beginSec;
			public string endSec;
			public bool isShow;
			public bool isTriggered;
		}
		private List<TriggerTimePeriod> GiftStaminaTriggerTimeList = new List<TriggerTimePeriod>();
		
		public class PausedTimePeriod
		{
			public string beginHour;
			public string beginMin;		
			public string endHour;
			public string endMin;
		}
		private List<PausedTimePeriod> GiftStaminaPausedTimeList = new List<PausedTimePeriod>();
		
		public void RegisterTimeTrigger(TimeTriggerEvent triggerEvent)
		{
			if(timeEventTriggerList.Contains(triggerEvent))
				return;
			timeEventTriggerList.Add(triggerEvent);
		}
		
		public void UnRegisterTimeTrigger(TimeTriggerEvent triggerEvent)
		{
			if(timeEventTriggerList.Contains(triggerEvent))
				timeEventTriggerList.Remove(triggerEvent);
		}
		
		public void RegisterTimePausedEvent(TimePausedEvent pausedEvent)
		{
			if(timeEventPausedList.Contains(pausedEvent))
				return;
			timeEventPausedList.Add(pausedEvent);
		}
		
		public void UnRegisterTimePausedEvent(TimePausedEvent pausedEvent)
		{
			if(timeEventPausedList.Contains(pausedEvent))
				timeEventPausedList.Remove(pausedEvent);
		}
		
		/// <summary>
		/// Calling it again without Shutdown appends the config periods a second time, while each
		/// handler stays registered only once.
		/// </summary>
		public void InitTimeEvent()
		{
            #region GiftStaminaTime
			AddTimeTriggerEvent();
			AddTimePausedEvent();
			#endregion
		}
		
		private void AddTimeTriggerEvent()
		{
			SetGiftStaminaTriggerTimePeriod();
			RegisterTimeTrigger(GiftStaminaTriggerFrame);
		}
		
		private void ClearTimeTriggerEvent()
		{
			GiftStaminaTriggerTimeList.Clear();
			UnRegisterTimeTrigger(GiftStaminaTriggerFrame);
		}
		
		private void AddTimePausedEvent()
		{
			SetGiftStaminaPausedTimePeriod();
			RegisterTimePausedEvent(GiftStaminaPausedFrame);
		}
		
		private void ClearTimePausedEvent()
		{
			GiftStaminaPausedTimeList.Clear();
			UnRegisterTimePausedEvent(GiftStaminaPausedFrame);
		}
		
		
		
		private void SetGiftStaminaTriggerTimePeriod()
		{
            // gift_stamina_time is a comma list in groups of four: begin hour, begin minute, end
            // hour and end minute. A bad count is only logged, and each hour/minute pair still
            // becomes an entry. For example, 12,0,13,0 gives a show entry at 12:00 with seconds
            // 1–4 and a hide entry at 13:00 with seconds 56–59.
            string configTime = SysDef.GetConfig("gift_stamina_time");
            string[] configTimeA = configTime.Split(',');
            if (configTimeA.Length%4 != 0 || (configTimeA.Length < 4 && configTimeA.Length != 0))
            {
                Debuger.Log("config gift_stamina_time is error");
            }
            for (int i = 0; i + 1 < configTimeA.Length; i += 2)
            {
                TriggerTimePeriod temp = new TriggerTimePeriod();
                temp.hour = configTimeA[i];
                temp.min = configTimeA[i + 1];
                if (i % 4 == 0)
                {
                    temp.isShow = true;
                    temp.beginSec = "1";
                    temp.endSec = "4";
                }
                else if (i % 4 == 2)
                {
                    temp.isShow = false; 
                    temp.beginSec = "56"; 
                    temp.endSec = "59";
                }
                temp.isTriggered = false;
                GiftStaminaTriggerTimeList.Add(temp);
            }	
		}
		
		private void SetGiftStaminaPausedTimePeriod()
		{
            string configTime = SysDef.GetConfig("gift_stamina_time");
            string[] configTimeA = configTime.Split(',');
            if (configTimeA.Length % 4 != 0 || (configTimeA.Length < 4 && configTimeA.Length != 0))
            {
                Debuger.Log("config gift_stamina_time is error");
            }
            // Only complete groups of four become periods; a trailing partial group is skipped.
            for (int i = 0; i + 3 < configTimeA.Length; i += 4)
            {
                PausedTimePeriod temp = new PausedTimePeriod();
                temp.beginHour = configTimeA[i];
                temp.beginMin = configTimeA[i + 1];
                temp.endHour = configTimeA[i+2];
                temp.endMin = configTimeA[i+3];
                GiftStaminaPausedTimeList.Add(temp);
            }
		}
		
		/// <summary>
		/// Runs every tick. An entry fires when the clock is inside its seconds window and then
		/// becomes the only entry marked triggered, so it can fire again only after another entry
		/// has fired.
		/// </summary>
		private void GiftStaminaTriggerFrame()
		{
			for (int i=0; i<GiftStaminaTriggerTimeList.Count; i++) {
				if (!GiftStaminaTriggerTimeList[i].isTriggered) {
					if (NowInIt (GiftStaminaTriggerTimeList [i].hour, GiftStaminaTriggerTimeList [i].min, GiftStaminaTriggerTimeList [i].hour, GiftStaminaTriggerTimeList [i].min, GiftStaminaTriggerTimeList [i].beginSec, GiftStaminaTriggerTimeList [i].endSec)) {
						if (GiftStaminaTriggerTimeList [i].isShow) {
							App.game.localUserData.menuMgr.AddMenuList ("giftStamina",0);
						} else {
							App.game.localUserData.menuMgr.RemoveMenuList("giftStamina");
						}
						for(int i1 = 0; i1 < GiftStaminaTriggerTimeList.Count; i1++)
						{
                            if (i1 != i)
                            {
                                GiftStaminaTriggerTimeList[i1].isTriggered = false;
                            }
                            else
                            {
                                GiftStaminaTriggerTimeList[i1].isTriggered = true;
                            }
						}
					}
				}
			}
		}
		
		/// <summary>
		/// After a resume, keeps the entry shown if the clock is inside any period and
		/// GetMenuInfoNum reports 1 for it; otherwise it removes the entry, so a period that ended
		/// during the pause still ends hidden.
		/// </summary>
		private void GiftStaminaPausedFrame(TimeSpan pausedTime)
		{
			for (int i=0; i<GiftStaminaPausedTimeList.Count; i++) {
				if (NowInIt (GiftStaminaPausedTimeList [i].beginHour, GiftStaminaPausedTimeList [i].beginMin, GiftStaminaPausedTimeList [i].endHour, GiftStaminaPausedTimeList [i].endMin)) {
					if(App.game.localUserData.menuMgr.GetMenuInfoNum("giftStamina") == 1){
						App.game.localUserData.menuMgr.AddMenuList("giftStamina",0);
						return;
					}
				}
			}
			App.game.localUserData.menuMgr.RemoveMenuList("giftStamina");
		}
		#endregion

        private float updateInterval = 1f;
        public void Update()
        {
            // The clock advances every frame, but the triggers below run only when the accumulated
            // interval runs out.
            float dt = UnityEngine.Time.deltaTime;
            dtResult = dtResult.AddSeconds(dt);

            // updateInterval counts the frame deltas down, and when the remainder is not larger
            // than dt, one tick runs and 1 is added. For example, 0.01 s left and a 0.016 s frame
            // run a tick and leave 1.01, so ticks average one per second.
            if (updateInterval - dt > 0)
            {
                updateInterval -= dt;
                return;
            }

            updateInterval += 1;
			
			#region time trigger event
			for (int i = 0; i < timeEventTriggerList.Count; i++)
			{
				timeEventTriggerList [i]();
			}
			#endregion

            // Pending removals are applied before the loop so no removed trigger fires; triggers
            // that fire below are queued and removed on the next tick.
            for(int i = 0, iMax = autoTriggerRemoveList.Count; i < iMax; i++)
            {
                if(autoTriggerList.ContainsKey(autoTriggerRemoveList[i]))
                {
                    autoTriggerList.Remove(autoTriggerRemoveList[i]);
                }
            }
            autoTriggerRemoveList.Clear();

            foreach (AutoTrigger trigger in autoTriggerList.Values)
            {
                if(trigger.type == AutoTrigger.Type.HourAndMin)
                {
                    if (NowLaterThanIt(trigger.hour.ToString(), trigger.min.ToString()))
                    {
                        if (trigger.delegateEvent != null)
                        {
                            trigger.delegateEvent(trigger.message);
                        }
                        autoTriggerRemoveList.Add(trigger.delegateEvent);
                    }
                }

                else if(trigger.type == AutoTrigger.Type.Seconds)
                {
                    // One count per tick, so a trigger registered with 3 fires on the third tick.
                    trigger.sec--;

                    if(trigger.sec <= 0)
                    {
                        if(trigger.delegateEvent != null)
                        {
                            trigger.delegateEvent(trigger.message);
                        }
                        autoTriggerRemoveList.Add(trigger.delegateEvent);
                    }
                }
            }
        }

		/// <summary>
		/// Removes the gift-stamina handlers and their periods so InitTimeEvent can rebuild them.
		/// </summary>
		public void Shutdown () 
        {
			ClearTimeTriggerEvent();
			ClearTimePausedEvent();
		}
        
        /// <summary>
        /// On resume, adds the real time spent paused to the clock, because Update did not run
        /// during the pause. It then passes that span to the pause listeners and takes its whole
        /// seconds off every countdown trigger, firing those that reach zero. Time-of-day triggers
        /// are left for the next Update tick.
        /// </summary>
        public void Pause(bool flag)
        {
			if (flag) {
				pausedStamp = this.GetTimeStamp();
			}
			else {
				TimeSpan tempTimeStamp = this.GetTimeStamp();
				TimeSpan timeTemp = tempTimeStamp - pausedStamp;
				
				//暂停恢复后，重置dtResult
				dtResult = dtResult.Add(timeTemp);
				
				//暂停时的timer
				#region time paused event
				for (int i=0; i<timeEventPausedList.Count; i++){
					timeEventPausedList[i](timeTemp);
				}
				#endregion

                foreach (AutoTrigger trigger in autoTriggerList.Values)
                {
                    if (trigger.type == AutoTrigger.Type.Seconds)
                    {
                        trigger.sec -= (int)timeTemp.TotalSeconds;

                        if (trigger.sec <= 0)
                        {
                            if (trigger.delegateEvent != null)
                            {
                                trigger.delegateEvent(trigger.message);
                            }
                            autoTriggerRemoveList.Add(trigger.delegateEvent);
                        }
                    }
                }
			}
        }
    }
}
