/*
 * Gives the current UTC time as whole milliseconds since the Unix epoch, truncating any fraction.
 */
using System;

namespace DRABEVEX.Services
{
    internal static class CurrentMillis
    {
        public static long Millis => (long)(DateTime.UtcNow - Jan1St1970).TotalMilliseconds;
        static readonly DateTime Jan1St1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
