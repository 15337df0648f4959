/*
 * Works out the delay in seconds from the current local time until 18:00 two days after today.
 */
using Seed;
using Boomlagoon.JSON;
using System;

public class ClockAfterTomorrow18:Clock
{
    public ClockAfterTomorrow18():base()
    {
    }
    public override int start()
    {
        int h = System.DateTime.Now.Hour;
        int m = System.DateTime.Now.Minute;
        int s = System.DateTime.Now.Second;

        // At 20:00:00 this gives (64800 - 72000) + 172800 = 165600 seconds.
        return (18 * 3600 - (h * 3600 + m * 60 + s)) + 2 * 24 * 3600;
    }
}
