/*
 * Converts between Unix timestamps in whole seconds and DateTime values, both measured from the
 * epoch held in Initial.
 */
using System;

namespace Client.Core.Portable.Helpers
{
    public static class UnixTimeHelper
    {
        public static readonly DateTime Initial = new DateTime(1970, 1, 1, 0, 0, 0, 0);


        public static DateTime GetDateTime(long timestamp)
        {
            var time = Initial;
            time = time.AddSeconds(timestamp);
            // Initial has Unspecified kind, so the result is explicitly marked UTC; 0 gives the
            // epoch itself.
            return DateTime.SpecifyKind(time, DateTimeKind.Utc);
        }

        public static long GetTimestamp(this DateTime date)
        {
            // ToUniversalTime treats Local and Unspecified input as local time and converts it;
            // UTC input is unchanged.
            DateTime utc = date.ToUniversalTime();
            // Truncation moves toward zero, so 1.9 seconds after the epoch gives 1 and 1.9 seconds
            // before it gives -1.
            return (long) Math.Truncate((utc - Initial).TotalSeconds);
        }

        public static long GetNowTime()
        {
            return GetTimestamp(DateTime.UtcNow);
        }
    }
}
