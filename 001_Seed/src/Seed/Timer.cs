using System;

namespace Seed
{
    class Timer
    {
        /// <summary>
        /// Milliseconds since 1970-01-01 UTC, the unit of the server's time stamps.
        /// </summary>
        public static long NowTicks()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
