namespace PelroRio.NDLib.Core.Com
{
    using System;

    /// <summary>
    /// System-level value checks (084's deal entry tests parameter values with them).
    /// </summary>
    public class Core_System
    {
        /// <summary>
        /// True when the value is null (Nothing), DBNull or empty text.
        /// </summary>
        public static bool IsNullEmptyNothing(object Value)
        {
            return Value == null || Value is DBNull || Value.ToString().Length == 0;
        }
    }
}
