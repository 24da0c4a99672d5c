using System;

namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// Convert into milliseconds time since epoch time Jan 1 1970, or
    /// visa-versa.
    ///
    /// Class is added mainly for Compact CLR support where the default epoch time
    /// is Jan 1, 0001.
    /// </summary>
    class JavaEpochTime {

        private static readonly DateTime epoch_base = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The current time in milliseconds since epoch time (Jan 1, 1970).
        /// </summary>
        /// <returns>time since epoch time</returns>
        public static long currentTimeMillis() {
            // DateTime.Now is converted to UTC in toJavaTime, so the result does not depend on the
            // local time zone.
            return toJavaTime(DateTime.Now);
        }


        /// <summary>
        /// Convert DateTime to time in milliseconds since epoch time (Jan 1, 1970).
        /// </summary>
        /// <param name="ts"></param>
        /// <returns>time since epoch time</returns>
        public static long toJavaTime(DateTime ts) {
            // There are 10000 ticks per millisecond. Integer division truncates toward zero, so
            // times before 1970 round toward the epoch.
            return (ts.ToUniversalTime().Ticks - epoch_base.Ticks) / 10000L;
        }

        /// <summary>
        /// Convert time in milliseconds since epoch time to DateTime.
        /// </summary>
        /// <param name="ts">
        /// A Time value dervided from epoch time Jan 1,1970.
        /// </param>
        /// <returns>A DateTime</returns>
        public static DateTime fromJavaTime(long ts) {
            // The result is Utc kind. For example, ts = 1000 gives 1970-01-01 00:00:01 UTC. A very
            // large or very negative ts makes the DateTime constructor throw.
            return new DateTime(ts * 10000L + epoch_base.Ticks, DateTimeKind.Utc);
        }
    }
}
