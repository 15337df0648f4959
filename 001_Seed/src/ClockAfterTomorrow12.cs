/*
 * Returns the seconds from now until noon two days ahead; at 15:30:00 that is 43200 - 55800 +
 * 172800 = 160200.
 */
using System;
using Seed;
/// <summary>
/// 后天十二点发送消息
/// </summary>
public class ClockAfterTomorrow12 : Clock
{

    public override int start()
    {
        int hour = DateTime.Now.Hour;
        int miniute = DateTime.Now.Minute;
        int second = DateTime.Now.Second;
        return 12 * 60*60 -(hour*60*60 + miniute*60 + second) + 48*60*60;
    }
}
