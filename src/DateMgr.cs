/*
 * Reads the local device clock. GetServiceTime goes through a shared instance; static helpers give
 * the parts of today's date.
 */
using System;
using System.Globalization;

/// <summary>
/// 日期
/// </summary>
public class DateMgr
{
    private static readonly DateMgr instance = new DateMgr();

    public static DateMgr GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// 当前时间，按 format 精度
    /// </summary>
    public DateTime GetServiceTime(string format)
    {
        // Formatting the time and parsing it back with the same format drops whatever the format
        // leaves out, so "yyyyMMdd" gives today at midnight.
        return DateTime.ParseExact(DateTime.Now.ToString(format, CultureInfo.InvariantCulture), format, CultureInfo.InvariantCulture);
    }

    public static int getYear()
    {
        return DateTime.Now.Year;
    }

    public static int getMonth()
    {
        return DateTime.Now.Month;
    }

    public static int getDay()
    {
        return DateTime.Now.Day;
    }

    /// <summary>
    /// 一年中的第几周
    /// </summary>
    public static int getWeek()
    {
        // Uses ISO week numbering: weeks start on Monday, and early January days can fall in week
        // 52 or 53 of the previous year.
        return ISOWeek.GetWeekOfYear(DateTime.Now);
    }
}
