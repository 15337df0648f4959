/*
 * Defines return reminders that share one text. Each is scheduled for 19:00 local time a fixed
 * number of days ahead: three, six or nine.
 */
using Seed;
using Boomlagoon.JSON;
using System;

public class UserBack:PushMsg
{
    public UserBack():base()
    {
    }
    public override string context()
    {
        return App.game.multiLangMgr.GetText(700379, null);
    }
}

public class UserBack3Day : UserBack
{
    public UserBack3Day():base()
    {
    }
    public override int start()
    {

        int h = System.DateTime.Now.Hour;
        int m = System.DateTime.Now.Minute;
        int s = System.DateTime.Now.Second;
        // At 10:00:00, 68400 - 36000 = 32400, plus 259200, gives 291600 seconds. After 19:00 the
        // first term is negative, but the result still lands at 19:00 three days after today.
        return (19 * 3600 - (h * 3600 + m * 60 + s)) + 3 * 24 * 3600;

    }
}


public class UserBack6Day : UserBack
{
    public UserBack6Day():base()
    {

    }
    public override int start()
    {
        int h = System.DateTime.Now.Hour;
        int m = System.DateTime.Now.Minute;
        int s = System.DateTime.Now.Second;

        return (19 * 3600 - (h * 3600 + m * 60 + s)) + 6 * 24 * 3600;

    }
}

public class UserBack9Day : UserBack
{
    public UserBack9Day():base()
    {
    }

    public override int start()
    {
        int h = System.DateTime.Now.Hour;
        int m = System.DateTime.Now.Minute;
        int s = System.DateTime.Now.Second;

        return (19 * 3600 - (h * 3600 + m * 60 + s)) + 9 * 24 * 3600;

    }
}
