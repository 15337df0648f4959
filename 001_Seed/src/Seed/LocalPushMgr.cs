/*
 * Keeps a registry of local notification definitions and passes them to the native platform layer
 * when the app pauses or resumes. PushMsg supplies default answers that subclasses override: the
 * delay in seconds, text, action, sound, and flags that decide whether a message is registered,
 * cancelled or replaced. LocalPushMgr.Start fills a dictionary keyed by msgid. Pause(true) sends
 * each entry as JSON through PlatformHelper, and Pause(false) cancels entries by id. The
 * dictionary is the state shared between these steps, so Start must run before Pause has anything
 * to send.
 */
using System.Collections.Generic;
using Seed;
using Boomlagoon.JSON;
using System;

namespace Seed
{
    /// <summary>
    /// Base notification definition. msgid defaults to the runtime type's full name, so two
    /// instances of the same subclass map to one key.
    /// </summary>
    public class PushMsg
    {
        public PushMsg()
        {
        }
        public virtual string msgid()
        {
            return GetType().FullName;
        }
        public virtual string context()
        {
            return String.Empty;
        }
        public virtual bool hasaction()
        {
            return false;
        }
        public virtual string action()
        {
            return String.Empty;
        }
        /// <summary>
        /// Delay in seconds from now until the notification fires. The base class returns -1.
        /// </summary>
        public virtual int start()
        {
            return -1;
        }
        public virtual CalendarType calendarType()
        {
            return CalendarType.GregorianCalendar;
        }
        public virtual InterValType intervaltype()
        {
            return InterValType.Null;
        }
        public virtual string sound()
        {
            return String.Empty;
        }

        public virtual bool needRigister()
        {
            return true;
        }

        public virtual bool needCancel()
        {
            return true;
        }

        /// <summary>
        /// When true, Register replaces an existing entry with the same msgid instead of keeping
        /// the earlier one.
        /// </summary>
        public virtual bool isReplaceOrAdd()
        {
            return false;
        }

        /// <summary>
        /// Returns the hour of day at which a notification delayed by addtime seconds would fire,
        /// wrapping past midnight. For example, at 22:30:00 with addtime 7200, (81000 + 7200) %
        /// 86400 = 1800, which gives hour 0. If the sum is negative, the C# remainder keeps its
        /// sign and the hour comes out negative.
        /// </summary>
        public int getPushTimeHour(int addtime)
        {

            int h = System.DateTime.Now.Hour;
            int m = System.DateTime.Now.Minute;
            int s = System.DateTime.Now.Second;

            int hour = ((h * 3600 + m * 60 + s + addtime) % (24 * 3600)) / 3600;


            int min = ((h * 3600 + m * 60 + s + addtime) % (24 * 3600) % 3600) / 60;

            int sec =((h * 3600 + m * 60 + s + addtime) % (24 * 3600) % 60);

            return hour;
        }
    }

    public class LocalPushMgr
    {
        public LocalPushMgr()
        {
            
        }

        public void Start()
        {
            Register(new StaminaRecover());
            Register(new WorldBossPush());
            Register(new UserBack3Day());
            Register(new UserBack6Day());
            Register(new UserBack9Day());
            Register(new ClockToday12());
            Register(new ClockToday18());
            Register(new ClockTomorrow12());
            Register(new ClockTomorrow18());
        }

        public void Update()
        {
        }

        public void Shutdown()
        {

        }

        public void Register(PushMsg msg)
        {
            if (MsgMap.ContainsKey(msg.msgid()))
            {
                if (msg.isReplaceOrAdd())
                {
                    MsgMap.Remove(msg.msgid());
                }
                else
                {
                    // If the id is a duplicate and replacement is off, the new message is dropped
                    // and the first registration stays.
                    return;
                }
            }
            MsgMap.Add(msg.msgid(), msg);
        }

        /// <summary>
        /// Builds the JSON the native call receives, with enums sent as ints. start() is evaluated
        /// at this moment, so the delay counts from the time of the call.
        /// </summary>
        void RegisterToServer(PushMsg msg)
        {
            if (!msg.needRigister())
            {
                return;
            }
            JSONObject jsonInfo = new JSONObject();
            jsonInfo.Add("context", new JSONValue(msg.context()));
            jsonInfo.Add("hasaction", new JSONValue(msg.hasaction()));
            jsonInfo.Add("action", new JSONValue(msg.action()));
            jsonInfo.Add("msgid", new JSONValue(msg.msgid()));
            jsonInfo.Add("start", new JSONValue(msg.start()));
            jsonInfo.Add("calendarType", new JSONValue((int)msg.calendarType()));
            jsonInfo.Add("intervaltype", new JSONValue((int)msg.intervaltype()));
            jsonInfo.Add("sound", new JSONValue(msg.sound()));
            PlatformHelper.call("registerLocalNotification", jsonInfo);
        }
        void CancelRegisterFromServer(string msgid)
        {
            JSONObject jsonInfo = new JSONObject();
            jsonInfo.Add("msgid", new JSONValue(msgid));
            PlatformHelper.call("cancelRegisterLocalNotification", jsonInfo);
        }

        /// <summary>
        /// Clears every native notification without touching MsgMap.
        /// </summary>
        public void CancelAllLocalPushMsg()
        {
            PlatformHelper.call("cancelAllRegisterLocalNotification");
        }
        public void StartRun()
        {
            IsStartRun = true;
        }

        /// <summary>
        /// Going to the background registers every stored message. Returning cancels by id only
        /// those whose needCancel is true. Delays are recomputed on each pause.
        /// </summary>
        public void Pause(bool paused)
        {
            if (paused)
            {
                foreach (KeyValuePair<string, PushMsg> kvp in MsgMap)
                {
                    RegisterToServer(kvp.Value);
                }
            }
            else
            {
                foreach (KeyValuePair<string, PushMsg> kvp in MsgMap)
                {
                    if (kvp.Value.needCancel())
                    {
                        CancelRegisterFromServer(kvp.Key);
                    }
                }
            }
        }
        bool IsStartRun;
        /// <summary>
        /// Holds one message per msgid. Register enforces this.
        /// </summary>
        Dictionary<string, PushMsg> MsgMap = new Dictionary<string, PushMsg>();
    }

}
