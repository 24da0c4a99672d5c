/*
 * Maps a Y/YES or N/NO text flag to a boolean, comparing the upper-cased value so that letter case
 * does not matter.
 */
using System;

namespace PelroRio.NDLib.IO.File
{
    class CommonFunctions
    {
        internal static bool GetBooleanValueFromYNValue(string value)
        {
            bool retVal = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if ((value.ToUpper() == "Y" || value.ToUpper() == "YES"))
                    {
                        return true;
                    }
                    else if ((value.ToUpper() == "N" || value.ToUpper() == "NO"))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached for null, empty or unrecognised text, so an input such as "T" returns false
            // instead of throwing.
            return retVal;
        }

    }
}
