/*
 * Returns the current UTC time as milliseconds or whole seconds since the Unix epoch, formatted as
 * a decimal string.
 */
using System;

namespace Utility
{
    public class DateTimeUtility
    {
        public static string GetUnixTime()
        {
            DateTime EpochStart = new DateTime(1970, 1, 1, 00, 00, 00, DateTimeKind.Utc);
            DateTime CurrentTime = DateTime.UtcNow;
            // The cast to long truncates toward zero, so 1.9 ms elapsed gives "1"; GetUnixTimeSecs
            // drops fractional seconds the same way.
            long unixTime = (long)((CurrentTime - EpochStart).TotalMilliseconds);
            return unixTime.ToString();
        }
        public static string GetUnixTimeSecs()
        {
            DateTime EpochStart = new DateTime(1970, 1, 1, 00, 00, 00, DateTimeKind.Utc);
            DateTime CurrentTime = DateTime.UtcNow;
            long unixTime = (long)((CurrentTime - EpochStart).TotalSeconds);
            return unixTime.ToString();
        }
    }
}
