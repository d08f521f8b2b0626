/*
 * Holds a UTC time together with the local offset in minutes and the daylight-saving flag in force
 * at that instant.
 */
using System;

namespace Lorvolin.Bus.Asx.FW.DateLib
{
    /// <summary>
    /// GMT の時刻と、その時刻のローカルの時差(分)・夏時間
    /// </summary>
    public class AsDateTime
    {
        public AsDateTime(DateTime gmt)
        {
            // Relabels the value as UTC without converting it, so a local time passed here would
            // be taken as UTC.
            Gmt = DateTime.SpecifyKind(gmt, DateTimeKind.Utc);
            TimeZone = (int)TimeZoneInfo.Local.GetUtcOffset(Gmt).TotalMinutes;
            Summertime = TimeZoneInfo.Local.IsDaylightSavingTime(Gmt);
        }

        public DateTime Gmt { get; }

        public int TimeZone { get; }

        public bool Summertime { get; }
    }
}
