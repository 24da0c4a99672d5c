/*
 * Turns a yes/no flag into a bool, ignoring case. "Y" or "YES" gives true; "N", "NO", null, empty
 * and any other text give false.
 */
using System;

namespace PelroRio.NDLib.IO.File_Bulk
{
    internal class CommonFunctions
    {
        internal static bool GetBooleanValueFromYNValue(string value)
        {
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (value.ToUpper() == "Y" || value.ToUpper() == "YES")
                        return true;
                    else if (value.ToUpper() == "N" || value.ToUpper() == "NO")
                        return false;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
