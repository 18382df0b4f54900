/*
 * Returns the current UTC time as milliseconds since the Unix epoch.
 */
using System;

namespace Utils
{
    public static class Time
    {
        public static long GetTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
