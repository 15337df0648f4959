/*
 * Counts the seconds to 18:00 today and registers only before 18:00, so the count stays positive;
 * at 17:59:30 it is 64800 - 64770 = 30.
 */
using UnityEngine;
using System;
using Seed;

/// <summary>
/// 今天18点推送为成功
/// </summary>
public class ClockToday18 : Clock
{

    public override int start()
    {
        int hour = DateTime.Now.Hour;
        int miniute = DateTime.Now.Minute;
        int second = DateTime.Now.Second;
        return 18 * 60*60 -(hour*60*60 + miniute*60 + second);
    }

    public override bool needRigister()
    {
        return DateTime.Now.Hour < 18;
    }
}
