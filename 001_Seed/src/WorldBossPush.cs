/*
 * Defines a notification for a world boss time held in the public static hour and min fields,
 * where -1 in either means unset. It registers only when both fields are set, scene state and user
 * data exist, and the fire hour is not before 8:00.
 */
using Seed;
using Boomlagoon.JSON;

public class WorldBossPush : PushMsg
{
    public WorldBossPush() : base()
    {
    }

    public static int hour = -1;
    public static int min = -1;

    public override string context()
    {
        return App.game.multiLangMgr.GetText(700557, null);
    }
    /// <summary>
    /// Counts seconds from timeMgr.DtResult's hour and minute to hour:min, ignoring seconds. For
    /// example, DtResult at 12:40 with a target of 13:05 gives 3600 - 2100 = 1500. The result is
    /// negative once the time has passed, and zero while either field is unset.
    /// </summary>
    public int getSeconds()
    {
        if (hour >= 0 && min >= 0)
        {
            int nowminute = (hour - App.game.timeMgr.DtResult.Hour) * 3600;
            nowminute += (min - App.game.timeMgr.DtResult.Minute) * 60;
            return nowminute;
        }
        return 0;
    }

    public override int start()
    {
        if (App.game.sceneMgr.State == null || App.game.localUserData == null)
        {
            return 0;
        }
        return getSeconds();
    }

    public override bool needRigister()
    {
        if (App.game.sceneMgr.State == null || App.game.localUserData == null)
        {
            return false;
        }
        // Adds that delay to the local DateTime.Now clock, not DtResult, when applying the
        // quiet-hours check.
        int pushHour = getPushTimeHour(getSeconds());
        if (pushHour > 23 || pushHour < 8)
        {
            Debuger.Log("because push time is too later: " + pushHour);
            return false;
        }

        return hour >= 0 && min >= 0;
    }

    public override bool needCancel()
    {
        if (App.game.sceneMgr.State == null || App.game.localUserData == null)
        {
            return false;
        }
        return true;
    }
}
