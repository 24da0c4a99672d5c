using System;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.IO.File.FixedLength.Structure;
using Microsoft.VisualBasic;

namespace PelroRio.NDLib.IO.File
{
    static class ExtensionMethods
    {
        #region Generation Functions...

        #region Interpretation Routines...

        /// <summary>
        /// This function will convert the string to interpreted one with provided padding data...
        /// </summary>
        /// <param name="value">String to be converted...</param>
        /// <param name="Length">Length of the final string...</param>
        /// <param name="direction">Padding direction, LEFT or RIGHT...</param>
        /// <param name="padChar">Padding character...</param>
        /// <returns>Interpreted string if successful, else throws exception...</returns>
        public static string GetInterpretedString(this string value, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            // Output is always exactly Length characters: equal length passes through, longer
            // values are cut from the right, and shorter ones must be padded.
            if (value.Length == Length)
            {
                return value;
            }
            else if (value.Length > Length)
            {
                // Longer values are truncated silently rather than rejected, so a too-long text
                // field loses its trailing characters, e.g. "ABCDEFG" with length 5 becomes
                // "ABCDE".
                return value.Substring(0, Length);
            }
            else
            {
                // A short value with no padding direction would break the fixed layout, so it is
                // rejected instead of returned short.
                if (direction == padDirection.NONE)
                {
                    throw new Exception("length of field string does not match with required field length.");
                }
            }

            return Padding(value, Length, direction, padChar);
        }

        /// <summary>
        /// This function will convert the string number to interpreted one with provided padding data...
        /// </summary>
        /// <param name="value">String to be converted...</param>
        /// <param name="dataFormat">Data format in case of date/datetime or numeric value type...</param>
        /// <param name="Length">Length of the final string...</param>
        /// <param name="integralLength">Length of the integral part of the number...</param>
        /// <param name="fractionalLength">Length of the deciaml part of the number...</param>
        /// <param name="direction">Padding direction LEFT or RIGHT...</param>
        /// <param name="padChar">Padding character...</param>
        /// <returns>Intepreted number string if successful, else throws exception...</returns>
        public static string GetInterpretedNumber(this string value, string dataFormat, int Length, int integralLength, int fractionalLength,
            padDirection direction = padDirection.NONE, string padChar = "")
        {
            string l_sLeft = string.Empty;
            string l_sRight = string.Empty;
            string retVerTotal = string.Empty;
            try
            {
                // Thousands separators are ignored only for this check; Convert.ToDecimal below
                // gets the original string.
                if (Information.IsNumeric(value.Replace(",", "")))
                {
                    // Rounds to the fractional length before splitting, e.g. "12.345" with
                    // fractionalLength 2 becomes "12.35" (midpoint goes to even, so "12.345"
                    // actually becomes "12.34").
                    value = Math.Round(Convert.ToDecimal(value), fractionalLength).ToString(CultureInfo.InvariantCulture);

                    // Only a single '.' counts as a fraction separator; with none, the whole value
                    // is the integral part and the fraction is zero-filled.
                    if (Regex.Matches(value.Trim(), "[.]").Count == 1)
                    {
                        l_sLeft = value.Split('.')[0].ToString();
                        l_sRight = value.Split('.')[1].ToString();
                    }
                    else
                    {
                        l_sLeft = value;
                    }

                    // The integral part is left-padded with the field pad character, the fraction
                    // is right-padded with zeros, e.g. "12.5" with 5 and 2 and pad "0" gives
                    // "00012" and "50".
                    string l_sSign = (l_sLeft.StartsWith("-") && GetPaddingCharFromString(padChar) == '0') ? "-" : string.Empty;
                    l_sLeft = l_sSign + Padding(l_sLeft.Substring(l_sSign.Length), Math.Max(0, integralLength - l_sSign.Length), padDirection.LEFT, padChar);
                    l_sRight = Padding(l_sRight, fractionalLength, padDirection.RIGHT, "0");

                    // Format "N" drops the decimal point, giving an implied-decimal number such as
                    // "0001250"; any other format keeps the point when there are decimals, adding
                    // one character to the width.
                    if (dataFormat.ToUpper() == "N")
                    {
                        retVerTotal = l_sLeft + l_sRight;
                    }
                    else if (fractionalLength == 0)
                    {
                        retVerTotal = l_sLeft;
                    }
                    else
                    {
                        retVerTotal = l_sLeft + "." + l_sRight;
                    }

                    // Checked before final padding, because GetInterpretedString would otherwise
                    // truncate and silently change the number.
                    if (retVerTotal.Length > Length)
                    {
                        throw new Exception("length of number string does not match with required field length.");
                    }

                    return GetInterpretedString(retVerTotal, Length, direction, padChar);
                }
                else
                {
                    throw new Exception("Invalid data format.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function will convert the string date to interpreted date data with provided padding...
        /// </summary>
        /// <param name="value">String to be converted...</param>
        /// <param name="dataFormat">Format of the date...</param>
        /// <param name="Length">Final length of the date string in file...</param>
        /// <param name="direction">Padding direction, LEFT or RIGHT...</param>
        /// <param name="padChar">Padding character...</param>
        /// <returns>Interpreted date string if successful, else throws exception...</returns>
        public static string GetDateTimeString(this string value, string dataFormat, int Length,
            padDirection direction = padDirection.NONE, string padChar = "")
        {
            string retVal = string.Empty;

            // Information.IsDate follows current culture rules, so what counts as a date here
            // depends on the machine settings.
            if (Information.IsDate(value))
            {
                retVal = Padding(Convert.ToDateTime(value).ToString(dataFormat), Length, direction, padChar);
            }
            else
            {
                switch (value.ToString())
                {
                    // SERVER_DATE leaves the result empty, so the field is filled with padding
                    // only.
                    case "SERVER_DATE":
                        break;
                    case "CLIENT_DATE":
                        // CLIENT_DATE uses the local time of the generating machine, formatted
                        // with the field format.
                        retVal = DateTime.Now.ToString(dataFormat);
                        break;
                    default:
                        throw new Exception("Invalid data format.");
                }
            }

            // A formatted date longer than the field is rejected rather than truncated.
            if (retVal.Length > Length)
            {
                throw new Exception("length of date string does not match with required field length.");
            }

            return GetInterpretedString(retVal, Length, direction, padChar);
        }

        /// <summary>
        /// This function will pad the string as per the requirement...
        /// </summary>
        /// <param name="value">String to be padded...</param>
        /// <param name="Length">Length of the final string...</param>
        /// <param name="direction">Padding direction LEFT or RIGHT...</param>
        /// <param name="padChar">Padding character...</param>
        /// <returns>Interpreted string if successful, else throws exception...</returns>
        private static string Padding(this string value, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            // Direction NONE returns the value unchanged; callers decide whether a length mismatch
            // is an error.
            switch (direction)
            {
                case padDirection.LEFT:
                    return value.PadLeft(Length, GetPaddingCharFromString(padChar));
                case padDirection.RIGHT:
                    return value.PadRight(Length, GetPaddingCharFromString(padChar));
                default:
                    return value;
            }
        }

        #endregion

        #region Common Functions...

        /// <summary>
        /// This function will remove the padding character from the string...
        /// </summary>
        /// <param name="value">String to be trimmed...</param>
        /// <param name="direction">Direction of trimming...</param>
        /// <param name="padChar">Character to be removed...</param>
        /// <returns>Trimmed string if successful, else throws exception...</returns>
        public static string RemovePadding(this string value, padDirection direction = padDirection.NONE, string padChar = "")
        {
            // Only the side the field was padded on is trimmed, so padding characters inside the
            // value on the other side survive.
            switch (direction)
            {
                case padDirection.LEFT:
                    return value.TrimStart(GetPaddingCharFromString(padChar));
                case padDirection.RIGHT:
                    return value.TrimEnd(GetPaddingCharFromString(padChar));
                default:
                    return value;
            }
        }

        /// <summary>
        /// This function will retrieve padding character from a string...
        /// </summary>
        /// <param name="padChar">String to be parsed for character...</param>
        /// <returns>Character if successful, else throws exception...</returns>
        private static char GetPaddingCharFromString(string padChar)
        {
            // Empty or "SPACE" means a space and "TAB" a tab; any other value uses its first
            // character, so "0" pads with zeros and "ZERO" pads with 'Z'.
            switch (padChar.ToUpper().Trim())
            {
                case "":
                case "SPACE":
                    return ' ';
                case "TAB":
                    return '\t';
                default:
                    return padChar.ToCharArray()[0];
            }
        }

        #endregion

        #region Conversion Routines...

        /// <summary>
        /// This function will convert the input string in to number format..
        /// </summary>
        /// <param name="value">String to be converted...</param>
        /// <param name="dataFormat">Data format of the final class variable...</param>
        /// <param name="integralLength">Length of integral part of the number...</param>
        /// <param name="fractionalLength">Length of decimal part of the number...</param>
        /// <param name="direction">Direction of padding...</param>
        /// <param name="padChar">Character used for padding...</param>
        /// <returns>Interpreted data if successful, else throws exception...</returns>
        public static string ToNumber(this string value, string dataFormat, int integralLength, int fractionalLength,
            padDirection direction = padDirection.NONE, string padChar = "")
        {
            string left = string.Empty;
            string right = string.Empty;
            string retVal = string.Empty;

            retVal = value;
            // These exact raw strings are mapped to fixed results before any parsing, so they
            // bypass the format and length rules below.
            switch (retVal)
            {
                case "00000000":
                case "000000000":
                    return "0";
                case "-0000000":
                case "-0000001":
                case "-00000000":
                    return "-0.0000000001";
                case "-000":
                    return "-100";
                case "0000":
                    return "0";
            }

            // An all-blank field reads back as "0.00" whatever the fractional length.
            if (string.IsNullOrEmpty(retVal.Trim()))
            {
                return "0.00";
            }

            // Format "N" means an implied decimal: the last fractionalLength characters are the
            // fraction, e.g. "0001250" with 2 gives "00012" and "50", read back as "12.50" once
            // left padding is removed.
            if (dataFormat.ToUpper().Trim() == "N")
            {
                left = retVal.Substring(0, retVal.Length - fractionalLength);
                right = retVal.Substring(retVal.Length - fractionalLength, fractionalLength);

                // Only the padded side is stripped; with right padding, the integral part keeps
                // any leading pad characters.
                if (direction == padDirection.RIGHT)
                {
                    right = RemovePadding(right, direction, padChar);
                    if (string.IsNullOrEmpty(right.Trim()))
                        right = "00";
                }
                else
                {
                    left = RemovePadding(left, direction, padChar);
                    if (string.IsNullOrEmpty(left.Trim()))
                        left = "0";
                }

                // With no fractional digits the integral part is returned untrimmed.
                if (fractionalLength != 0)
                {
                    retVal = left.Trim() + "." + right.Trim();
                }
                else
                {
                    retVal = left;
                }
            }
            else
            {
                retVal = RemovePadding(retVal, direction, padChar);
            }

            return retVal;
        }

        /// <summary>
        /// This function will convert the input date string in to date format..
        /// </summary>
        /// <param name="value">String to be converted...</param>
        /// <param name="dataType">Data type of the data...</param>
        /// <param name="dataFormat">Data format of the final class variable...</param>
        /// <param name="direction">Direction of padding...</param>
        /// <param name="padChar">Character used for padding...</param>
        /// <returns>Interpreted data if successful, else throws exception...</returns>
        public static string ToDateTime(this string value, string dataType, string dataFormat, int Length,
            padDirection direction = padDirection.NONE, string padChar = "")
        {
            string retVal = string.Empty;
            string date = RemovePadding(value, direction, padChar);
            CultureInfo provider = CultureInfo.InvariantCulture;
            // ParseExact throws when the text does not match dataFormat exactly, so a blank date
            // field fails here instead of reaching the check below.
            DateTime result = DateTime.ParseExact(date, dataFormat, provider);
            // A date of DateTime.MinValue is treated as missing and rejected.
            if (result.Date != DateTime.MinValue)
            {
                switch (dataType)
                {
                    case "DATE":
                        // Read-back dates use fixed output formats regardless of the file format;
                        // the month name uses the current culture, since no provider is passed to
                        // ToString.
                        return result.ToString("dd-MMM-yyyy");
                    case "TIME":
                        // A 24-hour input format keeps 24-hour output; any other input format
                        // gives 12-hour time with AM/PM.
                        if (dataFormat.Substring(0, 2) == "HH")
                        {
                            return result.ToString("HH:mm:ss");
                        }
                        else
                        {
                            return result.ToString("hh:mm:ss tt");
                        }
                    case "DATETIME":
                        return result.ToString("dd-MMM-yyyy hh:mm:ss tt");
                    default:
                        return result.ToString("dd-MMM-yyyy hh:mm:ss tt");
                }
            }
            else
            {
                throw new Exception("Invalid date/time format.");
            }
        }
        #endregion
        #endregion
    }
}
