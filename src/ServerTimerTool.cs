/*
 * Converts server millisecond timestamps to local DateTime and keeps the device clock's offset
 * from the server, so each property here gives the device time corrected by that offset.
 */
using System;

public static class ServerTimerTool
{
    private static readonly DateTime JavaEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private static TimeSpan m_offset = TimeSpan.Zero;
    public static DateTime ࢰ { get { return CurrentSysTime; } }

    public static DateTime Java2CSTime(long javaMillis)
    {
        // Example: 1500 gives the epoch plus 1.5 seconds, converted to local time.
        return JavaEpoch.AddMilliseconds(javaMillis).ToLocalTime();
    }

    public static void CorrectTime(long serverMillis)
    {
        // Example: if the server is 30 s ahead of the device, the offset is +30 s. Before any call
        // the offset is zero and the plain device clock is returned.
        m_offset = Java2CSTime(serverMillis) - DateTime.Now;
    }

    public static DateTime CurrentSysTime { get { return DateTime.Now + m_offset; } }
    public static DateTime serverTime { get { return CurrentSysTime; } }
    public static DateTime ipserTime { get { return CurrentSysTime; } }
    public static DateTime m_time { get { return CurrentSysTime; } }
    public static DateTime AccurateTime { get { return CurrentSysTime; } }
    public static DateTime mServerTime { get { return CurrentSysTime; } }
    public static DateTime CurrentServerTime { get { return CurrentSysTime; } }
}
