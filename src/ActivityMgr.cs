/*
 * Turns the scheduling fields of a local notification into concrete fire times: a one-off
 * timestamp, a daily time, or a time on chosen weekdays, each resolved against the local clock
 * when read. fireDate parses mTimeLimit and relies on IsEveryDay and Now2Week to pick and compute
 * the dates. The file also declares a small holder pairing a notice with its state, and two static
 * time values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class iOSNotification
{
    public int repeatType;	// 0等于单次， 1等于每天
    public string body;
    public string title;

    // mTimeLimit 根据repeatType不同隐含规则：
    // 	若repeatType == 0（单次）时，格式为YYYYMMDDhhmmss，例如20130929183311，表示9月29日18：33分11秒
    //	若repeatType == 1（每天）时，格式为hhmmss，例如183311， 表示每天的18：33分11秒
    public string mTimeLimit;
    public string days;

    public string alertBody
    {
        get
        {
            return body;
        }
    }

    public string alertAction
    {
        get
        {
            return title;
        }
    }


    /// <summary>
    /// Builds a fresh list on each read. Any repeatType other than 1 is read in the 14-digit
    /// one-off format and yields one date. repeatType 1 reads hhmmss and yields either one
    /// next-daily time or one date per weekday listed in days, so days must be non-null then.
    /// </summary>
    public List<DateTime> fireDate
    {
        get
        {
            List<DateTime> dates = new List<DateTime>();
            dates.Clear();
            if (repeatType != 1)
            {
                int year = int.Parse(mTimeLimit.Substring(0, 4));
                int month = int.Parse(mTimeLimit.Substring(4, 2));
                int day = int.Parse(mTimeLimit.Substring(6, 2));
                int hour = int.Parse(mTimeLimit.Substring(8, 2));
                int minute = int.Parse(mTimeLimit.Substring(10, 2));
                int second = int.Parse(mTimeLimit.Substring(12, 2));
                DateTime date = new DateTime(year, month, day, hour, minute, second);
                dates.Add(date);
            }
            else
            {
                int hour = int.Parse(mTimeLimit.Substring(0, 2));
                int minute = int.Parse(mTimeLimit.Substring(2, 2));
                int second = int.Parse(mTimeLimit.Substring(4, 2));

                if (IsEveryDay)
                {
                    DateTime now = DateTime.Now;
                    DateTime date = new DateTime(now.Year, now.Month, now.Day, hour, minute, second);

                    // A time equal to or before now moves to tomorrow, so 09:00:00 read at 10:00
                    // fires at 09:00 the next day.
                    if (date <= now)
                        date = date.AddDays(1);

                    dates.Add(date);
                }
                else
                {
                    // Each comma-separated entry is a weekday number, 1 for Monday through 7 for
                    // Sunday; empty entries are skipped and duplicates give duplicate dates.
                    string[] day = days.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in day)
                    {
                        DateTime date = Now2Week(int.Parse(s), hour, minute, second);
                        dates.Add(date);
                    }
                }
            }

            return dates;
        }
    }


    public bool IsEveryDay
    {
        get
        {
            // Seven or more non-empty entries count as every day, whatever numbers they hold.
            string[] day = days.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return day.Length >= 7;
        }
    }

    public bool IsOneDay
    {
        get
        {
            return repeatType == 1;
        }
    }

    /// <summary>
    /// Returns the next date, at the given time, whose weekday number (1 Monday to 7 Sunday)
    /// matches weekday. On a Wednesday (3), weekday 5 lands 2 days ahead and weekday 1 lands 1 - 3
    /// + 7 = 5 days ahead.
    /// </summary>
    DateTime Now2Week(int weekday, int hour, int minute, int second)
    {
        DateTime now = DateTime.Now;
        int H = hour;
        int M = minute;
        int S = second;
        int curday = 1;
        if (now.DayOfWeek == DayOfWeek.Monday)
            curday = 1;
        else if (now.DayOfWeek == DayOfWeek.Tuesday)
            curday = 2;
        else if (now.DayOfWeek == DayOfWeek.Wednesday)
            curday = 3;
        else if (now.DayOfWeek == DayOfWeek.Thursday)
            curday = 4;
        else if (now.DayOfWeek == DayOfWeek.Friday)
            curday = 5;
        else if (now.DayOfWeek == DayOfWeek.Saturday)
            curday = 6;
        else if (now.DayOfWeek == DayOfWeek.Sunday)
            curday = 7;

        int days;
        // Today counts only while the target time is still strictly later than now; otherwise the
        // same weekday falls to the last branch and lands 7 days ahead.
        if (weekday == curday && (hour > now.Hour || (hour == now.Hour && minute > now.Minute || (hour == now.Hour && minute == now.Minute && second > now.Second))))
            days = 0;
        else if (weekday > curday)
            days = weekday - curday;
        else
            days = weekday - curday + 7;

        now = now.AddDays(days);
        DateTime date = new DateTime(now.Year, now.Month, now.Day, H, M, S);
        return date;
    }
}

public partial class ActDataKit
{

    public NoticeData act;
    public ActDataState state;
}


public class ActivityDataCtr
{
    public static double downtime = 0;
    public static double currenttime = 0;
}
