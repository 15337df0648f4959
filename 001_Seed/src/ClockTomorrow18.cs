/*
 * Counts the seconds to 18:00 tomorrow; at 08:00:00 that is 64800 - 28800 + 86400 = 122400.
 */
using UnityEngine;
using System;
using Seed;

/// <summary>
/// 明天18点推送为成功
/// </summary>
public class ClockTomorrow18 : Clock
{

    public override int start()
    {
        int hour = DateTime.Now.Hour;
        int miniute = DateTime.Now.Minute;
        int second = DateTime.Now.Second;
        return 18 * 60 * 60 -(hour*60*60 + miniute*60 + second) + 24*60*60;
    }
}
