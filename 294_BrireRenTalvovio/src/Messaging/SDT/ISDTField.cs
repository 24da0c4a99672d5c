namespace BrireRen.Talvovio.Messaging.SDT
{
    using System;

    /// <summary>
    /// Field in a SDT container.
    /// </summary>
    public interface ISDTField
    {
        /// <summary>
        /// Returns the type of the field.
        /// </summary>
        SDTFieldType Type { get; }

        /// <summary>
        /// Returns an object holding the value.
        /// </summary>
        Object Value { get; }
    }
}
