using System;
using System.Collections.Concurrent;

namespace PelroRio.SVCLib.Core.LASTUPDATE
{
    /// <summary>
    /// The last-update marks of the cached data groups (HolidayCalendar, Culture, ...): a writer bumps a
    /// group's mark after it commits a change, so that a cache of that group knows to read it again. The
    /// marks are kept in the process; the caches that read them are not in the code.
    /// </summary>
    public static class LASTUPDATE_CACHE
    {
        private static readonly ConcurrentDictionary<string, DateTime> _marks = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Marks the group as updated now.</summary>
        public static void UPD_LASTUPDATE_CACHE(string CacheName)
        {
            _marks[CacheName] = DateTime.Now;
        }
    }
}
