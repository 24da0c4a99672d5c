using System.Linq;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.NDLib.Core.ExtendedMethods
{
    /// <summary>
    /// Extension methods on arrays.
    /// </summary>
    public static class ArrayExtendedMethods
    {
        /// <summary>
        /// The values as SQL string literals joined by commas, e.g. 'A1','O''B' (see Core_String.QuotedString).
        /// </summary>
        public static string ToQuotedCSV(this string[] Values)
        {
            return string.Join(",", Values.Select(Core_String.QuotedString));
        }
    }
}
