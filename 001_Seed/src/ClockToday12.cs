/*
 * Clock gives every clock push its localized text, and ClockToday12 counts the seconds to noon
 * today but registers only before noon.
 */
using System;
using Seed;

/// <summary>
/// 今天12点消息
/// </summary>
public class Clock:PushMsg
{
    public override string context()
    {
        return App.game.multiLangMgr.GetText(700376);
    }
}

public class ClockToday12:Clock
{
    public override int start()
    {
        int hour = DateTime.Now.Hour;
        int miniute = DateTime.Now.Minute;
        int second = DateTime.Now.Second;
        // At 09:15:00 this is 43200 - 33300 = 9900 seconds.
        return 12 * 60 * 60 - (hour * 60 * 60 + miniute * 60 + second);
    }

    public override bool needRigister()
    {
        return DateTime.Now.Hour < 12;
    }
}
