namespace PelroRio.Services.INTGEN.FixedLength{
    #region

    using System;

    #endregion

    /// <summary>
    ///     Common helper functions.
    /// </summary>
    internal class CommonFunctions
        {
            /// <summary>   Gets the boolean value from y n value. </summary>
            ///
            /// <exception cref="Exception">    Thrown when an exception error condition occurs. </exception>
            ///
            /// <param name="value">    The value. </param>
            ///
            /// <returns>   true if the value is Y or YES, otherwise false. </returns>
            internal static bool GetBooleanValueFromYNValue( string value )
            {
                // Matching ignores case. "Y" or "YES" gives true. Everything else, including null,
                // empty, "N", "NO", and any other text, gives false.
                try
                {
                    if ( !string.IsNullOrEmpty( value ) )
                    {
                        return value.ToUpper() == "Y" || value.ToUpper() == "YES"  ? true: (value.ToUpper() == "N" || value.ToUpper() == "NO") && false;
                    }

                    return false;
                }
                catch ( Exception ex)
                {
                    throw ex;
                }
            }
        }
}
