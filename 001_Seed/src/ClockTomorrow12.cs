/*
 * Counts the seconds to noon tomorrow; at 20:00:00 that is 43200 - 72000 + 86400 = 57600.
 */
using System;
using Seed;

/// <summary>
/// 明天12点推送消息
/// </summary>
public class ClockTomorrow12 : Clock
{
    public override int start()
    {
        int hour = DateTime.Now.Hour;
        int miniute = DateTime.Now.Minute;
        int second = DateTime.Now.Second;
        return 12 * 60*60 -(hour*60*60 + miniute*60 + second) + 24*60*60;
    }
}
