/*
 * Formats values into fixed-width fields for writing, and turns fixed-width slices back into plain
 * strings when reading. On the writing side, GetInterpretedString, GetInterpretedNumber and
 * GetDateTimeString shape a value and then pass it through GetInterpretedString, which cuts or
 * pads it to the exact field length. On the reading side, RemovePadding, ToNumber and ToDateTime
 * strip padding and then rebuild numbers or reformat dates. Both sides share Padding and
 * GetPaddingCharFromString, which turn a schema's padding name into a single character.
 */
using System;
using System.Globalization;
using System.Threading;
using Microsoft.VisualBasic;

namespace PelroRio.Services.INTGEN.FixedLength
{
    static class ExtensionMethods
    {
        /// <summary>
        /// Returns value at exactly Length characters. A value of equal length comes back
        /// unchanged, a longer one is cut to its first Length characters, and a shorter one is
        /// padded. Example: "ABC" with Length 5, RIGHT and an empty padChar becomes "ABC  ". A
        /// short value with no padding direction throws, because it cannot reach the length.
        /// </summary>
        public static string GetInterpretedString(this string value, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            if (value.Length == Length) // field string and schema length is same
            {
                return value;
            }
            if (value.Length > Length) // trimmming string, field string is more then schema length
            {
                return value.Substring(0, Length);
            }
            if (direction == padDirection.NONE) // cannot pad as no directority defined in schema.
            {
                throw new Exception("length of field string does not match with required field length.");
            }
            return value.Padding(Length, direction, padChar);
        }

        /// <summary>
        /// Builds a number field from its integral and fractional parts. Example, where the current
        /// culture writes '.' as the decimal separator: "12.5" with fractionalLength 2,
        /// integralLength 4 and padChar "0" gives integral "0012" and fraction "50". Format "N"
        /// then yields "001250", with an implied decimal point, and any other format yields
        /// "0012.50".
        /// </summary>
        public static string GetInterpretedNumber(this string value, string dataFormat, int Length, int integralLength, int fractionalLength, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string strIntegral = string.Empty;
            string strFractional = string.Empty; ;
            string strNumber = string.Empty;
            try
            {
                //check if the data received is number - replacing the commas if data is decimal with thousand seprators
                if (Information.IsNumeric(value.Replace(",", "")))
                {
                    // Math.Round on a decimal rounds midpoints to even, so the fraction never
                    // holds more than fractionalLength digits and afterwards only needs
                    // right-padding.
                    value = Math.Round(Convert.ToDecimal(value), fractionalLength).ToString();
                    // Decimal ToString uses the current culture, so this split finds a fraction
                    // only where that culture writes '.'. Without a single '.', the whole value is
                    // treated as the integral part.
                    if (System.Text.RegularExpressions.Regex.Matches(value.Trim(), "[.]").Count == 1)
                    {
                        strIntegral = value.Split('.')[0].ToString();
                        strFractional = value.Split('.')[1].ToString();
                    }
                    else
                    {
                        strIntegral = value;
                    }

                    // With zero padding the minus sign stays in front: "-7" with integralLength 4
                    // becomes "-007" rather than "00-7".
                    if (strIntegral.StartsWith("-") && padChar.GetPaddingCharFromString() == '0')
                    {
                        strIntegral = "-" + strIntegral.Substring(1).Padding(Math.Max(0, integralLength - 1), padDirection.LEFT, padChar);
                    }
                    else
                    {
                        strIntegral = strIntegral.Padding(integralLength, padDirection.LEFT, padChar);
                    }
                    strFractional = strFractional.Padding(fractionalLength, padDirection.RIGHT, "0");
                    if (dataFormat.ToUpper() == "N")
                    {
                        strNumber = strIntegral + strFractional;
                    }
                    else
                    {
                        strNumber = strIntegral + "." + strFractional;
                    }
                    // Checking the length first means a number can be padded to fit but is never
                    // truncated by GetInterpretedString.
                    if (strNumber.Length > Length)
                    {
                        throw new Exception("length of number string does not match with required field length.");
                    }
                    return GetInterpretedString(strNumber, Length, direction, padChar);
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
        /// Formats a date-like string with dataFormat and fits it to Length. "CLIENT_DATE" takes
        /// the local clock of the running machine, and input that is neither a date nor a
        /// recognised keyword throws.
        /// </summary>
        public static string GetDateTimeString(this string value, string dataFormat, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string strDateTime = string.Empty;

            if (Information.IsDate(value))
            {
                strDateTime = Convert.ToDateTime(value).ToString(dataFormat).Padding(Length, direction, padChar);
            }
            else
            {
                switch (value.ToString())
                {
                    case "SERVER_DATE":
                        break;
                    case "CLIENT_DATE":
                        strDateTime = DateTime.Now.ToString(dataFormat);
                        break;
                    default:
                        throw new Exception("Invalid data format.");
                }
            }
            // Rejects a formatted date that is longer than the field, instead of letting
            // GetInterpretedString cut it short.
            if (strDateTime.Length > Length)
            {
                throw new Exception("length of date string does not match with required field length.");
            }

            return strDateTime.GetInterpretedString(Length, direction, padChar);
        }


        /// <summary>
        /// With NONE the string comes back as it is. PadLeft and PadRight never shorten a string,
        /// so a value that is already longer is also returned unchanged.
        /// </summary>
        private static string Padding(this string value, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            switch (direction)
            {
                case padDirection.LEFT:
                    return value.PadLeft(Length, padChar.GetPaddingCharFromString());
                case padDirection.RIGHT:
                    return value.PadRight(Length, padChar.GetPaddingCharFromString());
                default:
                    return value;

            }
        }


        /// <summary>
        /// TrimStart and TrimEnd remove every repeated padding character, so a field made only of
        /// padding becomes an empty string; ToNumber later replaces such an empty part with zero.
        /// </summary>
        public static string RemovePadding(this string value, padDirection direction = padDirection.NONE, string padChar = "")
        {
            switch (direction)
            {
                case padDirection.LEFT:
                    return value.TrimStart(padChar.GetPaddingCharFromString());
                case padDirection.RIGHT:
                    return value.TrimEnd(padChar.GetPaddingCharFromString());
                default:
                    return value;
            }
        }


        /// <summary>
        /// Maps the schema's name to a character: an empty or whitespace name, or "SPACE" in any
        /// case, gives a space, and "TAB" gives a tab. Anything else gives its own first character,
        /// so "0" gives '0'.
        /// </summary>
        private static char GetPaddingCharFromString(this string padChar)
        {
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


        /// <summary>
        /// Rebuilds a number from a fixed-width slice. For format "N" the last fractionalLength
        /// characters are the fraction: "0001250" with fractionalLength 2, LEFT and "0" splits into
        /// "00012" and "50", loses its leading zeros and returns "12.50". A slice shorter than
        /// fractionalLength makes Substring throw. Other formats only have their padding removed.
        /// </summary>
        public static string ToNumber(this string value, string dataFormat, int integralLength, int fractionalLength, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string strIntegral = string.Empty;
            string strFractional = string.Empty;
            string strData = string.Empty;

            strData = value;

            switch (strData)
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
                default:
                    // A blank slice returns "0.00", whatever the field's fractional length.
                    if (string.IsNullOrEmpty(strData.Trim()))
                    {
                        return "0.00";
                    }

                    if (dataFormat.ToUpper().Trim() == "N")
                    {
                        strIntegral = strData.Substring(0, strData.Length - fractionalLength);
                        strFractional = strData.Substring(strData.Length - fractionalLength, fractionalLength);

                        // Only the side that holds the padding is stripped: right padding comes
                        // off the fraction, and left padding, or no direction, comes off the
                        // integral part.
                        if (direction == padDirection.RIGHT)
                        {
                            // removing the padding from fractional part
                            strFractional = strFractional.RemovePadding(direction, padChar);
                            // setting fractional part to 0 if there are any blanks or zeros
                            if (string.IsNullOrEmpty(strFractional.Trim()))
                            {
                                strFractional = "00";
                            }
                        }
                        else
                        {
                            // removing the padding from integral part
                            strIntegral = strIntegral.RemovePadding(direction, padChar);
                            // setting integral part to 0 if there are any blanks or zeros
                            if (string.IsNullOrEmpty(strIntegral.Trim()))
                            {
                                strIntegral = "0";
                            }
                        }

                        // With no fractional digits, the integral part is returned without a
                        // decimal point.
                        if (fractionalLength != 0)
                        {
                            strData = strIntegral.Trim() + "." + strFractional.Trim();
                        }
                        else
                        {
                            strData = strIntegral;
                        }
                    }
                    else
                    {
                        strData = strData.RemovePadding(direction, padChar);
                    }
                    return strData;
            }
        }

        /// <summary>
        /// Strips padding, parses the text exactly with dataFormat under the invariant culture, and
        /// rewrites it in a fixed layout chosen by dataType. Example: "0930" with format "HHmm" and
        /// type TIME gives "093000".
        /// </summary>
        public static string ToDateTime(this string value, string dataType, string dataFormat, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            DateTime tempDate;
            string temp = string.Empty;

            temp = value.RemovePadding(direction, padChar);
            CultureInfo MyProvider = CultureInfo.InvariantCulture;

            // When parsing fails, TryParseExact leaves tempDate at DateTime.MinValue, so the
            // default string form of that value is returned rather than an error.
            if (!DateTime.TryParseExact(temp, dataFormat, MyProvider, DateTimeStyles.None, out tempDate) || temp == "")
            {
                return tempDate.ToString();
            }
            else
            {
                DateTime ContDate = DateTime.ParseExact(temp, dataFormat, MyProvider);
                // Under DateTimeStyles.None, a format that holds only time fields takes today's
                // date, so TIME values pass this check.
                if (ContDate.Date != DateTime.MinValue)
                {

                    switch (dataType)
                    {
                        case "DATE":
                            return ContDate.ToString("ddMMyyyy");
                        case "TIME":
                            // A format that starts with "HH" gives a 24-hour result. Otherwise the
                            // 12-hour "hh" form is used, and "tt" adds the AM/PM designator.
                            if (dataFormat.Substring(0, 2) == "HH")
                                return ContDate.ToString("HHmmss");
                            else
                                return ContDate.ToString("hhmmsstt");
                        case "DATETIME":
                            return ContDate.ToString("ddMMyyyyhhmmsstt");
                        default:
                            return ContDate.ToString("ddMMyyyyhhmmsstt");
                    }
                }
                else
                {
                    throw new Exception("Invalid date/time format.");
                }
            }
        }

    }
}
